using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace TelteTor.Packet
{
    /// <summary>
    /// Server和Plugin交互数据包解析类
    /// </summary>
    class CParsePacket
    {
        private readonly uint HEAD_SIZE = 12;
        public readonly ushort PROTROL_VERSION = 1;

        private ushort m_version;
        /// <summary>
        /// 协议版本
        /// </summary>
        public ushort Version
        {
            get { return m_version; }
        }
        private ushort m_type;
        /// <summary>
        /// 消息类型
        /// </summary>
        public ushort MessageType
        {
            get { return m_type; }
        }
        private uint m_content_length;
        /// <summary>
        /// 消息中内容长度
        /// </summary>
        public uint ContentLength
        {
            get { return m_content_length; }
        }
        private ushort m_frag_num;
        /// <summary>
        /// 校验的片数
        /// </summary>
        public ushort FragNum
        {
            get { return m_frag_num; }
        }
        private ushort m_reserved;
        /// <summary>
        /// 保留字段
        /// </summary>
        public ushort Reserved
        {
            get { return m_reserved; }
        }
        private uint m_total;
        /// <summary>
        /// 消息包总长度
        /// </summary>
        public uint TotalLen
        {
            get { return m_total; }
        }
        private Queue<string> m_deque = new Queue<string>();
        /// <summary>
        /// 按':'分割的内容队列
        /// </summary>
        public Queue<string> Content
        {
          get { return m_deque; }
        }

        #region 解析数据包
        /// <summary>
        /// 解析加密数据包，分离出Header和Content内容
        /// </summary>
        /// <param name="byteHead">包头</param>
        /// <param name="byteContent">加密的内容</param>
        /// <returns></returns>
        public bool ParseEncryPacket(byte[] byteHead, byte[] byteContent)
        {
            if (byteHead.Length > 0)
            {
                bool bHead = ParseEncryHead(byteHead);
                if (bHead)
                {
                    ParseEncryContent(byteHead, byteContent);
                }
            }
            return false;
        }
        /// <summary>
        /// 解析包头
        /// </summary>
        /// <param name="byteHead">包头</param>
        /// <returns></returns>
        public bool ParseEncryHead(byte[] byteHead)
        {
            if (byteHead.Length > 0)
            {
                byte byteHigh = byteHead[0];
                byte byteLow = byteHead[1];
                if (byteHigh != 0 && byteLow != 1)
                {
                    return false;
                }
                m_version = (ushort)(Convert.ToUInt16(byteHigh << 8) + Convert.ToUInt16(byteLow));

                byteHigh = byteHead[2];
                byteLow = byteHead[3];
                m_type = (ushort)(Convert.ToUInt16(byteHigh << 8) + Convert.ToUInt16(byteLow));

                byteHigh = byteHead[4];
                byte byteMidHigh = byteHead[5];
                byte byteMidLow = byteHead[6];
                byteLow = byteHead[7];
                m_content_length = Convert.ToUInt32(byteHigh << 24) + Convert.ToUInt32(byteMidHigh << 16) + Convert.ToUInt32(byteMidLow << 8) + Convert.ToUInt32(byteLow);

                byteHigh = byteHead[8];
                byteLow = byteHead[9];
                m_frag_num = (ushort)(Convert.ToUInt16(byteHigh << 8) + Convert.ToUInt16(byteLow));

                byteHigh = byteHead[10];
                byteLow = byteHead[11];
                m_reserved = (ushort)(Convert.ToUInt16(byteHigh << 8) + Convert.ToUInt16(byteLow));
                return true;
            }
            return false;
        }
        /// <summary>
        /// 解密内容，按':'分割后放入内容队列
        /// </summary>
        /// <param name="byteHead">包头</param>
        /// <param name="byteArray">加密的内容</param>
        /// <returns></returns>
        public bool ParseEncryContent(byte[] byteHead, byte[] byteArray)
        {
            if (byteArray.Length > 0)
            {
                m_deque.Clear();
                byte[] arrDecry = Rc4Engine.Encrypt(byteHead, byteArray);
                if (arrDecry.Length > 0)
                {
                    char[] separator = new char[] { ':' };
                    UTF8Encoding utf8 = new UTF8Encoding();
                    string strContent = utf8.GetString(arrDecry);
                    string[] arrItems = strContent.Split(separator);
                    foreach (string strItem in arrItems)
                    {
                        m_deque.Enqueue(strItem);
                    }
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// 解密内容，返回字符串
        /// </summary>
        /// <param name="byteHead">包头</param>
        /// <param name="byteContent">加密的内容</param>
        /// <returns></returns>
        public string ParseEncryStringContent(byte[] byteHead, byte[] byteContent)
        {
            string strResult = "";
            if (byteContent.Length > 0)
            {
                byte[] arrDecry = Rc4Engine.Encrypt(byteHead, byteContent);
                UTF8Encoding utf8 = new UTF8Encoding();
                strResult = utf8.GetString(arrDecry);
            }
            return strResult;
        }
        #endregion

        #region 封装出来的数据包。
        /// <summary>
        /// 封装加密数据包，内容以':'连接
        /// </summary>
        /// <param name="version">协议版本</param>
        /// <param name="type">消息类型</param>
        /// <param name="length">内容长度</param>
        /// <param name="strDeque">内容队列</param>
        /// <returns></returns>
        public byte[] PacketEncry(ushort version, ushort type, uint length, Queue<StringBuilder> strDeque)
        {
            #region 封装包头
            int iCount = strDeque.Count;
            if (iCount == 0)
            {
                m_total = HEAD_SIZE;
            }
            else
            {
                m_total = HEAD_SIZE + length + (uint)iCount - 1;
            }
            m_content_length = m_total - HEAD_SIZE;
            byte[] TotalHead = new byte[HEAD_SIZE];
            byte byteValue = Convert.ToByte(version >> 8);
            TotalHead[0] = byteValue;
            byteValue = Convert.ToByte(version & 0xFF);
            TotalHead[1] = byteValue;
            byteValue = Convert.ToByte(type >> 8);
            TotalHead[2] = byteValue;
            byteValue = Convert.ToByte(type & 0xFF);
            TotalHead[3] = byteValue;
            if (m_total != HEAD_SIZE)
            {
                byteValue = Convert.ToByte(m_content_length >> 24);
                TotalHead[4] = byteValue;
                byteValue = Convert.ToByte((m_content_length & 0xFFFFFF) >> 16);
                TotalHead[5] = byteValue;
                byteValue = Convert.ToByte((m_content_length & 0xFFFF) >> 8);
                TotalHead[6] = byteValue;
                byteValue = Convert.ToByte(m_content_length & 0xFF);
                TotalHead[7] = byteValue;
            }
            for (int i = 0; i < 3; i++)
            {
                TotalHead[8 + i] = 0;
            }
            if (iCount == 0)
            {
                return TotalHead;
            }
            #endregion

            #region 拼接内容
            byte[] arrContent = new byte[m_content_length];
            int iOffset = 0;
            while (strDeque.Count > 0)
            {
                try
                {
                    StringBuilder sbItem = strDeque.Dequeue();
                    if (strDeque.Count >= 1)
                    {
                        sbItem.Append(":");
                    }
                    byte[] arrItem = Encoding.ASCII.GetBytes(sbItem.ToString());
                    int copyLen = arrItem.Length;
                    Buffer.BlockCopy(arrItem, 0, arrContent, iOffset, copyLen);
                    iOffset += copyLen;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }
            }
            byte[] arrReturn2 = Rc4Engine.Encrypt(TotalHead, arrContent);
            #endregion

            #region 完成拼接消息
            byte[] arrReturn = new byte[m_total];
            Buffer.BlockCopy(TotalHead, 0, arrReturn, 0, (int)HEAD_SIZE);
            int copyLen2 = arrReturn2.Length;
            Buffer.BlockCopy(arrReturn2, 0, arrReturn, (int)HEAD_SIZE, copyLen2);
            #endregion
            return arrReturn;
        }
        /// <summary>
        /// 封装加密数据包，内容为字符串
        /// </summary>
        /// <param name="version">协议版本</param>
        /// <param name="type">消息类型</param>
        /// <param name="strContent">内容</param>
        /// <returns></returns>
        public byte[] PacketEncry(ushort version, ushort type, string strContent)
        {
            byte[] arrSource = Encoding.Default.GetBytes(strContent);
            m_content_length = Convert.ToUInt32(arrSource.Length);
            m_total = HEAD_SIZE + m_content_length;
            byte[] TotalHead = new byte[HEAD_SIZE];
            byte byteValue = Convert.ToByte(version >> 8);
            TotalHead[0] = byteValue;
            byteValue = Convert.ToByte(version & 0xFF);
            TotalHead[1] = byteValue;
            byteValue = Convert.ToByte(type >> 8);
            TotalHead[2] = byteValue;
            byteValue = Convert.ToByte(type & 0xFF);
            TotalHead[3] = byteValue;
            if (m_content_length > 0)
            {
                byteValue = Convert.ToByte(m_content_length >> 24);
                TotalHead[4] = byteValue;
                byteValue = Convert.ToByte((m_content_length & 0xFFFFFF) >> 16);
                TotalHead[5] = byteValue;
                byteValue = Convert.ToByte((m_content_length & 0xFFFF) >> 8);
                TotalHead[6] = byteValue;
                byteValue = Convert.ToByte(m_content_length & 0xFF);
                TotalHead[7] = byteValue;
            }
            for (int i = 0; i < 3; i++)
            {
                TotalHead[8 + i] = 0;
            }
            if (m_content_length == 0)
            {
                return TotalHead;
            }
            byte[] arrContent = new byte[m_content_length];
            for (int i = 0; i < arrSource.Length; i++)
            {
                arrContent[i] = arrSource[i];
            }
            byte[] arrReturn2 = Rc4Engine.Encrypt(TotalHead, arrContent);
            byte[] arrReturn = new byte[m_total];
            Buffer.BlockCopy(TotalHead, 0, arrReturn, 0, (int)HEAD_SIZE);
            int copyLen2 = arrReturn2.Length;
            Buffer.BlockCopy(arrReturn2, 0, arrReturn, (int)HEAD_SIZE, copyLen2);
            return arrReturn;
        }
        #endregion 封装出来的数据包。
    }
}
