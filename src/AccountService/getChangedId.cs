namespace TelteTor.AccountService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getChangedIdRequest", WrapperNamespace="https://api.sogou.com/sem/sms/v1", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class getChangedIdRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://api.sogou.com/sem/common/v1")]
        public TelteTor.AccountService.AuthHeader AuthHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.sogou.com/sem/sms/v1", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime startTime;
        
        public getChangedIdRequest() {
        }
        
        public getChangedIdRequest(TelteTor.AccountService.AuthHeader AuthHeader, System.DateTime startTime) {
            this.AuthHeader = AuthHeader;
            this.startTime = startTime;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getChangedIdResponse", WrapperNamespace="https://api.sogou.com/sem/sms/v1", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class getChangedIdResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://api.sogou.com/sem/common/v1")]
        public TelteTor.AccountService.ResHeader ResHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.sogou.com/sem/sms/v1", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime endTime;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.sogou.com/sem/sms/v1", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute("changedCpcPlanIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public TelteTor.AccountService.ChangedCpcPlanIdType[] changedCpcPlanIds;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.sogou.com/sem/sms/v1", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute("changedCpcGrpIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public TelteTor.AccountService.ChangedCpcGrpIdType[] changedCpcGrpIds;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.sogou.com/sem/sms/v1", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute("changedCpcIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public TelteTor.AccountService.ChangedCpcIdType[] changedCpcIds;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.sogou.com/sem/sms/v1", Order=4)]
        [System.Xml.Serialization.XmlElementAttribute("changedCpcIdeaIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public TelteTor.AccountService.ChangedCpcIdeaIdType[] changedCpcIdeaIds;
        
        public getChangedIdResponse() {
        }
        
        public getChangedIdResponse(TelteTor.AccountService.ResHeader ResHeader, System.DateTime endTime, TelteTor.AccountService.ChangedCpcPlanIdType[] changedCpcPlanIds, TelteTor.AccountService.ChangedCpcGrpIdType[] changedCpcGrpIds, TelteTor.AccountService.ChangedCpcIdType[] changedCpcIds, TelteTor.AccountService.ChangedCpcIdeaIdType[] changedCpcIdeaIds) {
            this.ResHeader = ResHeader;
            this.endTime = endTime;
            this.changedCpcPlanIds = changedCpcPlanIds;
            this.changedCpcGrpIds = changedCpcGrpIds;
            this.changedCpcIds = changedCpcIds;
            this.changedCpcIdeaIds = changedCpcIdeaIds;
        }
    }
}
