using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.ServiceModel;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace TelteTor.CpcService
{
    [GeneratedCode("System.ServiceModel", "4.0.0.0"), DebuggerStepThrough, EditorBrowsable(EditorBrowsableState.Advanced), MessageContract(WrapperName="getCpcByCpcGrpIdResponse", WrapperNamespace="https://api.sogou.com/sem/sms/v1", IsWrapped=true)]
    public class getCpcByCpcGrpIdResponse
    {
        
        [MessageHeader(Namespace="http://api.sogou.com/sem/common/v1")]
        public ResHeader ResHeader;
        
        [XmlElement("cpcGrpCpcs", Form=XmlSchemaForm.Unqualified), MessageBodyMember(Namespace="https://api.sogou.com/sem/sms/v1", Order=0)]
        public CpcGrpCpc[] cpcGrpCpcs;
        
        public getCpcByCpcGrpIdResponse()
        {
        }
        
        public getCpcByCpcGrpIdResponse(ResHeader ResHeader, CpcGrpCpc[] cpcGrpCpcs)
        {
            this.ResHeader = ResHeader;
            this.cpcGrpCpcs = cpcGrpCpcs;
        }
    }
}
