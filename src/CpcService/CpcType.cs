using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace TelteTor.CpcService
{
    [Serializable, GeneratedCode("System.ServiceModel", "4.0.0.0"), DebuggerStepThrough, DesignerCategory("code"), XmlType(Namespace="https://api.sogou.com/sem/sms/v1")]
    public class CpcType
    {
        private long cpcIdField;
        private bool cpcIdFieldSpecified;
        private long cpcGrpIdField;
        private bool cpcGrpIdFieldSpecified;
        private string cpcField;
        private double priceField;
        private bool priceFieldSpecified;
        private string visitUrlField;
        private string mobileVisitUrlField;
        private int matchTypeField;
        private bool matchTypeFieldSpecified;
        private double cpcQualityField;
        private bool cpcQualityFieldSpecified;
        private bool pauseField;
        private bool pauseFieldSpecified;
        private int statusField;
        private bool statusFieldSpecified;
        private int isShowField;
        private bool isShowFieldSpecified;
        
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long cpcId
        {
            get
            {
                return this.cpcIdField;
            }
            set
            {
                this.cpcIdField = value;
            }
        }
        
        [XmlIgnore]
        public bool cpcIdSpecified
        {
            get
            {
                return this.cpcIdFieldSpecified;
            }
            set
            {
                this.cpcIdFieldSpecified = value;
            }
        }
        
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
        
        [XmlIgnore]
        public bool cpcGrpIdSpecified
        {
            get
            {
                return this.cpcGrpIdFieldSpecified;
            }
            set
            {
                this.cpcGrpIdFieldSpecified = value;
            }
        }
        
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string cpc
        {
            get
            {
                return this.cpcField;
            }
            set
            {
                this.cpcField = value;
            }
        }
        
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public double price
        {
            get
            {
                return this.priceField;
            }
            set
            {
                this.priceField = value;
            }
        }
        
        [XmlIgnore]
        public bool priceSpecified
        {
            get
            {
                return this.priceFieldSpecified;
            }
            set
            {
                this.priceFieldSpecified = value;
            }
        }
        
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string visitUrl
        {
            get
            {
                return this.visitUrlField;
            }
            set
            {
                this.visitUrlField = value;
            }
        }
        
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string mobileVisitUrl
        {
            get
            {
                return this.mobileVisitUrlField;
            }
            set
            {
                this.mobileVisitUrlField = value;
            }
        }
        
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int matchType
        {
            get
            {
                return this.matchTypeField;
            }
            set
            {
                this.matchTypeField = value;
            }
        }
        
        [XmlIgnore]
        public bool matchTypeSpecified
        {
            get
            {
                return this.matchTypeFieldSpecified;
            }
            set
            {
                this.matchTypeFieldSpecified = value;
            }
        }
        
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public double cpcQuality
        {
            get
            {
                return this.cpcQualityField;
            }
            set
            {
                this.cpcQualityField = value;
            }
        }
        
        [XmlIgnore]
        public bool cpcQualitySpecified
        {
            get
            {
                return this.cpcQualityFieldSpecified;
            }
            set
            {
                this.cpcQualityFieldSpecified = value;
            }
        }
        
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public bool pause
        {
            get
            {
                return this.pauseField;
            }
            set
            {
                this.pauseField = value;
            }
        }
        
        [XmlIgnore]
        public bool pauseSpecified
        {
            get
            {
                return this.pauseFieldSpecified;
            }
            set
            {
                this.pauseFieldSpecified = value;
            }
        }
        
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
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
        
        [XmlIgnore]
        public bool statusSpecified
        {
            get
            {
                return this.statusFieldSpecified;
            }
            set
            {
                this.statusFieldSpecified = value;
            }
        }
        
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int isShow
        {
            get
            {
                return this.isShowField;
            }
            set
            {
                this.isShowField = value;
            }
        }
        
        [XmlIgnore]
        public bool isShowSpecified
        {
            get
            {
                return this.isShowFieldSpecified;
            }
            set
            {
                this.isShowFieldSpecified = value;
            }
        }
    }
}
