/*
 * Works through a list of keywords one at a time, picks a rank checker for each keyword, and
 * reports each keyword to Notifier when its check ends. ApiRank, MobileRank and HttpRank each get
 * the keyword, its Cite URL list and the matching assists before CheckRank runs. A false result
 * marks the keyword as unranked, with LoopRank -1, before it is reported.
 */
using System.Collections;
using TelteTor.Business;
using TelteTor.Entity;
using TelteTor.Helper;
using TelteTor.Login;
using TelteTor.Rank;
using TelteTor.Search;

namespace TelteTor.RankAndPrice
{
    class RankSingleBusiness
    {
        private ArrayList m_arrList;
        private LoginItem m_tokenItem;

        public SogouNotifier Notifier = new SogouNotifier();

        /// <param name="list"></param>
        /// <param name="item"></param>
        public RankSingleBusiness(ArrayList list, LoginItem item)
        {
            m_arrList = list;
            m_tokenItem = item;
        }

        public void DoWork()
        {
            // Each ArrayList item is cast to SG_Keywords, so an item of another type throws. The
            // checks run in priority order: an XML account sends every keyword down the API path,
            // then mobile keywords go to MobileRank, then local-mode keywords use the API, and all
            // others use HTTP.
            foreach (SG_Keywords keyWord in m_arrList)
            {
                //XML授权查询
                if (m_tokenItem.IsXML)
                {
                    GetApiRank(keyWord);
                    continue;
                }

                //移动用户查询
                if (keyWord.AdliveInfo.IsMobile)
                {
                    GetMobileRank(keyWord);
                    continue;
                }

                //本地(单机)用户
                if (keyWord.AdliveInfo.IsLocalMode)
                {
                    GetApiRank(keyWord);
                    continue;
                }

                GetHttpRank(keyWord);
            }
            // One call with null follows all the keyword reports; it is skipped if any CheckRank
            // throws, since nothing here catches.
            Notifier.InvokeCallback(null);
        }

        /// <param name="word"></param>
        private void GetApiRank(SG_Keywords word)
        {
            // Only the keyword text goes into the request parameters.
            SogouSearchUrlParam param = new SogouSearchUrlParam();
            param.Query = word.Words;

            ApiRank rank = new ApiRank(param);
            rank.ArrayAssist.Add(new ApiLeftRankAssist());
            rank.ArrayAssist.Add(new ApiRightRankAssist());
            rank.KeyWord = word;
            rank.UrlList = word.Cite;

            bool bcheck = rank.CheckRank();
            if (bcheck)
            {
                Notifier.InvokeCallback(word);
            }
            else
            {
                // Unranked keywords are still reported, so each keyword that finishes its check
                // yields one callback.
                word.RankInfo = "没有排名";
                word.LoopRank = -1;
                Notifier.InvokeCallback(word);
            }
        }

        /// <param name="word"></param>
        private void GetMobileRank(SG_Keywords word)
        {
            MobileRank rank = new MobileRank();
            rank.ArrayAssist.Add(new MobileRankAssist());
            rank.TokenItem = m_tokenItem;
            rank.KeyWord = word;
            rank.UrlList = word.Cite;

            bool bcheck = rank.CheckRank();
            if (bcheck)
            {
                Notifier.InvokeCallback(word);
            }
            else
            {
                word.RankInfo = "没有排名";
                word.LoopRank = -1;
                Notifier.InvokeCallback(word);
            }
        }

        /// <param name="word"></param>
        private void GetHttpRank(SG_Keywords word)
        {
            HttpRank rank = new HttpRank();
            rank.ArrayAssist.Add(new ApiLeftRankAssist());
            rank.ArrayAssist.Add(new ApiRightRankAssist());
            // Unlike GetApiRank, the HTTP checker also receives the login item, while using the
            // same left and right assists.
            rank.TokenItem = m_tokenItem;
            rank.KeyWord = word;
            rank.UrlList = word.Cite;

            bool bcheck = rank.CheckRank();
            if (bcheck)
            {
                Notifier.InvokeCallback(word);
            }
            else
            {
                word.RankInfo = "没有排名";
                word.LoopRank = -1;
                Notifier.InvokeCallback(word);
            }
        }
    }
}
