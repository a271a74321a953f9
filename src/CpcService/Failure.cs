using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace TelteTor.CpcService
{
    [Serializable, GeneratedCode("System.ServiceModel", "4.0.0.0"), DebuggerStepThrough, DesignerCategory("code"), XmlType(Namespace="http://api.sogou.com/sem/common/v1")]
    public class Failure
    {
        private int codeField;
        private string messageField;
        private string positionField;
        private string contentField;
        
        public int code
        {
            get
            {
                return this.codeField;
            }
            set
            {
                this.codeField = value;
            }
        }
        
        public string message
        {
            get
            {
                return this.messageField;
            }
            set
            {
                this.messageField = value;
            }
        }
        
        public string position
        {
            get
            {
                return this.positionField;
            }
            set
            {
                this.positionField = value;
            }
        }
        
        public string content
        {
            get
            {
                return this.contentField;
            }
            set
            {
                this.contentField = value;
            }
        }
    }
}
