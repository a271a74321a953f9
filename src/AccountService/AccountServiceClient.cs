namespace TelteTor.AccountService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class AccountServiceClient : System.ServiceModel.ClientBase<TelteTor.AccountService.AccountService>, TelteTor.AccountService.AccountService {
        
        public AccountServiceClient() {
        }
        
        public AccountServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public AccountServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public AccountServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public AccountServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TelteTor.AccountService.getAccountInfoResponse TelteTor.AccountService.AccountService.getAccountInfo(TelteTor.AccountService.getAccountInfoRequest request) {
            return base.Channel.getAccountInfo(request);
        }
        
        public TelteTor.AccountService.ResHeader getAccountInfo(TelteTor.AccountService.AuthHeader AuthHeader, out TelteTor.AccountService.AccountInfoType accountInfoType) {
            TelteTor.AccountService.getAccountInfoRequest inValue = new TelteTor.AccountService.getAccountInfoRequest();
            inValue.AuthHeader = AuthHeader;
            TelteTor.AccountService.getAccountInfoResponse retVal = ((TelteTor.AccountService.AccountService)(this)).getAccountInfo(inValue);
            accountInfoType = retVal.accountInfoType;
            return retVal.ResHeader;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TelteTor.AccountService.updateAccountInfoResponse TelteTor.AccountService.AccountService.updateAccountInfo(TelteTor.AccountService.updateAccountInfoRequest request) {
            return base.Channel.updateAccountInfo(request);
        }
        
        public TelteTor.AccountService.ResHeader updateAccountInfo(TelteTor.AccountService.AuthHeader AuthHeader, ref TelteTor.AccountService.AccountInfoType accountInfoType) {
            TelteTor.AccountService.updateAccountInfoRequest inValue = new TelteTor.AccountService.updateAccountInfoRequest();
            inValue.AuthHeader = AuthHeader;
            inValue.accountInfoType = accountInfoType;
            TelteTor.AccountService.updateAccountInfoResponse retVal = ((TelteTor.AccountService.AccountService)(this)).updateAccountInfo(inValue);
            accountInfoType = retVal.accountInfoType;
            return retVal.ResHeader;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TelteTor.AccountService.getChangedCpcPlanIdResponse TelteTor.AccountService.AccountService.getChangedCpcPlanId(TelteTor.AccountService.getChangedCpcPlanIdRequest request) {
            return base.Channel.getChangedCpcPlanId(request);
        }
        
        public TelteTor.AccountService.ResHeader getChangedCpcPlanId(TelteTor.AccountService.AuthHeader AuthHeader, System.DateTime startTime, bool cpcPlanLevel, bool cpcGrpLevel, bool cpcMaterialLevel, out System.DateTime endTime, out TelteTor.AccountService.ChangedCpcPlanIdType[] changedCpcPlanIds) {
            TelteTor.AccountService.getChangedCpcPlanIdRequest inValue = new TelteTor.AccountService.getChangedCpcPlanIdRequest();
            inValue.AuthHeader = AuthHeader;
            inValue.startTime = startTime;
            inValue.cpcPlanLevel = cpcPlanLevel;
            inValue.cpcGrpLevel = cpcGrpLevel;
            inValue.cpcMaterialLevel = cpcMaterialLevel;
            TelteTor.AccountService.getChangedCpcPlanIdResponse retVal = ((TelteTor.AccountService.AccountService)(this)).getChangedCpcPlanId(inValue);
            endTime = retVal.endTime;
            changedCpcPlanIds = retVal.changedCpcPlanIds;
            return retVal.ResHeader;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TelteTor.AccountService.getChangedCpcGrpIdResponse TelteTor.AccountService.AccountService.getChangedCpcGrpId(TelteTor.AccountService.getChangedCpcGrpIdRequest request) {
            return base.Channel.getChangedCpcGrpId(request);
        }
        
        public TelteTor.AccountService.ResHeader getChangedCpcGrpId(TelteTor.AccountService.AuthHeader AuthHeader, System.DateTime startTime, long[] cpcPlanIds, bool cpcGrpLevel, bool cpcMaterialLevel, out System.DateTime endTime, out TelteTor.AccountService.ChangedCpcGrpIdType[] changedCpcGrpIds) {
            TelteTor.AccountService.getChangedCpcGrpIdRequest inValue = new TelteTor.AccountService.getChangedCpcGrpIdRequest();
            inValue.AuthHeader = AuthHeader;
            inValue.startTime = startTime;
            inValue.cpcPlanIds = cpcPlanIds;
            inValue.cpcGrpLevel = cpcGrpLevel;
            inValue.cpcMaterialLevel = cpcMaterialLevel;
            TelteTor.AccountService.getChangedCpcGrpIdResponse retVal = ((TelteTor.AccountService.AccountService)(this)).getChangedCpcGrpId(inValue);
            endTime = retVal.endTime;
            changedCpcGrpIds = retVal.changedCpcGrpIds;
            return retVal.ResHeader;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TelteTor.AccountService.getChangedCpcMaterialIdResponse TelteTor.AccountService.AccountService.getChangedCpcMaterialId(TelteTor.AccountService.getChangedCpcMaterialIdRequest request) {
            return base.Channel.getChangedCpcMaterialId(request);
        }
        
        public TelteTor.AccountService.ResHeader getChangedCpcMaterialId(TelteTor.AccountService.AuthHeader AuthHeader, System.DateTime startTime, int levelType, long[] ids, out System.DateTime endTime, out TelteTor.AccountService.ChangedCpcIdType[] changedCpcIds, out TelteTor.AccountService.ChangedCpcIdeaIdType[] changedCpcIdeaIds) {
            TelteTor.AccountService.getChangedCpcMaterialIdRequest inValue = new TelteTor.AccountService.getChangedCpcMaterialIdRequest();
            inValue.AuthHeader = AuthHeader;
            inValue.startTime = startTime;
            inValue.levelType = levelType;
            inValue.ids = ids;
            TelteTor.AccountService.getChangedCpcMaterialIdResponse retVal = ((TelteTor.AccountService.AccountService)(this)).getChangedCpcMaterialId(inValue);
            endTime = retVal.endTime;
            changedCpcIds = retVal.changedCpcIds;
            changedCpcIdeaIds = retVal.changedCpcIdeaIds;
            return retVal.ResHeader;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TelteTor.AccountService.getChangedIdResponse TelteTor.AccountService.AccountService.getChangedId(TelteTor.AccountService.getChangedIdRequest request) {
            return base.Channel.getChangedId(request);
        }
        
        public TelteTor.AccountService.ResHeader getChangedId(TelteTor.AccountService.AuthHeader AuthHeader, System.DateTime startTime, out System.DateTime endTime, out TelteTor.AccountService.ChangedCpcPlanIdType[] changedCpcPlanIds, out TelteTor.AccountService.ChangedCpcGrpIdType[] changedCpcGrpIds, out TelteTor.AccountService.ChangedCpcIdType[] changedCpcIds, out TelteTor.AccountService.ChangedCpcIdeaIdType[] changedCpcIdeaIds) {
            TelteTor.AccountService.getChangedIdRequest inValue = new TelteTor.AccountService.getChangedIdRequest();
            inValue.AuthHeader = AuthHeader;
            inValue.startTime = startTime;
            TelteTor.AccountService.getChangedIdResponse retVal = ((TelteTor.AccountService.AccountService)(this)).getChangedId(inValue);
            endTime = retVal.endTime;
            changedCpcPlanIds = retVal.changedCpcPlanIds;
            changedCpcGrpIds = retVal.changedCpcGrpIds;
            changedCpcIds = retVal.changedCpcIds;
            changedCpcIdeaIds = retVal.changedCpcIdeaIds;
            return retVal.ResHeader;
        }
    }
}
