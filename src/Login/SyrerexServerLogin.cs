/*
 * Runs a login exchange over one TCP connection: LinkToServer opens it, and SendLoginMessage
 * builds a packet from the stored LoginItem and sends it. The two overridden query methods then
 * read and deliver the reply. SogouQueryInterface blocks to read a 12-byte header and then the
 * body, and keeps both in M_head and M_body along with a message type string.
 * SogouQueryFinishInterface later parses those same fields and raises OnReadDataFinished, so it
 * relies on state left by the read step on the same instance. DoClose ends the connection.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TelteTor.Packet;
using TelteTor.Common;
using SmartThreadPool;
using TelteTor.Business;
using System.Windows.Forms;
using TelteTor.Helper;

namespace TelteTor.Login
{
    class SyrerexServerLogin : TelteTor.Business.AbstractSogouQueryInterface
    {

        /// <summary>
        /// Handler signature for OnReadDataFinished: it gets the M_type string taken from the
        /// header and the queue of strings parsed from the body.
        /// </summary>
        public delegate void ReadSocketDataFinished(string messageType, Queue<string> deque);
        public event ReadSocketDataFinished OnReadDataFinished;
        private DoTCPIPOpt m_tcpClient;
        private MessageType m_messagetype = new MessageType();
        public SyrerexServerLogin(LoginItem logininfo)
        {
            m_tcpClient = new DoTCPIPOpt();
            _login_model = logininfo;
        }

        public void LinkToServer(string ipadd, int iport)
        {
            m_tcpClient.ConnectTCP(ipadd, iport);
            
        }
        public void SendLoginMessage(string messagetype)
        {
            // GetSendMessageInfo yields null when building throws, and that null is handed to
            // SendMessage unchanged.
            byte[] sendMessageByte = GetSendMessageInfo(messagetype, Login_model);
            m_tcpClient.SendMessage(sendMessageByte);
        }
            

        /// <summary>
        /// Builds the outgoing packet: each case enqueues the login fields to send, in order, and
        /// the character count of stringbodylength becomes the length argument of PacketEncry.
        /// </summary>
        private byte[] GetSendMessageInfo(string messagetype,LoginItem loginmodel)
        {
          
            try
            {
                string stringbodylength="";
                Queue<StringBuilder> attr = new Queue<StringBuilder>();
                CParsePacket pp = new CParsePacket();
                switch (messagetype)
                {   
                   case "1":
                        stringbodylength = loginmodel.LoginName.ToString() + loginmodel.LoginVersion.ToString() + loginmodel.LoginMacloc.ToString()+loginmodel.LoginVertype.ToString();
                        attr.Enqueue(new StringBuilder(loginmodel.LoginName));
                        attr.Enqueue(new StringBuilder(loginmodel.LoginVersion));
                        attr.Enqueue(new StringBuilder(loginmodel.LoginMacloc));
                        break;
                    case "3":
                        string loginpwd = EncryptSystem.Encrypt(loginmodel.LoginPwd);
                        stringbodylength = loginmodel.LoginName.ToString() + loginpwd + loginmodel.LoginToten;
                        attr.Enqueue(new StringBuilder(loginmodel.LoginName));
                        attr.Enqueue(new StringBuilder(loginpwd));
                        attr.Enqueue(new StringBuilder(loginmodel.LoginToten));
                        break;
                    case "4":
                        // Types 4 and 5 send only the login name, so the length is its character
                        // count; a six-character name gives 6.
                        stringbodylength = loginmodel.LoginName.ToString();
                        attr.Enqueue(new StringBuilder(loginmodel.LoginName));
                        
                        break;
                    case "5":
                        stringbodylength = loginmodel.LoginName.ToString();
                        attr.Enqueue(new StringBuilder(loginmodel.LoginName));
                        break;
                }
                // A numeric messagetype other than 1, 3, 4 or 5 still yields a packet, with an
                // empty field queue and length 0. A non-numeric one makes Convert.ToUInt16 throw,
                // and the catch turns that into null.
                byte[] login_info_byte = pp.PacketEncry(Convert.ToUInt16("1"), Convert.ToUInt16(messagetype), Convert.ToUInt32(stringbodylength.Length.ToString()), attr);
                return login_info_byte;
            }
            catch (Exception)
            {
                return null;
            }

        }

        private string _m_type = "";

        public string M_type
        {
            get { return _m_type; }
            set { _m_type = value; }
        }
        private byte[] _m_head;
        private byte[] _m_body;

        public byte[] M_head
        {
            get { return _m_head; }
            set { _m_head = value; }
        }
        public byte[] M_body
        {
            get { return _m_body; }
            set { _m_body = value; }
        }

        public override object SogouQueryInterface(object obj)
        {
            try
            {
              
                // The header is requested as 12 bytes before any body data.
                byte [] m_bytehead = new byte[12];
              
                    m_tcpClient.ReceiveMessage(ref m_bytehead, 12);
                  
                    TelteTor.Packet.CParsePacket p = new TelteTor.Packet.CParsePacket();
                    _m_head = m_bytehead;

                    // Bytes 2 and 3 are joined as decimal text and parsed, so bytes 0 and 3 give
                    // "03" and then "3", while bytes 1 and 2 give "12".
                    _m_type = Convert.ToInt32(m_bytehead[2].ToString() + m_bytehead[3].ToString()).ToString();
                    // The body is read only when the header parses; otherwise _m_body keeps
                    // whatever the previous read left there.
                    if (p.ParseEncryHead(m_bytehead))
                    {
                        uint splitcontlength = p.ContentLength;
                        uint recevicelength = splitcontlength;
                        byte[] receivemessage = new byte[p.ContentLength];
                        byte[] receivetempmessage = new byte[(long)splitcontlength];
                        while (recevicelength > 0)
                        {
                            int recelength = 0;
                            recelength = m_tcpClient.ReceiveMessage(ref receivetempmessage, Convert.ToInt32(p.ContentLength));
                            // Each chunk is copied at the offset already filled. For a 100-byte
                            // body, a first read of 60 goes to offset 0 and leaves 40, and the
                            // next read lands at offset 60.
                            Buffer.BlockCopy(receivetempmessage, 0, receivemessage, Convert.ToInt32((splitcontlength - recevicelength)), recelength);
                            recevicelength -= Convert.ToUInt32(recelength);
                        }
                        _m_body = receivemessage;
                    }
                
            }
            catch (Exception e)
            {
                throw e;
            }
            // Always returns null; the results reach SogouQueryFinishInterface through M_head,
            // M_body and M_type.
            return null;
        }

        public override void SogouQueryFinishInterface(IWorkItemResult wir)
        {
            CParsePacket parsepacket = new CParsePacket();
            // A fresh parser reads the stored header again and its result is ignored; only a
            // successful ParseEncryContent leads to the event.
            parsepacket.ParseEncryHead(M_head);
            if (parsepacket.ParseEncryContent(M_head, M_body))
            {
                if (OnReadDataFinished != null)
               { 
                   OnReadDataFinished(M_type, parsepacket.Content);
                }
            }
        }
        public void DoClose()
        {
            m_tcpClient.CloseConnect();
        }

        private LoginItem _login_model;

        internal LoginItem Login_model
        {
            get { return _login_model; }
            set { _login_model = value; }
        }
    }
    
}
