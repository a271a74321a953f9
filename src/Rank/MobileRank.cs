using System;
using System.Net;
using TelteTor.Helper;

namespace TelteTor.Rank
{
    /// <summary>
    /// Http获取移动排名（推广实况的移动页面）
    /// </summary>
    class MobileRank : RankAbstract
    {
        private HttpHelper m_httpHelper = new HttpHelper();

        /// <summary>
        /// 通过Http检查移动排名
        /// </summary>
        /// <returns></returns>
        public override bool CheckRank()
        {
            bool blExeOk = false;
            // Same request as HttpRank, on the mobile preview page.
            HttpItem m_httpItem = this.GetItem(this.m_tokenItem);
            string apttype = "previewMobilePage";
            m_httpItem.URL = string.Format("http://xuri.p4p.sogou.com/tool/adlive/{0}.action?adKey={1}&page=1&province={2}&city=null", apttype, System.Web.HttpUtility.UrlEncode(this.KeyWord.Words), this.KeyWord.AdliveInfo.ProvinceCode);
            HttpResult m_httpResult = m_httpHelper.GetHtml(m_httpItem);
            XmlConfigHelper.GetInstance().WriteLog(this.m_keyWord.Words, m_httpResult.Html);

            XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), this.m_keyWord.Words + " StatusCode = " + m_httpResult.StatusCode);
            if (m_httpResult.StatusCode == HttpStatusCode.OK)
            {
                if (CommonHelper.CheckRelogin(m_httpResult.Html))
                {
                    blExeOk = false;
                }
                else if (m_httpResult.Html.Contains("您访问的次数过多，请输入验证码") || m_httpResult.Html.Contains("<title>请输入验证码</title>"))
                {
                    blExeOk = false;
                    XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), this.m_keyWord.Words + "访问次数过多需要输入验证码");
                }
                else
                {
                    this.CalcRank(m_httpResult.Html);
                    blExeOk = true;
                }
            }
            else
            {
                XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Word = " + this.m_keyWord.Words + " HttpResult = " + m_httpResult.StatusCode);
            }
            return blExeOk;
        }
    }
}
