// Stand-in for Sogou's servers, written for TelteTor: the HTTP proxy front.
//
// The program sends its web requests through the proxy of App.config's <system.net><defaultProxy> (this
// front on 127.0.0.1), since HttpListener takes neither absolute-form request lines nor CONNECT:
//   * http:  "GET http://xuri.p4p.sogou.com/manage/...  HTTP/1.1" (absolute form; origin form uses Host);
//   * https: "CONNECT auth.p4p.sogou.com:443", answered "200 Connection established", then TLS (SslStream
//     with the host certificate, signed by the stand-in's CA; SogouCertificates.cs) and origin-form
//     requests inside the tunnel, for https://<CONNECT host>.
// Each request becomes a StubRequest with the URL the client asked for and goes to SogouServer.Dispatch,
// so the same handlers answer as on the server's own port. Keep-alive, Content-Length and chunked bodies,
// and "Expect: 100-continue" are handled; every response gets Content-Length and a Date header. Without a
// certificate, CONNECT is refused (502).
//
// In-process use (tests):
//   var cert = SogouCertificates.Ensure(dir);        // openssl CA + host.pfx, trusted for Mono
//   using (var proxy = new SogouProxy(server, 18091, cert)) { proxy.Start(); ... }
// Port 0 picks a free port (then point WebRequest.DefaultWebProxy at proxy.Address).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;

namespace TelteTor.Stubs.Sogou
{
    public sealed class SogouProxy : IDisposable
    {
        public const int DefaultPort = 8091;
        private const int IdleTimeoutMs = 120000;

        private readonly SogouServer server;
        private readonly X509Certificate2 certificate;
        private readonly int requestedPort;
        private readonly object gate = new object();
        private readonly HashSet<TcpClient> open = new HashSet<TcpClient>();
        private TcpListener listener;
        private Thread acceptThread;
        private volatile bool running;

        /// <param name="server">Answers the requests (its Dispatch); it need not be started.</param>
        /// <param name="port">TCP port on 127.0.0.1; 0 picks a free port.</param>
        /// <param name="certificate">The host certificate with its private key, for CONNECT; null: http only.</param>
        public SogouProxy(SogouServer server, int port, X509Certificate2 certificate)
        {
            if (server == null)
                throw new ArgumentNullException("server");
            if (port < 0 || port > 65535)
                throw new ArgumentOutOfRangeException("port");
            this.server = server;
            this.certificate = certificate;
            requestedPort = port;
            Port = port;
        }

        /// <summary>The port listened on (after Start; the requested one before).</summary>
        public int Port { get; private set; }

        /// <summary>http://127.0.0.1:PORT/, for a proxy setting.</summary>
        public string Address
        {
            get { return "http://127.0.0.1:" + Port + "/"; }
        }

        public void Start()
        {
            lock (gate)
            {
                if (running)
                    return;
                var l = new TcpListener(IPAddress.Loopback, requestedPort != 0 ? requestedPort : Port);
                l.Start();
                listener = l;
                Port = ((IPEndPoint)l.LocalEndpoint).Port;
                running = true;
                acceptThread = new Thread(AcceptLoop) { IsBackground = true, Name = "SogouProxy accept" };
                acceptThread.Start();
            }
            server.Log_("proxy listening on " + Address + (certificate != null ? " (https with " + certificate.Subject + ")" : " (http only: no certificate)"));
        }

        public void Stop()
        {
            Thread t;
            lock (gate)
            {
                if (!running)
                    return;
                running = false;
                listener.Stop();
                foreach (TcpClient c in open)
                    c.Close();
                open.Clear();
                t = acceptThread;
                acceptThread = null;
            }
            if (t != null && t != Thread.CurrentThread)
                t.Join(5000);
        }

        public void Dispose()
        {
            Stop();
        }

        private void AcceptLoop()
        {
            TcpListener l = listener;
            while (running)
            {
                TcpClient client;
                try
                {
                    client = l.AcceptTcpClient();
                }
                catch (Exception)
                {
                    if (!running)
                        break;
                    Thread.Sleep(10);
                    continue;
                }
                lock (gate)
                {
                    if (!running)
                    {
                        client.Close();
                        break;
                    }
                    open.Add(client);
                }
                new Thread(() => Serve(client)) { IsBackground = true, Name = "SogouProxy connection" }.Start();
            }
        }

        private void Serve(TcpClient client)
        {
            Stream stream = null;
            try
            {
                client.NoDelay = true;
                stream = client.GetStream();
                stream.ReadTimeout = IdleTimeoutMs;
                var input = new Input(stream);
                string tunnel = null;
                while (running)
                {
                    List<string> head = input.ReadHead();
                    if (head == null || head.Count == 0)
                        break;
                    string[] line = head[0].Split(' ');
                    if (line.Length < 3)
                    {
                        WriteSimple(stream, 400, "Bad Request", false);
                        break;
                    }
                    string method = line[0].ToUpperInvariant();
                    string target = line[1];
                    string version = line[2];
                    var headers = Headers(head);

                    if (method == "CONNECT")
                    {
                        if (tunnel != null || certificate == null)
                        {
                            WriteSimple(stream, 502, "Bad Gateway", false);
                            if (certificate == null)
                                server.Log_("proxy: CONNECT " + target + " refused: no certificate");
                            break;
                        }
                        byte[] ok = Encoding.ASCII.GetBytes("HTTP/1.1 200 Connection established\r\n\r\n");
                        stream.Write(ok, 0, ok.Length);
                        stream.Flush();
                        var ssl = new SslStream(stream, false);
                        try
                        {
                            ssl.AuthenticateAsServer(certificate, false, SslProtocols.Tls | SslProtocols.Tls11 | SslProtocols.Tls12, false);
                        }
                        catch (Exception e)
                        {
                            server.Log_("proxy: TLS for CONNECT " + target + " failed (does the client trust the CA?): " + e.Message);
                            break;
                        }
                        stream = ssl;
                        input = new Input(ssl);
                        tunnel = target.EndsWith(":443", StringComparison.Ordinal) ? target.Substring(0, target.Length - 4) : target;
                        continue;
                    }

                    Uri url;
                    if (!TryUrl(target, tunnel, headers["Host"], out url))
                    {
                        WriteSimple(stream, 400, "Bad Request", false);
                        break;
                    }
                    if ((headers["Expect"] ?? "").IndexOf("100-continue", StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        byte[] cont = Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n");
                        stream.Write(cont, 0, cont.Length);
                        stream.Flush();
                    }
                    byte[] body = ReadBody(input, headers);
                    var request = new StubRequest
                    {
                        Method = method,
                        Url = url,
                        Path = url.AbsolutePath,
                        Headers = headers,
                        Body = body,
                        RemoteEndPoint = client.Client.RemoteEndPoint as IPEndPoint,
                    };
                    StubResponse response;
                    try
                    {
                        response = server.Dispatch(request);
                    }
                    catch (Exception e)
                    {
                        server.Log_("error answering " + method + " " + url + ": " + e);
                        response = StubResponse.Text(500, "stand-in error: " + e.Message);
                    }
                    if (!url.AbsolutePath.StartsWith(SoapApi.PathPrefix, StringComparison.OrdinalIgnoreCase))
                        server.Log_(method + " " + url + " -> " + response.StatusCode);
                    bool keepAlive = KeepAlive(version, headers);
                    WriteResponse(stream, response, method == "HEAD", keepAlive);
                    if (!keepAlive)
                        break;
                }
            }
            catch (Exception e)
            {
                if (running && !(e is IOException) && !(e is ObjectDisposedException))
                    server.Log_("proxy connection error: " + e.Message);
            }
            finally
            {
                try
                {
                    if (stream != null)
                        stream.Close();
                }
                catch (Exception)
                {
                }
                client.Close();
                lock (gate)
                    open.Remove(client);
            }
        }

        /// <summary>The absolute URL of a request target: absolute form, or origin form in a tunnel or with Host.</summary>
        private static bool TryUrl(string target, string tunnel, string host, out Uri url)
        {
            url = null;
            if (target.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || target.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                return Uri.TryCreate(target, UriKind.Absolute, out url);
            if (!target.StartsWith("/", StringComparison.Ordinal))
                return false;
            if (tunnel != null)
                return Uri.TryCreate("https://" + tunnel + target, UriKind.Absolute, out url);
            return !string.IsNullOrEmpty(host) && Uri.TryCreate("http://" + host + target, UriKind.Absolute, out url);
        }

        private static System.Collections.Specialized.NameValueCollection Headers(List<string> head)
        {
            var headers = new System.Collections.Specialized.NameValueCollection(StringComparer.OrdinalIgnoreCase);
            for (int i = 1; i < head.Count; i++)
            {
                int colon = head[i].IndexOf(':');
                if (colon > 0)
                    headers.Add(head[i].Substring(0, colon).Trim(), head[i].Substring(colon + 1).Trim());
            }
            return headers;
        }

        private static byte[] ReadBody(Input input, System.Collections.Specialized.NameValueCollection headers)
        {
            if ((headers["Transfer-Encoding"] ?? "").IndexOf("chunked", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                var ms = new MemoryStream();
                while (true)
                {
                    string sizeLine = input.ReadLine();
                    if (sizeLine == null)
                        throw new IOException("connection closed in a chunked body");
                    int semi = sizeLine.IndexOf(';');
                    int size = int.Parse((semi >= 0 ? sizeLine.Substring(0, semi) : sizeLine).Trim(), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                    if (size == 0)
                    {
                        while (!string.IsNullOrEmpty(input.ReadLine()))
                        {
                        }
                        return ms.ToArray();
                    }
                    byte[] chunk = input.ReadBytes(size);
                    ms.Write(chunk, 0, chunk.Length);
                    input.ReadLine();
                }
            }
            long length;
            if (long.TryParse(headers["Content-Length"], NumberStyles.Integer, CultureInfo.InvariantCulture, out length) && length > 0)
                return input.ReadBytes((int)length);
            return new byte[0];
        }

        private static bool KeepAlive(string version, System.Collections.Specialized.NameValueCollection headers)
        {
            string connection = (headers["Proxy-Connection"] ?? headers["Connection"] ?? "").ToLowerInvariant();
            if (connection.Contains("close"))
                return false;
            return version.EndsWith("1.1", StringComparison.Ordinal) || connection.Contains("keep-alive");
        }

        private static void WriteResponse(Stream stream, StubResponse r, bool head, bool keepAlive)
        {
            byte[] body = r.Body ?? new byte[0];
            var sb = new StringBuilder();
            sb.Append("HTTP/1.1 ").Append(r.StatusCode).Append(' ').Append(Reason(r.StatusCode)).Append("\r\n");
            bool hasDate = false;
            if (r.Headers != null)
            {
                foreach (string key in r.Headers.AllKeys)
                {
                    if (key == null || key.Equals("Content-Length", StringComparison.OrdinalIgnoreCase) || key.Equals("Connection", StringComparison.OrdinalIgnoreCase))
                        continue;
                    hasDate |= key.Equals("Date", StringComparison.OrdinalIgnoreCase);
                    foreach (string value in r.Headers.GetValues(key) ?? new string[0])
                        sb.Append(key).Append(": ").Append(value).Append("\r\n");
                }
            }
            if (!hasDate)
                sb.Append("Date: ").Append(DateTime.UtcNow.ToString("r", CultureInfo.InvariantCulture)).Append("\r\n");
            sb.Append("Server: SogouServer (TelteTor stand-in)\r\n");
            if (r.ContentType != null)
                sb.Append("Content-Type: ").Append(r.ContentType).Append("\r\n");
            sb.Append("Content-Length: ").Append(body.Length).Append("\r\n");
            sb.Append(keepAlive ? "Connection: keep-alive\r\n" : "Connection: close\r\n");
            sb.Append("\r\n");
            byte[] h = Encoding.UTF8.GetBytes(sb.ToString());
            stream.Write(h, 0, h.Length);
            if (!head && body.Length > 0)
                stream.Write(body, 0, body.Length);
            stream.Flush();
        }

        private static void WriteSimple(Stream stream, int status, string reason, bool keepAlive)
        {
            WriteResponse(stream, StubResponse.Text(status, reason + "\n"), false, keepAlive);
        }

        private static string Reason(int status)
        {
            switch (status)
            {
                case 200: return "OK";
                case 302: return "Found";
                case 400: return "Bad Request";
                case 401: return "Unauthorized";
                case 404: return "Not Found";
                case 500: return "Internal Server Error";
                case 502: return "Bad Gateway";
                default: return ((HttpStatusCode)status).ToString();
            }
        }

        /// <summary>Buffered reading of head lines and body bytes from a connection.</summary>
        private sealed class Input
        {
            private readonly Stream stream;
            private readonly byte[] buffer = new byte[16384];
            private int start;
            private int end;

            public Input(Stream stream)
            {
                this.stream = stream;
            }

            /// <summary>The request line and header lines (blank lines before it skipped); null at end of stream.</summary>
            public List<string> ReadHead()
            {
                string line;
                do
                {
                    line = ReadLine();
                    if (line == null)
                        return null;
                }
                while (line.Length == 0);
                var lines = new List<string> { line };
                while (!string.IsNullOrEmpty(line = ReadLine()))
                {
                    lines.Add(line);
                    if (lines.Count > 200)
                        throw new IOException("too many header lines");
                }
                return lines;
            }

            /// <summary>One line without its CR LF (UTF-8), or null at end of stream.</summary>
            public string ReadLine()
            {
                var ms = new MemoryStream();
                while (true)
                {
                    if (start == end && !Fill())
                        return ms.Length == 0 ? null : Encoding.UTF8.GetString(ms.ToArray());
                    byte b = buffer[start++];
                    if (b == '\n')
                    {
                        byte[] bytes = ms.ToArray();
                        int n = bytes.Length > 0 && bytes[bytes.Length - 1] == '\r' ? bytes.Length - 1 : bytes.Length;
                        return Encoding.UTF8.GetString(bytes, 0, n);
                    }
                    ms.WriteByte(b);
                    if (ms.Length > 65536)
                        throw new IOException("line too long");
                }
            }

            public byte[] ReadBytes(int count)
            {
                var result = new byte[count];
                int got = 0;
                while (got < count)
                {
                    if (start == end && !Fill())
                        throw new IOException("connection closed in a body");
                    int n = Math.Min(count - got, end - start);
                    Buffer.BlockCopy(buffer, start, result, got, n);
                    start += n;
                    got += n;
                }
                return result;
            }

            private bool Fill()
            {
                start = 0;
                end = stream.Read(buffer, 0, buffer.Length);
                if (end <= 0)
                {
                    end = 0;
                    return false;
                }
                return true;
            }
        }
    }
}
