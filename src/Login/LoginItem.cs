/*
 * Plain holder for login credentials and session values, such as cookies, token, MAC, identity
 * code and time strings, exposed as get/set properties. LoginVersion and LoginVertype are
 * read-only and always return fixed text. SogouQueryAccountInterface reads the credential
 * properties and sets WebLinkPath.
 */
using TelteTor.Helper;

namespace TelteTor.Login
{
    public class LoginItem
    {
        /// <summary>
        /// Returned unchanged by LoginVersion, which has no setter.
        /// </summary>
        private const string c_loginversion = "9.1.915"; //版本
        /// <summary>
        /// Holds the same text that LoginVertype returns as a literal.
        /// </summary>
        private const string c_loginVertype = "G";

        /// <summary>
        /// These fields start as empty strings instead of null, so callers can call ToString or
        /// compare them before anything is set.
        /// </summary>
        private string m_loginName = "";                      //必须
        private string m_loginPwd = "";                       //必须
        private string m_loginCode = "";
        private string m_loginToken = "";                     //获取token值
        private string m_oriCookie = "";


        /// <summary>
        /// Unlike most string fields here, m_Cookie, m_loginMacloc and m_IdentyCode have no
        /// initializer, so they stay null until set.
        /// </summary>
        private string m_Cookie;

        public string Cookie
        {
            get { return m_Cookie; }
            set { m_Cookie = value; }
        }

        public string OriCookie
        {
            get { return m_oriCookie; }
            set { m_oriCookie = value; }
        }

        /// <summary>
        /// IsXML starts as true.
        /// </summary>
        private bool m_IsXML = true;
        public bool IsXML
        {
            get { return m_IsXML; }
            set { m_IsXML = value; }
        }

        public string LoginName
        {
            get { return m_loginName; }
            set { m_loginName = value; }
        }

        public string LoginPwd
        {
            get { return m_loginPwd; }
            set { m_loginPwd = value; }
        }

        public string LoginCode
        {
            get { return m_loginCode; }
            set { m_loginCode = value; }
        }

        /// <summary>
        /// LoginToten reads and writes m_loginToken; its setter replaces the token with no checks.
        /// </summary>
        public string LoginToten
        {
            get { return m_loginToken; }
            set { m_loginToken = value; }
        }

        public string LoginVersion
        {
            get { return c_loginversion; }
        }

        private string m_loginMacloc;
        public string LoginMacloc
        {
            get { return m_loginMacloc; }
            set { m_loginMacloc = value; }
        }

        public string LoginVertype
        {
            get { return "G"; }
        }
        
        /// <summary>
        /// Starts empty and, after a successful account check, holds the domain text from
        /// GetDomainsByLoginName.
        /// </summary>
        private string m_webLinkPath = "";
        public string WebLinkPath
        {
            get { return m_webLinkPath; }
            set { m_webLinkPath = value; }
        }

        

        private string m_IdentyCode;
        public string IdentyCode
        {
            get { return m_IdentyCode; }
            set { m_IdentyCode = value; }
        }





        private string m_Castgc = "";
        public string Castgc
        {
            get { return m_Castgc; }
            set { m_Castgc = value; }
        }

        /// <summary>
        /// S_time and E_time store whatever text they are given. No format is enforced here.
        /// </summary>
        private string s_time = "";
        public string S_time
        {
            get { return s_time; }
            set { s_time = value; }
        }

        private string e_time = "";
        public string E_time
        {
            get { return e_time; }
            set { e_time = value; }
        }
    }
}
