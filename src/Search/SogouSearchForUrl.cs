using System.Collections.Generic;
using System.Text;
using System.Web;
using TelteTor.Helper;

namespace TelteTor.Search
{
    /// <summary>
    /// 在搜狗搜索（www.sogou.com/web）上搜索关键词，取回结果页用于读取排名。
    /// The cookies the site sets (ABTEST, SUIR and the like) are kept for the whole program and
    /// sent back with later searches, as a browser would.
    /// </summary>
    class SogouSearchForUrl
    {
        private static readonly object _lock = new object();
        private static readonly Dictionary<string, string> m_cookies = new Dictionary<string, string>();

        private HttpHelper m_httpHelper = new HttpHelper();

        /// <summary>
        /// 搜索一次，返回结果页
        /// </summary>
        public HttpResult Search(SogouSearchUrlParam param)
        {
            HttpItem item = new HttpItem()
            {
                URL = GetUrl(param),
                Method = "GET",
                Cookie = GetCookie(),
                Referer = "http://www.sogou.com/",
                Allowautoredirect = true,
                PostDataType = PostDataType.String
            };
            item.Header.Add("Accept-Encoding", "gzip, deflate");
            item.Header.Add("Accept-Language", "zh-cn,zh;q=0.8,en-us;q=0.5,en;q=0.3");

            HttpResult result = m_httpHelper.GetHtml(item);
            KeepCookie(result.Cookie);
            return result;
        }

        /// <summary>
        /// http://www.sogou.com/web?query=...，其余参数取 SogouSearchUrlParam 的值
        /// </summary>
        public static string GetUrl(SogouSearchUrlParam param)
        {
            StringBuilder sb = new StringBuilder(SogouSearchUrlParam.SEARCH_URL);
            sb.Append("query=").Append(HttpUtility.UrlEncode(param.Query ?? "", Encoding.UTF8));
            sb.Append("&_asf=").Append(param.Asf);
            sb.Append("&_ast=").Append(param.Ast);
            sb.Append("&w=").Append(param.Param_W);
            sb.Append("&p=").Append(param.Param_P);
            sb.Append("&ie=").Append(param.IE);
            sb.Append("&sut=").Append(param.Sut);
            sb.Append("&sst0=").Append(param.Sst0);
            sb.Append("&lkt=").Append(param.Lkt);
            sb.Append("&dp=").Append(param.Param_DP);
            sb.Append("&oq=").Append(HttpUtility.UrlEncode(param.OQ ?? "", Encoding.UTF8));
            return sb.ToString();
        }

        private static string GetCookie()
        {
            lock (_lock)
            {
                StringBuilder sb = new StringBuilder();
                foreach (KeyValuePair<string, string> kv in m_cookies)
                {
                    sb.Append(HttpCookieHelper.CookieFormat(kv.Key, kv.Value));
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// Keeps each name=value of a Set-Cookie header, leaving out its attributes.
        /// </summary>
        private static void KeepCookie(string setCookie)
        {
            if (string.IsNullOrEmpty(setCookie))
            {
                return;
            }
            lock (_lock)
            {
                foreach (CookieItem c in HttpCookieHelper.GetCookieList(setCookie))
                {
                    string key = c.Key;
                    if (string.IsNullOrEmpty(key)
                        || string.Equals(key, SogouSearchUrlParam.COOKIE_PATH, System.StringComparison.OrdinalIgnoreCase)
                        || string.Equals(key, SogouSearchUrlParam.COOKIE_EXPIRES, System.StringComparison.OrdinalIgnoreCase)
                        || string.Equals(key, SogouSearchUrlParam.COOKIE_DOMAIN, System.StringComparison.OrdinalIgnoreCase)
                        || string.Equals(key, "max-age", System.StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }
                    m_cookies[key] = c.Value;
                }
            }
        }
    }
}
