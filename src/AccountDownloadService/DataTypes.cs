namespace TelteTor.AccountDownloadService {
    
    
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
    public partial class AccountFileRequest {

        private long[] cpcPlanIdsField;

        private bool includeTempField;

        private bool includeQualityField;

        private int formatField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("cpcPlanIds", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long[] cpcPlanIds {
            get {
                return this.cpcPlanIdsField;
            }
            set {
                this.cpcPlanIdsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool includeTemp {
            get {
                return this.includeTempField;
            }
            set {
                this.includeTempField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool includeQuality {
            get {
                return this.includeQualityField;
            }
            set {
                this.includeQualityField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int format {
            get {
                return this.formatField;
            }
            set {
                this.formatField = value;
            }
        }
    }
}
