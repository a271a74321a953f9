// Stand-in for the vendor's licence server, written for TelteTor. It ALWAYS refuses.
//
// The real server cannot be had, so this one speaks the same TCP packet protocol
// (src/Packet/CParsePacket.cs, src/Login/SyrerexServerLogin.cs; shared notes
// login-data.md section 6) and refuses every request. It has no setting, flag or input
// that makes it accept: the replies below are constants. It is a separate program and
// does not reference TelteTor's code, so it carries its own RC4.
//
// Frame, both directions: a 12-byte big-endian header
//   version u16 (=1) | type u16 | body length u32 | frag u16 (=0) | reserved u16 (=0)
// followed by the body, which is RC4 with the 12 header bytes as the key. Plaintext
// fields are joined by ':'. The client sends ASCII and reads UTF-8.
//
// Requests (one per connection) and replies:
//   1 LOGIN_ACCOUNT            -> type 2 "failed:1" (1 = 帐户不存在, account does not exist)
//   3 LOGIN_UPDATE_INFORMATION -> type 9 "failed"
//   5 ACCOUNT_TIME_QUERY       -> type 6 "failed" (see TimeQueryRefusal for why)
//   anything else              -> no reply
// Then the connection is closed.

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace TelteTor.Stubs
{
    /// <summary>
    /// A licence server that refuses every request. Host it in-process with
    /// <c>new LicenceServer(0).Start()</c>, read <see cref="Port"/>, and call
    /// <see cref="Stop"/> (or Dispose) when done.
    /// </summary>
    public sealed class LicenceServer : IDisposable
    {
        public const int DefaultPort = 7799;

        private const int HeaderSize = 12;
        private const ushort ProtocolVersion = 1;
        // Real requests are a few dozen bytes; anything far bigger is not this protocol.
        private const uint MaxBodyLength = 64 * 1024;
        private const int MaxConnections = 256;
        private const int IoTimeoutMs = 30000;
        private const int DrainTimeoutMs = 2000;

        // The only replies this server can give. They are constants on purpose.
        private const ushort LoginResultType = 2;
        private const string LoginRefusal = "failed:1";
        private const ushort UpdateResultType = 9;
        private const string UpdateRefusal = "failed";
        private const ushort TimeQueryResultType = 6;
        // Why type 6 "failed" for ACCOUNT_TIME_QUERY (AccountValie.MessageRecvHandler):
        // the dialog acts only on type "6". It drops the first field without looking at it,
        // then int.Parse-s fields 2 and 3 and shows them as dates under 注册时间 and
        // 有效截止日期. So every type-6 reply that carries two numbers is shown as a licence
        // period, whatever its flag says (even 0:0 would show 1970-01-01 08:00:00 dates).
        // This reply carries the refusal flag and no dates: the dialog's second Dequeue
        // throws, its own catch logs it, and no date is put in either label. It is also the
        // reply type the protocol defines for this request, so a client that reads the flag
        // (as the login dialog does for type 2) sees "failed".
        private const string TimeQueryRefusal = "failed";

        private readonly int requestedPort;
        private readonly object gate = new object();
        private readonly HashSet<TcpClient> clients = new HashSet<TcpClient>();
        private TcpListener listener;
        private Thread acceptThread;
        private volatile bool running;
        private TextWriter log = Console.Out;

        /// <param name="port">TCP port on 127.0.0.1; 0 picks a free port.</param>
        public LicenceServer(int port)
        {
            if (port < 0 || port > 65535)
                throw new ArgumentOutOfRangeException("port");
            requestedPort = port;
        }

        /// <summary>The port actually listened on (valid after Start).</summary>
        public int Port { get; private set; }

        /// <summary>Where request lines go; standard output by default.</summary>
        public TextWriter Log
        {
            get { return log; }
            set { log = value ?? TextWriter.Null; }
        }

        public bool IsRunning
        {
            get { return running; }
        }

        public LicenceServer Start()
        {
            lock (gate)
            {
                if (running)
                    throw new InvalidOperationException("already started");
                listener = new TcpListener(IPAddress.Loopback, requestedPort);
                listener.Start();
                Port = ((IPEndPoint)listener.LocalEndpoint).Port;
                running = true;
                acceptThread = new Thread(AcceptLoop);
                acceptThread.IsBackground = true;
                acceptThread.Name = "LicenceServer accept " + Port;
                acceptThread.Start();
            }
            return this;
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
                foreach (TcpClient c in clients)
                    c.Close();
                clients.Clear();
                t = acceptThread;
                acceptThread = null;
            }
            if (t != null && t != Thread.CurrentThread)
                t.Join();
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
                catch (SocketException)
                {
                    if (!running)
                        return;
                    continue;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                catch (InvalidOperationException)
                {
                    return;
                }

                lock (gate)
                {
                    if (!running || clients.Count >= MaxConnections)
                    {
                        client.Close();
                        continue;
                    }
                    clients.Add(client);
                }
                Thread worker = new Thread(() => Serve(client));
                worker.IsBackground = true;
                worker.Start();
            }
        }

        private void Serve(TcpClient client)
        {
            string peer = "?";
            try
            {
                peer = client.Client.RemoteEndPoint.ToString();
                client.NoDelay = true;
                client.ReceiveTimeout = IoTimeoutMs;
                client.SendTimeout = IoTimeoutMs;
                NetworkStream stream = client.GetStream();

                byte[] head = ReadExactly(stream, HeaderSize);
                if (head == null)
                {
                    WriteLog(peer, "closed before a full header");
                    return;
                }
                int version = (head[0] << 8) | head[1];
                ushort type = (ushort)((head[2] << 8) | head[3]);
                uint length = ((uint)head[4] << 24) | ((uint)head[5] << 16) | ((uint)head[6] << 8) | head[7];
                if (version != ProtocolVersion)
                {
                    WriteLog(peer, "version " + version + " type " + type + " -> close (not protocol version 1)");
                    return;
                }
                if (length > MaxBodyLength)
                {
                    WriteLog(peer, "type " + type + " length " + length + " -> close (body too long)");
                    return;
                }
                byte[] body = ReadExactly(stream, (int)length);
                if (body == null)
                {
                    WriteLog(peer, "type " + type + " -> closed before the full body of " + length + " bytes");
                    return;
                }

                // The client encodes ASCII; UTF-8 decodes that unchanged. Message 1 counts a
                // field it does not send, so its body ends in a NUL: strip trailing NULs.
                string text = Encoding.UTF8.GetString(Rc4(head, body)).TrimEnd('\0');

                ushort replyType;
                string replyBody;
                string request = Describe(type, text);
                if (!Refusal(type, out replyType, out replyBody))
                {
                    WriteLog(peer, request + " -> close (no reply)");
                    return;
                }
                byte[] frame = Frame(replyType, replyBody);
                // One write: the client's reader copes badly with a body split across reads.
                stream.Write(frame, 0, frame.Length);
                WriteLog(peer, request + " -> type " + replyType + " \"" + replyBody + "\"");
                FinishGracefully(client);
            }
            catch (Exception ex)
            {
                if (running)
                    WriteLog(peer, "error: " + ex.GetType().Name + ": " + ex.Message);
            }
            finally
            {
                lock (gate)
                {
                    clients.Remove(client);
                }
                client.Close();
            }
        }

        /// <summary>The fixed refusal for each request type; false means "close without reply".</summary>
        private static bool Refusal(ushort requestType, out ushort replyType, out string replyBody)
        {
            switch (requestType)
            {
                case 1:
                    replyType = LoginResultType;
                    replyBody = LoginRefusal;
                    return true;
                case 3:
                    replyType = UpdateResultType;
                    replyBody = UpdateRefusal;
                    return true;
                case 5:
                    replyType = TimeQueryResultType;
                    replyBody = TimeQueryRefusal;
                    return true;
                default:
                    replyType = 0;
                    replyBody = null;
                    return false;
            }
        }

        /// <summary>Header (version 1, type, length, frag 0, reserved 0) + RC4(header, UTF-8 body).</summary>
        public static byte[] Frame(ushort type, string body)
        {
            byte[] plain = Encoding.UTF8.GetBytes(body);
            byte[] frame = new byte[HeaderSize + plain.Length];
            frame[0] = (byte)(ProtocolVersion >> 8);
            frame[1] = (byte)ProtocolVersion;
            frame[2] = (byte)(type >> 8);
            frame[3] = (byte)type;
            uint n = (uint)plain.Length;
            frame[4] = (byte)(n >> 24);
            frame[5] = (byte)(n >> 16);
            frame[6] = (byte)(n >> 8);
            frame[7] = (byte)n;
            // frame[8..11]: frag number and reserved, both 0.
            byte[] head = new byte[HeaderSize];
            Buffer.BlockCopy(frame, 0, head, 0, HeaderSize);
            byte[] cipher = Rc4(head, plain);
            Buffer.BlockCopy(cipher, 0, frame, HeaderSize, cipher.Length);
            return frame;
        }

        /// <summary>Plain RC4; encrypting and decrypting are the same operation.</summary>
        public static byte[] Rc4(byte[] key, byte[] data)
        {
            byte[] s = new byte[256];
            for (int i = 0; i < 256; i++)
                s[i] = (byte)i;
            for (int i = 0, j = 0; i < 256; i++)
            {
                j = (j + s[i] + key[i % key.Length]) & 0xFF;
                byte t = s[i]; s[i] = s[j]; s[j] = t;
            }
            byte[] output = new byte[data.Length];
            for (int k = 0, i = 0, j = 0; k < data.Length; k++)
            {
                i = (i + 1) & 0xFF;
                j = (j + s[i]) & 0xFF;
                byte t = s[i]; s[i] = s[j]; s[j] = t;
                output[k] = (byte)(data[k] ^ s[(s[i] + s[j]) & 0xFF]);
            }
            return output;
        }

        private static byte[] ReadExactly(Stream stream, int count)
        {
            byte[] buffer = new byte[count];
            int done = 0;
            while (done < count)
            {
                int n = stream.Read(buffer, done, count - done);
                if (n <= 0)
                    return null;
                done += n;
            }
            return buffer;
        }

        /// <summary>
        /// Sends FIN, then reads (and drops) whatever the client still sends, for a short
        /// while. Closing a socket with unread input makes the OS send a reset, which can
        /// destroy the reply before the client has read it.
        /// </summary>
        private static void FinishGracefully(TcpClient client)
        {
            try
            {
                client.Client.Shutdown(SocketShutdown.Send);
                client.Client.ReceiveTimeout = DrainTimeoutMs;
                byte[] sink = new byte[4096];
                int total = 0;
                DateTime until = DateTime.UtcNow.AddMilliseconds(DrainTimeoutMs);
                while (total < MaxBodyLength && DateTime.UtcNow < until)
                {
                    int n = client.Client.Receive(sink);
                    if (n <= 0)
                        break;
                    total += n;
                }
            }
            catch (SocketException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
        }

        private static string Describe(ushort type, string text)
        {
            string name;
            switch (type)
            {
                case 1: name = "LOGIN_ACCOUNT"; break;
                case 3: name = "LOGIN_UPDATE_INFORMATION"; break;
                case 4: name = "LOGIN_OUT"; break;
                case 5: name = "ACCOUNT_TIME_QUERY"; break;
                default: name = "UNKNOWN"; break;
            }
            if (type == 3)
            {
                // name : DES(password) : API token. Keep the password and token out of the log.
                string[] f = text.Split(':');
                text = f[0] + (f.Length > 1 ? ":<password hidden>" : "") + (f.Length > 2 ? ":<token hidden>" : "");
            }
            return "type " + type + " " + name + " \"" + Printable(text) + "\"";
        }

        private static string Printable(string s)
        {
            StringBuilder sb = new StringBuilder(s.Length);
            foreach (char c in s)
            {
                if (c < 0x20 || c == 0x7F || c == '"' || c == '\\')
                    sb.Append("\\x").Append(((int)c).ToString("x2", CultureInfo.InvariantCulture));
                else
                    sb.Append(c);
            }
            return sb.ToString();
        }

        private void WriteLog(string peer, string line)
        {
            string stamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
            lock (gate)
            {
                try
                {
                    log.WriteLine(stamp + " " + peer + " " + line);
                    log.Flush();
                }
                catch (IOException)
                {
                }
                catch (ObjectDisposedException)
                {
                }
            }
        }
    }

    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = LicenceServer.DefaultPort;
            if (args.Length > 0)
            {
                if (!int.TryParse(args[0], NumberStyles.None, CultureInfo.InvariantCulture, out port) || port > 65535)
                {
                    Console.Error.WriteLine("usage: LicenceServer [port]   (default " + LicenceServer.DefaultPort + ", 0 = any free port)");
                    return 2;
                }
            }

            LicenceServer server = new LicenceServer(port);
            try
            {
                server.Start();
            }
            catch (SocketException ex)
            {
                Console.Error.WriteLine("cannot listen on 127.0.0.1:" + port + ": " + ex.Message);
                return 1;
            }
            Console.WriteLine("TelteTor licence server stand-in (always refuses) listening on 127.0.0.1:" + server.Port);
            Console.Out.Flush();

            ManualResetEvent stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (sender, e) =>
            {
                e.Cancel = true;
                stop.Set();
            };
            stop.WaitOne();
            server.Stop();
            Console.WriteLine("stopped");
            return 0;
        }
    }
}
