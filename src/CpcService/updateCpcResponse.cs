using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.ServiceModel;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace TelteTor.CpcService
{
    [GeneratedCode("System.ServiceModel", "4.0.0.0"), DebuggerStepThrough, EditorBrowsable(EditorBrowsableState.Advanced), MessageContract(WrapperName="updateCpcResponse", WrapperNamespace="https://api.sogou.com/sem/sms/v1", IsWrapped=true)]
    public class updateCpcResponse
    {
        
        [MessageHeader(Namespace="http://api.sogou.com/sem/common/v1")]
        public ResHeader ResHeader;
        
        [XmlElement("cpcTypes", Form=XmlSchemaForm.Unqualified), MessageBodyMember(Namespace="https://api.sogou.com/sem/sms/v1", Order=0)]
        public CpcType[] cpcTypes;
        
        public updateCpcResponse()
        {
        }
        
        public updateCpcResponse(ResHeader ResHeader, CpcType[] cpcTypes)
        {
            this.ResHeader = ResHeader;
            this.cpcTypes = cpcTypes;
        }
    }
}
