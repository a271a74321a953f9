namespace TelteTor.CpcGrpService {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://api.sogou.com/sem/common/v1")]
    public partial class AuthHeader {

        private string agentusernameField;

        private string agentpasswordField;

        private string usernameField;

        private string passwordField;

        private string tokenField;

        /// <remarks/>
        public string agentusername {
            get {
                return this.agentusernameField;
            }
            set {
                this.agentusernameField = value;
            }
        }

        /// <remarks/>
        public string agentpassword {
            get {
                return this.agentpasswordField;
            }
            set {
                this.agentpasswordField = value;
            }
        }

        /// <remarks/>
        public string username {
            get {
                return this.usernameField;
            }
            set {
                this.usernameField = value;
            }
        }

        /// <remarks/>
        public string password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }

        /// <remarks/>
        public string token {
            get {
                return this.tokenField;
            }
            set {
                this.tokenField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://api.sogou.com/sem/common/v1")]
    public partial class ResHeader {

        private string descField;

        private Failure[] failuresField;

        private int oprsField;

        private int oprtimeField;

        private int quotaField;

        private int rquotaField;

        private int statusField;

        /// <remarks/>
        public string desc {
            get {
                return this.descField;
            }
            set {
                this.descField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("failures")]
        public Failure[] failures {
            get {
                return this.failuresField;
            }
            set {
                this.failuresField = value;
            }
        }

        /// <remarks/>
        public int oprs {
            get {
                return this.oprsField;
            }
            set {
                this.oprsField = value;
            }
        }

        /// <remarks/>
        public int oprtime {
            get {
                return this.oprtimeField;
            }
            set {
                this.oprtimeField = value;
            }
        }

        /// <remarks/>
        public int quota {
            get {
                return this.quotaField;
            }
            set {
                this.quotaField = value;
            }
        }

        /// <remarks/>
        public int rquota {
            get {
                return this.rquotaField;
            }
            set {
                this.rquotaField = value;
            }
        }

        /// <remarks/>
        public int status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://api.sogou.com/sem/common/v1")]
    public partial class Failure {

        private int codeField;

        private string messageField;

        private string positionField;

        private string contentField;

        /// <remarks/>
        public int code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
            }
        }

        /// <remarks/>
        public string message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }

        /// <remarks/>
        public string position {
            get {
                return this.positionField;
            }
            set {
                this.positionField = value;
            }
        }

        /// <remarks/>
        public string content {
            get {
                return this.contentField;
            }
            set {
                this.contentField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.sogou.com/sem/sms/v1")]
    public partial class CpcPlanGrpId {

        private long cpcPlanIdField;

        private long[] cpcGrpIdsField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long cpcPlanId {
            get {
                return this.cpcPlanIdField;
            }
            set {
                this.cpcPlanIdField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("cpcGrpIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long[] cpcGrpIds {
            get {
                return this.cpcGrpIdsField;
            }
            set {
                this.cpcGrpIdsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.sogou.com/sem/sms/v1")]
    public partial class CpcPlanGrp {

        private long cpcPlanIdField;

        private CpcGrpType[] cpcGrpTypesField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long cpcPlanId {
            get {
                return this.cpcPlanIdField;
            }
            set {
                this.cpcPlanIdField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("cpcGrpTypes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public CpcGrpType[] cpcGrpTypes {
            get {
                return this.cpcGrpTypesField;
            }
            set {
                this.cpcGrpTypesField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.sogou.com/sem/sms/v1")]
    public partial class CpcGrpType {

        private long cpcGrpIdField;

        private long cpcPlanIdField;

        private string cpcGrpNameField;

        private double maxPriceField;

        private string[] negativeWordsField;

        private string[] exactNegativeWordsField;

        private bool pauseField;

        private int statusField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long cpcGrpId {
            get {
                return this.cpcGrpIdField;
            }
            set {
                this.cpcGrpIdField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long cpcPlanId {
            get {
                return this.cpcPlanIdField;
            }
            set {
                this.cpcPlanIdField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string cpcGrpName {
            get {
                return this.cpcGrpNameField;
            }
            set {
                this.cpcGrpNameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double maxPrice {
            get {
                return this.maxPriceField;
            }
            set {
                this.maxPriceField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("negativeWords", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] negativeWords {
            get {
                return this.negativeWordsField;
            }
            set {
                this.negativeWordsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("exactNegativeWords", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] exactNegativeWords {
            get {
                return this.exactNegativeWordsField;
            }
            set {
                this.exactNegativeWordsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool pause {
            get {
                return this.pauseField;
            }
            set {
                this.pauseField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
    }
}
