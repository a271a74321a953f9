/*
 * Copies two session cookies from the login item into the cookie store for a given URL and adds
 * two generated cookies: a millisecond Unix timestamp and an id built from it. Everything runs in
 * one call to GetToChengXinUrlCookie, and each value is also kept in a field. The id field starts
 * empty and is only ever appended to.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TelteTor.Helper;
using TelteTor.Login;
using TelteTor.Core;

namespace TelteTor.Business.Http
{
    /// <summary>
    /// 搜狗SagaId
    /// </summary>
    public class HttpSogouNetUnion
    {
        /// <summary>
        /// Cookie name under which the timestamp value is stored; the name is used exactly as
        /// written.
        /// </summary>
        private const string SAGA_VT = "sgsa_vt_110783_113731";
        private const string SAGA_ID = "sgsa_id";
        private const string XURI_SID = "xuri_sid";
        private const string SESSION = "JSESSIONID";
        /// <summary>
        /// Prefix of the generated id; the pipe separates it from the digits that follow.
        /// </summary>
        private const string SOGOU_HOST = "sogou.com|";

        #region 成员变量

        /// <summary>
        /// Source of both cookie strings that the method scans.
        /// </summary>
        private LoginItem _item;
        private string _strVt = "";
        private string _strSagaId = "";
        private string _strSession = "";
        private string _strXuri = "";

        #endregion

        public HttpSogouNetUnion(LoginItem item)
        {
            _item = item;
        }

        /// <summary>
        /// 获得至橙行中整合的XURI_SID,xuri.p4p.sogou.com/index/toChenxingUrl.action?goType=2中获得XURI_SID
        /// JSESSION，
        /// sgsa_id,sgsa_vt
        /// </summary>
        public void GetToChengXinUrlCookie(string strUrl)
        {

            // xuri_sid is looked up in the current cookie string and JSESSIONID in the original
            // one, so the two values can come from different logins.
            List<CookieItem> listCurCookie = HttpCookieHelper.GetCookieList(_item.Cookie);

            List<CookieItem> listOriCookie = HttpCookieHelper.GetCookieList(this._item.OriCookie);

            // Only the first matching cookie is copied. If no cookie matches, no cookie is set and
            // the field keeps its previous value.
            foreach (CookieItem item in listCurCookie)
            {
                if (item.Key == XURI_SID)
                {
                    _strXuri = item.Value;
                    WindowApi.InternetSetCookie(strUrl, item.Key, item.Value);
                    break;
                }
            }
            foreach (CookieItem item in listOriCookie)
            {
                if (item.Key == SESSION)
                {
                    _strSession = item.Value;
                    WindowApi.InternetSetCookie(strUrl, item.Key, item.Value);
                    break;
                }
            }
            // Milliseconds since the Unix epoch in UTC. Convert.ToInt64 rounds any fraction, so
            // 1.5 seconds after the epoch gives "1500".
            DateTime dBegin = DateTime.Now.ToUniversalTime();
            DateTime dEnd = new DateTime(1970, 1, 1);
            TimeSpan ts = dBegin.Subtract(dEnd);
            _strVt = Convert.ToInt64(ts.TotalMilliseconds).ToString();
            WindowApi.InternetSetCookie(strUrl, SAGA_VT, _strVt);
            Random rd = new Random();
            // Next(1000) gives 0 to 999 with no padding, so the id length varies: vt "1500" and 42
            // give "sogou.com|150042".
            int iRan = rd.Next(1000);
            _strSagaId += SOGOU_HOST;
            _strSagaId += _strVt;
            _strSagaId += iRan.ToString();
            WindowApi.InternetSetCookie(strUrl, SAGA_ID, _strSagaId);
        }

    }
}
