using System;
using System.Net;
using TelteTor.Helper;

namespace TelteTor
{
    /// <summary>
    /// Carries the program's web session into the embedded console: it replays the single
    /// sign-on hops from the console page through auth.p4p.sogou.com (which knows the session by
    /// CASTGC) back to xuri.p4p.sogou.com with a ticket, so the console opens logged in. Each step
    /// requests the address the previous one was sent on to and returns the next one; an empty
    /// address ends the chain.
    /// </summary>
    public class SyncWebBrowerInfo
    {
        private const string CONSOLE_URL = "http://xuri.p4p.sogou.com/index/init.action?http_request_head_menu_param=0";
        private const string USER_AGENT = "Mozilla/5.0 (Windows NT 6.1) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/31.0.1650.63 Safari/537.36 SE 2.X MetaSr 1.0";

        private HttpHelper m_httpHelper = new HttpHelper();

        /// <summary>
        /// The session cookie of xuri.p4p.sogou.com; the cookies the hops set are added to it.
        /// </summary>
        public string m_cookie = "";
        /// <summary>
        /// The cookies of the login page (auth.p4p.sogou.com).
        /// </summary>
        public string sOricook = "";
        /// <summary>
        /// The single sign-on ticket-granting cookie of auth.p4p.sogou.com.
        /// </summary>
        public string sCASTGC = "";

        /// <summary>
        /// The console page: without a console session it is sent on to the sign-on server.
        /// </summary>
        public string GetWebBrowerSetpOne(string url)
        {
            return Hop(string.IsNullOrEmpty(url) ? CONSOLE_URL : url, m_cookie);
        }

        /// <summary>
        /// The sign-on server, with the login cookies and CASTGC: sent back with a ticket.
        /// </summary>
        public string GetWebBrowerSetpTwo(string url)
        {
            string cookie = sOricook ?? "";
            if (!string.IsNullOrEmpty(sCASTGC))
            {
                cookie = HttpCookieHelper.CookieFormat("CASTGC", sCASTGC) + cookie;
            }
            return Hop(url, cookie);
        }

        /// <summary>
        /// The ticket address of the console: sets the console session cookies.
        /// </summary>
        public string GetWebBrowerSetpThree(string url)
        {
            return Hop(url, m_cookie);
        }

        public string GetWebBrowerSetpFour(string url)
        {
            return Hop(url, m_cookie);
        }

        /// <summary>
        /// The last hop: the console page itself.
        /// </summary>
        public string GetWebBrowerSetpFive(string url)
        {
            return Hop(url, m_cookie);
        }

        /// <summary>
        /// Requests url without following a redirect, keeps the cookies it sets and returns the
        /// address it redirects to (empty when it does not, or when url is empty).
        /// </summary>
        private string Hop(string url, string cookie)
        {
            if (string.IsNullOrEmpty(url))
            {
                return "";
            }
            try
            {
                HttpItem item = new HttpItem()
                {
                    URL = url,
                    Method = "GET",
                    Cookie = cookie,
                    Referer = CONSOLE_URL,
                    Accept = "text/html,application/xhtml+xml,application/xml;q=0.9,*/*;q=0.8",
                    UserAgent = USER_AGENT,
                    Allowautoredirect = false
                };
                item.Header.Add("Accept-Encoding", "gzip, deflate");
                item.Header.Add("Accept-Language", "zh-cn,zh;q=0.8,en-us;q=0.5,en;q=0.3");
                HttpResult result = m_httpHelper.GetHtml(item);
                if (!string.IsNullOrEmpty(result.Cookie))
                {
                    foreach (CookieItem c in HttpCookieHelper.GetCookieList(result.Cookie))
                    {
                        // Set-Cookie attributes come back as pairs too; only the cookies are kept.
                        string key = c.Key.ToLowerInvariant();
                        if (key != "path" && key != "domain" && key != "expires" && key != "max-age")
                        {
                            m_cookie += HttpCookieHelper.CookieFormat(c.Key, c.Value);
                        }
                    }
                }
                if (result.StatusCode == HttpStatusCode.Found || result.StatusCode == HttpStatusCode.Moved || result.StatusCode == HttpStatusCode.RedirectMethod)
                {
                    string location = result.Header["Location"] ?? "";
                    if (location != "" && !location.StartsWith("http", StringComparison.OrdinalIgnoreCase))
                    {
                        location = new Uri(new Uri(url), location).ToString();
                    }
                    return location;
                }
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
            return "";
        }
    }
}
