/*
 * Reads a GB2312-encoded text file line by line into a list and returns it, stopping at end of
 * file or at the first empty line, so no line after a blank one is ever read.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
namespace TelteTor.Common
{
    public class TextExplian
    {
        public TextExplian()
        {
        }


        /// <summary>
        /// 导入TXT内容到list
        /// </summary>
        /// <returns></returns>
        public static List<string> importTextToList(string filepath)
        {
            List<string> words = new List<string>();
            try
            {
                FileStream fileStream = new FileStream(filepath, FileMode.Open); 
          
                //创建StreamReader对象
                StreamReader streamReader = new StreamReader(fileStream, System.Text.Encoding.GetEncoding("GB2312"));

                //设置开始读取的位置
                streamReader.BaseStream.Seek(0, SeekOrigin.Begin);

                //读取文本文件内容

                string info = streamReader.ReadLine();
                // The first line is added before any check, so an empty file yields a list holding
                // one null entry; the same loop test ends on a blank line, e.g. lines "a", "", "b"
                // give just ["a"].
                do
                {
                    words.Add(info);
                    info = streamReader.ReadLine();
                }
                while (info != null && info != "");
                streamReader.Close();
                streamReader.Dispose();

                fileStream.Close();
                fileStream.Dispose();
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            return words;
        }
    }
}
