using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Xml.Serialization;

namespace TelteTor.KRService {
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(Namespace="https://api.sogou.com/sem/sms/v1", ConfigurationName="KRService.KRService")]
    public interface KRService {
        
        [OperationContractAttribute(Action="https://api.sogou.com/sem/sms/v1/KRService/getKRBySeedWords", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TelteTor.KRService.getKRBySeedWordsResponse getKRBySeedWords(TelteTor.KRService.getKRBySeedWordsRequest request);
        
        [OperationContractAttribute(Action="https://api.sogou.com/sem/sms/v1/KRService/getKRFileId", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TelteTor.KRService.getKRFileIdResponse getKRFileId(TelteTor.KRService.getKRFileIdRequest request);
        
        [OperationContractAttribute(Action="https://api.sogou.com/sem/sms/v1/KRService/getKRFileStatus", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TelteTor.KRService.getKRFileStatusResponse getKRFileStatus(TelteTor.KRService.getKRFileStatusRequest request);
        
        [OperationContractAttribute(Action="https://api.sogou.com/sem/sms/v1/KRService/getKRFilePath", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TelteTor.KRService.getKRFilePathResponse getKRFilePath(TelteTor.KRService.getKRFilePathRequest request);
        
        [OperationContractAttribute(Action="https://api.sogou.com/sem/sms/v1/KRService/getKRCustom", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TelteTor.KRService.getKRCustomResponse getKRCustom(TelteTor.KRService.getKRCustomRequest request);
    }
}
