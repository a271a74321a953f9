/*
 * Checks the rank of one keyword in one province by fetching an ad preview page over HTTP and
 * passing the HTML to CalcRank. It returns true only for status OK without the too-many-visits
 * captcha notice. Any other outcome is logged and returns false. Exceptions are rethrown to the
 * caller.
 */
using System;
using System.Linq;
using TelteTor.Helper;
using System.Net;

namespace TelteTor.Rank
{
    /// <summary>
    /// Http获取排名
    /// </summary>
    class HttpRank : RankAbstract
    {
        /// <summary>
        /// One helper per HttpRank instance, reused by every CheckRank call on it.
        /// </summary>
        private HttpHelper m_httpHelper = new HttpHelper();

        /// <summary>
        /// 通过Http检查排名
        /// </summary>
        /// <returns></returns>
        public override bool CheckRank()
        {
            try
            {
                //计算成功与否
                bool blExeOk = false;
                // The request item is built from the token item, and only its URL is set here.
                HttpItem m_httpItem = this.GetItem(this.m_tokenItem);
                string apttype = "previewPage";
                // The keyword is URL-encoded so spaces and non-ASCII characters survive in the
                // query. The page is fixed at 1 and city is the literal text null, so only the
                // province narrows the result.
                m_httpItem.URL = string.Format("http://xuri.p4p.sogou.com/tool/adlive/{0}.action?adKey={1}&page=1&province={2}&city=null", apttype, System.Web.HttpUtility.UrlEncode(this.KeyWord.Words), this.KeyWord.AdliveInfo.ProvinceCode);
                TelteTor.Helper.HttpResult m_httpResult = m_httpHelper.GetHtml(m_httpItem);
                XmlConfigHelper.GetInstance().WriteLog(this.m_keyWord.Words, m_httpResult.Html);

                XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), this.m_keyWord.Words + " StatusCode = " + m_httpResult.StatusCode);
                //成功状态下
                if (m_httpResult.StatusCode == HttpStatusCode.OK)
                {
                    //1是正常0是次数过多或返回不正常
                    //如果输入次数过多的情况下出现验证码
                    if (!m_httpResult.Html.Contains("您访问的次数过多，请输入验证码"))
                    {
                        // Any OK page lacking the captcha text reaches CalcRank, whatever else it
                        // contains.
                        string html = m_httpResult.Html;
                        //计算排名
                        this.CalcRank(html);
                        blExeOk = true;
                    }
                    else
                    {
                        blExeOk = false;
                        XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), this.m_keyWord.Words + "访问次数过多需要输入验证码");
                    }
                }
                else
                {
                    // Non-OK statuses are logged with the keyword and yield false without parsing
                    // the body.
                    XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Word = " + this.m_keyWord.Words + " HttpResult = " + m_httpResult.StatusCode);
                    blExeOk = false;
                }
                return blExeOk;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
    }
}
