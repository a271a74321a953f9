/*
 * Extracts left-column ranked ad entries from a search results page. It finds the promotion
 * container div, takes its list items from an ordered list or, when there are none, an unordered
 * list, and reads each item's cite text. Items without a cite are skipped and use up no rank, so
 * rankings run consecutively from 1. A missing container or list gives an empty list.
 */
using System;
using System.Collections.Generic;
using TelteTor.Interface;
using TelteTor.Entity;
using HtmlAgilityPack;
using System.Text.RegularExpressions;
using TelteTor.Helper;

namespace TelteTor.Rank
{
    class ApiLeftRankAssist : IRankAssist
    {
        /// <summary>
        /// The greedy [\s\S]* between the lookarounds spans from the first opening cite tag to the
        /// last closing one. For example, "&lt;cite&gt;a&lt;/cite&gt;&lt;cite&gt;b&lt;/cite&gt;"
        /// yields "a&lt;/cite&gt;&lt;cite&gt;b".
        /// </summary>
        public const string REG_CITE = @"(?<=\<cite\>)[\s\S]*(?=\<\/cite\>)";

        public List<RankingInfo> RankAssist(string strHtmlText)
        {
            List<RankingInfo> rankList = new List<RankingInfo>();
            try
            {
                //解析Html
                HtmlDocument doc = new HtmlDocument();

                doc.LoadHtml(strHtmlText);

                if (doc == null)
                {
                    XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "doc == null");
                    return rankList;
                }
                HtmlNode hnc = doc.DocumentNode.SelectSingleNode(@"//div[@id='promotion_adv_container']");                

                if (hnc == null)
                {
                    XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "hnc == null");
                    return rankList;
                }
                int ranking = 1;
                
                // Ordered-list items are tried first; unordered-list items are used only when no
                // ordered-list item is found.
                HtmlNodeCollection hncList = hnc.SelectNodes(@".//ol/li");
                if (hncList == null || hncList.Count == 0)
                {
                    hncList = hnc.SelectNodes(@".//ul/li");
                }
                if (hncList == null || hncList.Count == 0)
                {
                    return rankList;
                }

                RankingInfo leftRankInfo;
                foreach (HtmlNode hn in hncList)
                {                    
                    leftRankInfo = new RankingInfo();
                    leftRankInfo.Ranking = ranking;
                    leftRankInfo.IsRight = false;
                    MatchCollection matchCollection = Regex.Matches(hn.InnerHtml, REG_CITE, RegexOptions.IgnoreCase); 
                    if(matchCollection != null && matchCollection.Count > 0)
                    {
                        leftRankInfo.Cite = matchCollection[0].Value;
                        // The rank advances only for kept items: if items 1 and 3 have a cite,
                        // they get ranks 1 and 2.
                        ranking++;
                        rankList.Add(leftRankInfo);
                        XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), leftRankInfo.Cite);
                    }
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return rankList;
        }
    }
}
