/*
 * Fetches an ad-preview page over HTTP using a login cookie, then returns its HTML or a marker
 * value to the caller. Each call builds a GET request from the stored token's cookie and sends it
 * through the HttpHelper. The response is then sorted: relogin pages and non-OK status codes give
 * an empty string, and a verification-code page is passed to the SogouNotifier. Calls on one
 * instance are serialized by a private lock.
 */
using System;
using System.Text;
using System.Net;
using System.Threading;
using SmartThreadPool;
using TelteTor.Helper;
using TelteTor.Login;
using TelteTor.Common;


namespace TelteTor.Business.Http
{

    public class AdliveRankingAjax
    {
        #region Property Define

        public SogouNotifier Notifier;
        /// <summary>
        /// Chooses how a verification-code page is handled when GetAdliveRanking meets one.
        /// </summary>
        public bool EnableNotifier;
        public Object NotifierCallbackParam;

        /// <summary>
        /// Supplies the cookie for every request; both constructors throw when CheckToken rejects
        /// it.
        /// </summary>
        private LoginItem Token;

        #region Thread Pool
        private SmartThreadPool.SmartThreadPool Pool;
        private IWorkItemsGroup WorkGroup; 
        #endregion

        private HttpHelper httpHelper;
        private readonly object _lock = new object();
        #endregion

  
        #region Ctor Define
        public AdliveRankingAjax(LoginItem token)
        {
            httpHelper = new HttpHelper();
            Notifier = new SogouNotifier();


            Token = token;

            // CheckToken reads the Token field, so the token must be assigned before this check
            // runs.
            if (!CheckToken())
            {
                throw new Exception("参数 token 的属性Cookie 为空。");
            }

        }

        public AdliveRankingAjax(SmartThreadPool.SmartThreadPool pool, LoginItem token)
        {
            httpHelper = new HttpHelper();
            Notifier = new SogouNotifier();

            Pool = pool;
            Token = token;


            if (Token.IsXML)
            {
                // The work-item group is created only for XML tokens, so WorkGroup stays null
                // otherwise; its size comes from ThreadAlloc's speed standard.
                WorkGroup = Pool.CreateWorkItemsGroup(ThreadAlloc.GetInstance().GetSpeedStandard()); 
            }


            if (!CheckToken())
            {
                throw new Exception("参数 token 的属性Cookie 为空。");
            }
        }
        #endregion


        #region Method Define

        public string GetAdliveRanking(string key, string ip, bool isMobile)
        {

            // Concurrent callers on one instance wait here, so that instance has only one request
            // in flight at a time.
            lock (_lock)
            {
                if (string.IsNullOrEmpty(key) || string.IsNullOrEmpty(ip))
                {
                    LogHelper.Write(this.GetType().ToString(), string.Format("函数 GetAdliveRanking 的参数：key 或 ip 的值为空，key={0},ip={1}", key, ip));
                    return string.Empty;
                }

                HttpItem httpItem = GetItem(Token);
                string pageName = isMobile ? "previewMobilePage" : "previewPage";
                // Only the key is URL-encoded; ip is placed into the province parameter as given,
                // and city is always the literal text null. Example: key "a b" with isMobile true
                // requests previewMobilePage.action?adKey=a+b.
                httpItem.URL = string.Format("http://xuri.p4p.sogou.com/tool/adlive/{0}.action?adKey={1}&page=1&province={2}&city=null", pageName, System.Web.HttpUtility.UrlEncode(key), ip);

                HttpResult httpResult = httpHelper.GetHtml(httpItem);

                if (httpResult.StatusCode == HttpStatusCode.OK)
                {
                    // A page that asks for a fresh login gives an empty string instead of HTML.
                    if (CommonHelper.CheckRelogin(httpResult.Html))
                    {
                        return string.Empty;
                    }
                    else if (httpResult.Html.Contains("<title>请输入验证码</title>"))
                    {
                        LogHelper.Write(this.GetType().ToString(), string.Format("函数 GetAdliveRanking 发送Http请求次数过多，需输入验证码。"));
                        // With the notifier enabled, a true result from Invoke ends the call with
                        // an empty string; any other result falls through, and the
                        // verification-code page's own HTML is returned.
                        if (EnableNotifier)
                        {
                            object res = Notifier.Invoke(null);
                            if (res != null && (bool)res == true)
                            {
                                return string.Empty;
                            }
                        }
                        else
                        {
                            Notifier.InvokeCheckCode(NotifierCallbackParam);
                            return "checkcode";
                        }
                    }

                    return httpResult.Html;
                }
                else
                {
                    // A non-OK status is logged and mapped to the same empty string as empty input
                    // and relogin pages, so callers can't tell these cases apart by the result.
                    LogHelper.Write(this.GetType().ToString(), string.Format("函数 GetAdliveRanking 发送Http请求状态异常，HttpStatusCode：{0}", httpResult.StatusCode));
                    return string.Empty;
                }
            }
        }


        #endregion

        #region Common Method Define

        /// <summary>
        /// Every request uses GET with the token's cookie, a fixed Host header and the same two
        /// Accept headers; the caller fills in the URL afterwards.
        /// </summary>
        private HttpItem GetItem(LoginItem item)
        {
            HttpItem httpItem = new HttpItem()
            {
                Method = "GET",
                Cookie = item.Cookie,
                Host = "xuri.p4p.sogou.com",
                PostDataType = PostDataType.String
            };
            httpItem.Header.Add("Accept-Encoding", "gzip, deflate");
            httpItem.Header.Add("Accept-Language", "zh-cn,zh;q=0.8,en-us;q=0.5,en;q=0.3");

            return httpItem;

        }

        private bool CheckToken()
        {
            // Only a null token or a Cookie equal to the empty string fails; a null Cookie passes
            // this comparison.
            if (Token == null || Token.Cookie == string.Empty)
            {
                LogHelper.Write(this.GetType().ToString(), string.Format("Http 请求的Cookie 为空"));
                return false;
            }
            return true;
        }
        #endregion

    }
}
