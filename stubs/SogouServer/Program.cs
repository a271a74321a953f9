// Stand-in for Sogou's servers, written for TelteTor: the console entry point.
//
//   mono bin/SogouServer/SogouServer.exe [port [dataFile]]
//
// port defaults to 8090 (0 picks a free one); dataFile to account.xml beside the exe. It prints
// "listening on http://127.0.0.1:PORT/" once ready, then one line per SOAP call and per change, and runs
// until Ctrl-C or until it is killed.
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;

namespace TelteTor.Stubs.Sogou
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            try
            {
                Console.OutputEncoding = new UTF8Encoding(false);
            }
            catch (Exception)
            {
            }

            int port = SogouServer.DefaultPort;
            if (args.Length > 0 && (!int.TryParse(args[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out port) || port < 0 || port > 65535))
            {
                Console.Error.WriteLine("usage: SogouServer.exe [port [dataFile]]  (port: 0-65535, default " + SogouServer.DefaultPort + ")");
                return 2;
            }
            string dataFile = args.Length > 1 ? args[1] : null;

            SogouServer server;
            try
            {
                server = new SogouServer(port, dataFile);
                server.Start();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("SogouServer: cannot start: " + e.Message);
                return 1;
            }

            var stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) =>
            {
                e.Cancel = true;
                stop.Set();
            };
            stop.WaitOne();
            server.Stop();
            return 0;
        }
    }
}
