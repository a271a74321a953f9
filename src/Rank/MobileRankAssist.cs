/*
 * Extracts up to three paid-result entries from a mobile search results page. The first regex
 * match of the ad_result block is wrapped in a minimal html/body shell and parsed with
 * HtmlAgilityPack. Ad containers are then found by trying three class names in turn, and only
 * containers whose inner HTML contains the marker text in the literal are considered. For each of
 * those, the displayed site text is pulled out with one of two regexes, and the entry gets the
 * next rank number.
 */
using HtmlAgilityPack;
using TelteTor.Entity;
using TelteTor.Helper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace TelteTor.Rank
{
    /// <summary>
    /// 辅助类
    /// </summary>
    class MobileRankAssist : TelteTor.Interface.IRankAssist
    {
        // 用于匹配的正则表达式
        public const string REG_MOBILE_PATTERN = @"<div class=""ad_result""(.)*</div>";
        /// <summary>
        /// Group 1 captures a domain-like run that ends in a dot-separated part of 2 to 6 letters,
        /// plus up to 32 further characters, lying between a closing anchor and the exp_tip span.
        /// REG_CITE_SPAN1 captures the same shape inside an ad_site span.
        /// </summary>
        public const string REG_CITE_SPAN = @"</a>([a-zA-Z0-9-_.:/][a-zA-Z0-9-_.:/]{0,61}[a-zA-Z0-9-_.:/]?\.+[a-zA-Z]{2,6}.{0,32})<span class=""exp_tip"">";
        public const string REG_CITE_SPAN1 = @"<span class=""ad_site"">([a-zA-Z0-9-_.:/][a-zA-Z0-9-_.:/]{0,61}[a-zA-Z0-9-_.:/]?\.+[a-zA-Z]{2,6}.{0,32})</span>";
        /// <summary>
        /// 页面排名的辅助分析函数
        /// </summary>
        /// <returns></returns>
        public List<RankingInfo> RankAssist(string strHtmlText)
        {
            try
            {
                List<RankingInfo> listInfos = new List<RankingInfo>();
                // Without RegexOptions.Singleline the dot stops at line breaks, so the match stays
                // on one line and, being greedy, runs to the last closing div on that line.
                MatchCollection mc = Regex.Matches(strHtmlText, REG_MOBILE_PATTERN, RegexOptions.IgnoreCase);
                if (mc == null || mc.Count == 0)
                {
                    XmlConfigHelper.GetInstance().WriteLog(GetType().ToString(), "mc == null || mc.Count == 0");
                    return listInfos;
                }
                StringBuilder sb = new StringBuilder();
                sb.Append(@"<html><body>");
                sb.Append(mc[0].Value);
                sb.Append(@"</body></html>");
                HtmlAgilityPack.HtmlDocument doc = new HtmlDocument();
                doc.LoadHtml(sb.ToString());
                // 找到推广数据 最多取前3条
                HtmlNodeCollection htmls = doc.DocumentNode.SelectNodes(@"//div[@class='crown_box']");
                // The class names are tried in order, and the first one that yields any nodes
                // wins; the later ones are then not looked at.
                if (htmls == null)
                {
                    htmls = doc.DocumentNode.SelectNodes(@"//div[@class='consulting']");
                    if (htmls == null)
                    {
                        htmls = doc.DocumentNode.SelectNodes(@"//div[@class='Bd_ad_frame']");
                    }
                }
                if (htmls != null)
                {
                    int nCount = 1;
                    foreach (HtmlNode node in htmls)
                    {

                        if (node.InnerHtml.Contains("推广"))
                        {
                            RankingInfo rInfo = new RankingInfo();
                            rInfo.Ranking = nCount;
                            rInfo.IsRight = false;
                            // 选择
                            MatchCollection mcCite = System.Text.RegularExpressions.Regex.Matches(node.InnerHtml, REG_CITE_SPAN, RegexOptions.Multiline);
                            // The ad_site pattern is a fallback, used only when the exp_tip
                            // pattern finds nothing in this container.
                            if (mcCite == null || mcCite.Count == 0)
                            {
                                mcCite = Regex.Matches(node.InnerHtml, REG_CITE_SPAN1, RegexOptions.Multiline);
                            }
                            if (mcCite != null && mcCite.Count != 0)
                            {
                                rInfo.Cite = mcCite[0].Groups[1].Value;
                                XmlConfigHelper.GetInstance().WriteLog(GetType().ToString(), rInfo.Cite);
                                // Ranks count only entries that yielded a site text. nCount starts
                                // at 1, becomes 2 after the first add and 4 after the third, which
                                // triggers the break, so at most three entries ranked 1 to 3 are
                                // returned.
                                ++nCount;
                                // 将元素加入List
                                listInfos.Add(rInfo);
                                if (nCount > 3)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
                return listInfos;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
