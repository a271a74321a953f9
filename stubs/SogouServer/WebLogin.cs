// Stand-in for Sogou's servers, written for TelteTor: the web login and the web sessions.
//
// The steps the program takes (src/Business/Http/SyncSendLoginMessage.cs), and what each gets here:
//   1. GET https://auth.p4p.sogou.com/login?service=...: the login page (a form with id="username"), with
//      the Date header and Set-Cookie JSESSIONID (the login session);
//   2. GET https://auth.p4p.sogou.com/validateCode/<ms>?code=checkcode&nonce=<ms> with that cookie: a PNG
//      captcha (Captcha.cs); each request draws a new text, kept in the login session;
//   3. POST the login page (username, password, validateCode, lt=LT-..., execution, _eventId=submit):
//      right user, password and captcha: 302, Set-Cookie CASTGC=TGT-<n>-<hex>-eunomia (the program cuts the
//      value from "CASTGC=" through "eunomia") and Location = the service URL with ?ticket=ST-...;
//      wrong: 200, the login page with Sogou's message (验证码错误 / 用户名或密码错误 ...). Each POST uses up
//      the captcha, so the next try needs a new picture;
//   4. GET the ticket URL on xuri.p4p.sogou.com: 200 and Set-Cookie xuri_sid (the web session); a ticket
//      works once (on a page other than /jsp/welcome.jsp: 302 back to it without the ticket, with the cookie);
//   5. GET /accountindex/initAccIndexPage.action: JSON whose object from "accountBalRemain" up to the
//      "accNoticeDto" key holds accountId (the program slices it there);
//   6. GET /index/p4pAccountManage.action?http_request_head_menu_param=12: 302 with xuri-p4p-commission to
//      http://p4p.sogou.com/sso/xuriLogin.action, which 302s with agentp4p_sid to
//      /account/accountInfo.action, the page with the site between "<dd>公司网址" and "<dd>ICP备案号".
// A GET of the login page with a valid CASTGC and a service goes straight back to the service with a new
// ticket (single sign-on, as for the web console). Without a valid session, xuri and p4p pages answer the
// login page (CommonHelper.CheckIsRelogin looks for id="username"); only the console page
// /index/init.action, a browser page, redirects to the login page with itself as the service. ExpireSessions() ends every web session
// and login (a lost session, for tests).
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace TelteTor.Stubs.Sogou
{
    public sealed class WebLogin
    {
        public const string CasSuffix = "eunomia";
        public const string DefaultService = "http://xuri.p4p.sogou.com//jsp/welcome.jsp";
        public const string MessageBadCaptcha = "验证码错误";
        public const string MessageNoCaptcha = "请输入验证码";
        public const string MessageBadUser = "用户名或密码错误";
        public const string MessageBadRequest = "登录请求无效，请刷新页面后重试";

        private readonly AccountStore store;
        private readonly Action<string> log;
        private readonly object gate = new object();
        private readonly Random random = new Random();
        // JSESSIONID of auth.p4p.sogou.com -> the captcha text it was shown (null once used).
        private readonly Dictionary<string, string> captchas = new Dictionary<string, string>();
        // CASTGC (the login's ticket-granting ticket) -> user name.
        private readonly Dictionary<string, string> grants = new Dictionary<string, string>();
        // Service ticket -> user name, used once.
        private readonly Dictionary<string, string> tickets = new Dictionary<string, string>();
        // xuri_sid -> user name.
        private readonly Dictionary<string, string> sessions = new Dictionary<string, string>();
        // xuri-p4p-commission and agentp4p_sid -> the xuri_sid they came from.
        private readonly Dictionary<string, string> p4pTokens = new Dictionary<string, string>();
        private int serial;

        public WebLogin(AccountStore store, Action<string> log)
        {
            this.store = store;
            this.log = log ?? (s => { });
        }

        /// <summary>The text of the captcha drawn last (what a user would read off the picture).</summary>
        public string LastCaptcha { get; private set; }

        /// <summary>The captcha the login session (JSESSIONID) is waiting for, or null.</summary>
        public string CaptchaOf(string jsessionId)
        {
            lock (gate)
            {
                string c;
                return jsessionId != null && captchas.TryGetValue(jsessionId, out c) ? c : null;
            }
        }

        /// <summary>How many web sessions (xuri_sid) are open.</summary>
        public int SessionCount
        {
            get
            {
                lock (gate)
                    return sessions.Count;
            }
        }

        /// <summary>Ends every web session, as Sogou does after a while; the next xuri page is the login page.</summary>
        public void ExpireSessions()
        {
            lock (gate)
            {
                sessions.Clear();
                p4pTokens.Clear();
                grants.Clear();
            }
            log("web sessions expired");
        }

        /// <summary>The user of the request's xuri_sid, or null when it has no valid session.</summary>
        public string SessionUser(StubRequest request)
        {
            string sid = SogouWeb.Cookie(request, "xuri_sid");
            lock (gate)
            {
                string user;
                return sid != null && sessions.TryGetValue(sid, out user) ? user : null;
            }
        }

        // ================= auth.p4p.sogou.com =================

        public StubResponse HandleAuth(StubRequest request)
        {
            if (SogouWeb.PathIs(request, "/login") || SogouWeb.PathIs(request, "/"))
            {
                NameValueCollection fields = SogouWeb.Fields(request);
                string service = fields["service"];
                if (request.Method == "POST")
                    return LoginPost(request, fields, service);
                // Already logged in (CASTGC) and a service named: straight back with a new ticket.
                string tgt = SogouWeb.Cookie(request, "CASTGC");
                string user = null;
                bool loggedIn;
                lock (gate)
                    loggedIn = tgt != null && grants.TryGetValue(tgt, out user);
                if (loggedIn && !string.IsNullOrEmpty(service))
                    return TicketRedirect(service, user);
                return LoginPage(request, service, null, null);
            }
            if (request.Path.StartsWith("/validateCode", StringComparison.OrdinalIgnoreCase))
                return CaptchaPicture(request);
            return null;
        }

        /// <summary>The login page; a new login session (JSESSIONID) unless the request has a known one.</summary>
        internal StubResponse LoginPage(StubRequest request, string service, string error, string username)
        {
            string jsession = SogouWeb.Cookie(request, "JSESSIONID");
            bool known;
            lock (gate)
            {
                known = jsession != null && captchas.ContainsKey(jsession);
                if (!known)
                {
                    // Every page without a session opens a login session; keep their number bounded.
                    if (captchas.Count > 5000)
                        captchas.Clear();
                    jsession = NewId(32);
                    captchas[jsession] = null;
                }
            }
            long ms = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds;
            string action = "/login" + (string.IsNullOrEmpty(service) ? "" : "?service=" + WebUtility.UrlEncode(service));
            var html = new StringBuilder();
            html.Append("<!DOCTYPE html>\n<html>\n<head><meta charset=\"utf-8\"><title>搜狗营销 - 登录</title></head>\n<body>\n");
            html.Append("<div class=\"login-box\">\n<h2>搜狗搜索推广 登录</h2>\n");
            html.Append("<form id=\"fm1\" method=\"post\" action=\"https://auth.p4p.sogou.com" + SogouWeb.Enc(action) + "\">\n");
            if (error != null)
                html.Append("<div id=\"msg\" class=\"errors\">" + SogouWeb.Enc(error) + "</div>\n");
            html.Append("<p><label for=\"username\">用户名</label><input id=\"username\" name=\"username\" type=\"text\" value=\"" + SogouWeb.Enc(username) + "\"></p>\n");
            html.Append("<p><label for=\"password\">密码</label><input id=\"password\" name=\"password\" type=\"password\" value=\"\"></p>\n");
            html.Append("<p><label for=\"validateCode\">验证码</label><input id=\"validateCode\" name=\"validateCode\" type=\"text\" maxlength=\"4\">");
            html.Append("<img id=\"codeImg\" src=\"/validateCode/" + ms + "?code=checkcode&amp;nonce=" + ms + "\" alt=\"验证码\"></p>\n");
            html.Append("<input type=\"hidden\" name=\"lt\" value=\"LT-" + NewId(5, 10) + "-" + NewId(30) + "\">\n");
            html.Append("<input type=\"hidden\" name=\"execution\" value=\"e1s1\">\n<input type=\"hidden\" name=\"_eventId\" value=\"submit\">\n");
            html.Append("<p><input type=\"submit\" value=\"登录\"></p>\n</form>\n</div>\n</body>\n</html>\n");
            StubResponse r = SogouWeb.Html(200, html.ToString());
            if (!known)
                r.Headers.Add("Set-Cookie", SogouWeb.SetCookie("JSESSIONID", jsession));
            r.Headers.Add("Cache-Control", "no-cache");
            return r;
        }

        private StubResponse CaptchaPicture(StubRequest request)
        {
            string jsession = SogouWeb.Cookie(request, "JSESSIONID");
            string text;
            byte[] png;
            bool known;
            lock (gate)
            {
                known = jsession != null && captchas.ContainsKey(jsession);
                if (!known)
                    jsession = NewId(32);
                text = Captcha.NewText(random, 4);
                captchas[jsession] = text;
                LastCaptcha = text;
                png = Captcha.Draw(text, random);
            }
            log("captcha " + text + " (JSESSIONID " + jsession + ")");
            var r = new StubResponse { StatusCode = 200, ContentType = "image/png", Body = png };
            if (!known)
                r.Headers.Add("Set-Cookie", SogouWeb.SetCookie("JSESSIONID", jsession));
            r.Headers.Add("Cache-Control", "no-cache");
            return r;
        }

        private StubResponse LoginPost(StubRequest request, NameValueCollection f, string service)
        {
            string jsession = SogouWeb.Cookie(request, "JSESSIONID");
            string username = f["username"] ?? "";
            string password = f["password"] ?? "";
            string code = (f["validateCode"] ?? "").Trim();
            string expected = null;
            lock (gate)
            {
                if (jsession != null && captchas.TryGetValue(jsession, out expected))
                    captchas[jsession] = null;
            }

            string error = null;
            string lt = f["lt"] ?? "";
            if (f["_eventId"] != "submit" || !lt.StartsWith("LT-", StringComparison.Ordinal) || string.IsNullOrEmpty(f["execution"]))
                error = MessageBadRequest;
            else if (code.Length == 0)
                error = MessageNoCaptcha;
            else if (expected == null || !string.Equals(code, expected, StringComparison.OrdinalIgnoreCase))
                error = MessageBadCaptcha;
            else
            {
                SogouAccount a = store.Account;
                if (username != a.Username || password != a.Password)
                    error = MessageBadUser;
            }
            if (error != null)
            {
                log("web login " + username + " -> " + error);
                return LoginPage(request, service, error, username);
            }

            string tgt;
            lock (gate)
            {
                tgt = "TGT-" + (++serial) + "-" + NewId(40) + "-" + CasSuffix;
                grants[tgt] = username;
            }
            StubResponse r = TicketRedirect(string.IsNullOrEmpty(service) ? DefaultService : service, username);
            r.Headers.Add("Set-Cookie", "CASTGC=" + tgt + "; Path=/; Secure; HttpOnly");
            return r;
        }

        /// <summary>302 to the service with a new service ticket for the user.</summary>
        private StubResponse TicketRedirect(string service, string username)
        {
            string ticket;
            lock (gate)
            {
                ticket = "ST-" + (++serial) + "-" + NewId(20) + "-" + CasSuffix;
                tickets[ticket] = username;
            }
            log("web login " + username + " -> ticket " + ticket);
            return SogouWeb.Redirect(service + (service.IndexOf('?') >= 0 ? "&" : "?") + "ticket=" + ticket);
        }

        // ================= xuri.p4p.sogou.com: ticket, account index, account manage =================

        /// <summary>The xuri pages of the login (ticket, initAccIndexPage, p4pAccountManage, index); null for others.</summary>
        public StubResponse TryHandleXuri(StubRequest request)
        {
            string ticket = SogouWeb.Fields(request)["ticket"];
            if (ticket != null)
                return TicketPage(request, ticket);
            bool index = SogouWeb.PathIs(request, "/accountindex/initAccIndexPage.action");
            bool manage = SogouWeb.PathIs(request, "/index/p4pAccountManage.action");
            bool home = SogouWeb.PathIs(request, "/index/init.action");
            if (!index && !manage && !home)
                return null;
            string user = SessionUser(request);
            if (user == null && home)
            {
                // The console is a browser page: sent to the sign-on server, as a CAS client does.
                string back = "http://" + SogouWeb.XuriHost + request.Url.PathAndQuery;
                return SogouWeb.Redirect("https://" + SogouWeb.AuthHost + "/login?service=" + WebUtility.UrlEncode(back));
            }
            if (user == null)
                return LoginPage(request, DefaultService, null, null);
            if (index)
                return SogouWeb.JsonReply(AccountIndexJson());
            if (home)
                return SogouWeb.Html(200, HomePage());
            string token = NewId(32);
            lock (gate)
                p4pTokens[token] = SogouWeb.Cookie(request, "xuri_sid");
            StubResponse r = SogouWeb.Redirect("http://p4p.sogou.com/sso/xuriLogin.action?from=xuri&target=accountManage");
            r.Headers.Add("Set-Cookie", SogouWeb.SetCookie("xuri-p4p-commission", token));
            return r;
        }

        private StubResponse TicketPage(StubRequest request, string ticket)
        {
            string user;
            string sid = Guid.NewGuid().ToString("N");
            lock (gate)
            {
                if (tickets.TryGetValue(ticket, out user))
                {
                    tickets.Remove(ticket);
                    sessions[sid] = user;
                }
            }
            if (user == null)
            {
                log("ticket " + ticket + " -> not valid");
                return LoginPage(request, DefaultService, null, null);
            }
            log("ticket " + ticket + " -> xuri_sid " + sid + " for " + user);
            StubResponse r;
            if (!request.Path.EndsWith("/jsp/welcome.jsp", StringComparison.OrdinalIgnoreCase))
            {
                // Any other page: back to it without the ticket, now with the session.
                string query = Regex.Replace(request.Url.Query.TrimStart('?'), @"(^|&)ticket=[^&]*", "").TrimStart('&');
                r = SogouWeb.Redirect("http://" + SogouWeb.XuriHost + request.Path + (query.Length > 0 ? "?" + query : ""));
                r.Headers.Add("Set-Cookie", SogouWeb.SetCookie("xuri_sid", sid));
                return r;
            }
            r = SogouWeb.Html(200, "<!DOCTYPE html>\n<html><head><meta charset=\"utf-8\"><title>搜狗搜索推广</title></head>"
                + "<body><p>欢迎您，" + SogouWeb.Enc(user) + "</p><a href=\"/index/init.action?http_request_head_menu_param=0\">进入推广管理</a></body></html>\n");
            r.Headers.Add("Set-Cookie", SogouWeb.SetCookie("xuri_sid", sid));
            return r;
        }

        private string AccountIndexJson()
        {
            lock (store.SyncRoot)
            {
                SogouAccount a = store.Account;
                // accInfoDto must begin with "accountBalRemain" and be followed at once by "accNoticeDto".
                var info = SogouWeb.Obj(
                    "accountBalRemain", a.Balance,
                    "accountBudget", a.Budget,
                    "accountCostTotal", a.TotalCost,
                    "accountPayTotal", a.TotalPay,
                    "accountName", a.Username,
                    "accountType", a.Type,
                    "domain", a.Domains.Count > 0 ? a.Domains[0] : "",
                    "accountId", a.AccountId);
                var notice = SogouWeb.Obj("accountId", a.AccountId, "noticeCount", 0, "notices", new object[0]);
                return SogouWeb.Json(SogouWeb.Obj(
                    "flag", "0",
                    "msg", new object[0],
                    "data", SogouWeb.Obj("accInfoDto", info, "accNoticeDto", notice)));
            }
        }

        private string HomePage()
        {
            SogouAccount a = store.Account;
            return "<!DOCTYPE html>\n<html><head><meta charset=\"utf-8\"><title>搜狗搜索推广 - 首页</title></head><body>\n"
                + "<div id=\"header\">" + SogouWeb.Enc(a.Username) + " | 账户余额：" + SogouWeb.Money(a.Balance) + "元</div>\n"
                + "<div id=\"menu\"><a href=\"/cpcadindex/init.action?http_request_head_menu_param=2,0\">推广管理</a></div>\n</body></html>\n";
        }

        // ================= p4p.sogou.com =================

        public StubResponse HandleP4p(StubRequest request)
        {
            if (SogouWeb.PathIs(request, "/sso/xuriLogin.action"))
            {
                string sid = P4pSession(SogouWeb.Cookie(request, "xuri-p4p-commission"));
                if (sid == null)
                    return LoginPage(request, DefaultService, null, null);
                string agent = NewId(32);
                lock (gate)
                    p4pTokens[agent] = sid;
                StubResponse r = SogouWeb.Redirect("http://p4p.sogou.com/account/accountInfo.action");
                r.Headers.Add("Set-Cookie", SogouWeb.SetCookie("agentp4p_sid", agent));
                return r;
            }
            if (SogouWeb.PathIs(request, "/account/accountInfo.action"))
            {
                if (P4pSession(SogouWeb.Cookie(request, "agentp4p_sid")) == null)
                    return LoginPage(request, DefaultService, null, null);
                return SogouWeb.Html(200, AccountInfoPage());
            }
            return null;
        }

        /// <summary>The xuri_sid behind a p4p token, while that session is open.</summary>
        private string P4pSession(string token)
        {
            lock (gate)
            {
                string sid;
                if (token == null || !p4pTokens.TryGetValue(token, out sid) || sid == null || !sessions.ContainsKey(sid))
                    return null;
                return sid;
            }
        }

        private string AccountInfoPage()
        {
            SogouAccount a = store.Account;
            string site = a.Domains.Count > 0 ? "http://" + a.Domains[0] + "/" : "";
            // The program cuts the domain out of the link text: after target="_blank"> up to </a>, less
            // "http://" and the last character.
            return "<!DOCTYPE html>\n<html>\n<head><meta charset=\"utf-8\"><title>账户信息 - 搜狗搜索推广</title></head>\n<body>\n"
                + "<div class=\"account-info\">\n<dl>\n"
                + "\t<dd>账户名称  ：" + SogouWeb.Enc(a.Username) + "</dd>\n"
                + "\t<dd>账户ID  ：" + a.AccountId.ToString(CultureInfo.InvariantCulture) + "</dd>\n"
                + "\t<dd>公司网址  ：<a href=\"" + SogouWeb.Enc(site) + "\" target=\"_blank\">" + SogouWeb.Enc(site) + "</a></dd>\n"
                + "\t<dd>ICP备案号  ：</dd>\n"
                + "</dl>\n</div>\n</body>\n</html>\n";
        }

        /// <summary>Random hex digits (or decimal digits with radix 10).</summary>
        private string NewId(int length, int radix = 16)
        {
            var sb = new StringBuilder();
            lock (gate)
                while (sb.Length < length)
                    sb.Append(random.Next(radix).ToString("x"));
            return sb.ToString();
        }
    }
}
