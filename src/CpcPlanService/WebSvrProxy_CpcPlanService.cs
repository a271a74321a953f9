namespace TelteTor.CpcPlanService {
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getAllCpcPlanIdRequest", WrapperNamespace="https://api.sogou.com/sem/sms/v1", IsWrapped=true)]
    public class getAllCpcPlanIdRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://api.sogou.com/sem/common/v1")]
        public TelteTor.CpcPlanService.AuthHeader AuthHeader;
        
        public getAllCpcPlanIdRequest() {
        }
        
        public getAllCpcPlanIdRequest(TelteTor.CpcPlanService.AuthHeader AuthHeader) {
            this.AuthHeader = AuthHeader;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getAllCpcPlanIdResponse", WrapperNamespace="https://api.sogou.com/sem/sms/v1", IsWrapped=true)]
    public class getAllCpcPlanIdResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://api.sogou.com/sem/common/v1")]
        public TelteTor.CpcPlanService.ResHeader ResHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.sogou.com/sem/sms/v1", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("cpcPlanIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long[] cpcPlanIds;
        
        public getAllCpcPlanIdResponse() {
        }
        
        public getAllCpcPlanIdResponse(TelteTor.CpcPlanService.ResHeader ResHeader, long[] cpcPlanIds) {
            this.ResHeader = ResHeader;
            this.cpcPlanIds = cpcPlanIds;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getCpcPlanByCpcPlanIdRequest", WrapperNamespace="https://api.sogou.com/sem/sms/v1", IsWrapped=true)]
    public class getCpcPlanByCpcPlanIdRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://api.sogou.com/sem/common/v1")]
        public TelteTor.CpcPlanService.AuthHeader AuthHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.sogou.com/sem/sms/v1", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("cpcPlanIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long[] cpcPlanIds;
        
        public getCpcPlanByCpcPlanIdRequest() {
        }
        
        public getCpcPlanByCpcPlanIdRequest(TelteTor.CpcPlanService.AuthHeader AuthHeader, long[] cpcPlanIds) {
            this.AuthHeader = AuthHeader;
            this.cpcPlanIds = cpcPlanIds;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getCpcPlanByCpcPlanIdResponse", WrapperNamespace="https://api.sogou.com/sem/sms/v1", IsWrapped=true)]
    public class getCpcPlanByCpcPlanIdResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://api.sogou.com/sem/common/v1")]
        public TelteTor.CpcPlanService.ResHeader ResHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.sogou.com/sem/sms/v1", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("cpcPlanTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public TelteTor.CpcPlanService.CpcPlanType[] cpcPlanTypes;
        
        public getCpcPlanByCpcPlanIdResponse() {
        }
        
        public getCpcPlanByCpcPlanIdResponse(TelteTor.CpcPlanService.ResHeader ResHeader, TelteTor.CpcPlanService.CpcPlanType[] cpcPlanTypes) {
            this.ResHeader = ResHeader;
            this.cpcPlanTypes = cpcPlanTypes;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getAllCpcPlanRequest", WrapperNamespace="https://api.sogou.com/sem/sms/v1", IsWrapped=true)]
    public class getAllCpcPlanRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://api.sogou.com/sem/common/v1")]
        public TelteTor.CpcPlanService.AuthHeader AuthHeader;
        
        public getAllCpcPlanRequest() {
        }
        
        public getAllCpcPlanRequest(TelteTor.CpcPlanService.AuthHeader AuthHeader) {
            this.AuthHeader = AuthHeader;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getAllCpcPlanResponse", WrapperNamespace="https://api.sogou.com/sem/sms/v1", IsWrapped=true)]
    public class getAllCpcPlanResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://api.sogou.com/sem/common/v1")]
        public TelteTor.CpcPlanService.ResHeader ResHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.sogou.com/sem/sms/v1", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("cpcPlanTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public TelteTor.CpcPlanService.CpcPlanType[] cpcPlanTypes;
        
        public getAllCpcPlanResponse() {
        }
        
        public getAllCpcPlanResponse(TelteTor.CpcPlanService.ResHeader ResHeader, TelteTor.CpcPlanService.CpcPlanType[] cpcPlanTypes) {
            this.ResHeader = ResHeader;
            this.cpcPlanTypes = cpcPlanTypes;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="addCpcPlanRequest", WrapperNamespace="https://api.sogou.com/sem/sms/v1", IsWrapped=true)]
    public class addCpcPlanRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://api.sogou.com/sem/common/v1")]
        public TelteTor.CpcPlanService.AuthHeader AuthHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.sogou.com/sem/sms/v1", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("cpcPlanTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public TelteTor.CpcPlanService.CpcPlanType[] cpcPlanTypes;
        
        public addCpcPlanRequest() {
        }
        
        public addCpcPlanRequest(TelteTor.CpcPlanService.AuthHeader AuthHeader, TelteTor.CpcPlanService.CpcPlanType[] cpcPlanTypes) {
            this.AuthHeader = AuthHeader;
            this.cpcPlanTypes = cpcPlanTypes;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="addCpcPlanResponse", WrapperNamespace="https://api.sogou.com/sem/sms/v1", IsWrapped=true)]
    public class addCpcPlanResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://api.sogou.com/sem/common/v1")]
        public TelteTor.CpcPlanService.ResHeader ResHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.sogou.com/sem/sms/v1", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("cpcPlanTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public TelteTor.CpcPlanService.CpcPlanType[] cpcPlanTypes;
        
        public addCpcPlanResponse() {
        }
        
        public addCpcPlanResponse(TelteTor.CpcPlanService.ResHeader ResHeader, TelteTor.CpcPlanService.CpcPlanType[] cpcPlanTypes) {
            this.ResHeader = ResHeader;
            this.cpcPlanTypes = cpcPlanTypes;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="updateCpcPlanRequest", WrapperNamespace="https://api.sogou.com/sem/sms/v1", IsWrapped=true)]
    public class updateCpcPlanRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://api.sogou.com/sem/common/v1")]
        public TelteTor.CpcPlanService.AuthHeader AuthHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.sogou.com/sem/sms/v1", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("cpcPlanTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public TelteTor.CpcPlanService.CpcPlanType[] cpcPlanTypes;
        
        public updateCpcPlanRequest() {
        }
        
        public updateCpcPlanRequest(TelteTor.CpcPlanService.AuthHeader AuthHeader, TelteTor.CpcPlanService.CpcPlanType[] cpcPlanTypes) {
            this.AuthHeader = AuthHeader;
            this.cpcPlanTypes = cpcPlanTypes;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="updateCpcPlanResponse", WrapperNamespace="https://api.sogou.com/sem/sms/v1", IsWrapped=true)]
    public class updateCpcPlanResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://api.sogou.com/sem/common/v1")]
        public TelteTor.CpcPlanService.ResHeader ResHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.sogou.com/sem/sms/v1", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("cpcPlanTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public TelteTor.CpcPlanService.CpcPlanType[] cpcPlanTypes;
        
        public updateCpcPlanResponse() {
        }
        
        public updateCpcPlanResponse(TelteTor.CpcPlanService.ResHeader ResHeader, TelteTor.CpcPlanService.CpcPlanType[] cpcPlanTypes) {
            this.ResHeader = ResHeader;
            this.cpcPlanTypes = cpcPlanTypes;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="deleteCpcPlanRequest", WrapperNamespace="https://api.sogou.com/sem/sms/v1", IsWrapped=true)]
    public class deleteCpcPlanRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://api.sogou.com/sem/common/v1")]
        public TelteTor.CpcPlanService.AuthHeader AuthHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.sogou.com/sem/sms/v1", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("cpcPlanIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long[] cpcPlanIds;
        
        public deleteCpcPlanRequest() {
        }
        
        public deleteCpcPlanRequest(TelteTor.CpcPlanService.AuthHeader AuthHeader, long[] cpcPlanIds) {
            this.AuthHeader = AuthHeader;
            this.cpcPlanIds = cpcPlanIds;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="deleteCpcPlanResponse", WrapperNamespace="https://api.sogou.com/sem/sms/v1", IsWrapped=true)]
    public class deleteCpcPlanResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://api.sogou.com/sem/common/v1")]
        public TelteTor.CpcPlanService.ResHeader ResHeader;
        
        public deleteCpcPlanResponse() {
        }
        
        public deleteCpcPlanResponse(TelteTor.CpcPlanService.ResHeader ResHeader) {
            this.ResHeader = ResHeader;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class CpcPlanServiceClient : System.ServiceModel.ClientBase<TelteTor.CpcPlanService.CpcPlanService>, TelteTor.CpcPlanService.CpcPlanService {
        
        public CpcPlanServiceClient() {
        }
        
        public CpcPlanServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public CpcPlanServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CpcPlanServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CpcPlanServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getAllCpcPlanIdResponse TelteTor.CpcPlanService.CpcPlanService.getAllCpcPlanId(getAllCpcPlanIdRequest request) {
            return base.Channel.getAllCpcPlanId(request);
        }
        
        public TelteTor.CpcPlanService.ResHeader getAllCpcPlanId(TelteTor.CpcPlanService.AuthHeader AuthHeader, out long[] cpcPlanIds) {
            getAllCpcPlanIdRequest inValue = new getAllCpcPlanIdRequest();
            inValue.AuthHeader = AuthHeader;
            getAllCpcPlanIdResponse retVal = ((TelteTor.CpcPlanService.CpcPlanService)(this)).getAllCpcPlanId(inValue);
            cpcPlanIds = retVal.cpcPlanIds;
            return retVal.ResHeader;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getCpcPlanByCpcPlanIdResponse TelteTor.CpcPlanService.CpcPlanService.getCpcPlanByCpcPlanId(getCpcPlanByCpcPlanIdRequest request) {
            return base.Channel.getCpcPlanByCpcPlanId(request);
        }
        
        public TelteTor.CpcPlanService.ResHeader getCpcPlanByCpcPlanId(TelteTor.CpcPlanService.AuthHeader AuthHeader, long[] cpcPlanIds, out TelteTor.CpcPlanService.CpcPlanType[] cpcPlanTypes) {
            getCpcPlanByCpcPlanIdRequest inValue = new getCpcPlanByCpcPlanIdRequest();
            inValue.AuthHeader = AuthHeader;
            inValue.cpcPlanIds = cpcPlanIds;
            getCpcPlanByCpcPlanIdResponse retVal = ((TelteTor.CpcPlanService.CpcPlanService)(this)).getCpcPlanByCpcPlanId(inValue);
            cpcPlanTypes = retVal.cpcPlanTypes;
            return retVal.ResHeader;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getAllCpcPlanResponse TelteTor.CpcPlanService.CpcPlanService.getAllCpcPlan(getAllCpcPlanRequest request) {
            return base.Channel.getAllCpcPlan(request);
        }
        
        public TelteTor.CpcPlanService.ResHeader getAllCpcPlan(TelteTor.CpcPlanService.AuthHeader AuthHeader, out TelteTor.CpcPlanService.CpcPlanType[] cpcPlanTypes) {
            getAllCpcPlanRequest inValue = new getAllCpcPlanRequest();
            inValue.AuthHeader = AuthHeader;
            getAllCpcPlanResponse retVal = ((TelteTor.CpcPlanService.CpcPlanService)(this)).getAllCpcPlan(inValue);
            cpcPlanTypes = retVal.cpcPlanTypes;
            return retVal.ResHeader;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        addCpcPlanResponse TelteTor.CpcPlanService.CpcPlanService.addCpcPlan(addCpcPlanRequest request) {
            return base.Channel.addCpcPlan(request);
        }
        
        public TelteTor.CpcPlanService.ResHeader addCpcPlan(TelteTor.CpcPlanService.AuthHeader AuthHeader, ref TelteTor.CpcPlanService.CpcPlanType[] cpcPlanTypes) {
            addCpcPlanRequest inValue = new addCpcPlanRequest();
            inValue.AuthHeader = AuthHeader;
            inValue.cpcPlanTypes = cpcPlanTypes;
            addCpcPlanResponse retVal = ((TelteTor.CpcPlanService.CpcPlanService)(this)).addCpcPlan(inValue);
            cpcPlanTypes = retVal.cpcPlanTypes;
            return retVal.ResHeader;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        updateCpcPlanResponse TelteTor.CpcPlanService.CpcPlanService.updateCpcPlan(updateCpcPlanRequest request) {
            return base.Channel.updateCpcPlan(request);
        }
        
        public TelteTor.CpcPlanService.ResHeader updateCpcPlan(TelteTor.CpcPlanService.AuthHeader AuthHeader, ref TelteTor.CpcPlanService.CpcPlanType[] cpcPlanTypes) {
            updateCpcPlanRequest inValue = new updateCpcPlanRequest();
            inValue.AuthHeader = AuthHeader;
            inValue.cpcPlanTypes = cpcPlanTypes;
            updateCpcPlanResponse retVal = ((TelteTor.CpcPlanService.CpcPlanService)(this)).updateCpcPlan(inValue);
            cpcPlanTypes = retVal.cpcPlanTypes;
            return retVal.ResHeader;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        deleteCpcPlanResponse TelteTor.CpcPlanService.CpcPlanService.deleteCpcPlan(deleteCpcPlanRequest request) {
            return base.Channel.deleteCpcPlan(request);
        }
        
        public TelteTor.CpcPlanService.ResHeader deleteCpcPlan(TelteTor.CpcPlanService.AuthHeader AuthHeader, long[] cpcPlanIds) {
            deleteCpcPlanRequest inValue = new deleteCpcPlanRequest();
            inValue.AuthHeader = AuthHeader;
            inValue.cpcPlanIds = cpcPlanIds;
            deleteCpcPlanResponse retVal = ((TelteTor.CpcPlanService.CpcPlanService)(this)).deleteCpcPlan(inValue);
            return retVal.ResHeader;
        }
    }
}
