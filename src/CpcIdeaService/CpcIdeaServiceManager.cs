#pragma warning disable 1591

namespace TelteTor.CpcIdeaService
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getCpcIdeaIdByCpcGrpIdRequest", WrapperNamespace="https://api.sogou.com/sem/sms/v1", IsWrapped=true)]
    public partial class getCpcIdeaIdByCpcGrpIdRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://api.sogou.com/sem/common/v1")]
        public AuthHeader AuthHeader;
        
        [System.Xml.Serialization.XmlElementAttribute("cpcGrpIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.sogou.com/sem/sms/v1", Order=0)]
        public long[] cpcGrpIds;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.sogou.com/sem/sms/v1", Order=1)]
        public int getTemp;
        
        public getCpcIdeaIdByCpcGrpIdRequest() {
        }
        
        public getCpcIdeaIdByCpcGrpIdRequest(AuthHeader AuthHeader, long[] cpcGrpIds, int getTemp) {
            this.AuthHeader = AuthHeader;
            this.cpcGrpIds = cpcGrpIds;
            this.getTemp = getTemp;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getCpcIdeaIdByCpcGrpIdResponse", WrapperNamespace="https://api.sogou.com/sem/sms/v1", IsWrapped=true)]
    public partial class getCpcIdeaIdByCpcGrpIdResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://api.sogou.com/sem/common/v1")]
        public ResHeader ResHeader;
        
        [System.Xml.Serialization.XmlElementAttribute("cpcGrpIdeaIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.sogou.com/sem/sms/v1", Order=0)]
        public CpcGrpIdeaId[] cpcGrpIdeaIds;
        
        public getCpcIdeaIdByCpcGrpIdResponse() {
        }
        
        public getCpcIdeaIdByCpcGrpIdResponse(ResHeader ResHeader, CpcGrpIdeaId[] cpcGrpIdeaIds) {
            this.ResHeader = ResHeader;
            this.cpcGrpIdeaIds = cpcGrpIdeaIds;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getCpcIdeaByCpcGrpIdRequest", WrapperNamespace="https://api.sogou.com/sem/sms/v1", IsWrapped=true)]
    public partial class getCpcIdeaByCpcGrpIdRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://api.sogou.com/sem/common/v1")]
        public AuthHeader AuthHeader;
        
        [System.Xml.Serialization.XmlElementAttribute("cpcGrpIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.sogou.com/sem/sms/v1", Order=0)]
        public long[] cpcGrpIds;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.sogou.com/sem/sms/v1", Order=1)]
        public int getTemp;
        
        public getCpcIdeaByCpcGrpIdRequest() {
        }
        
        public getCpcIdeaByCpcGrpIdRequest(AuthHeader AuthHeader, long[] cpcGrpIds, int getTemp) {
            this.AuthHeader = AuthHeader;
            this.cpcGrpIds = cpcGrpIds;
            this.getTemp = getTemp;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getCpcIdeaByCpcGrpIdResponse", WrapperNamespace="https://api.sogou.com/sem/sms/v1", IsWrapped=true)]
    public partial class getCpcIdeaByCpcGrpIdResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://api.sogou.com/sem/common/v1")]
        public ResHeader ResHeader;
        
        [System.Xml.Serialization.XmlElementAttribute("cpcGrpIdeas", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.sogou.com/sem/sms/v1", Order=0)]
        public CpcGrpIdea[] cpcGrpIdeas;
        
        public getCpcIdeaByCpcGrpIdResponse() {
        }
        
        public getCpcIdeaByCpcGrpIdResponse(ResHeader ResHeader, CpcGrpIdea[] cpcGrpIdeas) {
            this.ResHeader = ResHeader;
            this.cpcGrpIdeas = cpcGrpIdeas;
        }
    }
}

#pragma warning restore 1591
