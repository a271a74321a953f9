namespace TelteTor.CpcIdeaService {
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getCpcIdeaByCpcIdeaIdRequest", WrapperNamespace="https://api.sogou.com/sem/sms/v1", IsWrapped=true)]
    public partial class getCpcIdeaByCpcIdeaIdRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://api.sogou.com/sem/common/v1")]
        public AuthHeader AuthHeader;


        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.sogou.com/sem/sms/v1", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("cpcIdeaIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long[] cpcIdeaIds;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.sogou.com/sem/sms/v1", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int getTemp;

        public getCpcIdeaByCpcIdeaIdRequest() {
        }

        public getCpcIdeaByCpcIdeaIdRequest(AuthHeader AuthHeader, long[] cpcIdeaIds, int getTemp) {
            this.AuthHeader = AuthHeader;
            this.cpcIdeaIds = cpcIdeaIds;
            this.getTemp = getTemp;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getCpcIdeaByCpcIdeaIdResponse", WrapperNamespace="https://api.sogou.com/sem/sms/v1", IsWrapped=true)]
    public partial class getCpcIdeaByCpcIdeaIdResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://api.sogou.com/sem/common/v1")]
        public ResHeader ResHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.sogou.com/sem/sms/v1", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("cpcIdeaTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public CpcIdeaType[] cpcIdeaTypes;
        
        public getCpcIdeaByCpcIdeaIdResponse() {
        }
        
        public getCpcIdeaByCpcIdeaIdResponse(ResHeader ResHeader, CpcIdeaType[] cpcIdeaTypes) {
            this.ResHeader = ResHeader;
            this.cpcIdeaTypes = cpcIdeaTypes;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="addCpcIdeaRequest", WrapperNamespace="https://api.sogou.com/sem/sms/v1", IsWrapped=true)]
    public partial class addCpcIdeaRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://api.sogou.com/sem/common/v1")]
        public AuthHeader AuthHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.sogou.com/sem/sms/v1", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("cpcIdeaTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public CpcIdeaType[] cpcIdeaTypes;
        
        public addCpcIdeaRequest() {
        }
        
        public addCpcIdeaRequest(AuthHeader AuthHeader, CpcIdeaType[] cpcIdeaTypes) {
            this.AuthHeader = AuthHeader;
            this.cpcIdeaTypes = cpcIdeaTypes;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="addCpcIdeaResponse", WrapperNamespace="https://api.sogou.com/sem/sms/v1", IsWrapped=true)]
    public partial class addCpcIdeaResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://api.sogou.com/sem/common/v1")]
        public ResHeader ResHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.sogou.com/sem/sms/v1", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("cpcIdeaTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public CpcIdeaType[] cpcIdeaTypes;
        
        public addCpcIdeaResponse() {
        }
        
        public addCpcIdeaResponse(ResHeader ResHeader, CpcIdeaType[] cpcIdeaTypes) {
            this.ResHeader = ResHeader;
            this.cpcIdeaTypes = cpcIdeaTypes;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="updateCpcIdeaRequest", WrapperNamespace="https://api.sogou.com/sem/sms/v1", IsWrapped=true)]
    public partial class updateCpcIdeaRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://api.sogou.com/sem/common/v1")]
        public AuthHeader AuthHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.sogou.com/sem/sms/v1", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("cpcIdeaTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public CpcIdeaType[] cpcIdeaTypes;
        
        public updateCpcIdeaRequest() {
        }
        
        public updateCpcIdeaRequest(AuthHeader AuthHeader, CpcIdeaType[] cpcIdeaTypes) {
            this.AuthHeader = AuthHeader;
            this.cpcIdeaTypes = cpcIdeaTypes;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="updateCpcIdeaResponse", WrapperNamespace="https://api.sogou.com/sem/sms/v1", IsWrapped=true)]
    public partial class updateCpcIdeaResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://api.sogou.com/sem/common/v1")]
        public ResHeader ResHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.sogou.com/sem/sms/v1", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("cpcIdeaTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public CpcIdeaType[] cpcIdeaTypes;
        
        public updateCpcIdeaResponse() {
        }
        
        public updateCpcIdeaResponse(ResHeader ResHeader, CpcIdeaType[] cpcIdeaTypes) {
            this.ResHeader = ResHeader;
            this.cpcIdeaTypes = cpcIdeaTypes;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="deleteCpcIdeaRequest", WrapperNamespace="https://api.sogou.com/sem/sms/v1", IsWrapped=true)]
    public partial class deleteCpcIdeaRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://api.sogou.com/sem/common/v1")]
        public AuthHeader AuthHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.sogou.com/sem/sms/v1", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("cpcIdeaIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long[] cpcIdeaIds;
        
        public deleteCpcIdeaRequest() {
        }
        
        public deleteCpcIdeaRequest(AuthHeader AuthHeader, long[] cpcIdeaIds) {
            this.AuthHeader = AuthHeader;
            this.cpcIdeaIds = cpcIdeaIds;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="deleteCpcIdeaResponse", WrapperNamespace="https://api.sogou.com/sem/sms/v1", IsWrapped=true)]
    public partial class deleteCpcIdeaResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://api.sogou.com/sem/common/v1")]
        public ResHeader ResHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.sogou.com/sem/sms/v1", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string response;
        
        public deleteCpcIdeaResponse() {
        }
        
        public deleteCpcIdeaResponse(ResHeader ResHeader, string response) {
            this.ResHeader = ResHeader;
            this.response = response;
        }
    }
}
