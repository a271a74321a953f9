namespace TelteTor.CpcService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class CpcServiceClient : System.ServiceModel.ClientBase<TelteTor.CpcService.CpcService>, TelteTor.CpcService.CpcService {
        
        public CpcServiceClient() {
        }
        
        public CpcServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public CpcServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CpcServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CpcServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TelteTor.CpcService.getCpcIdByCpcGrpIdResponse TelteTor.CpcService.CpcService.getCpcIdByCpcGrpId(TelteTor.CpcService.getCpcIdByCpcGrpIdRequest request) {
            return base.Channel.getCpcIdByCpcGrpId(request);
        }
        
        public TelteTor.CpcService.ResHeader getCpcIdByCpcGrpId(TelteTor.CpcService.AuthHeader AuthHeader, long[] cpcGrpIds, int getTemp, out TelteTor.CpcService.CpcGrpCpcId[] cpcGrpCpcIds) {
            TelteTor.CpcService.getCpcIdByCpcGrpIdRequest inValue = new TelteTor.CpcService.getCpcIdByCpcGrpIdRequest();
            inValue.AuthHeader = AuthHeader;
            inValue.cpcGrpIds = cpcGrpIds;
            inValue.getTemp = getTemp;
            TelteTor.CpcService.getCpcIdByCpcGrpIdResponse retVal = ((TelteTor.CpcService.CpcService)(this)).getCpcIdByCpcGrpId(inValue);
            cpcGrpCpcIds = retVal.cpcGrpCpcIds;
            return retVal.ResHeader;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TelteTor.CpcService.getCpcByCpcGrpIdResponse TelteTor.CpcService.CpcService.getCpcByCpcGrpId(TelteTor.CpcService.getCpcByCpcGrpIdRequest request) {
            return base.Channel.getCpcByCpcGrpId(request);
        }
        
        public TelteTor.CpcService.ResHeader getCpcByCpcGrpId(TelteTor.CpcService.AuthHeader AuthHeader, long[] cpcGrpIds, int getTemp, out TelteTor.CpcService.CpcGrpCpc[] cpcGrpCpcs) {
            TelteTor.CpcService.getCpcByCpcGrpIdRequest inValue = new TelteTor.CpcService.getCpcByCpcGrpIdRequest();
            inValue.AuthHeader = AuthHeader;
            inValue.cpcGrpIds = cpcGrpIds;
            inValue.getTemp = getTemp;
            TelteTor.CpcService.getCpcByCpcGrpIdResponse retVal = ((TelteTor.CpcService.CpcService)(this)).getCpcByCpcGrpId(inValue);
            cpcGrpCpcs = retVal.cpcGrpCpcs;
            return retVal.ResHeader;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TelteTor.CpcService.getCpcByCpcIdResponse TelteTor.CpcService.CpcService.getCpcByCpcId(TelteTor.CpcService.getCpcByCpcIdRequest request) {
            return base.Channel.getCpcByCpcId(request);
        }
        
        public TelteTor.CpcService.ResHeader getCpcByCpcId(TelteTor.CpcService.AuthHeader AuthHeader, long[] cpcIds, int getTemp, out TelteTor.CpcService.CpcType[] cpcTypes) {
            TelteTor.CpcService.getCpcByCpcIdRequest inValue = new TelteTor.CpcService.getCpcByCpcIdRequest();
            inValue.AuthHeader = AuthHeader;
            inValue.cpcIds = cpcIds;
            inValue.getTemp = getTemp;
            TelteTor.CpcService.getCpcByCpcIdResponse retVal = ((TelteTor.CpcService.CpcService)(this)).getCpcByCpcId(inValue);
            cpcTypes = retVal.cpcTypes;
            return retVal.ResHeader;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TelteTor.CpcService.addCpcResponse TelteTor.CpcService.CpcService.addCpc(TelteTor.CpcService.addCpcRequest request) {
            return base.Channel.addCpc(request);
        }
        
        public TelteTor.CpcService.ResHeader addCpc(TelteTor.CpcService.AuthHeader AuthHeader, ref TelteTor.CpcService.CpcType[] cpcTypes) {
            TelteTor.CpcService.addCpcRequest inValue = new TelteTor.CpcService.addCpcRequest();
            inValue.AuthHeader = AuthHeader;
            inValue.cpcTypes = cpcTypes;
            TelteTor.CpcService.addCpcResponse retVal = ((TelteTor.CpcService.CpcService)(this)).addCpc(inValue);
            cpcTypes = retVal.cpcTypes;
            return retVal.ResHeader;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TelteTor.CpcService.updateCpcResponse TelteTor.CpcService.CpcService.updateCpc(TelteTor.CpcService.updateCpcRequest request) {
            return base.Channel.updateCpc(request);
        }
        
        public TelteTor.CpcService.ResHeader updateCpc(TelteTor.CpcService.AuthHeader AuthHeader, ref TelteTor.CpcService.CpcType[] cpcTypes) {
            TelteTor.CpcService.updateCpcRequest inValue = new TelteTor.CpcService.updateCpcRequest();
            inValue.AuthHeader = AuthHeader;
            inValue.cpcTypes = cpcTypes;
            TelteTor.CpcService.updateCpcResponse retVal = ((TelteTor.CpcService.CpcService)(this)).updateCpc(inValue);
            cpcTypes = retVal.cpcTypes;
            return retVal.ResHeader;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TelteTor.CpcService.deleteCpcResponse TelteTor.CpcService.CpcService.deleteCpc(TelteTor.CpcService.deleteCpcRequest request) {
            return base.Channel.deleteCpc(request);
        }
        
        public TelteTor.CpcService.ResHeader deleteCpc(TelteTor.CpcService.AuthHeader AuthHeader, long[] cpcIds, out string response) {
            TelteTor.CpcService.deleteCpcRequest inValue = new TelteTor.CpcService.deleteCpcRequest();
            inValue.AuthHeader = AuthHeader;
            inValue.cpcIds = cpcIds;
            TelteTor.CpcService.deleteCpcResponse retVal = ((TelteTor.CpcService.CpcService)(this)).deleteCpc(inValue);
            response = retVal.response;
            return retVal.ResHeader;
        }
    }
}
