using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace TelteTor.CpcService
{
    [Serializable, GeneratedCode("System.ServiceModel", "4.0.0.0"), DebuggerStepThrough, DesignerCategory("code"), XmlType(Namespace="https://api.sogou.com/sem/sms/v1")]
    public class CpcGrpCpcId
    {
        private long cpcGrpIdField;
        private long[] cpcIdsField;
        
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long cpcGrpId
        {
            get
            {
                return this.cpcGrpIdField;
            }
            set
            {
                this.cpcGrpIdField = value;
            }
        }
        
        [XmlElement("cpcIds", Form=XmlSchemaForm.Unqualified)]
        public long[] cpcIds
        {
            get
            {
                return this.cpcIdsField;
            }
            set
            {
                this.cpcIdsField = value;
            }
        }
    }
}
