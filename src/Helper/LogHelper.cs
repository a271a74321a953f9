/*
 * Appends timestamped text lines to UTF-8 log files, either in the Log folder under the
 * application base directory or in a folder the caller gives. The string overloads build a path,
 * create the folder and file if missing, and then call WriteToFile while holding a process-local
 * Mutex; Write also holds a lock for the whole call and discards any error. The list overload
 * instead picks a numbered file per flag through GetFileNameByFlag and logs its own failures under
 * the SystemException flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Threading;
using System.Management;

namespace TelteTor.Helper
{
    public static class LogHelper
    {
        private static readonly object _lock = new object();

        /// <summary>
        /// An unnamed Mutex serializes writers only within this process; the list overload doesn't
        /// take it.
        /// </summary>
        private static Mutex mtx = new Mutex();

        private static string LOG_PATH = string.Empty;

        static LogHelper()
        {
            LOG_PATH = string.Format("{0}Log", AppDomain.CurrentDomain.BaseDirectory);
            if (!Directory.Exists(LOG_PATH))
            {
                Directory.CreateDirectory(LOG_PATH);
            }
        }

        /// <summary>
        /// 输出信息存到日志文件中,文件名带日期
        /// </summary>
        /// <param name="message">错误信息</param>
        /// <param name="logPath">文件路径</param>
        /// <param name="logName">文件名</param>
        public static void WriteLog(string message,string logPath,string logName)
        {
            // Folder and file creation happen outside the try, so failures there reach the caller
            // instead of the Exception log.
            string filecontent = DateTime.Now.ToString("HH:mm:ss \t");
            string fileFullName = Path.Combine(logPath, logName);
            if (!Directory.Exists(logPath))
            {
                Directory.CreateDirectory(logPath);
            }
            if (!File.Exists(fileFullName))
            {
                File.Create(fileFullName).Close();
            }
            filecontent += message;

            try
            {
                mtx.WaitOne();
                try
                {
                    WriteToFile(fileFullName, filecontent);
                }
                finally
                {
                    mtx.ReleaseMutex();
                }
            }
            catch (System.Exception ex)
            {
                // Write errors go to Write, which puts them in the date-plus-Exception file and
                // swallows any further error.
                Write("Exception", ex.ToString());
            }
        }

        /// <summary>
        /// 输出信息存到日志文件中，默认LOG文件路径为程序域启动目录。文件名带日期
        /// </summary>
        /// <param name="message">错误信息</param>
        /// <param name="logPath">文件路径</param>
        public static void WriteLog(string message,string logPath)
        {
            // Gives one file per day in logPath, named yyyy-MM-dd.log.
            WriteLog(message, logPath, DateTime.Now.ToString("yyyy-MM-dd") + ".log");
        }

        /// <summary>
        /// 写日志
        /// </summary>
        /// <param name="file"></param>
        /// <param name="message"></param>
        public static void Write(string file, string message)
        {
            lock (_lock)
            {
                string filepath = AppDomain.CurrentDomain.BaseDirectory + "Log";    // 文件路径
                // The file argument follows the date with no separator; file "Exception" gives
                // yyyy-MM-ddException.log.
                string filename = DateTime.Now.ToString("yyyy-MM-dd") + file + ".log";  // 文件名称
                string filecontent = DateTime.Now.ToString("HH:mm:ss \t");  // 写入内容
                string fileFullName = Path.Combine(filepath, filename); //完整路径
                if (!Directory.Exists(filepath))
                {
                    Directory.CreateDirectory(filepath);
                }
                if (!File.Exists(fileFullName))
                {
                    File.Create(fileFullName).Close();
                }
                filecontent += message;
                try
                {
                    mtx.WaitOne();
                    try
                    {
                        WriteToFile(fileFullName, filecontent);
                    }
                    finally
                    {
                        mtx.ReleaseMutex();
                    }
                }
                catch
                {
                }
            }
        }

        public static void WriteLog(string message)
        {
            WriteLog(message, AppDomain.CurrentDomain.BaseDirectory + "Log");
        }

        public static void WriteToFile(string fileName, string msg)
        {
            // FileMode.Append creates the file when it is absent, and each call opens and closes
            // its own stream.
            StreamWriter sw = new StreamWriter(new FileStream(fileName, FileMode.Append), Encoding.UTF8);
            sw.WriteLine(msg);
            sw.Close();
        }

        private static string GetFileNameByFlag(string flag)
        {
            // The date is formatted first; the braces and digits are not DateTime specifiers, so
            // they pass through for string.Format to fill with the flag and the extension.
            string fileFullName = Path.Combine(LOG_PATH, string.Format(DateTime.Now.ToString("yyyy-MM-dd_{0}_001.{1}"), flag, "log"));
            if (!File.Exists(fileFullName))
            {
                File.Create(fileFullName).Close();
                return fileFullName;
            }

            DirectoryInfo di = new DirectoryInfo(LOG_PATH);
            FileInfo[] files = di.GetFiles();
            List<int> res = new List<int>();
            foreach (FileInfo fi in files)
            {
                // Counts every file in the folder whose name contains the flag, from any date,
                // including files of another flag that contains this one.
                if (fi.Name.Contains(flag))
                {
                    int tempIndex = 0;
                    string[] tempStr = fi.Name.Split(new char[] { '_' });
                    if (tempStr.Length < 3)
                    {
                        continue;
                    }
                    // The index is the third underscore-separated part, before the dot; a flag
                    // containing an underscore shifts the parts, and a failed parse adds 0.
                    int.TryParse(tempStr[2].Split(new Char[] { '.' })[0], out tempIndex);
                    res.Add(tempIndex);
                }
            }
            // The existing _001 file always matches, so the list is never empty. Example: with
            // _001 and _002 present, the maximum 2 becomes _003; the cap of 999 makes later calls
            // reuse _999.
            int maxFileIndex = res.Max();
            maxFileIndex++;
            maxFileIndex = maxFileIndex >= 999 ? 999 : maxFileIndex;
            fileFullName = Path.Combine(LOG_PATH, string.Format(DateTime.Now.ToString("yyyy-MM-dd_{0}_{1}.{2}"), flag, maxFileIndex.ToString("D3"), "log"));

            return fileFullName;
        }

        public static string WriteLog(string nameFlag, List<string> lstMsg)
        {
            if (string.IsNullOrEmpty(nameFlag) || lstMsg == null || lstMsg.Count == 0)
            {
                return "";
            }

            string fullName = string.Empty;
            try
            {
                // Once _001 exists, each later call receives the next number, so each batch of
                // messages lands in its own file.
                fullName = GetFileNameByFlag(nameFlag);

                StreamWriter sw = new StreamWriter(new FileStream(fullName, FileMode.Append), Encoding.UTF8);

                foreach (string str in lstMsg)
                {
                    sw.WriteLine(DateTime.Now.ToString("HH:mm:ss >>>>:"));
                    sw.WriteLine(string.Format("\t{0}", str));
                }

                sw.Close();
            }
            catch (System.Exception ex)
            {
                List<string> lstEx = new List<string>();
                lstEx.Add(ex.ToString());
                // The flag check stops a failure while logging under SystemException from
                // recursing.
                if (nameFlag != "SystemException")
                {
                    WriteLog("SystemException", lstEx);
                }
            }

            // Empty when the file-name lookup itself failed; otherwise the chosen path, even if
            // writing to it failed.
            return fullName;
        }

    }
}
