using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Xml.Serialization;

namespace TelteTor.CpcGrpService {
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(Namespace="https://api.sogou.com/sem/sms/v1", ConfigurationName="CpcGrpService.CpcGrpService")]
    public interface CpcGrpService {
        
        [OperationContractAttribute(Action="https://api.sogou.com/sem/sms/v1/CpcGrpService/getCpcGrpIdByCpcPlanId", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TelteTor.CpcGrpService.getCpcGrpIdByCpcPlanIdResponse getCpcGrpIdByCpcPlanId(TelteTor.CpcGrpService.getCpcGrpIdByCpcPlanIdRequest request);
        
        [OperationContractAttribute(Action="https://api.sogou.com/sem/sms/v1/CpcGrpService/getAllCpcGrpId", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TelteTor.CpcGrpService.getAllCpcGrpIdResponse getAllCpcGrpId(TelteTor.CpcGrpService.getAllCpcGrpIdRequest request);
        
        [OperationContractAttribute(Action="https://api.sogou.com/sem/sms/v1/CpcGrpService/getCpcGrpByCpcPlanId", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TelteTor.CpcGrpService.getCpcGrpByCpcPlanIdResponse getCpcGrpByCpcPlanId(TelteTor.CpcGrpService.getCpcGrpByCpcPlanIdRequest request);
        
        [OperationContractAttribute(Action="https://api.sogou.com/sem/sms/v1/CpcGrpService/getCpcGrpByCpcGrpId", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TelteTor.CpcGrpService.getCpcGrpByCpcGrpIdResponse getCpcGrpByCpcGrpId(TelteTor.CpcGrpService.getCpcGrpByCpcGrpIdRequest request);
        
        [OperationContractAttribute(Action="https://api.sogou.com/sem/sms/v1/CpcGrpService/addCpcGrp", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TelteTor.CpcGrpService.addCpcGrpResponse addCpcGrp(TelteTor.CpcGrpService.addCpcGrpRequest request);
        
        [OperationContractAttribute(Action="https://api.sogou.com/sem/sms/v1/CpcGrpService/updateCpcGrp", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TelteTor.CpcGrpService.updateCpcGrpResponse updateCpcGrp(TelteTor.CpcGrpService.updateCpcGrpRequest request);
        
        [OperationContractAttribute(Action="https://api.sogou.com/sem/sms/v1/CpcGrpService/deleteCpcGrp", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TelteTor.CpcGrpService.deleteCpcGrpResponse deleteCpcGrp(TelteTor.CpcGrpService.deleteCpcGrpRequest request);
    }
}
