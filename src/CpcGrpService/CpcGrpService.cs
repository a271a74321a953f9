#pragma warning disable 1591

namespace TelteTor.CpcGrpService {
    using System.Xml.Serialization;
    using System.ServiceModel;


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="getCpcGrpIdByCpcPlanIdRequest", WrapperNamespace="https://api.sogou.com/sem/sms/v1", IsWrapped=true)]
    public partial class getCpcGrpIdByCpcPlanIdRequest {
        
        [MessageHeaderAttribute(Namespace="http://api.sogou.com/sem/common/v1")]
        public AuthHeader AuthHeader;
        
        [MessageBodyMemberAttribute(Namespace="https://api.sogou.com/sem/sms/v1", Order=0)]
        [XmlElementAttribute("cpcPlanIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long[] cpcPlanIds;
        
        public getCpcGrpIdByCpcPlanIdRequest() {
        }
        
        public getCpcGrpIdByCpcPlanIdRequest(AuthHeader AuthHeader, long[] cpcPlanIds) {
            this.AuthHeader = AuthHeader;
            this.cpcPlanIds = cpcPlanIds;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="getCpcGrpIdByCpcPlanIdResponse", WrapperNamespace="https://api.sogou.com/sem/sms/v1", IsWrapped=true)]
    public partial class getCpcGrpIdByCpcPlanIdResponse {
        
        [MessageHeaderAttribute(Namespace="http://api.sogou.com/sem/common/v1")]
        public ResHeader ResHeader;
        
        [MessageBodyMemberAttribute(Namespace="https://api.sogou.com/sem/sms/v1", Order=0)]
        [XmlElementAttribute("cpcPlanGrpIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public CpcPlanGrpId[] cpcPlanGrpIds;
        
        public getCpcGrpIdByCpcPlanIdResponse() {
        }
        
        public getCpcGrpIdByCpcPlanIdResponse(ResHeader ResHeader, CpcPlanGrpId[] cpcPlanGrpIds) {
            this.ResHeader = ResHeader;
            this.cpcPlanGrpIds = cpcPlanGrpIds;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="getAllCpcGrpIdRequest", WrapperNamespace="https://api.sogou.com/sem/sms/v1", IsWrapped=true)]
    public partial class getAllCpcGrpIdRequest {
        
        [MessageHeaderAttribute(Namespace="http://api.sogou.com/sem/common/v1")]
        public AuthHeader AuthHeader;
        
        public getAllCpcGrpIdRequest() {
        }
        
        public getAllCpcGrpIdRequest(AuthHeader AuthHeader) {
            this.AuthHeader = AuthHeader;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="getAllCpcGrpIdResponse", WrapperNamespace="https://api.sogou.com/sem/sms/v1", IsWrapped=true)]
    public partial class getAllCpcGrpIdResponse {
        
        [MessageHeaderAttribute(Namespace="http://api.sogou.com/sem/common/v1")]
        public ResHeader ResHeader;
        
        [MessageBodyMemberAttribute(Namespace="https://api.sogou.com/sem/sms/v1", Order=0)]
        [XmlElementAttribute("cpcPlanGrpIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public CpcPlanGrpId[] cpcPlanGrpIds;
        
        public getAllCpcGrpIdResponse() {
        }
        
        public getAllCpcGrpIdResponse(ResHeader ResHeader, CpcPlanGrpId[] cpcPlanGrpIds) {
            this.ResHeader = ResHeader;
            this.cpcPlanGrpIds = cpcPlanGrpIds;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="getCpcGrpByCpcPlanIdRequest", WrapperNamespace="https://api.sogou.com/sem/sms/v1", IsWrapped=true)]
    public partial class getCpcGrpByCpcPlanIdRequest {
        
        [MessageHeaderAttribute(Namespace="http://api.sogou.com/sem/common/v1")]
        public AuthHeader AuthHeader;
        
        [MessageBodyMemberAttribute(Namespace="https://api.sogou.com/sem/sms/v1", Order=0)]
        [XmlElementAttribute("cpcPlanIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long[] cpcPlanIds;
        
        public getCpcGrpByCpcPlanIdRequest() {
        }
        
        public getCpcGrpByCpcPlanIdRequest(AuthHeader AuthHeader, long[] cpcPlanIds) {
            this.AuthHeader = AuthHeader;
            this.cpcPlanIds = cpcPlanIds;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="getCpcGrpByCpcPlanIdResponse", WrapperNamespace="https://api.sogou.com/sem/sms/v1", IsWrapped=true)]
    public partial class getCpcGrpByCpcPlanIdResponse {
        
        [MessageHeaderAttribute(Namespace="http://api.sogou.com/sem/common/v1")]
        public ResHeader ResHeader;
        
        [MessageBodyMemberAttribute(Namespace="https://api.sogou.com/sem/sms/v1", Order=0)]
        [XmlElementAttribute("cpcPlanGrps", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public CpcPlanGrp[] cpcPlanGrps;
        
        public getCpcGrpByCpcPlanIdResponse() {
        }
        
        public getCpcGrpByCpcPlanIdResponse(ResHeader ResHeader, CpcPlanGrp[] cpcPlanGrps) {
            this.ResHeader = ResHeader;
            this.cpcPlanGrps = cpcPlanGrps;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="getCpcGrpByCpcGrpIdRequest", WrapperNamespace="https://api.sogou.com/sem/sms/v1", IsWrapped=true)]
    public partial class getCpcGrpByCpcGrpIdRequest {
        
        [MessageHeaderAttribute(Namespace="http://api.sogou.com/sem/common/v1")]
        public AuthHeader AuthHeader;
        
        [MessageBodyMemberAttribute(Namespace="https://api.sogou.com/sem/sms/v1", Order=0)]
        [XmlElementAttribute("cpcGrpIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long[] cpcGrpIds;
        
        public getCpcGrpByCpcGrpIdRequest() {
        }
        
        public getCpcGrpByCpcGrpIdRequest(AuthHeader AuthHeader, long[] cpcGrpIds) {
            this.AuthHeader = AuthHeader;
            this.cpcGrpIds = cpcGrpIds;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="getCpcGrpByCpcGrpIdResponse", WrapperNamespace="https://api.sogou.com/sem/sms/v1", IsWrapped=true)]
    public partial class getCpcGrpByCpcGrpIdResponse {
        
        [MessageHeaderAttribute(Namespace="http://api.sogou.com/sem/common/v1")]
        public ResHeader ResHeader;
        
        [MessageBodyMemberAttribute(Namespace="https://api.sogou.com/sem/sms/v1", Order=0)]
        [XmlElementAttribute("cpcGrpTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public CpcGrpType[] cpcGrpTypes;
        
        public getCpcGrpByCpcGrpIdResponse() {
        }
        
        public getCpcGrpByCpcGrpIdResponse(ResHeader ResHeader, CpcGrpType[] cpcGrpTypes) {
            this.ResHeader = ResHeader;
            this.cpcGrpTypes = cpcGrpTypes;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="addCpcGrpRequest", WrapperNamespace="https://api.sogou.com/sem/sms/v1", IsWrapped=true)]
    public partial class addCpcGrpRequest {
        
        [MessageHeaderAttribute(Namespace="http://api.sogou.com/sem/common/v1")]
        public AuthHeader AuthHeader;
        
        [MessageBodyMemberAttribute(Namespace="https://api.sogou.com/sem/sms/v1", Order=0)]
        [XmlElementAttribute("cpcGrpTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public CpcGrpType[] cpcGrpTypes;
        
        public addCpcGrpRequest() {
        }
        
        public addCpcGrpRequest(AuthHeader AuthHeader, CpcGrpType[] cpcGrpTypes) {
            this.AuthHeader = AuthHeader;
            this.cpcGrpTypes = cpcGrpTypes;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="addCpcGrpResponse", WrapperNamespace="https://api.sogou.com/sem/sms/v1", IsWrapped=true)]
    public partial class addCpcGrpResponse {
        
        [MessageHeaderAttribute(Namespace="http://api.sogou.com/sem/common/v1")]
        public ResHeader ResHeader;
        
        [MessageBodyMemberAttribute(Namespace="https://api.sogou.com/sem/sms/v1", Order=0)]
        [XmlElementAttribute("cpcGrpTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public CpcGrpType[] cpcGrpTypes;
        
        public addCpcGrpResponse() {
        }
        
        public addCpcGrpResponse(ResHeader ResHeader, CpcGrpType[] cpcGrpTypes) {
            this.ResHeader = ResHeader;
            this.cpcGrpTypes = cpcGrpTypes;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="updateCpcGrpRequest", WrapperNamespace="https://api.sogou.com/sem/sms/v1", IsWrapped=true)]
    public partial class updateCpcGrpRequest {
        
        [MessageHeaderAttribute(Namespace="http://api.sogou.com/sem/common/v1")]
        public AuthHeader AuthHeader;
        
        [MessageBodyMemberAttribute(Namespace="https://api.sogou.com/sem/sms/v1", Order=0)]
        [XmlElementAttribute("cpcGrpTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public CpcGrpType[] cpcGrpTypes;
        
        public updateCpcGrpRequest() {
        }
        
        public updateCpcGrpRequest(AuthHeader AuthHeader, CpcGrpType[] cpcGrpTypes) {
            this.AuthHeader = AuthHeader;
            this.cpcGrpTypes = cpcGrpTypes;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="updateCpcGrpResponse", WrapperNamespace="https://api.sogou.com/sem/sms/v1", IsWrapped=true)]
    public partial class updateCpcGrpResponse {
        
        [MessageHeaderAttribute(Namespace="http://api.sogou.com/sem/common/v1")]
        public ResHeader ResHeader;
        
        [MessageBodyMemberAttribute(Namespace="https://api.sogou.com/sem/sms/v1", Order=0)]
        [XmlElementAttribute("cpcGrpTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public CpcGrpType[] cpcGrpTypes;
        
        public updateCpcGrpResponse() {
        }
        
        public updateCpcGrpResponse(ResHeader ResHeader, CpcGrpType[] cpcGrpTypes) {
            this.ResHeader = ResHeader;
            this.cpcGrpTypes = cpcGrpTypes;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="deleteCpcGrpRequest", WrapperNamespace="https://api.sogou.com/sem/sms/v1", IsWrapped=true)]
    public partial class deleteCpcGrpRequest {
        
        [MessageHeaderAttribute(Namespace="http://api.sogou.com/sem/common/v1")]
        public AuthHeader AuthHeader;
        
        [MessageBodyMemberAttribute(Namespace="https://api.sogou.com/sem/sms/v1", Order=0)]
        [XmlElementAttribute("cpcGrpIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long[] cpcGrpIds;
        
        public deleteCpcGrpRequest() {
        }
        
        public deleteCpcGrpRequest(AuthHeader AuthHeader, long[] cpcGrpIds) {
            this.AuthHeader = AuthHeader;
            this.cpcGrpIds = cpcGrpIds;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="deleteCpcGrpResponse", WrapperNamespace="https://api.sogou.com/sem/sms/v1", IsWrapped=true)]
    public partial class deleteCpcGrpResponse {
        
        [MessageHeaderAttribute(Namespace="http://api.sogou.com/sem/common/v1")]
        public ResHeader ResHeader;
        
        [MessageBodyMemberAttribute(Namespace="https://api.sogou.com/sem/sms/v1", Order=0)]
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string response;
        
        public deleteCpcGrpResponse() {
        }
        
        public deleteCpcGrpResponse(ResHeader ResHeader, string response) {
            this.ResHeader = ResHeader;
            this.response = response;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class CpcGrpServiceClient : System.ServiceModel.ClientBase<CpcGrpService>, CpcGrpService {
        
        public CpcGrpServiceClient() {
        }
        
        public CpcGrpServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public CpcGrpServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CpcGrpServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CpcGrpServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getCpcGrpIdByCpcPlanIdResponse CpcGrpService.getCpcGrpIdByCpcPlanId(getCpcGrpIdByCpcPlanIdRequest request) {
            return base.Channel.getCpcGrpIdByCpcPlanId(request);
        }
        
        public ResHeader getCpcGrpIdByCpcPlanId(AuthHeader AuthHeader, long[] cpcPlanIds, out CpcPlanGrpId[] cpcPlanGrpIds) {
            getCpcGrpIdByCpcPlanIdRequest inValue = new getCpcGrpIdByCpcPlanIdRequest();
            inValue.AuthHeader = AuthHeader;
            inValue.cpcPlanIds = cpcPlanIds;
            getCpcGrpIdByCpcPlanIdResponse retVal = ((CpcGrpService)(this)).getCpcGrpIdByCpcPlanId(inValue);
            cpcPlanGrpIds = retVal.cpcPlanGrpIds;
            return retVal.ResHeader;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getAllCpcGrpIdResponse CpcGrpService.getAllCpcGrpId(getAllCpcGrpIdRequest request) {
            return base.Channel.getAllCpcGrpId(request);
        }
        
        public ResHeader getAllCpcGrpId(AuthHeader AuthHeader, out CpcPlanGrpId[] cpcPlanGrpIds) {
            getAllCpcGrpIdRequest inValue = new getAllCpcGrpIdRequest();
            inValue.AuthHeader = AuthHeader;
            getAllCpcGrpIdResponse retVal = ((CpcGrpService)(this)).getAllCpcGrpId(inValue);
            cpcPlanGrpIds = retVal.cpcPlanGrpIds;
            return retVal.ResHeader;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getCpcGrpByCpcPlanIdResponse CpcGrpService.getCpcGrpByCpcPlanId(getCpcGrpByCpcPlanIdRequest request) {
            return base.Channel.getCpcGrpByCpcPlanId(request);
        }
        
        public ResHeader getCpcGrpByCpcPlanId(AuthHeader AuthHeader, long[] cpcPlanIds, out CpcPlanGrp[] cpcPlanGrps) {
            getCpcGrpByCpcPlanIdRequest inValue = new getCpcGrpByCpcPlanIdRequest();
            inValue.AuthHeader = AuthHeader;
            inValue.cpcPlanIds = cpcPlanIds;
            getCpcGrpByCpcPlanIdResponse retVal = ((CpcGrpService)(this)).getCpcGrpByCpcPlanId(inValue);
            cpcPlanGrps = retVal.cpcPlanGrps;
            return retVal.ResHeader;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getCpcGrpByCpcGrpIdResponse CpcGrpService.getCpcGrpByCpcGrpId(getCpcGrpByCpcGrpIdRequest request) {
            return base.Channel.getCpcGrpByCpcGrpId(request);
        }
        
        public ResHeader getCpcGrpByCpcGrpId(AuthHeader AuthHeader, long[] cpcGrpIds, out CpcGrpType[] cpcGrpTypes) {
            getCpcGrpByCpcGrpIdRequest inValue = new getCpcGrpByCpcGrpIdRequest();
            inValue.AuthHeader = AuthHeader;
            inValue.cpcGrpIds = cpcGrpIds;
            getCpcGrpByCpcGrpIdResponse retVal = ((CpcGrpService)(this)).getCpcGrpByCpcGrpId(inValue);
            cpcGrpTypes = retVal.cpcGrpTypes;
            return retVal.ResHeader;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        addCpcGrpResponse CpcGrpService.addCpcGrp(addCpcGrpRequest request) {
            return base.Channel.addCpcGrp(request);
        }
        
        public ResHeader addCpcGrp(AuthHeader AuthHeader, ref CpcGrpType[] cpcGrpTypes) {
            addCpcGrpRequest inValue = new addCpcGrpRequest();
            inValue.AuthHeader = AuthHeader;
            inValue.cpcGrpTypes = cpcGrpTypes;
            addCpcGrpResponse retVal = ((CpcGrpService)(this)).addCpcGrp(inValue);
            cpcGrpTypes = retVal.cpcGrpTypes;
            return retVal.ResHeader;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        updateCpcGrpResponse CpcGrpService.updateCpcGrp(updateCpcGrpRequest request) {
            return base.Channel.updateCpcGrp(request);
        }
        
        public ResHeader updateCpcGrp(AuthHeader AuthHeader, ref CpcGrpType[] cpcGrpTypes) {
            updateCpcGrpRequest inValue = new updateCpcGrpRequest();
            inValue.AuthHeader = AuthHeader;
            inValue.cpcGrpTypes = cpcGrpTypes;
            updateCpcGrpResponse retVal = ((CpcGrpService)(this)).updateCpcGrp(inValue);
            cpcGrpTypes = retVal.cpcGrpTypes;
            return retVal.ResHeader;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        deleteCpcGrpResponse CpcGrpService.deleteCpcGrp(deleteCpcGrpRequest request) {
            return base.Channel.deleteCpcGrp(request);
        }
        
        public ResHeader deleteCpcGrp(AuthHeader AuthHeader, long[] cpcGrpIds, out string response) {
            deleteCpcGrpRequest inValue = new deleteCpcGrpRequest();
            inValue.AuthHeader = AuthHeader;
            inValue.cpcGrpIds = cpcGrpIds;
            deleteCpcGrpResponse retVal = ((CpcGrpService)(this)).deleteCpcGrp(inValue);
            response = retVal.response;
            return retVal.ResHeader;
        }
    }
}
#pragma warning restore 1591
