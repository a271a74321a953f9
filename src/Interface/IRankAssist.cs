/*
 * Maps an HTML text string to a list of RankingInfo entries.
 */
using System.Collections.Generic;
using TelteTor.Entity;

namespace TelteTor.Interface
{
    interface IRankAssist
    {
        List<RankingInfo> RankAssist(string strHtmlText);
    }
}
