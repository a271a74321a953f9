/*
 * Provides MD5 hashing and DES encryption of strings, with results written as uppercase hex. The
 * instance Encrypt and Decrypt take the key on each call, while the static overloads read the
 * shared static Key, so setting Key changes every later static call in the process. Each DES call
 * uses the key's ASCII bytes as both key and IV and converts text through Encoding.Default. A
 * round trip therefore needs the same key and the same system code page on both ends.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;

namespace TelteTor.Common
{
    public class EncryptSystem
    {
        /// <summary>
        /// 用于解密的密钥
        /// </summary>
        public static string Key { get { return _key; } set { _key = value; } }
        /// <summary>
        /// 内置一个密钥
        /// </summary>
        private static string _key = "11111111";

        public EncryptSystem() { }

        /// <summary>
        /// 将字符串经过MD5加密处理
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public string MD5(string str)
        {
            byte[] b;
            byte[] hash;
            string ret = null;
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            // The hash input is UTF-8, while the DES methods below convert text with
            // Encoding.Default.
            b = Encoding.UTF8.GetBytes(str);
            hash = md5.ComputeHash(b);
            md5.Clear();

            // Builds 32 hex digits from the 16 hash bytes and pads single-digit values: byte 0x0A
            // formats as "a", becomes "0a", and ToUpper turns it into "0A".
            for (int i = 0; i < hash.Length; i++)
            {
                if (hash[i].ToString("x").Length == 1)
                {
                    ret = ret + "0" + hash[i].ToString("x");
                }
                else
                {
                    ret += hash[i].ToString("x");
                }
            }
            return ret.ToUpper();
        }

        /// <summary>
        /// DESC加密字符串
        /// </summary>
        /// <param name="pToEncrypt">要加密的字符串</param>
        /// <param name="sKey">指定的密钥</param>
        /// <returns>加密后的字符串</returns>
        public string Encrypt(string pToEncrypt, string sKey)
        {

            //实例化加密类
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            // Key and IV are the same bytes; setting either throws if sKey does not encode to
            // exactly 8 ASCII bytes.
            des.Key = ASCIIEncoding.ASCII.GetBytes(sKey);
            des.IV = ASCIIEncoding.ASCII.GetBytes(sKey);
            //实例化字符流
            byte[] inputByteArray = Encoding.Default.GetBytes(pToEncrypt);

            //声明一个内存流
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            // FlushFinalBlock writes the padded last block, so the output is a whole number of
            // 8-byte blocks: 5 input bytes give 8 cipher bytes (16 hex characters), and 8 input
            // bytes give 16 cipher bytes (32 hex characters).
            CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write);
            cs.Write(inputByteArray, 0, (int)inputByteArray.Length);
            cs.FlushFinalBlock();
            StringBuilder ret = new StringBuilder();
            foreach (byte b in ms.ToArray())
            {
                ret.AppendFormat("{0:X2}", b);
            }
            ret.ToString();
            return ret.ToString();
        }

        /// <summary>
        /// DESC解密字符串
        /// </summary>
        /// <param name="pToDecrypt">要解密的字符串</param>
        /// <param name="sKey">指定的密钥</param>
        /// <returns>解密后的字符串</returns>
        public string Decrypt(string pToDecrypt, string sKey)
        {
            try
            {
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                // Each pair of hex characters becomes one byte; an odd trailing character is
                // dropped by the integer halving, and a non-hex pair throws FormatException.
                byte[] inputByteArray = new byte[pToDecrypt.Length / 2];
                int x, i;
                for (x = 0; x < pToDecrypt.Length / 2; x++)
                {
                    i = Convert.ToInt32(pToDecrypt.Substring(x * 2, 2), 16);
                    inputByteArray[x] = (byte)i;
                }

                des.Key = ASCIIEncoding.ASCII.GetBytes(sKey);
                des.IV = ASCIIEncoding.ASCII.GetBytes(sKey);
                System.IO.MemoryStream ms = new System.IO.MemoryStream();
                CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(), CryptoStreamMode.Write);
                cs.Write(inputByteArray, 0, (int)inputByteArray.Length);
                // With a wrong key or altered text, decryption normally fails here on the padding
                // check; the catch passes every exception on to the caller.
                cs.FlushFinalBlock();
                StringBuilder ret = new StringBuilder();
                return System.Text.Encoding.Default.GetString(ms.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// DESC加密字符串
        /// </summary>
        /// <param name="pToEncrypt">要加密的字符串</param>
        /// <returns>加密后的字符串</returns>
        public static string Encrypt(string pToEncrypt)
        {

            //实例化加密类
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            // Same steps as the instance Encrypt, with the static Key in place of sKey.
            des.Key = ASCIIEncoding.ASCII.GetBytes(Key);
            des.IV = ASCIIEncoding.ASCII.GetBytes(Key);
            //实例化字符流
            byte[] inputByteArray = Encoding.Default.GetBytes(pToEncrypt);

            //声明一个内存流
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write);
            cs.Write(inputByteArray, 0, (int)inputByteArray.Length);
            cs.FlushFinalBlock();
            StringBuilder ret = new StringBuilder();
            foreach (byte b in ms.ToArray())
            {
                ret.AppendFormat("{0:X2}", b);
            }
            ret.ToString();
            return ret.ToString();
        }

        /// <summary>
        /// DESC解密字符串
        /// </summary>
        /// <param name="pToDecrypt">要解密的字符串</param>
        /// <returns>解密后的字符串</returns>
        public static string Decrypt(string pToDecrypt)
        {
            try
            {
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                // Same parsing and decryption as the instance Decrypt, keyed by the static Key, so
                // the text must have been encrypted under the Key value current at this call.
                byte[] inputByteArray = new byte[pToDecrypt.Length / 2];
                int x, i;
                for (x = 0; x < pToDecrypt.Length / 2; x++)
                {
                    i = Convert.ToInt32(pToDecrypt.Substring(x * 2, 2), 16);
                    inputByteArray[x] = (byte)i;
                }

                des.Key = ASCIIEncoding.ASCII.GetBytes(Key);
                des.IV = ASCIIEncoding.ASCII.GetBytes(Key);
                System.IO.MemoryStream ms = new System.IO.MemoryStream();
                CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(), CryptoStreamMode.Write);
                cs.Write(inputByteArray, 0, (int)inputByteArray.Length);
                cs.FlushFinalBlock();
                StringBuilder ret = new StringBuilder();
                return System.Text.Encoding.Default.GetString(ms.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
