using System.Collections.Generic;
using TelteTor.Entity;
using TelteTor.Rank;

namespace TelteTor.Helper
{
    /// <summary>
    /// The part of CommonHelper that reads ads from a page. It lives beside the rank assists it
    /// hands on to, so it compiles with them.
    /// </summary>
    public static partial class CommonHelper
    {
        /// <summary>
        /// 解析搜索结果页或推广实况页中的推广：PC 页面先左侧后右侧，各侧名次从 1 起（ApiLeftRankAssist、
        /// ApiRightRankAssist）；移动页面只有一列（MobileRankAssist）。空页面返回空列表。
        /// </summary>
        public static List<RankingInfo> GetRankByRegex(string html, bool isMobile)
        {
            List<RankingInfo> list = new List<RankingInfo>();
            if (string.IsNullOrEmpty(html))
            {
                return list;
            }
            if (isMobile)
            {
                list.AddRange(new MobileRankAssist().RankAssist(html));
            }
            else
            {
                list.AddRange(new ApiLeftRankAssist().RankAssist(html));
                list.AddRange(new ApiRightRankAssist().RankAssist(html));
            }
            return list;
        }
    }
}
