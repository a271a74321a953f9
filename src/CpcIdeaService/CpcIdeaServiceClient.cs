namespace TelteTor.CpcIdeaService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class CpcIdeaServiceClient : System.ServiceModel.ClientBase<TelteTor.CpcIdeaService.CpcIdeaService>, TelteTor.CpcIdeaService.CpcIdeaService {
        
        public CpcIdeaServiceClient() {
        }
        
        public CpcIdeaServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public CpcIdeaServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CpcIdeaServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CpcIdeaServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TelteTor.CpcIdeaService.getCpcIdeaIdByCpcGrpIdResponse TelteTor.CpcIdeaService.CpcIdeaService.getCpcIdeaIdByCpcGrpId(TelteTor.CpcIdeaService.getCpcIdeaIdByCpcGrpIdRequest request) {
            return base.Channel.getCpcIdeaIdByCpcGrpId(request);
        }
        
        public TelteTor.CpcIdeaService.ResHeader getCpcIdeaIdByCpcGrpId(TelteTor.CpcIdeaService.AuthHeader AuthHeader, long[] cpcGrpIds, int getTemp, out TelteTor.CpcIdeaService.CpcGrpIdeaId[] cpcGrpIdeaIds) {
            TelteTor.CpcIdeaService.getCpcIdeaIdByCpcGrpIdRequest inValue = new TelteTor.CpcIdeaService.getCpcIdeaIdByCpcGrpIdRequest();
            inValue.AuthHeader = AuthHeader;
            inValue.cpcGrpIds = cpcGrpIds;
            inValue.getTemp = getTemp;
            TelteTor.CpcIdeaService.getCpcIdeaIdByCpcGrpIdResponse retVal = ((TelteTor.CpcIdeaService.CpcIdeaService)(this)).getCpcIdeaIdByCpcGrpId(inValue);
            cpcGrpIdeaIds = retVal.cpcGrpIdeaIds;
            return retVal.ResHeader;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TelteTor.CpcIdeaService.getCpcIdeaByCpcGrpIdResponse TelteTor.CpcIdeaService.CpcIdeaService.getCpcIdeaByCpcGrpId(TelteTor.CpcIdeaService.getCpcIdeaByCpcGrpIdRequest request) {
            return base.Channel.getCpcIdeaByCpcGrpId(request);
        }
        
        public TelteTor.CpcIdeaService.ResHeader getCpcIdeaByCpcGrpId(TelteTor.CpcIdeaService.AuthHeader AuthHeader, long[] cpcGrpIds, int getTemp, out TelteTor.CpcIdeaService.CpcGrpIdea[] cpcGrpIdeas) {
            TelteTor.CpcIdeaService.getCpcIdeaByCpcGrpIdRequest inValue = new TelteTor.CpcIdeaService.getCpcIdeaByCpcGrpIdRequest();
            inValue.AuthHeader = AuthHeader;
            inValue.cpcGrpIds = cpcGrpIds;
            inValue.getTemp = getTemp;
            TelteTor.CpcIdeaService.getCpcIdeaByCpcGrpIdResponse retVal = ((TelteTor.CpcIdeaService.CpcIdeaService)(this)).getCpcIdeaByCpcGrpId(inValue);
            cpcGrpIdeas = retVal.cpcGrpIdeas;
            return retVal.ResHeader;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TelteTor.CpcIdeaService.getCpcIdeaByCpcIdeaIdResponse TelteTor.CpcIdeaService.CpcIdeaService.getCpcIdeaByCpcIdeaId(TelteTor.CpcIdeaService.getCpcIdeaByCpcIdeaIdRequest request) {
            return base.Channel.getCpcIdeaByCpcIdeaId(request);
        }
        
        public TelteTor.CpcIdeaService.ResHeader getCpcIdeaByCpcIdeaId(TelteTor.CpcIdeaService.AuthHeader AuthHeader, long[] cpcIdeaIds, int getTemp, out TelteTor.CpcIdeaService.CpcIdeaType[] cpcIdeaTypes) {
            TelteTor.CpcIdeaService.getCpcIdeaByCpcIdeaIdRequest inValue = new TelteTor.CpcIdeaService.getCpcIdeaByCpcIdeaIdRequest();
            inValue.AuthHeader = AuthHeader;
            inValue.cpcIdeaIds = cpcIdeaIds;
            inValue.getTemp = getTemp;
            TelteTor.CpcIdeaService.getCpcIdeaByCpcIdeaIdResponse retVal = ((TelteTor.CpcIdeaService.CpcIdeaService)(this)).getCpcIdeaByCpcIdeaId(inValue);
            cpcIdeaTypes = retVal.cpcIdeaTypes;
            return retVal.ResHeader;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TelteTor.CpcIdeaService.addCpcIdeaResponse TelteTor.CpcIdeaService.CpcIdeaService.addCpcIdea(TelteTor.CpcIdeaService.addCpcIdeaRequest request) {
            return base.Channel.addCpcIdea(request);
        }
        
        public TelteTor.CpcIdeaService.ResHeader addCpcIdea(TelteTor.CpcIdeaService.AuthHeader AuthHeader, ref TelteTor.CpcIdeaService.CpcIdeaType[] cpcIdeaTypes) {
            TelteTor.CpcIdeaService.addCpcIdeaRequest inValue = new TelteTor.CpcIdeaService.addCpcIdeaRequest();
            inValue.AuthHeader = AuthHeader;
            inValue.cpcIdeaTypes = cpcIdeaTypes;
            TelteTor.CpcIdeaService.addCpcIdeaResponse retVal = ((TelteTor.CpcIdeaService.CpcIdeaService)(this)).addCpcIdea(inValue);
            cpcIdeaTypes = retVal.cpcIdeaTypes;
            return retVal.ResHeader;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TelteTor.CpcIdeaService.updateCpcIdeaResponse TelteTor.CpcIdeaService.CpcIdeaService.updateCpcIdea(TelteTor.CpcIdeaService.updateCpcIdeaRequest request) {
            return base.Channel.updateCpcIdea(request);
        }
        
        public TelteTor.CpcIdeaService.ResHeader updateCpcIdea(TelteTor.CpcIdeaService.AuthHeader AuthHeader, ref TelteTor.CpcIdeaService.CpcIdeaType[] cpcIdeaTypes) {
            TelteTor.CpcIdeaService.updateCpcIdeaRequest inValue = new TelteTor.CpcIdeaService.updateCpcIdeaRequest();
            inValue.AuthHeader = AuthHeader;
            inValue.cpcIdeaTypes = cpcIdeaTypes;
            TelteTor.CpcIdeaService.updateCpcIdeaResponse retVal = ((TelteTor.CpcIdeaService.CpcIdeaService)(this)).updateCpcIdea(inValue);
            cpcIdeaTypes = retVal.cpcIdeaTypes;
            return retVal.ResHeader;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TelteTor.CpcIdeaService.deleteCpcIdeaResponse TelteTor.CpcIdeaService.CpcIdeaService.deleteCpcIdea(TelteTor.CpcIdeaService.deleteCpcIdeaRequest request) {
            return base.Channel.deleteCpcIdea(request);
        }
        
        public TelteTor.CpcIdeaService.ResHeader deleteCpcIdea(TelteTor.CpcIdeaService.AuthHeader AuthHeader, long[] cpcIdeaIds, out string response) {
            TelteTor.CpcIdeaService.deleteCpcIdeaRequest inValue = new TelteTor.CpcIdeaService.deleteCpcIdeaRequest();
            inValue.AuthHeader = AuthHeader;
            inValue.cpcIdeaIds = cpcIdeaIds;
            TelteTor.CpcIdeaService.deleteCpcIdeaResponse retVal = ((TelteTor.CpcIdeaService.CpcIdeaService)(this)).deleteCpcIdea(inValue);
            response = retVal.response;
            return retVal.ResHeader;
        }
    }
}
