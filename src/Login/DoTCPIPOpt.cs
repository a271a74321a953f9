using System.Net.Sockets;

namespace TelteTor.Login
{
    /// <summary>
    /// TCP client of the licence server: one connection per dialog action, blocking reads with a
    /// receive timeout so that a silent server ends the read with an exception.
    /// </summary>
    class DoTCPIPOpt
    {
        private const int RECEIVE_TIMEOUT = 30000;
        private TcpClient m_client;
        private NetworkStream m_stream;

        public void ConnectTCP(string ip, int port)
        {
            m_client = new TcpClient();
            m_client.ReceiveTimeout = RECEIVE_TIMEOUT;
            m_client.Connect(ip, port);
            m_stream = m_client.GetStream();
        }

        public void SendMessage(byte[] message)
        {
            m_stream.Write(message, 0, message.Length);
        }

        /// <summary>
        /// Blocks until size bytes have arrived or the server closes; returns the count read.
        /// </summary>
        public int ReceiveMessage(ref byte[] buffer, int size)
        {
            int total = 0;
            while (total < size)
            {
                int read = m_stream.Read(buffer, total, size - total);
                if (read == 0)
                {
                    throw new SocketException((int)SocketError.ConnectionReset);
                }
                total += read;
            }
            return total;
        }

        public void CloseConnect()
        {
            if (m_client != null)
            {
                m_client.Close();
            }
        }
    }
}
