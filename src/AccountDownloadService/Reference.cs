namespace TelteTor.AccountDownloadService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getAccountFileRequest", WrapperNamespace="https://api.sogou.com/sem/sms/v1", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class getAccountFileRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://api.sogou.com/sem/common/v1")]
        public TelteTor.AccountDownloadService.AuthHeader AuthHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.sogou.com/sem/sms/v1", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public TelteTor.AccountDownloadService.AccountFileRequest accountFileRequest;
        
        public getAccountFileRequest() {
        }
        
        public getAccountFileRequest(TelteTor.AccountDownloadService.AuthHeader AuthHeader, TelteTor.AccountDownloadService.AccountFileRequest accountFileRequest) {
            this.AuthHeader = AuthHeader;
            this.accountFileRequest = accountFileRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getAccountFileResponse", WrapperNamespace="https://api.sogou.com/sem/sms/v1", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class getAccountFileResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://api.sogou.com/sem/common/v1")]
        public TelteTor.AccountDownloadService.ResHeader ResHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.sogou.com/sem/sms/v1", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string accountFileId;
        
        public getAccountFileResponse() {
        }
        
        public getAccountFileResponse(TelteTor.AccountDownloadService.ResHeader ResHeader, string accountFileId) {
            this.ResHeader = ResHeader;
            this.accountFileId = accountFileId;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getAccountFileStatusRequest", WrapperNamespace="https://api.sogou.com/sem/sms/v1", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class getAccountFileStatusRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://api.sogou.com/sem/common/v1")]
        public TelteTor.AccountDownloadService.AuthHeader AuthHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.sogou.com/sem/sms/v1", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string accountFileId;
        
        public getAccountFileStatusRequest() {
        }
        
        public getAccountFileStatusRequest(TelteTor.AccountDownloadService.AuthHeader AuthHeader, string accountFileId) {
            this.AuthHeader = AuthHeader;
            this.accountFileId = accountFileId;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getAccountFileStatusResponse", WrapperNamespace="https://api.sogou.com/sem/sms/v1", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class getAccountFileStatusResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://api.sogou.com/sem/common/v1")]
        public TelteTor.AccountDownloadService.ResHeader ResHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.sogou.com/sem/sms/v1", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int isGenerated;
        
        public getAccountFileStatusResponse() {
        }
        
        public getAccountFileStatusResponse(TelteTor.AccountDownloadService.ResHeader ResHeader, int isGenerated) {
            this.ResHeader = ResHeader;
            this.isGenerated = isGenerated;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getAccountFilePathRequest", WrapperNamespace="https://api.sogou.com/sem/sms/v1", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class getAccountFilePathRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://api.sogou.com/sem/common/v1")]
        public TelteTor.AccountDownloadService.AuthHeader AuthHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.sogou.com/sem/sms/v1", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string accountFileId;
        
        public getAccountFilePathRequest() {
        }
        
        public getAccountFilePathRequest(TelteTor.AccountDownloadService.AuthHeader AuthHeader, string accountFileId) {
            this.AuthHeader = AuthHeader;
            this.accountFileId = accountFileId;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getAccountFilePathResponse", WrapperNamespace="https://api.sogou.com/sem/sms/v1", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class getAccountFilePathResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://api.sogou.com/sem/common/v1")]
        public TelteTor.AccountDownloadService.ResHeader ResHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.sogou.com/sem/sms/v1", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string accountFilePath;
        
        public getAccountFilePathResponse() {
        }
        
        public getAccountFilePathResponse(TelteTor.AccountDownloadService.ResHeader ResHeader, string accountFilePath) {
            this.ResHeader = ResHeader;
            this.accountFilePath = accountFilePath;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class AccountDownloadServiceClient : System.ServiceModel.ClientBase<TelteTor.AccountDownloadService.AccountDownloadService>, TelteTor.AccountDownloadService.AccountDownloadService {
        
        public AccountDownloadServiceClient() {
        }
        
        public AccountDownloadServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public AccountDownloadServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public AccountDownloadServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public AccountDownloadServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TelteTor.AccountDownloadService.getAccountFileResponse TelteTor.AccountDownloadService.AccountDownloadService.getAccountFile(TelteTor.AccountDownloadService.getAccountFileRequest request) {
            return base.Channel.getAccountFile(request);
        }
        
        public TelteTor.AccountDownloadService.ResHeader getAccountFile(TelteTor.AccountDownloadService.AuthHeader AuthHeader, TelteTor.AccountDownloadService.AccountFileRequest accountFileRequest, out string accountFileId) {
            TelteTor.AccountDownloadService.getAccountFileRequest inValue = new TelteTor.AccountDownloadService.getAccountFileRequest();
            inValue.AuthHeader = AuthHeader;
            inValue.accountFileRequest = accountFileRequest;
            TelteTor.AccountDownloadService.getAccountFileResponse retVal = ((TelteTor.AccountDownloadService.AccountDownloadService)(this)).getAccountFile(inValue);
            accountFileId = retVal.accountFileId;
            return retVal.ResHeader;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TelteTor.AccountDownloadService.getAccountFileStatusResponse TelteTor.AccountDownloadService.AccountDownloadService.getAccountFileStatus(TelteTor.AccountDownloadService.getAccountFileStatusRequest request) {
            return base.Channel.getAccountFileStatus(request);
        }
        
        public TelteTor.AccountDownloadService.ResHeader getAccountFileStatus(TelteTor.AccountDownloadService.AuthHeader AuthHeader, string accountFileId, out int isGenerated) {
            TelteTor.AccountDownloadService.getAccountFileStatusRequest inValue = new TelteTor.AccountDownloadService.getAccountFileStatusRequest();
            inValue.AuthHeader = AuthHeader;
            inValue.accountFileId = accountFileId;
            TelteTor.AccountDownloadService.getAccountFileStatusResponse retVal = ((TelteTor.AccountDownloadService.AccountDownloadService)(this)).getAccountFileStatus(inValue);
            isGenerated = retVal.isGenerated;
            return retVal.ResHeader;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TelteTor.AccountDownloadService.getAccountFilePathResponse TelteTor.AccountDownloadService.AccountDownloadService.getAccountFilePath(TelteTor.AccountDownloadService.getAccountFilePathRequest request) {
            return base.Channel.getAccountFilePath(request);
        }
        
        public TelteTor.AccountDownloadService.ResHeader getAccountFilePath(TelteTor.AccountDownloadService.AuthHeader AuthHeader, string accountFileId, out string accountFilePath) {
            TelteTor.AccountDownloadService.getAccountFilePathRequest inValue = new TelteTor.AccountDownloadService.getAccountFilePathRequest();
            inValue.AuthHeader = AuthHeader;
            inValue.accountFileId = accountFileId;
            TelteTor.AccountDownloadService.getAccountFilePathResponse retVal = ((TelteTor.AccountDownloadService.AccountDownloadService)(this)).getAccountFilePath(inValue);
            accountFilePath = retVal.accountFilePath;
            return retVal.ResHeader;
        }
    }
}
