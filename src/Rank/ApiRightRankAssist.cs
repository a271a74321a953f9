/*
 * Extracts right-side ranking entries from an HTML page. A regex cuts out the first matching
 * block, and HtmlAgilityPack parses it. Each div with id bdfs0 that contains a cite becomes a
 * RankingInfo with IsRight set and a 1-based ranking. When the regex finds nothing, the method
 * logs this and returns an empty list.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using TelteTor;

namespace TelteTor.Rank
{
    class ApiRightRankAssist : Interface.IRankAssist
    {
        /// <summary>
        /// (.)* is greedy and '.' does not match newlines without Singleline, so the match runs
        /// from the opening div to the last &lt;/div&gt; on that same line.
        /// </summary>
        public const string REG_PATTERN_RIGHT = "<div class=\"b_rb\" id=\"bdfs0\"(.)*</div>";
        /// <summary>
        /// The lookbehind and lookahead keep only the text between the tags; [\s\S]* is greedy, so
        /// with two cite elements the match spans from the first opening tag to the last closing
        /// one.
        /// </summary>
        public const string REG_CITE = @"(?<=\<cite\>)[\s\S]*(?=\<\/cite\>)";

        #region IRankAssist 成员
        public List<Entity.RankingInfo> RankAssist(string strHtmlText)
        {
            
            try
            {
                List<Entity.RankingInfo> lInfo = new List<Entity.RankingInfo>();
                
                MatchCollection mc = Regex.Matches(strHtmlText, ApiRightRankAssist.REG_PATTERN_RIGHT, RegexOptions.IgnoreCase);
                if (mc == null || mc.Count == 0)
                {
                    TelteTor.Helper.XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "mc == null || mc.Count == 0");
                    return lInfo;
                }

                StringBuilder sb = new StringBuilder();
                // Wrapping the fragment in html and body tags gives HtmlAgilityPack a complete
                // document to parse.
                sb.Append("<html><body>");
                sb.Append(mc[0].Value);
                sb.Append("</body></html>");

                HtmlAgilityPack.HtmlDocument htmlDoc = new HtmlAgilityPack.HtmlDocument();
                htmlDoc.LoadHtml(sb.ToString());
                HtmlAgilityPack.HtmlNodeCollection divNodes = htmlDoc.DocumentNode.SelectNodes("//div[@id='bdfs0']");
                int ranking = 1;
                Entity.RankingInfo info = null;
                MatchCollection citeMc = null;
                foreach (HtmlAgilityPack.HtmlNode node in divNodes)
                {
                    info = new Entity.RankingInfo();
                    info.Ranking = ranking;
                    info.IsRight = true;
                    citeMc = Regex.Matches(node.InnerHtml, ApiRightRankAssist.REG_CITE, RegexOptions.IgnoreCase);
                    if (citeMc != null && citeMc.Count != 0)
                    {
                        info.Cite = citeMc[0].Value;
                        // ranking advances only when a cite was found, so skipped divs leave no
                        // gap: if the second of three divs lacks one, the entries get rankings 1
                        // and 2.
                        ranking++;
                        lInfo.Add(info);
                        TelteTor.Helper.XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), info.Cite);
                    }
                }
                return lInfo;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion
    }
}
