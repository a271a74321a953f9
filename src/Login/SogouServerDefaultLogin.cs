/*
 * Logs in to an HTTPS auth host in three ordered requests. GetSogouLoginPage fetches the login
 * page and stores the server's Date header and the response cookies. GetCodePage turns that date
 * into a millisecond timestamp and saves the returned verification image to disk. Login runs both
 * and then posts the account name, its part before '@' and the entered verification code, together
 * with the stored cookies. DefaultLoginItem must be set before Login, because Login reads the
 * account name and code from it.
 */
using System;
using System.Collections.Generic;
using TelteTor.Helper;
using System.Net;
using System.IO;

namespace TelteTor.Login
{
    class SogouServerDefaultLogin : ISogouInterface
    {
        private HttpHelper m_httpHelper = new HttpHelper();//HTTP请求类
        private HttpItem m_httpItem;//http参数类
        private LoginItem m_loginItem;//登录信息类
        /// <summary>
        /// Built by GetSogouLoginPage and sent with later requests; each successful call appends to
        /// it and never resets it.
        /// </summary>
        private string m_cookie = "";
        /// <summary>
        /// Raw Date header text; GetCodePage and Login parse it, so GetSogouLoginPage must have
        /// succeeded first.
        /// </summary>
        private string m_dateServer = "";
        public LoginItem DefaultLoginItem
        {
            set 
            {
                m_loginItem = value;
            }
        }
        /// <summary>
        /// 获得搜狗的登录页面
        /// 获得cookie以及服务器时间
        /// </summary>
        public HttpStatusCode GetSogouLoginPage()
        {
            m_httpItem = new HttpItem()
            {
                URL = "https://auth.p4p.sogou.com/login?service=http%3A%2F%2Fxuri.p4p.sogou.com%2F%2Fjsp%2Fwelcome.jsp",//URL     必需项    
                Method = "GET",//URL     可选项 默认为Get 
                Accept = "text/html,application/xhtml+xml,application/xml;q=0.9,*/*;q=0.8",
                Host = "auth.p4p.sogou.com"
            };

            m_httpItem.Header.Add("Accept-Encoding", "gzip, deflate");
            m_httpItem.Header.Add("Accept-Language", "zh-cn,zh;q=0.8,en-us;q=0.5,en;q=0.3");
            HttpResult result = m_httpHelper.GetHtml(m_httpItem);
            if (result.StatusCode != HttpStatusCode.OK)
            {
                return result.StatusCode;
            }
            m_dateServer = result.Header["Date"];
            string str = result.Cookie;//获取Cookie

            List<CookieItem> cookieItems = HttpCookieHelper.GetCookieList(str);
            foreach (CookieItem item in cookieItems)
            {
                // Cookie items whose value is empty or a bare "/" are left out of the joined
                // cookie string.
                if(item.Value!="" && item.Value!="/")
                {
                   string subCookie = HttpCookieHelper.CookieFormat(item.Key, item.Value);
                   m_cookie += subCookie;
                }
            }
            // Drops the last two characters of the joined string when at least one cookie was kept.
            if (m_cookie.Length >= 2)
            {
                m_cookie = m_cookie.Substring(0, m_cookie.Length - 2);
            }
            return HttpStatusCode.OK;
        }

        public HttpStatusCode GetCodePage()
        {
            HttpStatusCode tag = HttpStatusCode.NotFound;
            //获得验证码图片
            DateTime dt = System.Convert.ToDateTime(m_dateServer).ToUniversalTime();
            DateTime dtStart = new DateTime(1970, 1, 1);
            TimeSpan ts = dt.Subtract(dtStart);
            // The same timestamp is used both as the path segment and as the nonce query value.
            string totalms = System.Convert.ToInt64(ts.TotalMilliseconds).ToString();
            string str_ = "https://auth.p4p.sogou.com/validateCode/";
            str_ += totalms;
            str_ += "?code=checkcode&nonce=";
            str_ += totalms;

            m_httpItem = new HttpItem()
            {
                URL = str_,//URL     必需项    
                Method = "GET",//URL     可选项 默认为Get 
                Cookie = m_cookie,
                ContentType = "image/png,image/*;q=0.8,*/*;q=0.5",
                Referer = @"https://auth.p4p.sogou.com/login?service=http%3A%2F%2Fxuri.p4p.sogou.com%2F%2Fjsp%2Fwelcome.jsp",
                Host = "auth.p4p.sogou.com",
                ResultType = ResultType.Byte
            };
            m_httpItem.Header.Add("Accept-Encoding", "gzip, deflate");
            m_httpItem.Header.Add("Accept-Language", "zh-cn,zh;q=0.8,en-us;q=0.5,en;q=0.3");
            //得到返回的HTML
            HttpResult result = m_httpHelper.GetHtml(m_httpItem);
            if (result.StatusCode == HttpStatusCode.OK)
            {
                // A response that is OK but has no byte body leaves tag as NotFound.
                if (result.ResultByte != null)
                {
                    int length = result.ResultByte.Length;
                    byte[] tByte = new byte[length];
                    System.Buffer.BlockCopy(result.ResultByte, 0, tByte, 0, length);
                    // Written to code.jpeg in the current working directory; FileMode.Create
                    // replaces the image saved by any earlier call.
                    FileStream fs = new FileStream("code.jpeg", FileMode.Create);
                    fs.Write(tByte, 0, length);
                    fs.Flush();
                    fs.Close();
                    tag = HttpStatusCode.OK;
                }
            }
            else
            {
                tag = HttpStatusCode.NotFound;
            }
            return tag;
        }

        /// <summary>
        /// 登录
        /// </summary>
        public HttpStatusCode Login()
        {
            //得到cookie
            if (GetSogouLoginPage() != HttpStatusCode.OK)
            {
                return HttpStatusCode.NotFound;
            }

            //登录页面
            if (GetCodePage() != HttpStatusCode.OK)
            {
                return HttpStatusCode.NotFound;
            }

            // Reaching this point means both earlier steps returned OK, so m_dateServer is set and
            // the captcha picture has been fetched.
            HttpStatusCode tag = HttpStatusCode.NotFound;
            //post参数--->build
            //登录
            DateTime dt = System.Convert.ToDateTime(m_dateServer).ToUniversalTime();
            DateTime dtStart = new DateTime(1970, 1, 1);
            TimeSpan ts = dt.Subtract(dtStart);
            string totalms = System.Convert.ToInt64(ts.TotalMilliseconds).ToString();
            string str_ = @"https://auth.p4p.sogou.com/login?service=http%3A%2F%2Fxuri.p4p.sogou.com%2F%2Fjsp%2Fwelcome.jsp";
            str_ += "&nonce=";
            str_ += totalms;

            string SUID = m_loginItem.LoginName;
            string ad = SUID.Split('@')[0];
            
            Dictionary<string,string> paras = new Dictionary<string,string>();
            paras.Add("SUID",SUID);
            paras.Add("ad",ad);
            paras.Add("CXID",m_loginItem.IdentyCode);
            paras.Add("sgsa_id", "sogou.com|1378889026516880");

            string par = quoteParas(paras);
            par += m_cookie;
            m_httpItem = new HttpItem()
            {
                URL = str_,//URL     必需项    
                Method = "POST",
                Cookie = m_cookie,//字符串Cookie     可选项
                ContentType = @"text/html,application/xhtml+xml,application/xml;q=0.9,*/*;q=0.8",
                Referer = str_,
                Host = "auth.p4p.sogou.com",
                Postdata = par,
            };
            m_httpItem.Header.Add("Accept-Encoding", "gzip, deflate");
            m_httpItem.Header.Add("Accept-Language", "zh-cn,zh;q=0.8,en-us;q=0.5,en;q=0.3");
            //得到返回的HTML
            HttpResult result = m_httpHelper.GetHtml(m_httpItem);
            return tag;
        }

        /// <summary>
        /// Joins the pairs as key=value with '&amp;' in the dictionary's enumeration order,
        /// encoding only the values with UrlPathEncode, so {a: "x y", b: "z"} becomes
        /// "a=x%20y&amp;b=z"; an empty dictionary yields an empty string.
        /// </summary>
        public string quoteParas(Dictionary<string, string> paras)
        {
            string actual_par = "";
            bool is_forst = true;
            string val = "";
            foreach (string key in paras.Keys)
            {
                if (!paras.TryGetValue(key, out val))
                {
                    break;
                }
                if (is_forst)
                {
                    is_forst = false;
                    actual_par += key + "=" + System.Web.HttpUtility.UrlPathEncode(val);
                }
                else
                {
                    actual_par += "&" + key + "=" + System.Web.HttpUtility.UrlPathEncode(val);
                }
            }
            return actual_par;
        }
    }
}
