using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace TelteTor.CpcService
{
    [Serializable, GeneratedCode("System.ServiceModel", "4.0.0.0"), DebuggerStepThrough, DesignerCategory("code"), XmlType(Namespace="http://api.sogou.com/sem/common/v1")]
    public class AuthHeader
    {
        private string agentusernameField;
        private string agentpasswordField;
        private string usernameField;
        private string passwordField;
        private string tokenField;
        
        public string agentusername
        {
            get
            {
                return this.agentusernameField;
            }
            set
            {
                this.agentusernameField = value;
            }
        }
        
        public string agentpassword
        {
            get
            {
                return this.agentpasswordField;
            }
            set
            {
                this.agentpasswordField = value;
            }
        }
        
        public string username
        {
            get
            {
                return this.usernameField;
            }
            set
            {
                this.usernameField = value;
            }
        }
        
        public string password
        {
            get
            {
                return this.passwordField;
            }
            set
            {
                this.passwordField = value;
            }
        }
        
        public string token
        {
            get
            {
                return this.tokenField;
            }
            set
            {
                this.tokenField = value;
            }
        }
    }
}
