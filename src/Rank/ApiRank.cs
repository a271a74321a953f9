/*
 * Checks one keyword's rank with a search request built from the given SogouSearchUrlParam. The
 * response body and status code are logged. Only a 200 response is passed to CalcRank, inherited
 * from RankAbstract, and then true is returned; any other status returns false.
 */
using System;
using System.Net;
using TelteTor.Helper;
using TelteTor.Entity;
using TelteTor.Search;

namespace TelteTor.Rank
{
    class ApiRank : RankAbstract
    {
        private SogouSearchUrlParam m_searchParam;

        public ApiRank(SogouSearchUrlParam param)
        {
            m_searchParam = param;
        }
        public override bool CheckRank()
        {
            try
            {
                bool b = false;
                SogouAjaxSearchForUrl searhUrl = new SogouAjaxSearchForUrl();
                HttpResult result = searhUrl.SendRankHttpReq(m_searchParam);
                // m_keyWord comes from the base class and must be set through KeyWord before
                // CheckRank runs; logging comes before the status check, so failed responses are
                // logged too.
                XmlConfigHelper.GetInstance().WriteLog(m_keyWord.Words, result.Html);

                XmlConfigHelper.GetInstance().WriteLog(GetType().ToString(), m_keyWord.Words+" StatusCode = "+result.StatusCode.ToString());

                if (result.StatusCode == HttpStatusCode.OK)
                {

                    string html = result.Html;

                    CalcRank(html);
                    b = true;
                }
                else
                {
                    b = false;
                }
                return b;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
