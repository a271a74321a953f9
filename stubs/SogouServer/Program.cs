// Stand-in for Sogou's servers, written for TelteTor: the console entry point.
//
//   mono bin/SogouServer/SogouServer.exe [port [dataFile]] [--proxy proxyPort] [--cert host.pfx]
//
// port defaults to 8090 (0 picks a free one); dataFile to account.xml beside the exe. --proxy also starts
// the proxy front (SogouProxy.cs) on 127.0.0.1:proxyPort, through which the program reaches Sogou's web
// hosts; --cert is the host certificate it shows for CONNECT (https), a PKCS#12 file made by certs.sh
// (without it the proxy is http only). It prints "listening on http://127.0.0.1:PORT/" (and "proxy
// listening on ...") once ready, then one line per SOAP call, web request and change, and runs until
// Ctrl-C or until it is killed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;

namespace TelteTor.Stubs.Sogou
{
    public static class Program
    {
        private const string Usage = "usage: SogouServer.exe [port [dataFile]] [--proxy proxyPort] [--cert host.pfx]";

        public static int Main(string[] args)
        {
            try
            {
                Console.OutputEncoding = new UTF8Encoding(false);
            }
            catch (Exception)
            {
            }

            var positional = new List<string>();
            int proxyPort = -1;
            string certFile = null;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--proxy" && i + 1 < args.Length)
                {
                    if (!TryPort(args[++i], out proxyPort))
                        return Fail(Usage + "  (proxyPort: 0-65535)", 2);
                }
                else if (args[i] == "--cert" && i + 1 < args.Length)
                    certFile = args[++i];
                else if (args[i].StartsWith("--", StringComparison.Ordinal))
                    return Fail(Usage, 2);
                else
                    positional.Add(args[i]);
            }
            int port = SogouServer.DefaultPort;
            if (positional.Count > 2 || (positional.Count > 0 && !TryPort(positional[0], out port)))
                return Fail(Usage + "  (port: 0-65535, default " + SogouServer.DefaultPort + ")", 2);
            string dataFile = positional.Count > 1 ? positional[1] : null;

            SogouServer server;
            SogouProxy proxy = null;
            try
            {
                server = new SogouServer(port, dataFile);
                X509Certificate2 cert = certFile == null ? null : SogouCertificates.Load(certFile);
                server.Start();
                if (proxyPort >= 0)
                {
                    proxy = new SogouProxy(server, proxyPort, cert);
                    proxy.Start();
                }
            }
            catch (Exception e)
            {
                return Fail("SogouServer: cannot start: " + e.Message, 1);
            }

            var stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) =>
            {
                e.Cancel = true;
                stop.Set();
            };
            stop.WaitOne();
            if (proxy != null)
                proxy.Stop();
            server.Stop();
            return 0;
        }

        private static bool TryPort(string s, out int port)
        {
            return int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out port) && port >= 0 && port <= 65535;
        }

        private static int Fail(string message, int code)
        {
            Console.Error.WriteLine(message);
            return code;
        }
    }
}
