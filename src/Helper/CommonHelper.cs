using System;
using System.Windows.Forms;
using TelteTor.Login;

namespace TelteTor.Helper
{
    /// <summary>
    /// Shared state of the program (the current login) and the database connection strings.
    /// </summary>
    public static class CommonHelper
    {
        public enum TimeType
        {
            /// <summary>Unix time in milliseconds, 13 digits.</summary>
            Long,
            /// <summary>Unix time in milliseconds followed by three more digits, 16 digits.</summary>
            Long16
        }

        /// <summary>
        /// 当前登录信息
        /// </summary>
        public static LoginItem loginItem;

        private static readonly Random random = new Random();

        public delegate void ShowReloginDialog();

        /// <summary>
        /// 登录失效时弹出重新登录对话框
        /// </summary>
        public static event ShowReloginDialog ShowReloginEvent;

        /// <summary>
        /// 重新登录对话框是否已弹出：只弹一个
        /// </summary>
        public static bool IsRelogin;

        /// <summary>
        /// 返回的是搜狗登录页面，即登录已失效
        /// </summary>
        public static bool CheckIsRelogin(string html)
        {
            return html != null && html.Contains("id=\"username\"");
        }

        /// <summary>
        /// 登录已失效时弹出一次重新登录对话框
        /// </summary>
        public static bool CheckRelogin(string html)
        {
            if (!CheckIsRelogin(html))
            {
                return false;
            }
            if (!IsRelogin)
            {
                IsRelogin = true;
                if (ShowReloginEvent != null)
                {
                    ShowReloginEvent();
                }
            }
            return true;
        }

        public static string GetCurrentTime(TimeType type)
        {
            long ms = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
            if (type == TimeType.Long16)
            {
                lock (random)
                {
                    return ms.ToString() + random.Next(1000).ToString("000");
                }
            }
            return ms.ToString();
        }

        /// <summary>
        /// 所有登录账户的数据库：Account\KEAccount.sqlite
        /// </summary>
        public static string GetAccountConnString()
        {
            return string.Format("Data Source={0}\\Account\\KEAccount.sqlite;", Application.StartupPath);
        }

        /// <summary>
        /// 账户数据库：Account\登录名(@之前)\file
        /// </summary>
        public static string GetDataBaseConnString(LoginItem item, string file, string pwd)
        {
            string name = item.LoginName.Split('@')[0];
            string conn = string.Format("Data Source={0}\\Account\\{1}\\{2};", Application.StartupPath, name, file);
            if (!string.IsNullOrEmpty(pwd))
            {
                conn += string.Format("Password={0}", pwd);
            }
            return conn;
        }

        public static string GetDefaultConnString()
        {
            return GetDataBaseConnString(loginItem, "TelteTor.sqlite", "");
        }
    }
}
