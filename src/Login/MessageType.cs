namespace TelteTor.Login
{
    /// <summary>
    /// Message codes and server settings for the login protocol. The codes are strings, so they
    /// match only by exact text.
    /// </summary>
    class MessageType
    {
        /// <summary>
        /// 账号客户端发送到服务器的消息
        /// </summary>
        public const string LOGIN_ACCOUNT = "1";

        /// <summary>
        /// 登录结果,服务器端返回给客户端的消息
        /// </summary>
        public const string LOGIN_RESULT = "2";

        /// <summary>
        /// 更新登录账号基础信息
        /// </summary>
        public const string LOGIN_UPDATE_INFORMATION = "3";

        /// <summary>
        /// 账号登出
        /// </summary>
        public const string LOGIN_OUT = "4";

        /// <summary>
        /// 账号时间查询
        /// </summary>
        public const string ACCOUNT_TIME_QUERY = "5";

        /// <summary>
        /// 账号时间查询结果
        /// </summary>
        public const string ACCOUNT_TIME_QUERY_RESULT = "6";


        /// <summary>
        /// Compared as the string "9", not as a number.
        /// </summary>
        public const string LOGIN_UPDATE_INFOMATION_RESULT = "9";

        /// <summary>
        /// IP地址
        /// </summary>
        public static readonly string IP_ADDRESS = System.Configuration.ConfigurationManager.AppSettings["LicenceServerAddress"];

        /// <summary>
        /// 端口
        /// </summary>
        public static readonly int TCP_PORT = int.Parse(System.Configuration.ConfigurationManager.AppSettings["LicenceServerPort"]);

        /// <summary>
        /// 登录失败
        /// </summary>
        public const string LOGIN_FAILED = "failed";

        /// <summary>
        /// 登录成功
        /// </summary>
        public const string LOGIN_SUCCESSED = "successed";

        public const string fontname = "微软雅黑";
    }
}
