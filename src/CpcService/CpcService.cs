using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Xml.Serialization;

namespace TelteTor.CpcService {
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(Namespace="https://api.sogou.com/sem/sms/v1", ConfigurationName="CpcService.CpcService")]
    public interface CpcService {
        
        [OperationContractAttribute(Action="https://api.sogou.com/sem/sms/v1/CpcService/getCpcIdByCpcGrpId", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TelteTor.CpcService.getCpcIdByCpcGrpIdResponse getCpcIdByCpcGrpId(TelteTor.CpcService.getCpcIdByCpcGrpIdRequest request);
        
        [OperationContractAttribute(Action="https://api.sogou.com/sem/sms/v1/CpcService/getCpcByCpcGrpId", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TelteTor.CpcService.getCpcByCpcGrpIdResponse getCpcByCpcGrpId(TelteTor.CpcService.getCpcByCpcGrpIdRequest request);
        
        [OperationContractAttribute(Action="https://api.sogou.com/sem/sms/v1/CpcService/getCpcByCpcId", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TelteTor.CpcService.getCpcByCpcIdResponse getCpcByCpcId(TelteTor.CpcService.getCpcByCpcIdRequest request);
        
        [OperationContractAttribute(Action="https://api.sogou.com/sem/sms/v1/CpcService/addCpc", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TelteTor.CpcService.addCpcResponse addCpc(TelteTor.CpcService.addCpcRequest request);
        
        [OperationContractAttribute(Action="https://api.sogou.com/sem/sms/v1/CpcService/updateCpc", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TelteTor.CpcService.updateCpcResponse updateCpc(TelteTor.CpcService.updateCpcRequest request);
        
        [OperationContractAttribute(Action="https://api.sogou.com/sem/sms/v1/CpcService/deleteCpc", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TelteTor.CpcService.deleteCpcResponse deleteCpc(TelteTor.CpcService.deleteCpcRequest request);
    }
}
