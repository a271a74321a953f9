using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Xml.Serialization;

namespace TelteTor.CpcPlanService {
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(Namespace="https://api.sogou.com/sem/sms/v1", ConfigurationName="CpcPlanService.CpcPlanService")]
    public interface CpcPlanService {
        
        [OperationContractAttribute(Action="https://api.sogou.com/sem/sms/v1/CpcPlanService/getAllCpcPlanId", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TelteTor.CpcPlanService.getAllCpcPlanIdResponse getAllCpcPlanId(TelteTor.CpcPlanService.getAllCpcPlanIdRequest request);
        
        [OperationContractAttribute(Action="https://api.sogou.com/sem/sms/v1/CpcPlanService/getCpcPlanByCpcPlanId", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TelteTor.CpcPlanService.getCpcPlanByCpcPlanIdResponse getCpcPlanByCpcPlanId(TelteTor.CpcPlanService.getCpcPlanByCpcPlanIdRequest request);
        
        [OperationContractAttribute(Action="https://api.sogou.com/sem/sms/v1/CpcPlanService/getAllCpcPlan", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TelteTor.CpcPlanService.getAllCpcPlanResponse getAllCpcPlan(TelteTor.CpcPlanService.getAllCpcPlanRequest request);
        
        [OperationContractAttribute(Action="https://api.sogou.com/sem/sms/v1/CpcPlanService/addCpcPlan", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TelteTor.CpcPlanService.addCpcPlanResponse addCpcPlan(TelteTor.CpcPlanService.addCpcPlanRequest request);
        
        [OperationContractAttribute(Action="https://api.sogou.com/sem/sms/v1/CpcPlanService/updateCpcPlan", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TelteTor.CpcPlanService.updateCpcPlanResponse updateCpcPlan(TelteTor.CpcPlanService.updateCpcPlanRequest request);
        
        [OperationContractAttribute(Action="https://api.sogou.com/sem/sms/v1/CpcPlanService/deleteCpcPlan", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TelteTor.CpcPlanService.deleteCpcPlanResponse deleteCpcPlan(TelteTor.CpcPlanService.deleteCpcPlanRequest request);
    }
}
