using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace TelteTor.CpcService
{
    [Serializable, GeneratedCode("System.ServiceModel", "4.0.0.0"), DebuggerStepThrough, DesignerCategory("code"), XmlType(Namespace="http://api.sogou.com/sem/common/v1")]
    public class ResHeader
    {
        private string descField;
        private Failure[] failuresField;
        private int oprsField;
        private int oprtimeField;
        private int quotaField;
        private int rquotaField;
        private int statusField;
        
        public string desc
        {
            get
            {
                return this.descField;
            }
            set
            {
                this.descField = value;
            }
        }
        
        [XmlElement("failures")]
        public Failure[] failures
        {
            get
            {
                return this.failuresField;
            }
            set
            {
                this.failuresField = value;
            }
        }
        
        public int oprs
        {
            get
            {
                return this.oprsField;
            }
            set
            {
                this.oprsField = value;
            }
        }
        
        public int oprtime
        {
            get
            {
                return this.oprtimeField;
            }
            set
            {
                this.oprtimeField = value;
            }
        }
        
        public int quota
        {
            get
            {
                return this.quotaField;
            }
            set
            {
                this.quotaField = value;
            }
        }
        
        public int rquota
        {
            get
            {
                return this.rquotaField;
            }
            set
            {
                this.rquotaField = value;
            }
        }
        
        public int status
        {
            get
            {
                return this.statusField;
            }
            set
            {
                this.statusField = value;
            }
        }
    }
}
