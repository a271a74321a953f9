using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Xml.Serialization;

namespace TelteTor.AccountService {
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(Namespace="https://api.sogou.com/sem/sms/v1", ConfigurationName="AccountService.AccountService")]
    public interface AccountService {
        
        [OperationContractAttribute(Action="https://api.sogou.com/sem/sms/v1/AccountService/getAccountInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TelteTor.AccountService.getAccountInfoResponse getAccountInfo(TelteTor.AccountService.getAccountInfoRequest request);
        
        [OperationContractAttribute(Action="https://api.sogou.com/sem/sms/v1/AccountService/updateAccountInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TelteTor.AccountService.updateAccountInfoResponse updateAccountInfo(TelteTor.AccountService.updateAccountInfoRequest request);
        
        [OperationContractAttribute(Action="https://api.sogou.com/sem/sms/v1/AccountService/getChangedCampaignId", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TelteTor.AccountService.getChangedCpcPlanIdResponse getChangedCpcPlanId(TelteTor.AccountService.getChangedCpcPlanIdRequest request);
        
        [OperationContractAttribute(Action="https://api.sogou.com/sem/sms/v1/AccountService/getChangedAdgroupId", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TelteTor.AccountService.getChangedCpcGrpIdResponse getChangedCpcGrpId(TelteTor.AccountService.getChangedCpcGrpIdRequest request);
        
        [OperationContractAttribute(Action="https://api.sogou.com/sem/sms/v1/AccountService/getChangedItemId", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TelteTor.AccountService.getChangedCpcMaterialIdResponse getChangedCpcMaterialId(TelteTor.AccountService.getChangedCpcMaterialIdRequest request);
        
        [OperationContractAttribute(Action="https://api.sogou.com/sem/sms/v1/AccountService/getChangedId", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TelteTor.AccountService.getChangedIdResponse getChangedId(TelteTor.AccountService.getChangedIdRequest request);
    }
}
