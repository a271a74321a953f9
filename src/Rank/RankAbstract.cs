using System;
using System.Collections.Generic;
using TelteTor.Entity;
using TelteTor.Helper;
using TelteTor.Interface;
using TelteTor.Login;

namespace TelteTor.Rank
{
    /// <summary>
    /// 排名检查抽象类：子类取回页面后调用 CalcRank，由 ArrayAssist 中的辅助类（按加入的顺序，左侧在前）
    /// 读出推广，再按 UrlList 找到本账户的推广。
    /// </summary>
    abstract class RankAbstract : IRank
    {
        private const string SEPARATOR = "|*|*|*|";

        #region 成员变量
        /// <summary>
        /// 要检查的关键词，结果写回其中
        /// </summary>
        protected SG_Keywords m_keyWord;
        /// <summary>
        /// 用户信息
        /// </summary>
        protected LoginItem m_tokenItem;
        private string m_urlList = "";
        private List<IRankAssist> m_arrayAssist = new List<IRankAssist>();
        #endregion

        #region 成员属性
        public SG_Keywords KeyWord
        {
            get { return m_keyWord; }
            set { m_keyWord = value; }
        }

        public LoginItem TokenItem
        {
            get { return m_tokenItem; }
            set { m_tokenItem = value; }
        }

        /// <summary>
        /// 账户推广网址，多个以逗号分隔
        /// </summary>
        public string UrlList
        {
            get { return m_urlList; }
            set { m_urlList = value; }
        }

        /// <summary>
        /// 页面解析辅助类
        /// </summary>
        public List<IRankAssist> ArrayAssist
        {
            get { return m_arrayAssist; }
            set { m_arrayAssist = value; }
        }
        #endregion

        public abstract bool CheckRank();

        /// <summary>
        /// Reads the ads from the page and records on KeyWord where the account's ad stands: the
        /// first ad whose cite contains one of the addresses in UrlList (case-insensitive, empty
        /// entries skipped) sets Ranking, LoopRank, RankInfo (左侧排名第N, 右侧排名第N or 移动排名第N) and
        /// the neighbouring cites (none before the first ad of the right side); without a match
        /// RankInfo is 没有排名 and the ranks are -1. The left and right cite chains are rebuilt
        /// from the page as well.
        /// </summary>
        protected void CalcRank(string html)
        {
            List<RankingInfo> items = new List<RankingInfo>();
            foreach (IRankAssist assist in m_arrayAssist)
            {
                List<RankingInfo> list = assist.RankAssist(html ?? "");
                if (list != null)
                {
                    items.AddRange(list);
                }
            }

            bool isMobile = m_keyWord.AdliveInfo != null && m_keyWord.AdliveInfo.IsMobile;
            string[] cites = (m_urlList ?? "").Split(',');

            m_keyWord.SbLeftInfo.Clear();
            m_keyWord.SbRightInfo.Clear();
            m_keyWord.Ranking = -1;
            m_keyWord.LoopRank = -1;
            m_keyWord.RankInfo = "没有排名";
            m_keyWord.PreInfo = "";
            m_keyWord.NextInfo = "";

            int found = -1;
            for (int i = 0; i < items.Count; i++)
            {
                string cite = (items[i].Cite ?? "").ToLower().Trim();
                System.Text.StringBuilder chain = items[i].IsRight ? m_keyWord.SbRightInfo : m_keyWord.SbLeftInfo;
                if (chain.Length > 0)
                {
                    chain.Append(SEPARATOR);
                }
                chain.Append(cite);

                if (found >= 0)
                {
                    continue;
                }
                foreach (string url in cites)
                {
                    string u = url.ToLower().Trim();
                    if (u != "" && cite.Contains(u))
                    {
                        found = i;
                        break;
                    }
                }
            }

            if (found >= 0)
            {
                RankingInfo info = items[found];
                m_keyWord.Ranking = info.Ranking;
                m_keyWord.LoopRank = info.Ranking;
                m_keyWord.RankInfo = isMobile ? string.Format("移动排名第{0}", info.Ranking) : string.Format("{0}排名第{1}", info.IsRight ? "右侧" : "左侧", info.Ranking);
                m_keyWord.PreInfo = (found == 0 || (info.IsRight && info.Ranking == 1)) ? "" : (items[found - 1].Cite ?? "").ToLower().Trim();
                m_keyWord.NextInfo = (found == items.Count - 1) ? "" : (items[found + 1].Cite ?? "").ToLower().Trim();
            }
            m_keyWord.PreRankingInfo = m_keyWord.PreInfo;
            m_keyWord.NextRankingInfo = m_keyWord.NextInfo;
            XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), m_keyWord.Words + " " + m_keyWord.RankInfo);
        }

        /// <summary>
        /// 带登录 Cookie 的 GET 请求（推广实况页面）
        /// </summary>
        protected HttpItem GetItem(LoginItem item)
        {
            HttpItem httpItem = new HttpItem()
            {
                Method = "GET",
                Cookie = item == null ? "" : item.Cookie,
                Host = "xuri.p4p.sogou.com",
                PostDataType = PostDataType.String
            };
            httpItem.Header.Add("Accept-Encoding", "gzip, deflate");
            httpItem.Header.Add("Accept-Language", "zh-cn,zh;q=0.8,en-us;q=0.5,en;q=0.3");
            return httpItem;
        }
    }
}
