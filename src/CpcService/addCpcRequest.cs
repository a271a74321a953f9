using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.ServiceModel;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace TelteTor.CpcService
{
    [GeneratedCode("System.ServiceModel", "4.0.0.0"), DebuggerStepThrough, EditorBrowsable(EditorBrowsableState.Advanced), MessageContract(WrapperName="addCpcRequest", WrapperNamespace="https://api.sogou.com/sem/sms/v1", IsWrapped=true)]
    public class addCpcRequest
    {
        
        [MessageHeader(Namespace="http://api.sogou.com/sem/common/v1")]
        public AuthHeader AuthHeader;
        
        [XmlElement("cpcTypes", Form=XmlSchemaForm.Unqualified), MessageBodyMember(Namespace="https://api.sogou.com/sem/sms/v1", Order=0)]
        public CpcType[] cpcTypes;
        
        public addCpcRequest()
        {
        }
        
        public addCpcRequest(AuthHeader AuthHeader, CpcType[] cpcTypes)
        {
            this.AuthHeader = AuthHeader;
            this.cpcTypes = cpcTypes;
        }
    }
}
