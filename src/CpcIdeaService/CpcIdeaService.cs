using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Xml.Serialization;

namespace TelteTor.CpcIdeaService {
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(Namespace="https://api.sogou.com/sem/sms/v1", ConfigurationName="CpcIdeaService.CpcIdeaService")]
    public interface CpcIdeaService {
        
        [OperationContractAttribute(Action="https://api.sogou.com/sem/sms/v1/CpcIdeaService/getCpcIdeaIdByCpcGrpId", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TelteTor.CpcIdeaService.getCpcIdeaIdByCpcGrpIdResponse getCpcIdeaIdByCpcGrpId(TelteTor.CpcIdeaService.getCpcIdeaIdByCpcGrpIdRequest request);
        
        [OperationContractAttribute(Action="https://api.sogou.com/sem/sms/v1/CpcIdeaService/getCpcIdeaByCpcGrpId", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TelteTor.CpcIdeaService.getCpcIdeaByCpcGrpIdResponse getCpcIdeaByCpcGrpId(TelteTor.CpcIdeaService.getCpcIdeaByCpcGrpIdRequest request);
        
        [OperationContractAttribute(Action="https://api.sogou.com/sem/sms/v1/CpcIdeaService/getCpcIdeaByCpcIdeaId", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TelteTor.CpcIdeaService.getCpcIdeaByCpcIdeaIdResponse getCpcIdeaByCpcIdeaId(TelteTor.CpcIdeaService.getCpcIdeaByCpcIdeaIdRequest request);
        
        [OperationContractAttribute(Action="https://api.sogou.com/sem/sms/v1/CpcIdeaService/addCpcIdea", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TelteTor.CpcIdeaService.addCpcIdeaResponse addCpcIdea(TelteTor.CpcIdeaService.addCpcIdeaRequest request);
        
        [OperationContractAttribute(Action="https://api.sogou.com/sem/sms/v1/CpcIdeaService/updateCpcIdea", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TelteTor.CpcIdeaService.updateCpcIdeaResponse updateCpcIdea(TelteTor.CpcIdeaService.updateCpcIdeaRequest request);
        
        [OperationContractAttribute(Action="https://api.sogou.com/sem/sms/v1/CpcIdeaService/deleteCpcIdea", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TelteTor.CpcIdeaService.deleteCpcIdeaResponse deleteCpcIdea(TelteTor.CpcIdeaService.deleteCpcIdeaRequest request);
    }
}
