using System.Text;

namespace TelteTor.Login
{
    /// <summary>
    /// 搜狗登录参数
    /// </summary>
    class LoginConstParam
    {
        /// <summary>
        /// 请求url-体现
        /// </summary>
        public const string sogouURL = "http://xuri.p4p.sogou.com/index/init.action?http_request_head_menu_param=0";
        /// <summary>
        /// 请求url-推广
        /// </summary>
        public const string sogouChenxingURL = "http://chenxing.sogou.com/cpcadindex/init.action?http_request_head_menu_param=3,0&type=0";
        /// <summary>
        /// 登录第一个页面
        /// </summary>
        public const string SOGOU_URL = "https://auth.p4p.sogou.com/login?service=http%3A%2F%2Fxuri.p4p.sogou.com%2F%2Fjsp%2Fwelcome.jsp";
        /// <summary>
        /// 验证码地址前部分
        /// </summary>
        public const string SOGOU_CODE_URL = "https://auth.p4p.sogou.com/validateCode/";
        /// <summary>
        /// 验证码地址验证请求头
        /// </summary>
        public const string SOGOU_CODE_URL_LEFT = "?code=checkcode&nonce=";
        /// <summary>
        /// 登录地址nonce前部分
        /// </summary>
        public const string SOGOU_URL_LEFT = "&nonce=";
        /// <summary>
        /// 获取SKEY的 HOST
        /// </summary>
        public const string SOGOU_URL_HOST="www.sogou.com";
        /// <summary>
        /// 获取SKEY的 DOMIN 
        /// </summary>
        public const string SOGOU_URL_DOMAIN_HOST = "http://www.sogou.com/";
        /// <summary>
        /// 验证码文件名
        /// </summary>
        public const string IMAGE_FILE = "code.jpeg";
        /// <summary>
        /// 请求头日期
        /// </summary>
        public const string DATE_HEADER = "Date";
        /// <summary>
        /// 请求头压缩格式
        /// </summary>
        public const string ACCEPT_ENCODING_HEADER = "Accept-Encoding";
        /// <summary>
        /// 请求头语言格式
        /// </summary>
        public const string ACCEPT_LANGUAGE_HEADER = "Accept-Language";
        /// <summary>
        /// 压缩值
        /// </summary>
        public const string ACCEPT_ENCODING_CONTENT = "gzip, deflate";
        /// <summary>
        /// 语言值
        /// </summary>
        public const string ACCEPT_LANGUAGE_CONTENT = "zh-cn,zh;q=0.8,en-us;q=0.5,en;q=0.3";
        /// <summary>
        /// GET方法
        /// </summary>
        public const string METHOD_GET = "GET";
        /// <summary>
        /// POST方法
        /// </summary>
        public const string METHOD_POST = "POST";
        /// <summary>
        /// HOST值
        /// </summary>
        public const string HOST_CONTENT = "auth.p4p.sogou.com";
        /// <summary>
        /// 第一个请求头内容首
        /// </summary>
        public const string ACCEPT_CONTENT_FIRST_PAGE = "text/html,application/xhtml+xml,application/xml;q=0.9,*/*;q=0.8";
        /// <summary>
        /// 验证码请求头内容尾
        /// </summary>
        public const string ACCEPT_CONTENT_CODE_PAGE = "image/png,image/*;q=0.8,*/*;q=0.5";
    }
}
