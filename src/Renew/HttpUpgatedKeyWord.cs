using System;
using System.Linq;
using System.Text;
using TelteTor.Login;
using TelteTor.Entity;
using TelteTor.Helper;
using TelteTor.Common;
using TelteTor.Renew;
using System.Net;
using System.Windows.Forms;
using TelteTor.Core;
using System.Web;

namespace TelteTor.Renew
{
    class HttpUpgatedKeyWord:UpdatedKeyWordAbstract
    {
        HttpHelper m_httpHelper = new HttpHelper();
        #region 成员函数
        public override void UpgatedKeyWord()
        {
            UpdateKeyWord();
        }
        public override  void BatchUpgatedKeyWord()
        {
            UpdateKeyWord();
        }
        private void UpdateKeyWord()
        {
            
            HttpItem item = GetItem(m_tokenItem);
            item.URL = string.Format("http://xuri.p4p.sogou.com/manage/showkeylist.action?t=1&t={0}&keyStatus=-1&keyMatchType=1&timeType=0&keySearchInfo={1}", CommonHelper.GetCurrentTime(CommonHelper.TimeType.Long), HttpUtility.UrlEncode(m_strKeyWord));

            HttpResult result = m_httpHelper.GetHtml(item);
            if (result.StatusCode == HttpStatusCode.OK)
            {
                bool bResult = result.Html.StartsWith("{\"flag\"");
                if (bResult)
                {
                    m_jsonKeyWord = fastJSON.JSON.Instance.ToObject(result.Html, typeof(JsonKeyword)) as JsonKeyword;

                    if (m_jsonKeyWord == null || m_jsonKeyWord.data == null || m_jsonKeyWord.data.Count == 0)
                    {
                        this.m_bUpdateResult = false;
                        XmlConfigHelper.GetInstance().WriteLog(GetType().ToString(), "m_jsonKeyWord == null");
                        return;
                    }
                    else
                    {
                        this.m_bUpdateResult = true;
                        return;
                    }
                }
                else
                {
                    m_bUpdateResult = false;
                    if (result.Html.Contains("验证码"))
                    {
                        m_bUpdateResult = false;
                        XmlConfigHelper.GetInstance().WriteLog(GetType().ToString(), "访问次数过多");
                        return;
                    }
                }
            }
            else
            {
                XmlConfigHelper.GetInstance().WriteLog(GetType().ToString(), result.StatusCode.ToString());
                m_bUpdateResult = false;
            }
        }
        /// <summary>
        /// 获取HTTP请求的主体
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private HttpItem GetItem(LoginItem item)
        {
            string cookie = CommonCookieSet.GetInstance().GetUpdateKeyWordCookie(item);
            HttpItem httpItem = new HttpItem()
            {
                Method = "POST",
                Cookie = cookie,
                Host = "xuri.p4p.sogou.com",
                PostDataType = PostDataType.String,
            };

            httpItem.Header.Add("Accept-Encoding", "gzip, deflate");
            httpItem.Header.Add("Accept-Language", "zh-cn,zh;q=0.8,en-us;q=0.5,en;q=0.3");
            return httpItem;
        }
        #endregion
    }
}
