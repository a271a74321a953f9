namespace TelteTor.KRService
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Xml.Serialization;

    [DebuggerStepThrough]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class KRServiceClient : ClientBase<KRService>, KRService
    {
       
        public KRServiceClient()
        {
        }
        
        
        public KRServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName)
        {
        }
        
        public KRServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        
        public KRServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public KRServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        getKRBySeedWordsResponse KRService.getKRBySeedWords(getKRBySeedWordsRequest request)
        {
            return base.Channel.getKRBySeedWords(request);
        }
        
        public ResHeader getKRBySeedWords(AuthHeader AuthHeader, string[] seedWords, FilterType filterType, out SeedWordKRResultType[] krResults)
        {
            getKRBySeedWordsRequest inValue = new getKRBySeedWordsRequest();
            inValue.AuthHeader = AuthHeader;
            inValue.seedWords = seedWords;
            inValue.filterType = filterType;
            getKRBySeedWordsResponse retVal = ((KRService)(this)).getKRBySeedWords(inValue);
            krResults = retVal.krResults;
            return retVal.ResHeader;
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        getKRFileIdResponse KRService.getKRFileId(getKRFileIdRequest request)
        {
            return base.Channel.getKRFileId(request);
        }
        
        public ResHeader getKRFileId(AuthHeader AuthHeader, string[] seedWords, FilterType filterType, out string krFileId)
        {
            getKRFileIdRequest inValue = new getKRFileIdRequest();
            inValue.AuthHeader = AuthHeader;
            inValue.seedWords = seedWords;
            inValue.filterType = filterType;
            getKRFileIdResponse retVal = ((KRService)(this)).getKRFileId(inValue);
            krFileId = retVal.krFileId;
            return retVal.ResHeader;
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        getKRFileStatusResponse KRService.getKRFileStatus(getKRFileStatusRequest request)
        {
            return base.Channel.getKRFileStatus(request);
        }
        
        public ResHeader getKRFileStatus(AuthHeader AuthHeader, string krFileId, out int isGenerated)
        {
            getKRFileStatusRequest inValue = new getKRFileStatusRequest();
            inValue.AuthHeader = AuthHeader;
            inValue.krFileId = krFileId;
            getKRFileStatusResponse retVal = ((KRService)(this)).getKRFileStatus(inValue);
            isGenerated = retVal.isGenerated;
            return retVal.ResHeader;
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        getKRFilePathResponse KRService.getKRFilePath(getKRFilePathRequest request)
        {
            return base.Channel.getKRFilePath(request);
        }
        
        public ResHeader getKRFilePath(AuthHeader AuthHeader, string krFileId, out string krFilePath)
        {
            getKRFilePathRequest inValue = new getKRFilePathRequest();
            inValue.AuthHeader = AuthHeader;
            inValue.krFileId = krFileId;
            getKRFilePathResponse retVal = ((KRService)(this)).getKRFilePath(inValue);
            krFilePath = retVal.krFilePath;
            return retVal.ResHeader;
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        getKRCustomResponse KRService.getKRCustom(getKRCustomRequest request)
        {
            return base.Channel.getKRCustom(request);
        }

        public ResHeader getKRCustom(AuthHeader AuthHeader, long id, int type, FilterType filterType, out KRResultType[] krResults)
        {
            getKRCustomRequest inValue = new getKRCustomRequest();
            inValue.AuthHeader = AuthHeader;
            inValue.id = id;
            inValue.type = type;
            inValue.filterType = filterType;
            getKRCustomResponse retVal = ((KRService)(this)).getKRCustom(inValue);
            krResults = retVal.krResults;
            return retVal.ResHeader;
        }
    }
}
