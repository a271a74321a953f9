// Stand-in for the outside library "HttpHelper" (the sufeinet HttpHelper classes that TelteTor
// embedded in TelteTor.Helper), written for TelteTor from its callers; it is not the original
// source. This file holds HttpHelper, HttpItem and HttpResult; HttpCookieHelper is beside it, and
// CookieItem, ResultType and PostDataType stay in src/Helper. The HTTP work is done by the
// framework's HttpWebRequest.
using System;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace TelteTor.Helper
{
    /// <summary>
    /// What to request. Everything but URL has a default; set members with an object initialiser.
    /// </summary>
    public class HttpItem
    {
        private string _method = "GET";
        private string _accept = "text/html, application/xhtml+xml, */*";
        private string _userAgent = "Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 6.1; Trident/5.0)";
        private bool _keepAlive = true;
        private ResultType _resultType = ResultType.String;
        private PostDataType _postDataType = PostDataType.String;
        private WebHeaderCollection _header = new WebHeaderCollection();

        /// <summary>Absolute http or https URL.</summary>
        public string URL { get; set; }

        /// <summary>HTTP method, any case ("Get" is sent as GET). Default GET.</summary>
        public string Method
        {
            get { return _method; }
            set { _method = value; }
        }

        /// <summary>Sent as-is as the Cookie request header ("a=1;b=2"); nothing when null or empty.</summary>
        public string Cookie { get; set; }

        /// <summary>Content-Type header. When null, a request with a body sends application/x-www-form-urlencoded.</summary>
        public string ContentType { get; set; }

        public string Referer { get; set; }

        /// <summary>Host header, when it should differ from the URL's host.</summary>
        public string Host { get; set; }

        public string Accept
        {
            get { return _accept; }
            set { _accept = value; }
        }

        public string UserAgent
        {
            get { return _userAgent; }
            set { _userAgent = value; }
        }

        /// <summary>
        /// The request body for methods other than GET and HEAD: text (encoded with the
        /// ContentType's charset, UTF-8 when it has none), or a file path when PostDataType is FilePath.
        /// </summary>
        public string Postdata { get; set; }

        /// <summary>Default true.</summary>
        public bool KeepAlive
        {
            get { return _keepAlive; }
            set { _keepAlive = value; }
        }

        /// <summary>Follow 3xx redirects. Default false: the 3xx response itself is returned.</summary>
        public bool Allowautoredirect { get; set; }

        /// <summary>Byte also fills HttpResult.ResultByte (Html is filled either way).</summary>
        public ResultType ResultType
        {
            get { return _resultType; }
            set { _resultType = value; }
        }

        /// <summary>
        /// How Postdata is read: String and Byte send its text, FilePath sends the bytes of the
        /// file it names.
        /// </summary>
        public PostDataType PostDataType
        {
            get { return _postDataType; }
            set { _postDataType = value; }
        }

        /// <summary>
        /// Extra request headers. Headers the framework manages (Accept, Referer, User-Agent,
        /// Content-Type, Host, Connection, Expect, Date, If-Modified-Since) are applied through
        /// their request properties and win over the members above; Content-Length,
        /// Transfer-Encoding, Proxy-Connection and Range are ignored.
        /// </summary>
        public WebHeaderCollection Header
        {
            get { return _header; }
            set { _header = value; }
        }
    }

    /// <summary>
    /// What came back. Html and Header are never null.
    /// </summary>
    public class HttpResult
    {
        private string _html = string.Empty;
        private WebHeaderCollection _header = new WebHeaderCollection();

        /// <summary>
        /// The response status, whatever it is (3xx, 4xx and 5xx included). 0 when no response
        /// arrived (connection failure, timeout, bad URL); Html then holds the error message.
        /// </summary>
        public HttpStatusCode StatusCode { get; set; }

        /// <summary>The body, decompressed and decoded (charset from Content-Type, else a meta tag, else UTF-8).</summary>
        public string Html
        {
            get { return _html; }
            set { _html = value; }
        }

        /// <summary>The decompressed body bytes when the item asked for ResultType.Byte; otherwise null.</summary>
        public byte[] ResultByte { get; set; }

        /// <summary>The raw Set-Cookie response header (several joined with ','), or null when there was none.</summary>
        public string Cookie { get; set; }

        /// <summary>The response headers (e.g. ["Date"], ["Location"]); empty when no response arrived.</summary>
        public WebHeaderCollection Header
        {
            get { return _header; }
            set { _header = value; }
        }
    }

    /// <summary>
    /// Sends an HttpItem and returns an HttpResult. Holds no state, so one instance may be used
    /// from several threads at once. The system/App.config default proxy applies.
    /// </summary>
    public class HttpHelper
    {
        private static readonly Regex CharsetInContentType =
            new Regex(@"charset\s*=\s*[""']?([\w\-.:]+)", RegexOptions.IgnoreCase | RegexOptions.Compiled);

        private static readonly Regex CharsetInMeta =
            new Regex(@"<meta[^>]*?charset\s*=\s*[""']?([\w\-.:]+)", RegexOptions.IgnoreCase | RegexOptions.Compiled);

        /// <summary>
        /// Performs the request. Never throws for HTTP errors or network failures: see
        /// HttpResult.StatusCode.
        /// </summary>
        public HttpResult GetHtml(HttpItem item)
        {
            if (item == null)
                throw new ArgumentNullException("item");

            HttpResult result = new HttpResult();
            HttpWebResponse response = null;
            try
            {
                HttpWebRequest request = CreateRequest(item);
                try
                {
                    response = (HttpWebResponse)request.GetResponse();
                }
                catch (WebException e)
                {
                    response = e.Response as HttpWebResponse;
                    if (response == null)
                        throw;
                }
                ReadResponse(item, response, result);
            }
            catch (Exception e)
            {
                result.StatusCode = 0;
                result.Html = e.Message;
                result.ResultByte = null;
                result.Cookie = null;
                result.Header = new WebHeaderCollection();
            }
            finally
            {
                if (response != null)
                    response.Close();
            }
            return result;
        }

        private static HttpWebRequest CreateRequest(HttpItem item)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(item.URL);
            // No Proxy is set, so WebRequest.DefaultWebProxy (system settings or App.config
            // <defaultProxy>) is used. No CookieContainer either, so the Cookie header below is
            // sent as given and Set-Cookie stays readable in the response headers.
            string method = string.IsNullOrEmpty(item.Method) ? "GET" : item.Method.Trim().ToUpperInvariant();
            request.Method = method;
            request.AllowAutoRedirect = item.Allowautoredirect;
            request.KeepAlive = item.KeepAlive;
            // Bodies go out at once instead of after "Expect: 100-continue", which some servers reject.
            request.ServicePoint.Expect100Continue = false;

            if (!string.IsNullOrEmpty(item.Accept))
                request.Accept = item.Accept;
            if (!string.IsNullOrEmpty(item.UserAgent))
                request.UserAgent = item.UserAgent;
            if (!string.IsNullOrEmpty(item.Referer))
                request.Referer = item.Referer;
            if (!string.IsNullOrEmpty(item.ContentType))
                request.ContentType = item.ContentType;
            if (!string.IsNullOrEmpty(item.Host))
                request.Host = item.Host;
            if (!string.IsNullOrEmpty(item.Cookie))
                request.Headers[HttpRequestHeader.Cookie] = item.Cookie;

            if (item.Header != null)
            {
                for (int i = 0; i < item.Header.Count; i++)
                    ApplyHeader(request, item.Header.GetKey(i), item.Header.Get(i));
            }

            if (method != "GET" && method != "HEAD")
                WriteBody(item, request);

            return request;
        }

        private static void ApplyHeader(HttpWebRequest request, string name, string value)
        {
            if (string.IsNullOrEmpty(name) || value == null)
                return;
            switch (name.Trim().ToLowerInvariant())
            {
                case "accept":
                    request.Accept = value;
                    break;
                case "user-agent":
                    request.UserAgent = value;
                    break;
                case "referer":
                    request.Referer = value;
                    break;
                case "content-type":
                    request.ContentType = value;
                    break;
                case "host":
                    request.Host = value;
                    break;
                case "connection":
                    if (value.Trim().Equals("close", StringComparison.OrdinalIgnoreCase))
                        request.KeepAlive = false;
                    else if (value.Trim().Equals("keep-alive", StringComparison.OrdinalIgnoreCase))
                        request.KeepAlive = true;
                    else
                        request.Connection = value;
                    break;
                case "expect":
                    if (value.IndexOf("100-continue", StringComparison.OrdinalIgnoreCase) >= 0)
                        request.ServicePoint.Expect100Continue = true;
                    else
                        request.Expect = value;
                    break;
                case "date":
                    request.Date = DateTime.Parse(value, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal);
                    break;
                case "if-modified-since":
                    request.IfModifiedSince = DateTime.Parse(value, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal);
                    break;
                case "content-length":
                case "transfer-encoding":
                case "proxy-connection":
                case "range":
                    break;
                default:
                    request.Headers.Add(name, value);
                    break;
            }
        }

        private static void WriteBody(HttpItem item, HttpWebRequest request)
        {
            byte[] body;
            if (item.PostDataType == PostDataType.FilePath)
                body = string.IsNullOrEmpty(item.Postdata) ? new byte[0] : File.ReadAllBytes(item.Postdata);
            else
                body = string.IsNullOrEmpty(item.Postdata) ? new byte[0] : RequestEncoding(item.ContentType).GetBytes(item.Postdata);

            if (string.IsNullOrEmpty(request.ContentType))
                request.ContentType = "application/x-www-form-urlencoded";
            request.ContentLength = body.Length;
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(body, 0, body.Length);
            }
        }

        private static Encoding RequestEncoding(string contentType)
        {
            Encoding encoding = EncodingFromName(MatchCharset(CharsetInContentType, contentType));
            return encoding ?? new UTF8Encoding(false);
        }

        private static void ReadResponse(HttpItem item, HttpWebResponse response, HttpResult result)
        {
            result.StatusCode = response.StatusCode;
            result.Header = response.Headers;
            result.Cookie = response.Headers[HttpResponseHeader.SetCookie];

            byte[] raw;
            using (MemoryStream buffer = new MemoryStream())
            {
                Stream stream = response.GetResponseStream();
                if (stream != null)
                {
                    using (stream)
                    {
                        stream.CopyTo(buffer);
                    }
                }
                raw = buffer.ToArray();
            }

            byte[] body = Decompress(raw, response.Headers[HttpResponseHeader.ContentEncoding]);
            if (item.ResultType == ResultType.Byte)
                result.ResultByte = body;
            result.Html = ResponseEncoding(response.Headers[HttpResponseHeader.ContentType], body).GetString(body);
        }

        /// <summary>
        /// Undoes a gzip or deflate Content-Encoding (deflate with or without its zlib wrapper).
        /// A body that does not decode is returned as it came.
        /// </summary>
        private static byte[] Decompress(byte[] raw, string contentEncoding)
        {
            if (raw.Length == 0 || string.IsNullOrEmpty(contentEncoding))
                return raw;
            string coding = contentEncoding.ToLowerInvariant();
            try
            {
                if (coding.Contains("gzip"))
                    return Inflate(new GZipStream(new MemoryStream(raw), CompressionMode.Decompress));
                if (coding.Contains("deflate"))
                {
                    int offset = HasZlibHeader(raw) ? 2 : 0;
                    return Inflate(new DeflateStream(new MemoryStream(raw, offset, raw.Length - offset), CompressionMode.Decompress));
                }
            }
            catch (InvalidDataException)
            {
            }
            catch (IOException)
            {
            }
            return raw;
        }

        private static bool HasZlibHeader(byte[] data)
        {
            return data.Length >= 2 && (data[0] & 0x0F) == 8 && ((data[0] << 8) | data[1]) % 31 == 0;
        }

        private static byte[] Inflate(Stream decompressor)
        {
            using (decompressor)
            using (MemoryStream output = new MemoryStream())
            {
                decompressor.CopyTo(output);
                return output.ToArray();
            }
        }

        private static Encoding ResponseEncoding(string contentType, byte[] body)
        {
            Encoding encoding = EncodingFromName(MatchCharset(CharsetInContentType, contentType));
            if (encoding == null && body.Length > 0)
            {
                // The meta tag sits near the top; ASCII is enough to find it.
                string head = Encoding.ASCII.GetString(body, 0, Math.Min(body.Length, 4096));
                encoding = EncodingFromName(MatchCharset(CharsetInMeta, head));
            }
            return encoding ?? Encoding.UTF8;
        }

        private static string MatchCharset(Regex pattern, string text)
        {
            if (string.IsNullOrEmpty(text))
                return null;
            Match match = pattern.Match(text);
            return match.Success ? match.Groups[1].Value : null;
        }

        private static Encoding EncodingFromName(string name)
        {
            if (string.IsNullOrEmpty(name))
                return null;
            try
            {
                return Encoding.GetEncoding(name);
            }
            catch (ArgumentException)
            {
                return null;
            }
            catch (NotSupportedException)
            {
                return null;
            }
        }
    }
}
