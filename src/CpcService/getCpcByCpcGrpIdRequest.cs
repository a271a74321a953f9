using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.ServiceModel;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace TelteTor.CpcService
{
    [GeneratedCode("System.ServiceModel", "4.0.0.0"), DebuggerStepThrough, EditorBrowsable(EditorBrowsableState.Advanced), MessageContract(WrapperName="getCpcByCpcGrpIdRequest", WrapperNamespace="https://api.sogou.com/sem/sms/v1", IsWrapped=true)]
    public class getCpcByCpcGrpIdRequest
    {
        
        [MessageHeader(Namespace="http://api.sogou.com/sem/common/v1")]
        public AuthHeader AuthHeader;
        
        [XmlElement("cpcGrpIds", Form=XmlSchemaForm.Unqualified), MessageBodyMember(Namespace="https://api.sogou.com/sem/sms/v1", Order=0)]
        public long[] cpcGrpIds;
        
        [XmlElement(Form=XmlSchemaForm.Unqualified), MessageBodyMember(Namespace="https://api.sogou.com/sem/sms/v1", Order=1)]
        public int getTemp;
        
        public getCpcByCpcGrpIdRequest()
        {
        }
        
        public getCpcByCpcGrpIdRequest(AuthHeader AuthHeader, long[] cpcGrpIds, int getTemp)
        {
            this.AuthHeader = AuthHeader;
            this.cpcGrpIds = cpcGrpIds;
            this.getTemp = getTemp;
        }
    }
}
