using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Xml.Serialization;

namespace TelteTor.AccountDownloadService {
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(Namespace="https://api.sogou.com/sem/sms/v1", ConfigurationName="AccountDownloadService.AccountDownloadService")]
    public interface AccountDownloadService {
        
        [OperationContractAttribute(Action="https://api.sogou.com/sem/sms/v1/AccountDownloadService/getAccountFile", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TelteTor.AccountDownloadService.getAccountFileResponse getAccountFile(TelteTor.AccountDownloadService.getAccountFileRequest request);
        
        [OperationContractAttribute(Action="https://api.sogou.com/sem/sms/v1/AccountDownloadService/getAccountFileStatus", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TelteTor.AccountDownloadService.getAccountFileStatusResponse getAccountFileStatus(TelteTor.AccountDownloadService.getAccountFileStatusRequest request);
        
        [OperationContractAttribute(Action="https://api.sogou.com/sem/sms/v1/AccountDownloadService/getAccountFilePath", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TelteTor.AccountDownloadService.getAccountFilePathResponse getAccountFilePath(TelteTor.AccountDownloadService.getAccountFilePathRequest request);
    }
}
