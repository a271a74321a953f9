namespace TelteTor.KRService {
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getKRFilePathRequest", WrapperNamespace="https://api.sogou.com/sem/sms/v1", IsWrapped=true)]
    public partial class getKRFilePathRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://api.sogou.com/sem/common/v1")]
        public TelteTor.KRService.AuthHeader AuthHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.sogou.com/sem/sms/v1", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string krFileId;
        
        public getKRFilePathRequest() {
        }
        
        public getKRFilePathRequest(TelteTor.KRService.AuthHeader AuthHeader, string krFileId) {
            this.AuthHeader = AuthHeader;
            this.krFileId = krFileId;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getKRFilePathResponse", WrapperNamespace="https://api.sogou.com/sem/sms/v1", IsWrapped=true)]
    public partial class getKRFilePathResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://api.sogou.com/sem/common/v1")]
        public TelteTor.KRService.ResHeader ResHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.sogou.com/sem/sms/v1", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string krFilePath;
        
        public getKRFilePathResponse() {
        }
        
        public getKRFilePathResponse(TelteTor.KRService.ResHeader ResHeader, string krFilePath) {
            this.ResHeader = ResHeader;
            this.krFilePath = krFilePath;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getKRCustomRequest", WrapperNamespace="https://api.sogou.com/sem/sms/v1", IsWrapped=true)]
    public partial class getKRCustomRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://api.sogou.com/sem/common/v1")]
        public TelteTor.KRService.AuthHeader AuthHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.sogou.com/sem/sms/v1", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long id;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.sogou.com/sem/sms/v1", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int type;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.sogou.com/sem/sms/v1", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public FilterType filterType;
        
        public getKRCustomRequest() {
        }
        
        public getKRCustomRequest(TelteTor.KRService.AuthHeader AuthHeader, long id, int type, FilterType filterType) {
            this.AuthHeader = AuthHeader;
            this.id = id;
            this.type = type;
            this.filterType = filterType;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getKRCustomResponse", WrapperNamespace="https://api.sogou.com/sem/sms/v1", IsWrapped=true)]
    public partial class getKRCustomResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://api.sogou.com/sem/common/v1")]
        public TelteTor.KRService.ResHeader ResHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.sogou.com/sem/sms/v1", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("krResults", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public KRResultType[] krResults;
        
        public getKRCustomResponse() {
        }
        
        public getKRCustomResponse(TelteTor.KRService.ResHeader ResHeader, KRResultType[] krResults) {
            this.ResHeader = ResHeader;
            this.krResults = krResults;
        }
    }
}
