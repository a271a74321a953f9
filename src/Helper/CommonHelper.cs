using System;
using System.Windows.Forms;
using TelteTor.Login;

namespace TelteTor.Helper
{
    /// <summary>
    /// Shared state of the program (the current login) and the database connection strings.
    /// The result-page parsing (GetRankByRegex) is in Rank/CommonHelper.Rank.cs, beside the
    /// parsers it uses.
    /// </summary>
    public static partial class CommonHelper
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

        private static readonly System.Collections.Generic.Dictionary<int, System.Drawing.Image> qualityMaps = new System.Collections.Generic.Dictionary<int, System.Drawing.Image>();

        /// <summary>
        /// 质量度图片：五格中点亮质量度（1-5）格，其余为灰；同一质量度共用一张图
        /// </summary>
        public static System.Drawing.Image GetMap(int quality)
        {
            quality = Math.Max(0, Math.Min(5, quality));
            lock (qualityMaps)
            {
                System.Drawing.Image map;
                if (!qualityMaps.TryGetValue(quality, out map))
                {
                    System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(64, 12);
                    using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bmp))
                    {
                        g.Clear(System.Drawing.Color.Transparent);
                        for (int i = 0; i < 5; i++)
                        {
                            System.Drawing.Color color = i < quality ? System.Drawing.Color.FromArgb(255, 170, 0) : System.Drawing.Color.FromArgb(210, 210, 210);
                            using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(color))
                            {
                                g.FillRectangle(brush, i * 12 + 1, 1, 10, 10);
                            }
                        }
                    }
                    map = bmp;
                    qualityMaps[quality] = map;
                }
                return map;
            }
        }

        /// <summary>
        /// 关键词最低出价：不启用最低限价时用作起价
        /// </summary>
        public const float LOWER_PRICE = 0.1f;

        /// <summary>
        /// 网页后台的关键词状态文字对应的状态值（与 DBHelper 中 StatusName 的对应相反）：
        /// 正常 35，暂停 32，审核中 33，搜索无效 34，计算机搜索无效 36，移动设备搜索无效 37，其余 30（审核未通过）。
        /// </summary>
        public static int GetKeywordStatus(string statusName)
        {
            string name = statusName == null ? "" : statusName.Trim();
            switch (name)
            {
                case "正常": return 35;
                case "暂停": return 32;
                case "审核中": return 33;
                case "计算机搜索无效": return 36;
                case "移动设备搜索无效": return 37;
                case "搜索无效": return 34;
                default: return 30;
            }
        }
    }
}
