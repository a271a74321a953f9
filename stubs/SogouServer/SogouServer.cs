// Stand-in for Sogou's servers, written for TelteTor: the HTTP host.
//
// One server on 127.0.0.1 (System.Net.HttpListener; it answers "Expect: 100-continue" itself) that keeps
// one account loaded from a data file (AccountData.cs) and hands each request, on a pool thread, to the
// first handler that takes it:
//   * SoapApi (SoapApi.cs): POST /sem/sms/v1/<Service>, Sogou's SOAP API;
//   * SogouWeb (SogouWeb.cs): Sogou's web hosts (auth.p4p.sogou.com, xuri.p4p.sogou.com, p4p.sogou.com,
//     www.sogou.com), chosen by the request URL's host;
//   * further handlers given to AddHandler. Handlers see a transport-neutral StubRequest and return a
//     StubResponse (or null when the request is not theirs), so they do not depend on HttpListener.
//     HttpListener only takes requests whose Host is 127.0.0.1 or localhost and knows no CONNECT, so the
//     web hosts are reached through the proxy front (SogouProxy.cs, a port of its own), which builds
//     StubRequests from absolute-form request lines and CONNECT + TLS and calls Dispatch the same way;
//   * GET / answers a short text (a readiness check), anything else 404.
//
// In-process use (tests):
//   using (var server = new SogouServer(0, dataFile)) { server.Start(); ... server.Port ...
//       server.Store.GetKeywordPrice(cpcId) ... }
// Port 0 picks a free port. Store is the live account (AccountStore: copies of keywords, prices, rquota,
// the change log, an event per change). Web is the web side (Web.Login.LastCaptcha, Web.Login.ExpireSessions(),
// Web.Results.RankText(word, mobile)); new SogouProxy(server, port, certificate) serves it as a proxy.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace TelteTor.Stubs.Sogou
{
    /// <summary>An HTTP request as the handlers see it.</summary>
    public sealed class StubRequest
    {
        public string Method;
        /// <summary>The full request URL (absolute, with the Host the client asked for).</summary>
        public Uri Url;
        /// <summary>The URL's path, e.g. /sem/sms/v1/CpcService.</summary>
        public string Path;
        public NameValueCollection Headers = new NameValueCollection();
        public byte[] Body = new byte[0];
        public IPEndPoint RemoteEndPoint;
    }

    /// <summary>An HTTP response from a handler.</summary>
    public sealed class StubResponse
    {
        public int StatusCode = 200;
        public string ContentType = "text/plain; charset=utf-8";
        public NameValueCollection Headers = new NameValueCollection();
        public byte[] Body = new byte[0];

        public static StubResponse Text(int statusCode, string text)
        {
            return new StubResponse
            {
                StatusCode = statusCode,
                ContentType = "text/plain; charset=utf-8",
                Body = new UTF8Encoding(false).GetBytes(text),
            };
        }
    }

    /// <summary>Something that answers some of the server's requests.</summary>
    public interface IStubHandler
    {
        /// <summary>The response, or null when the request is not for this handler.</summary>
        StubResponse TryHandle(StubRequest request);
    }

    public sealed class SogouServer : IDisposable
    {
        public const int DefaultPort = 8090;
        public const string DefaultDataFileName = "account.xml";

        private readonly int requestedPort;
        private readonly List<IStubHandler> handlers = new List<IStubHandler>();
        private readonly object gate = new object();
        private HttpListener listener;
        private Thread acceptThread;
        private volatile bool running;
        private int pending;
        private TextWriter log = TextWriter.Synchronized(Console.Out);

        /// <param name="port">TCP port on 127.0.0.1; 0 picks a free port.</param>
        /// <param name="dataFile">The account data file; null for account.xml beside this assembly.</param>
        public SogouServer(int port, string dataFile)
            : this(port, AccountStore.Load(dataFile ?? DefaultDataFile()), Path.GetFullPath(dataFile ?? DefaultDataFile()))
        {
        }

        /// <summary>Port and account.xml beside this assembly.</summary>
        public SogouServer(int port)
            : this(port, (string)null)
        {
        }

        /// <summary>A server over already loaded (or hand-built) data.</summary>
        public static SogouServer OverStore(int port, AccountStore store)
        {
            return new SogouServer(port, store, null);
        }

        private SogouServer(int port, AccountStore store, string dataFile)
        {
            if (port < 0 || port > 65535)
                throw new ArgumentOutOfRangeException("port");
            if (store == null)
                throw new ArgumentNullException("store");
            requestedPort = port;
            Port = port;
            Store = store;
            DataFile = dataFile;
            Soap = new SoapApi(store, Log_);
            handlers.Add(new SoapHandler(Soap));
            Web = new SogouWeb(store, Log_);
            handlers.Add(Web);
        }

        /// <summary>account.xml beside the assembly that holds this class.</summary>
        public static string DefaultDataFile()
        {
            string dir = Path.GetDirectoryName(typeof(SogouServer).Assembly.Location);
            string file = Path.Combine(dir ?? ".", DefaultDataFileName);
            if (!File.Exists(file))
            {
                // A shadow-copied assembly: the file stays in the application's folder.
                string other = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DefaultDataFileName);
                if (File.Exists(other))
                    return other;
            }
            return file;
        }

        /// <summary>The data file loaded (null when built over an AccountStore).</summary>
        public string DataFile { get; private set; }

        /// <summary>The live account data (thread-safe reads: GetKeyword, GetKeywordPrice, GetChanges ...).</summary>
        public AccountStore Store { get; private set; }

        public SoapApi Soap { get; private set; }

        /// <summary>Sogou's web pages (login, xuri pages, result pages), reached through a SogouProxy.</summary>
        public SogouWeb Web { get; private set; }

        /// <summary>The port listened on (after Start; the requested one before).</summary>
        public int Port { get; private set; }

        /// <summary>http://127.0.0.1:PORT/</summary>
        public string BaseAddress
        {
            get { return "http://127.0.0.1:" + Port + "/"; }
        }

        /// <summary>The endpoint address of a SOAP service, e.g. ServiceAddress("CpcService").</summary>
        public string ServiceAddress(string service)
        {
            return "http://127.0.0.1:" + Port + SoapApi.PathPrefix + service;
        }

        /// <summary>Where the request lines and changes are logged (stdout by default; TextWriter.Null for none).</summary>
        public TextWriter Log
        {
            get { return log; }
            set { log = TextWriter.Synchronized(value ?? TextWriter.Null); }
        }

        /// <summary>Handlers tried in order; add more (web pages ...) before or after Start.</summary>
        public void AddHandler(IStubHandler handler)
        {
            if (handler == null)
                throw new ArgumentNullException("handler");
            lock (handlers)
                handlers.Add(handler);
        }

        public bool IsRunning
        {
            get { return running; }
        }

        public void Start()
        {
            lock (gate)
            {
                if (running)
                    return;
                // Port 0: a free port, kept across Stop/Start.
                int port = requestedPort != 0 ? requestedPort : Port != 0 ? Port : FreePort();
                var l = new HttpListener();
                // Both names of the loopback address (HttpListener matches the Host header).
                l.Prefixes.Add("http://127.0.0.1:" + port + "/");
                l.Prefixes.Add("http://localhost:" + port + "/");
                l.Start();
                listener = l;
                Port = port;
                running = true;
                acceptThread = new Thread(AcceptLoop) { IsBackground = true, Name = "SogouServer accept" };
                acceptThread.Start();
            }
            Log_("listening on " + BaseAddress + (DataFile != null ? " with " + DataFile : ""));
        }

        public void Stop()
        {
            Thread t;
            lock (gate)
            {
                if (!running)
                    return;
                running = false;
                try
                {
                    listener.Stop();
                    listener.Close();
                }
                catch (Exception)
                {
                }
                t = acceptThread;
                acceptThread = null;
                listener = null;
            }
            if (t != null && t != Thread.CurrentThread)
                t.Join(5000);
            // Let requests already being answered finish (bounded).
            DateTime until = DateTime.UtcNow.AddSeconds(5);
            while (Volatile.Read(ref pending) > 0 && DateTime.UtcNow < until)
                Thread.Sleep(10);
        }

        public void Dispose()
        {
            Stop();
        }

        private static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private void AcceptLoop()
        {
            HttpListener l = listener;
            while (running)
            {
                HttpListenerContext ctx;
                try
                {
                    ctx = l.GetContext();
                }
                catch (Exception)
                {
                    if (!running)
                        break;
                    Thread.Sleep(10);
                    continue;
                }
                Interlocked.Increment(ref pending);
                ThreadPool.QueueUserWorkItem(Serve, ctx);
            }
        }

        private void Serve(object state)
        {
            var ctx = (HttpListenerContext)state;
            try
            {
                StubRequest request = ReadRequest(ctx.Request);
                StubResponse response;
                try
                {
                    response = Dispatch(request);
                }
                catch (Exception e)
                {
                    Log_("error answering " + request.Method + " " + request.Url + ": " + e);
                    response = StubResponse.Text(500, "stand-in error: " + e.Message);
                }
                WriteResponse(ctx.Response, response);
            }
            catch (Exception e)
            {
                // The client went away or the listener was stopped.
                if (running)
                    Log_("connection error: " + e.Message);
                try
                {
                    ctx.Response.Abort();
                }
                catch (Exception)
                {
                }
            }
            finally
            {
                Interlocked.Decrement(ref pending);
            }
        }

        /// <summary>The response of the first handler that takes the request (else / or 404).</summary>
        public StubResponse Dispatch(StubRequest request)
        {
            IStubHandler[] list;
            lock (handlers)
                list = handlers.ToArray();
            foreach (IStubHandler h in list)
            {
                StubResponse r = h.TryHandle(request);
                if (r != null)
                    return r;
            }
            if ((request.Method == "GET" || request.Method == "HEAD") && request.Path == "/")
                return StubResponse.Text(200, "Sogou stand-in for TelteTor (SOAP API at " + SoapApi.PathPrefix + "<Service>)\n");
            return StubResponse.Text(404, "not found: " + request.Method + " " + request.Url + "\n");
        }

        private static StubRequest ReadRequest(HttpListenerRequest req)
        {
            byte[] body;
            using (var ms = new MemoryStream())
            {
                if (req.HasEntityBody)
                    req.InputStream.CopyTo(ms);
                body = ms.ToArray();
            }
            var headers = new NameValueCollection();
            foreach (string key in req.Headers.AllKeys)
                headers[key] = req.Headers[key];
            return new StubRequest
            {
                Method = req.HttpMethod.ToUpperInvariant(),
                Url = req.Url,
                Path = req.Url.AbsolutePath,
                Headers = headers,
                Body = body,
                RemoteEndPoint = req.RemoteEndPoint,
            };
        }

        private static void WriteResponse(HttpListenerResponse resp, StubResponse r)
        {
            resp.StatusCode = r.StatusCode;
            resp.ContentType = r.ContentType;
            if (r.Headers != null)
                foreach (string key in r.Headers.AllKeys)
                    resp.Headers[key] = r.Headers[key];
            byte[] body = r.Body ?? new byte[0];
            resp.ContentLength64 = body.Length;
            if (body.Length > 0)
                resp.OutputStream.Write(body, 0, body.Length);
            resp.OutputStream.Close();
            resp.Close();
        }

        internal void Log_(string line)
        {
            try
            {
                log.WriteLine("[SogouServer " + DateTime.Now.ToString("HH:mm:ss.fff") + "] " + line);
            }
            catch (Exception)
            {
            }
        }

        private sealed class SoapHandler : IStubHandler
        {
            private readonly SoapApi api;

            public SoapHandler(SoapApi api)
            {
                this.api = api;
            }

            public StubResponse TryHandle(StubRequest request)
            {
                return api.CanHandle(request) ? api.Handle(request) : null;
            }
        }
    }
}
