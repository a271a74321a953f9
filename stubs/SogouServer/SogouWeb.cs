// Stand-in for Sogou's servers, written for TelteTor: the web side (what the program reads with
// HttpWebRequest rather than through the SOAP API).
//
// The program reaches these hosts through its HTTP proxy setting (App.config system.net/defaultProxy), which
// points at the stand-in's proxy front (SogouProxy.cs); the proxy hands each request here by its URL's host:
//   * auth.p4p.sogou.com (https): the web login, WebLogin.cs;
//   * xuri.p4p.sogou.com: the service ticket, the account pages and the p4pAccountManage redirect (WebLogin.cs),
//     and the JSON pages, keyword changes and ad previews (XuriPages.cs); every page but the ticket needs the
//     xuri_sid session cookie, else the login page comes back (the console page redirects to it);
//   * p4p.sogou.com: the account-manage pages that carry the site's domain (WebLogin.cs);
//   * www.sogou.com (and m.sogou.com, wap.sogou.com for the mobile shape): result pages, ResultPages.cs.
// Everything is built from the account in AccountStore and the other advertisers of the data file.
// This file holds the router and the small helpers the pages share (cookies, query and form fields, JSON).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Net;
using System.Text;

namespace TelteTor.Stubs.Sogou
{
    /// <summary>Sogou's web hosts, answered from the account (see the top of this file).</summary>
    public sealed class SogouWeb : IStubHandler
    {
        public const string AuthHost = "auth.p4p.sogou.com";
        public const string XuriHost = "xuri.p4p.sogou.com";
        public const string P4pHost = "p4p.sogou.com";
        public const string SearchHost = "www.sogou.com";

        public SogouWeb(AccountStore store, Action<string> log)
        {
            if (store == null)
                throw new ArgumentNullException("store");
            log = log ?? (s => { });
            Results = new ResultPages(store);
            Login = new WebLogin(store, log);
            Xuri = new XuriPages(store, Login, Results, log);
        }

        /// <summary>Login, sessions and captcha (tests: Login.LastCaptcha, Login.ExpireSessions()).</summary>
        public WebLogin Login { get; private set; }

        public XuriPages Xuri { get; private set; }

        /// <summary>The ad order of the result pages (tests: Results.Ads(word, false), Results.LeftCount).</summary>
        public ResultPages Results { get; private set; }

        public StubResponse TryHandle(StubRequest request)
        {
            string host = request.Url == null ? "" : request.Url.Host.ToLowerInvariant();
            switch (host)
            {
                case AuthHost:
                    return Login.HandleAuth(request);
                case XuriHost:
                    return Login.TryHandleXuri(request) ?? Xuri.Handle(request);
                case P4pHost:
                    return Login.HandleP4p(request);
                case SearchHost:
                case "m.sogou.com":
                case "wap.sogou.com":
                    return Results.Handle(request);
                default:
                    return null;
            }
        }

        // ================= helpers shared by the pages =================

        /// <summary>
        /// The cookies of a request, first value per name. The program sometimes sends a raw Set-Cookie value
        /// back as its Cookie header ("a=1; Path=/,b=2"), so both ';' and ',' separate pairs.
        /// </summary>
        internal static Dictionary<string, string> Cookies(StubRequest request)
        {
            var cookies = new Dictionary<string, string>(StringComparer.Ordinal);
            string header = request.Headers == null ? null : request.Headers["Cookie"];
            if (string.IsNullOrEmpty(header))
                return cookies;
            foreach (string piece in header.Split(';', ','))
            {
                int eq = piece.IndexOf('=');
                if (eq <= 0)
                    continue;
                string name = piece.Substring(0, eq).Trim();
                if (name.Length > 0 && !cookies.ContainsKey(name))
                    cookies[name] = piece.Substring(eq + 1).Trim();
            }
            return cookies;
        }

        internal static string Cookie(StubRequest request, string name)
        {
            string v;
            return Cookies(request).TryGetValue(name, out v) ? v : null;
        }

        /// <summary>The query fields and, for a form body, the form fields (UTF-8, '+' is a space).</summary>
        internal static NameValueCollection Fields(StubRequest request)
        {
            string query = request.Url == null ? "" : request.Url.Query;
            NameValueCollection fields = ParseQuery(query.TrimStart('?'));
            byte[] body = request.Body ?? new byte[0];
            string type = request.Headers == null ? null : request.Headers["Content-Type"];
            if (body.Length > 0 && (type == null || type.IndexOf("x-www-form-urlencoded", StringComparison.OrdinalIgnoreCase) >= 0))
                fields.Add(ParseQuery(Encoding.UTF8.GetString(body)));
            return fields;
        }

        // Not System.Web's HttpUtility: under Mono it switches the process to the web configuration
        // system, and the program's appSettings read as empty from then on (the tests host this
        // stand-in in the program's process).
        private static NameValueCollection ParseQuery(string query)
        {
            NameValueCollection fields = new NameValueCollection();
            foreach (string pair in query.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = pair.IndexOf('=');
                string name = eq < 0 ? pair : pair.Substring(0, eq);
                fields.Add(WebUtility.UrlDecode(name), eq < 0 ? "" : WebUtility.UrlDecode(pair.Substring(eq + 1)));
            }
            return fields;
        }

        internal static bool PathIs(StubRequest request, string path)
        {
            return string.Equals(request.Path, path, StringComparison.OrdinalIgnoreCase);
        }

        internal static StubResponse Html(int status, string html)
        {
            return new StubResponse
            {
                StatusCode = status,
                ContentType = "text/html; charset=utf-8",
                Body = new UTF8Encoding(false).GetBytes(html),
            };
        }

        internal static StubResponse JsonReply(string json)
        {
            return new StubResponse
            {
                StatusCode = 200,
                ContentType = "application/json; charset=utf-8",
                Body = new UTF8Encoding(false).GetBytes(json),
            };
        }

        internal static StubResponse Redirect(string location)
        {
            StubResponse r = Html(302, "<html><body><a href=\"" + Enc(location) + "\">moved</a></body></html>");
            r.Headers.Add("Location", location);
            return r;
        }

        /// <summary>A Set-Cookie value (no Expires: its comma would split the program's cookie parsing).</summary>
        internal static string SetCookie(string name, string value)
        {
            return name + "=" + value + "; Path=/; HttpOnly";
        }

        /// <summary>HTML-escapes &amp; &lt; &gt; and quotes only (Mono's HtmlEncode also escapes every Chinese character).</summary>
        internal static string Enc(string s)
        {
            return (s ?? "").Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;").Replace("'", "&#39;");
        }

        internal static string Money(double d)
        {
            return d.ToString("0.00", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Writes JSON: null, string, bool, int/long/double, an IDictionary (in its order; use
        /// <see cref="Obj"/> for a fixed key order) or an IEnumerable.
        /// </summary>
        internal static string Json(object value)
        {
            var sb = new StringBuilder();
            WriteJson(sb, value);
            return sb.ToString();
        }

        /// <summary>A JSON object in the order given: Obj("a", 1, "b", "x").</summary>
        internal static OrderedDictionary Obj(params object[] keysAndValues)
        {
            var d = new OrderedDictionary();
            for (int i = 0; i + 1 < keysAndValues.Length; i += 2)
                d[(string)keysAndValues[i]] = keysAndValues[i + 1];
            return d;
        }

        private static void WriteJson(StringBuilder sb, object value)
        {
            if (value == null)
                sb.Append("null");
            else if (value is string)
                WriteString(sb, (string)value);
            else if (value is bool)
                sb.Append((bool)value ? "true" : "false");
            else if (value is double)
                sb.Append(((double)value).ToString("R", CultureInfo.InvariantCulture));
            else if (value is float)
                sb.Append(((float)value).ToString("R", CultureInfo.InvariantCulture));
            else if (value is int || value is long)
                sb.Append(Convert.ToString(value, CultureInfo.InvariantCulture));
            else if (value is IDictionary)
            {
                sb.Append('{');
                bool first = true;
                foreach (DictionaryEntry e in (IDictionary)value)
                {
                    if (!first)
                        sb.Append(',');
                    first = false;
                    WriteString(sb, (string)e.Key);
                    sb.Append(':');
                    WriteJson(sb, e.Value);
                }
                sb.Append('}');
            }
            else if (value is IEnumerable)
            {
                sb.Append('[');
                bool first = true;
                foreach (object item in (IEnumerable)value)
                {
                    if (!first)
                        sb.Append(',');
                    first = false;
                    WriteJson(sb, item);
                }
                sb.Append(']');
            }
            else
                WriteString(sb, Convert.ToString(value, CultureInfo.InvariantCulture));
        }

        private static void WriteString(StringBuilder sb, string s)
        {
            sb.Append('"');
            foreach (char c in s)
            {
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    default:
                        if (c < 0x20)
                            sb.Append("\\u").Append(((int)c).ToString("x4"));
                        else
                            sb.Append(c);
                        break;
                }
            }
            sb.Append('"');
        }
    }
}
