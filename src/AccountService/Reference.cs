namespace TelteTor.AccountService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getAccountInfoRequest", WrapperNamespace="https://api.sogou.com/sem/sms/v1", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class getAccountInfoRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://api.sogou.com/sem/common/v1")]
        public TelteTor.AccountService.AuthHeader AuthHeader;
        
        public getAccountInfoRequest() {
        }
        
        public getAccountInfoRequest(TelteTor.AccountService.AuthHeader AuthHeader) {
            this.AuthHeader = AuthHeader;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getAccountInfoResponse", WrapperNamespace="https://api.sogou.com/sem/sms/v1", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class getAccountInfoResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://api.sogou.com/sem/common/v1")]
        public TelteTor.AccountService.ResHeader ResHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.sogou.com/sem/sms/v1", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public TelteTor.AccountService.AccountInfoType accountInfoType;
        
        public getAccountInfoResponse() {
        }
        
        public getAccountInfoResponse(TelteTor.AccountService.ResHeader ResHeader, TelteTor.AccountService.AccountInfoType accountInfoType) {
            this.ResHeader = ResHeader;
            this.accountInfoType = accountInfoType;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="updateAccountInfoRequest", WrapperNamespace="https://api.sogou.com/sem/sms/v1", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class updateAccountInfoRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://api.sogou.com/sem/common/v1")]
        public TelteTor.AccountService.AuthHeader AuthHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.sogou.com/sem/sms/v1", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public TelteTor.AccountService.AccountInfoType accountInfoType;
        
        public updateAccountInfoRequest() {
        }
        
        public updateAccountInfoRequest(TelteTor.AccountService.AuthHeader AuthHeader, TelteTor.AccountService.AccountInfoType accountInfoType) {
            this.AuthHeader = AuthHeader;
            this.accountInfoType = accountInfoType;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="updateAccountInfoResponse", WrapperNamespace="https://api.sogou.com/sem/sms/v1", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class updateAccountInfoResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://api.sogou.com/sem/common/v1")]
        public TelteTor.AccountService.ResHeader ResHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.sogou.com/sem/sms/v1", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public TelteTor.AccountService.AccountInfoType accountInfoType;
        
        public updateAccountInfoResponse() {
        }
        
        public updateAccountInfoResponse(TelteTor.AccountService.ResHeader ResHeader, TelteTor.AccountService.AccountInfoType accountInfoType) {
            this.ResHeader = ResHeader;
            this.accountInfoType = accountInfoType;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getChangedCpcPlanIdRequest", WrapperNamespace="https://api.sogou.com/sem/sms/v1", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class getChangedCpcPlanIdRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://api.sogou.com/sem/common/v1")]
        public TelteTor.AccountService.AuthHeader AuthHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.sogou.com/sem/sms/v1", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime startTime;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.sogou.com/sem/sms/v1", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool cpcPlanLevel;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.sogou.com/sem/sms/v1", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool cpcGrpLevel;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.sogou.com/sem/sms/v1", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool cpcMaterialLevel;
        
        public getChangedCpcPlanIdRequest() {
        }
        
        public getChangedCpcPlanIdRequest(TelteTor.AccountService.AuthHeader AuthHeader, System.DateTime startTime, bool cpcPlanLevel, bool cpcGrpLevel, bool cpcMaterialLevel) {
            this.AuthHeader = AuthHeader;
            this.startTime = startTime;
            this.cpcPlanLevel = cpcPlanLevel;
            this.cpcGrpLevel = cpcGrpLevel;

            this.cpcMaterialLevel = cpcMaterialLevel;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getChangedCpcPlanIdResponse", WrapperNamespace="https://api.sogou.com/sem/sms/v1", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class getChangedCpcPlanIdResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://api.sogou.com/sem/common/v1")]
        public TelteTor.AccountService.ResHeader ResHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.sogou.com/sem/sms/v1", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime endTime;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.sogou.com/sem/sms/v1", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute("changedCpcPlanIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public TelteTor.AccountService.ChangedCpcPlanIdType[] changedCpcPlanIds;
        
        public getChangedCpcPlanIdResponse() {
        }
        
        public getChangedCpcPlanIdResponse(TelteTor.AccountService.ResHeader ResHeader, System.DateTime endTime, TelteTor.AccountService.ChangedCpcPlanIdType[] changedCpcPlanIds) {
            this.ResHeader = ResHeader;
            this.endTime = endTime;
            this.changedCpcPlanIds = changedCpcPlanIds;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getChangedCpcGrpIdRequest", WrapperNamespace="https://api.sogou.com/sem/sms/v1", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class getChangedCpcGrpIdRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://api.sogou.com/sem/common/v1")]
        public TelteTor.AccountService.AuthHeader AuthHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.sogou.com/sem/sms/v1", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime startTime;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.sogou.com/sem/sms/v1", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute("cpcPlanIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long[] cpcPlanIds;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.sogou.com/sem/sms/v1", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool cpcGrpLevel;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.sogou.com/sem/sms/v1", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool cpcMaterialLevel;
        
        public getChangedCpcGrpIdRequest() {
        }
        
        public getChangedCpcGrpIdRequest(TelteTor.AccountService.AuthHeader AuthHeader, System.DateTime startTime, long[] cpcPlanIds, bool cpcGrpLevel, bool cpcMaterialLevel) {
            this.AuthHeader = AuthHeader;
            this.startTime = startTime;
            this.cpcPlanIds = cpcPlanIds;
            this.cpcGrpLevel = cpcGrpLevel;

            this.cpcMaterialLevel = cpcMaterialLevel;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getChangedCpcGrpIdResponse", WrapperNamespace="https://api.sogou.com/sem/sms/v1", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class getChangedCpcGrpIdResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://api.sogou.com/sem/common/v1")]
        public TelteTor.AccountService.ResHeader ResHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.sogou.com/sem/sms/v1", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime endTime;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.sogou.com/sem/sms/v1", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute("changedCpcGrpIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public TelteTor.AccountService.ChangedCpcGrpIdType[] changedCpcGrpIds;
        
        public getChangedCpcGrpIdResponse() {
        }
        
        public getChangedCpcGrpIdResponse(TelteTor.AccountService.ResHeader ResHeader, System.DateTime endTime, TelteTor.AccountService.ChangedCpcGrpIdType[] changedCpcGrpIds) {
            this.ResHeader = ResHeader;
            this.endTime = endTime;
            this.changedCpcGrpIds = changedCpcGrpIds;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getChangedCpcMaterialIdRequest", WrapperNamespace="https://api.sogou.com/sem/sms/v1", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class getChangedCpcMaterialIdRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://api.sogou.com/sem/common/v1")]
        public TelteTor.AccountService.AuthHeader AuthHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.sogou.com/sem/sms/v1", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime startTime;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.sogou.com/sem/sms/v1", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int levelType;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.sogou.com/sem/sms/v1", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute("ids", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long[] ids;
        
        public getChangedCpcMaterialIdRequest() {
        }
        
        public getChangedCpcMaterialIdRequest(TelteTor.AccountService.AuthHeader AuthHeader, System.DateTime startTime, int levelType, long[] ids) {
            this.AuthHeader = AuthHeader;
            this.startTime = startTime;
            this.levelType = levelType;
            this.ids = ids;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getChangedCpcMaterialIdResponse", WrapperNamespace="https://api.sogou.com/sem/sms/v1", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class getChangedCpcMaterialIdResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://api.sogou.com/sem/common/v1")]
        public TelteTor.AccountService.ResHeader ResHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.sogou.com/sem/sms/v1", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime endTime;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.sogou.com/sem/sms/v1", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute("changedCpcIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public TelteTor.AccountService.ChangedCpcIdType[] changedCpcIds;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.sogou.com/sem/sms/v1", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute("changedCpcIdeaIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public TelteTor.AccountService.ChangedCpcIdeaIdType[] changedCpcIdeaIds;
        
        public getChangedCpcMaterialIdResponse() {
        }
        
        public getChangedCpcMaterialIdResponse(TelteTor.AccountService.ResHeader ResHeader, System.DateTime endTime, TelteTor.AccountService.ChangedCpcIdType[] changedCpcIds, TelteTor.AccountService.ChangedCpcIdeaIdType[] changedCpcIdeaIds) {
            this.ResHeader = ResHeader;
            this.endTime = endTime;
            this.changedCpcIds = changedCpcIds;
            this.changedCpcIdeaIds = changedCpcIdeaIds;
        }
    }
}
