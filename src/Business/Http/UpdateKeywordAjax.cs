using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Web;
using TelteTor.Common;
using TelteTor.DataAccess;
using TelteTor.Entity;
using TelteTor.Helper;
using TelteTor.Login;

namespace TelteTor.Business.Http
{
    /// <summary>
    /// 网页模式下单个关键词的读取和出价修改：读取用关键词搜索（showkeylist.action），结果写回本地库；
    /// 修改出价用 modikeyprice.action。
    /// </summary>
    public class UpdateKeywordAjax
    {
        private LoginItem m_tokenItem;
        private HttpHelper m_httpHelper = new HttpHelper();

        /// <summary>
        /// 关键词所在任务表；为空时只更新 SG_Keywords
        /// </summary>
        public string SgTable = string.Empty;

        public UpdateKeywordAjax(LoginItem item)
        {
            m_tokenItem = item;
        }

        /// <summary>
        /// 从后台读取关键词并写回本地库
        /// </summary>
        public bool GetKeywordByKey(string id, string word)
        {
            double price;
            return GetKeywordByKey(id, word, out price);
        }

        /// <summary>
        /// 从后台读取关键词并写回本地库；price 为后台的当前出价
        /// </summary>
        public bool GetKeywordByKey(string id, string word, out double price)
        {
            price = 0;
            try
            {
                long cpcId;
                if (!long.TryParse(id, out cpcId))
                {
                    return false;
                }
                HttpItem item = GetItem("POST", CommonCookieSet.GetInstance().GetUpdateKeyWordCookie(m_tokenItem));
                item.URL = string.Format(CommonString.URL_GET_KEYWORD_BYKEY, CommonHelper.GetCurrentTime(CommonHelper.TimeType.Long), HttpUtility.UrlEncode(word));

                HttpResult result = m_httpHelper.GetHtml(item);
                if (result.StatusCode != HttpStatusCode.OK)
                {
                    LogHelper.Write(this.GetType().ToString(), string.Format("函数 GetKeywordByKey 返回状态异常：{0}", result.StatusCode));
                    return false;
                }
                if (!result.Html.StartsWith("{\"flag\""))
                {
                    if (!CommonHelper.CheckRelogin(result.Html) && result.Html.Contains("验证码"))
                    {
                        LogHelper.Write(this.GetType().ToString(), "函数 GetKeywordByKey 访问次数过多，需输入验证码。");
                    }
                    return false;
                }

                JsonKeyword json = fastJSON.JSON.Instance.ToObject(result.Html, typeof(JsonKeyword)) as JsonKeyword;
                if (json == null || json.data == null)
                {
                    return false;
                }
                foreach (DataInfo data in json.data)
                {
                    if (data.cpcid != cpcId)
                    {
                        continue;
                    }
                    SG_Keywords keyword = new SG_Keywords();
                    keyword.ID = data.cpcid;
                    keyword.Group_ID = data.cpcgrpid;
                    keyword.Words = data.key;
                    keyword.URL = data.keyurl;
                    keyword.AvePrice = ParseDouble(data.showavgprice);
                    keyword.Quality = data.qualityDegree;
                    keyword.TotalConsum = data.spend;
                    keyword.StatusName = data.showstatus == null ? "" : data.showstatus.Trim();
                    keyword.Status = CommonHelper.GetKeywordStatus(keyword.StatusName);
                    keyword.Price = ParseDouble(data.showprice);
                    keyword.MatchMode = data.matchType;
                    keyword.Hits = data.clickall;
                    keyword.ConTimes = data.trans;
                    keyword.CanShow = data.isonline;

                    DBHelper.UpdateKeywords(CommonHelper.GetDefaultConnString(), new List<SG_Keywords> { keyword }, SgTable);
                    price = keyword.Price;
                    return true;
                }
                LogHelper.Write(this.GetType().ToString(), string.Format("函数 GetKeywordByKey 未找到关键词：{0}，ID：{1}", word, id));
                return false;
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// 修改出价：id 为关键词ID（多个以逗号分隔），price 为新出价。
        /// Fails on a captcha reply ("isNeedCode":true), a login page or a status other than 200.
        /// </summary>
        public bool UpdatePrice(string id, string price)
        {
            try
            {
                if (string.IsNullOrEmpty(id) || string.IsNullOrEmpty(price))
                {
                    return false;
                }
                // The price comes from double.ToString() in the current culture.
                double value;
                if (!double.TryParse(price, out value) && !double.TryParse(price, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                {
                    return false;
                }
                string strPrice = Math.Round(value, 2, MidpointRounding.AwayFromZero).ToString("0.00", CultureInfo.InvariantCulture);
                string strIds = string.Join("&keyIdArr=", id.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));

                HttpItem item = GetItem("GET", m_tokenItem.Cookie);
                item.URL = string.Format(CommonString.URL_KEYWORD_UPDATE_PRICE, CommonHelper.GetCurrentTime(CommonHelper.TimeType.Long), strPrice, strIds);
                item.Referer = "http://xuri.p4p.sogou.com/cpcadindex/init.action?http_request_head_menu_param=2,0";
                item.Accept = "*/*";
                item.Header.Add("Sogou-Request-Type", "XMLHTTPRequest");

                HttpResult result = m_httpHelper.GetHtml(item);
                if (result.StatusCode == HttpStatusCode.OK)
                {
                    if (CommonHelper.CheckRelogin(result.Html))
                    {
                        return false;
                    }
                    if (result.Html.Contains("\"isNeedCode\":true"))
                    {
                        LogHelper.Write(this.GetType().ToString(), "函数 UpdatePrice 需输入验证码。");
                        return false;
                    }
                    // A JSON reply tells success by its flag ("0").
                    if (result.Html.StartsWith("{\"flag\"") && !result.Html.StartsWith("{\"flag\":\"0\""))
                    {
                        LogHelper.Write(this.GetType().ToString(), "函数 UpdatePrice 修改失败：" + result.Html);
                        return false;
                    }
                    return true;
                }
                LogHelper.Write(this.GetType().ToString(), string.Format("函数 UpdatePrice 返回状态异常：{0}", result.StatusCode));
                return false;
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
                return false;
            }
        }

        private static double ParseDouble(string text)
        {
            double value;
            if (!string.IsNullOrEmpty(text) && double.TryParse(text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                return value;
            }
            return 0;
        }

        private HttpItem GetItem(string method, string cookie)
        {
            HttpItem httpItem = new HttpItem()
            {
                Method = method,
                Cookie = cookie,
                Host = CommonString.URL_P4P_HOST,
                PostDataType = PostDataType.String
            };
            httpItem.Header.Add("Accept-Encoding", "gzip, deflate");
            httpItem.Header.Add("Accept-Language", "zh-cn,zh;q=0.8,en-us;q=0.5,en;q=0.3");
            return httpItem;
        }
    }
}
