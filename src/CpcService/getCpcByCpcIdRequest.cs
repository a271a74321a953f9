using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.ServiceModel;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace TelteTor.CpcService
{
    [GeneratedCode("System.ServiceModel", "4.0.0.0"), DebuggerStepThrough, EditorBrowsable(EditorBrowsableState.Advanced), MessageContract(WrapperName="getCpcByCpcIdRequest", WrapperNamespace="https://api.sogou.com/sem/sms/v1", IsWrapped=true)]
    public class getCpcByCpcIdRequest
    {
        
        [MessageHeader(Namespace="http://api.sogou.com/sem/common/v1")]
        public AuthHeader AuthHeader;
        
        [XmlElement("cpcIds", Form=XmlSchemaForm.Unqualified), MessageBodyMember(Namespace="https://api.sogou.com/sem/sms/v1", Order=0)]
        public long[] cpcIds;
        
        [XmlElement(Form=XmlSchemaForm.Unqualified), MessageBodyMember(Namespace="https://api.sogou.com/sem/sms/v1", Order=1)]
        public int getTemp;
        
        public getCpcByCpcIdRequest()
        {
        }
        
        public getCpcByCpcIdRequest(AuthHeader AuthHeader, long[] cpcIds, int getTemp)
        {
            this.AuthHeader = AuthHeader;
            this.cpcIds = cpcIds;
            this.getTemp = getTemp;
        }
    }
}
