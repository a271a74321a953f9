/*
 * Holds the query-string values for search request URLs, along with base URLs and cookie field
 * names. Every backing field starts as the empty string. The Asf, IE, Lkt, Param_P, Param_DP,
 * Param_W, PID and Repp getters return a fixed default until a non-empty value is set, while Ast,
 * Query, Sst0, Sut and OQ return whatever was set. Only the empty string triggers a default: a
 * null that was set is returned as null.
 */
using TelteTor.Helper;

namespace TelteTor.Search
{
    class SogouSearchUrlParam
    {
        #region Strings
        //Cookie
        public const string COOKIE_PATH = @"path";
        public const string COOKIE_EXPIRES = @"expires";
        public const string COOKIE_ABTEST = @"ABTEST";
        public const string COOKIE_DOMAIN = @"domain";
        public const string COOKIE_SUIR = @"SUIR";

        //搜索URL
        public const string SEARCH_URL = @"http://www.sogou.com/web?";

        public const string SEARCH_PID_URL = @"http://www.sogou.com/sogou?";
        //参数
        private const string STRING_NULL = @"null";
        private const string STRING_UTF8 = @"utf8";
        private const string STRING_ZERO = @"0%2C0%2C0";
        private const string STRING_NUMBER4 = @"40040100";
        private const string STRING_NUMBER1 = @"01019900";
        /// <summary>
        /// Public while its neighbours are private, and no getter here falls back to it, so it is
        /// only read from outside this class.
        /// </summary>
        public const string STRING_NUMBER2 = @"01029901";
        public const string STRING_NUMBER_DP = "1";
        private const string STRING_PID = @"YOUR_SOGOU_PID";

        #endregion

        #region Member vars
        /// <summary>
        /// The empty-string starting values are what make the defaulting getters below return their
        /// constants on a fresh instance.
        /// </summary>
        private string param_asf = "";
        private string param_ast = "";
        private string param_ie = "";
        private string param_lkt = "";
        private string param_p = "";
        private string param_query = "";
        private string param_sst0 = "";
        private string param_sut = "";
        private string param_w = "";
        private string param_dp = "";
        private string param_oq = "";
        private string param_pid = "";
        private string param_repp = "";
        #endregion

        #region Pro

        public string Asf
        {
            // When unset, this returns the four-letter text "null", not a null reference.
            get { return param_asf == "" ? STRING_NULL : param_asf; }
            set { param_asf = value; }
        }

        public string Ast
        {
            get { return param_ast; }
            set { param_ast = value; }
        }

        public string IE
        {
            get { return param_ie == "" ? STRING_UTF8 : param_ie; }
            set { param_ie = value; }
        }

        public string Lkt
        {
            get { return param_lkt == "" ? STRING_ZERO : param_lkt; }
            set { param_lkt = value; }
        }

        public string Param_P
        {
            get { return param_p == "" ? STRING_NUMBER4 : param_p; }
            set { param_p = value; }
        }

        public string Param_DP
        {
            get { return param_dp == "" ? STRING_NUMBER_DP : param_dp; }
            set { param_dp = value; }
        }

        public string Query
        {
            get { return param_query; }
            set { param_query = value; }
        }

        public string Sst0
        {
            get { return param_sst0; }
            set { param_sst0 = value; }
        }

        public string Sut
        {
            get { return param_sut; }
            set { param_sut = value; }
        }

        public string Param_W
        {
            get { return param_w == "" ? STRING_NUMBER1 : param_w; }
            set { param_w = value; }
        }

        public string OQ
        {
            get { return param_oq; }
            set { param_oq = value; }
        }

        public string PID
        {
            get { return param_pid == "" ? STRING_PID : param_pid; }
            set { param_pid = value; }
        }

        public string Repp
        {
            // Uses an inline "1" rather than a constant; it has the same text as STRING_NUMBER_DP.
            get { return param_repp == "" ? @"1" : param_repp; }
            set { param_repp = value; }
        }

        #endregion


    }
}
