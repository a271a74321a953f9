/*
 * Logs in to the auth.p4p.sogou.com service over HTTP and then records the account in the local
 * database. GetSogouLoginPage must run first: it keeps the response's Date header and cookies.
 * GetCodePage turns that date into a captcha URL and shows the returned image in the PictureEdit.
 * GetLoginCookie escapes the password, posts the form through PostData, and follows the redirect
 * in GetTicketUrl; its boxed bool result goes to the InitDatabaseDataHttp callback. That callback
 * reads account JSON into dt_UserInfo and, for an unstored login name, scrapes the company site
 * through a three-request redirect chain before saving. All steps share m_httpItem and the cookie
 * fields, so they must run in this order on one instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.IO;
using System.Net.Sockets;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Web;
using HtmlAgilityPack;
using TelteTor.Entity;
using TelteTor.Database;
using TelteTor.DataAccess;
using TelteTor.Login;
using DevExpress.XtraEditors;
using TelteTor.Helper;
using System.Net.Cache;

namespace TelteTor.Business.Http
{
    /// <summary>
    /// 发送登录信息的http连接复制出来的socket.cs
    /// </summary>
    public class SyncSendLoginMessage : BaseDatabase
    {
        //委托事件－输出当前Socket状态
        public delegate void ReadHttpSocketLogproBar(object obj);
        /// <summary>
        /// Parameterless delegate that GetCodePage hands to the control's Invoke, so the captcha
        /// image is set on the thread that owns the PictureEdit.
        /// </summary>
        private delegate void CrossThreadOperationControl();
        //登录结束传递登录状态
        public event ReadHttpSocketLogproBar OnReadEndLogin;
        //登录过程进度条
        public event ReadHttpSocketLogproBar OnReadHttpLogproBar;
        /// <summary>
        /// Connection string that InitDatabaseDataHttp passes to DBHelper.HasLoginName and
        /// DBHelper.NewAccount.
        /// </summary>
        public string ConString
        {
            get { return _conString; }
            set { _conString = value; }
        }
        private string _conString = string.Empty;
        /// <summary>
        /// One helper serves every request, and each request method overwrites m_httpItem, so two
        /// requests on one instance must not run at the same time.
        /// </summary>
        private HttpHelper m_httpHelper = new HttpHelper();
        private HttpItem m_httpItem;
        /// <summary>
        /// Starts as the login page's cookies and is replaced by GetTicketUrl once the ticket URL
        /// answers; GetLoginCookie copies it into logItem.Cookie, and the first redirect step reads
        /// xuri_sid from it.
        /// </summary>
        public string m_cookie = "";
        /// <summary>
        /// Raw Date header of the login page; GetCodePage and GetLoginCookie both parse it into a
        /// millisecond timestamp.
        /// </summary>
        private string m_dateServer = "";
        private CookieContainer cookie = new CookieContainer();
        /// <summary>
        /// Millisecond timestamp from the server date, set on each GetLoginCookie call.
        /// </summary>
        public string strTimes = "";
        /// <summary>
        /// Five-digit random number used inside the generated lt form field.
        /// </summary>
        private string tmpnums = "";
        /// <summary>
        /// Cut from the cookies of a successful login POST by PostData, then copied into
        /// logItem.Castgc.
        /// </summary>
        private string sCASTGC = "";
        private PictureEdit picControl;
        public LoginItem logItem;
        /// <summary>
        /// Location header of the successful login POST; GetTicketUrl requests this address.
        /// </summary>
        private string sLoginTicketUrl = "";
        public System.Data.DataTable dt_UserInfo;
        /// <summary>
        /// Set from the accountId column of the first user-info row by GetUserInfo.
        /// </summary>
        public int accountid = 0;
        /// <summary>
        /// Cookies of the first login-page response, never replaced; they go with the captcha
        /// request, and the first and third redirect steps take JSESSIONID from them.
        /// </summary>
        private string sOricook = "";
        /// <summary>
        /// Cookies from the first redirect step; the second and third steps take
        /// xuri-p4p-commission from them.
        /// </summary>
        private string tempcookieA = "";
        /// <summary>
        /// Set by GetTicketUrl and then overwritten by the second redirect step; the third step
        /// reads agentp4p_sid from it.
        /// </summary>
        private string tempcookieB = "";
        /// <summary>
        /// Random 0 to 999 drawn in the first redirect step and reused in saga_id by the later
        /// steps; 0 makes those steps leave saga_id out.
        /// </summary>
        private int domValues = 0;
        /// <summary>
        /// Only stores the control that will display captcha images; no request is sent here.
        /// </summary>
        public SyncSendLoginMessage(PictureEdit _picControl)
        {
            picControl = _picControl;
        }
        /// <summary>
        /// The argument is ignored. The signature fits a thread-pool work item, and the boxed
        /// HttpStatusCode is the result.
        /// </summary>
        public Object GetCodePage(object obj)
        {
            // Stays NotFound when the server answers OK but no bytes arrive, because only the UI
            // delegate switches it to OK.
            System.Net.HttpStatusCode httpCode = System.Net.HttpStatusCode.NotFound;

            #region 使用当前系统时间生成验证码
            // Convert.ToDateTime reads the GMT header as local time, and ToUniversalTime turns it
            // back into UTC before it is measured from the epoch; an empty m_dateServer (login
            // page not fetched yet) makes the parse throw FormatException.
            DateTime dtserver = System.Convert.ToDateTime(m_dateServer).ToUniversalTime();
            DateTime utc_base = new DateTime(1970, 1, 1);
            TimeSpan current = dtserver.Subtract(utc_base);
            // Whole milliseconds since the epoch: a time 1.5 seconds after the epoch gives "1500".
            string time = System.Convert.ToInt64(current.TotalMilliseconds).ToString();
            string newurl = "https://auth.p4p.sogou.com/validateCode/";
            // The same timestamp is used as the path segment and as the nonce query value.
            newurl += time;
            newurl += "?code=checkcode&nonce=";
            newurl += time;

            // Sending sOricook ties the captcha to the session the login page opened;
            // ResultType.Byte makes the body arrive as raw bytes for Image.FromStream.
            m_httpItem = new HttpItem()
            {
                URL = newurl,
                Method = "GET",
                Cookie = sOricook,
                ContentType = "image/png,image/*;q=0.8,*/*;q=0.5",
                Referer = "https://auth.p4p.sogou.com/login?service=http%3A%2F%2Fxuri.p4p.sogou.com%2F%2Fjsp%2Fwelcome.jsp",
                Host = "auth.p4p.sogou.com",
                ResultType = ResultType.Byte
            };
            m_httpItem.Header.Add("Accept-Encoding", "gzip, deflate");
            m_httpItem.Header.Add("Accept-Language", "zh-cn,zh;q=0.8,en-us;q=0.5,en;q=0.3");


            HttpResult httpResult = m_httpHelper.GetHtml(m_httpItem);
            
            if (httpResult.StatusCode == HttpStatusCode.OK)
            {
                // The closure writes httpCode. Invoke waits until the delegate has finished, so
                // the value is set before the return statement reads it.
                CrossThreadOperationControl ctoc = new CrossThreadOperationControl(() =>
                {
                    if (httpResult.ResultByte != null)
                    {
                        int streamLength = httpResult.ResultByte.Length;
                        // The bytes are copied into a fresh array, and the stream over them stays
                        // open, since a GDI+ image loaded from a stream needs that stream for its
                        // whole lifetime.
                        byte[] delegateBytes = new byte[streamLength];
                        Buffer.BlockCopy(httpResult.ResultByte, 0, delegateBytes, 0, streamLength);
                        Stream image = new MemoryStream(delegateBytes);
                        Image system_img = Image.FromStream(image);
                        picControl.Image = system_img;
                        picControl.Refresh();
                        httpCode = System.Net.HttpStatusCode.OK;
                    }
                });

                // Blocks the calling worker thread until the UI thread has run the delegate.
                picControl.Invoke(ctoc);
            }
            else
            {
                httpCode = System.Net.HttpStatusCode.NotFound;
            }

            return httpCode;
            #endregion
        }

        /// <summary>
        /// Completion callback for the captcha work item; it does nothing, because GetCodePage has
        /// already set the image.
        /// </summary>
        public void GetCodePageEnd(SmartThreadPool.IWorkItemResult wir)
        {
        }


        /// <summary>
        /// Fetches the login page only to capture its Date header and cookies, which every later
        /// step depends on; it returns HttpStatusCode.OK in every case.
        /// </summary>
        public HttpStatusCode GetSogouLoginPage()
        {
            m_httpItem = new HttpItem()
            {
                URL = "https://auth.p4p.sogou.com/login?service=http%3A%2F%2Fxuri.p4p.sogou.com%2F%2Fjsp%2Fwelcome.jsp",
                Method = "GET",
                Accept = "text/html,application/xhtml+xml,application/xml;q=0.9,*/*;q=0.8",
                Host = "auth.p4p.sogou.com"
            };
            m_httpItem.Header.Add("Accept-Encoding", "gzip, deflate");
            m_httpItem.Header.Add("Accept-Language", "zh-cn,zh;q=0.8,en-us;q=0.5,en;q=0.3");
            HttpResult result = m_httpHelper.GetHtml(m_httpItem);
            // If the header is missing, m_dateServer gets whatever the header indexer returns, and
            // the later timestamp parses depend on it.
            m_dateServer = result.Header["Date"];
            m_cookie = result.Cookie;
            // Unlike m_cookie, this copy is never replaced, so later steps can still reach the
            // original JSESSIONID.
            sOricook = result.Cookie;
            return HttpStatusCode.OK;
        }
        /// <summary>
        /// logItem must be set before this runs. Its password is escaped for the form body only.
        /// </summary>
        public Object GetLoginCookie(object obj)
        {
            if (OnReadHttpLogproBar != null)
            {
                OnReadHttpLogproBar("开始验证搜狗账号");
            }
            // '%' must be escaped before '+' and '&'. Otherwise the '%' in the inserted "%2B" and
            // "%26" would become "%252B" and "%2526". Example: "a+b%" becomes "a%2Bb%25".
            // UrlPathEncode in quoteParas leaves these three characters as they are, so without
            // this step they would split or change the form body. The escaped form is only for
            // the body: the password as typed is put back below, for InitDatabaseDataHttp to store
            // and for the next login (or re-login) to escape once again.
            string typedPwd = logItem.LoginPwd;
            if (logItem.LoginPwd.Contains("%"))
            {
                string sTemp = "";
                // Splitting and rejoining replaces every separator: "x%" splits into "x" and "",
                // which gives "x%25"; the last piece gets no suffix.
                string[] strSrr = logItem.LoginPwd.Split('%');
                for (int i = 0; i < strSrr.Count(); i++)
                {
                    if (i != strSrr.Count() - 1)
                    {
                        sTemp = sTemp + strSrr[i] + "%25";
                    }
                    else
                    {
                        sTemp += strSrr[i];
                    }
                }
                logItem.LoginPwd = sTemp;
            }
            if (logItem.LoginPwd.Contains("+"))
            {
                string sTemp = "";
                string[] strSrr = logItem.LoginPwd.Split('+');
                for (int i = 0; i < strSrr.Count(); i++)
                {
                    if (i != strSrr.Count() - 1)
                    {
                        sTemp = sTemp + strSrr[i] + "%2B";
                    }
                    else
                    {
                        sTemp += strSrr[i];
                    }
                }
                logItem.LoginPwd = sTemp;
            }
            if (logItem.LoginPwd.Contains("&"))
            {
                string sTemp = "";
                string[] strSrr = logItem.LoginPwd.Split('&');
                for (int i = 0; i < strSrr.Count(); i++)
                {
                    if (i != strSrr.Count() - 1)
                    {
                        sTemp = sTemp + strSrr[i] + "%26";
                    }
                    else
                    {
                        sTemp += strSrr[i];
                    }
                }
                logItem.LoginPwd = sTemp;
            }
            #region 构造登录表单信息 默认写死到了Form参数上
            Dictionary<string, string> keys = new Dictionary<string, string>();
            // Keys are added as-is; quoteParas leaves keys unencoded and encodes only the values.
            keys.Add("username", logItem.LoginName);
            keys.Add("password", logItem.LoginPwd);
            keys.Add("validateCode", logItem.IdentyCode);
            keys.Add("_eventId", "submit");
            Random ran = new Random();
            // The upper bound is exclusive, so the number is always five digits, from 10000 to
            // 99999.
            int randKey = ran.Next(10000, 100000);//和javascript一样产生随机数
            tmpnums = randKey.ToString();//记录的登录时随机产生的数字
            string t = randKey.ToString();
            // A GUID without hyphens has 32 hex characters; the first 30 are kept, giving an lt
            // such as "LT-12345-" followed by 30 hex digits.
            string n = System.Guid.NewGuid().ToString().Replace("-", "").Substring(0, 30);
            string sLT = "LT-" + t + "-" + n;
            keys.Add("lt", sLT);
            keys.Add("execution", "e1s1");
            //生成FormPostData
            string postData = quoteParas(keys);
            logItem.LoginPwd = typedPwd;
            #endregion
            #region 使用服务器时间生成时间戳
            // Same server-date timestamp as in GetCodePage, stored in strTimes.
            DateTime dtserver = System.Convert.ToDateTime(m_dateServer).ToUniversalTime();
            DateTime utc_base = new DateTime(1970, 1, 1);
            TimeSpan current = dtserver.Subtract(utc_base);
            string id = System.Convert.ToInt64(current.TotalMilliseconds).ToString();
            strTimes = id;
            #endregion
            string retUri = @"https://auth.p4p.sogou.com/login?service=http%3A%2F%2Fxuri.p4p.sogou.com%2F%2Fjsp%2Fwelcome.jsp";
            //发送登录验证信息
            bool result = PostData(postData, retUri, cookie); 
            if (!result)
            {
                if (OnReadHttpLogproBar != null)
                {
                    OnReadHttpLogproBar("验证搜狗账号失败");
                }
                //获取验证码
                GetCodePage(null);
                return false;
            }
            //获取登录信息认证地址并赋值给sLoginTicketUrl
            bool flag = GetTicketUrl();
            if (!flag)
            {
                if (OnReadHttpLogproBar != null)
                {
                    OnReadHttpLogproBar("验证搜狗账号失败");
                }
                return false;
            }
            if (OnReadHttpLogproBar != null)
            {
                OnReadHttpLogproBar("验证搜狗账号成功");
            }
            // GetUserInfo sends logItem.Cookie, so this copy must happen before
            // InitDatabaseDataHttp runs.
            logItem.Cookie = m_cookie;
            logItem.OriCookie = sOricook;
            logItem.Castgc = sCASTGC;            
            return true;
        }

        /// <summary>
        /// 对post数据进行URLEncode
        /// </summary>
        /// <param name="paras"></param>
        /// <returns></returns>
        public string quoteParas(Dictionary<string, string> paras)
        {
            string paras_quoted = "";
            bool is1stParas = true;
            string para_value = "";
            foreach (string para in paras.Keys)
            {
                if (!paras.TryGetValue(para, out para_value))
                {
                    break;
                }
                if (is1stParas)
                {
                    is1stParas = false;
                    paras_quoted += para + "=" + HttpUtility.UrlPathEncode(para_value);//url编码
                }
                else
                {
                    paras_quoted += "&" + para + "=" + HttpUtility.UrlPathEncode(para_value);
                }
            }

            return paras_quoted;
        }
        /// <summary>
        /// 发送Post数据
        /// </summary>
        /// <param name="postData">视图state参数和account参数，是url编码之后的字符串</param>
        /// <param name="postUrl">登录地址</param>
        /// <param name="cookie">Session</param>
        /// <returns></returns>
        public bool PostData(string postData, string postUrl, CookieContainer cookie)
        {
            try
            {
                ArrayList bytesList = new ArrayList();
                ASCIIEncoding encoding = new ASCIIEncoding();
                byte[] data = encoding.GetBytes(postData);
                m_httpItem = new HttpItem()
                {
                    URL = postUrl,
                    Method = "POST",
                    Cookie = m_cookie,
                    ContentType = "application/x-www-form-urlencoded",
                    Host = "auth.p4p.sogou.com",
                    Accept = "application/x-shockwave-flash, image/gif, image/jpeg, image/pjpeg, image/pjpeg, application/msword, application/vnd.ms-excel, application/vnd.ms-powerpoint, application/x-ms-application, application/x-ms-xbap, application/vnd.ms-xpsdocument, application/xaml+xml, */*",
                    KeepAlive = true,
                    UserAgent = "Mozilla/5.0 (Windows NT 6.1) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/31.0.1650.63 Safari/537.36 SE 2.X MetaSr 1.0",
                    Postdata = postData
                };
                m_httpItem.Header.Add("Accept-Encoding", "gzip, deflate");
                m_httpItem.Header.Add("Accept-Language", "zh-cn,zh;q=0.8,en-us;q=0.5,en;q=0.3");
                string html = string.Empty;
                HttpResult httpResult = m_httpHelper.GetHtml(m_httpItem);
                // Success is only a 302 redirect; any other status, a 200 included, returns false.
                if (httpResult.StatusCode == HttpStatusCode.Found)
                {
                    string cookies = httpResult.Cookie;
                    if (cookies == null)
                    {
                        return false;
                    }
                    bool isCookie = cookies.Contains("xuri_sid");
                    string sTemp = cookies;
                    // Worked example: for cookies "CASTGC=TGT-1-eunomia; x=y", iindex is 0 and
                    // iInt is 13. The cut keeps the first 20 characters, then drops the 7 of
                    // "CASTGC=", leaving "TGT-1-eunomia". If "eunomia" first appears before
                    // "CASTGC=", the second Substring throws.
                    int iindex = sTemp.IndexOf("CASTGC=");
                    if (iindex == -1)
                    {
                        return false;
                    }
                    int iInt = sTemp.IndexOf("eunomia");
                    if (iInt == -1)
                    {
                        return false;
                    }
                    string sTempint = sTemp.Substring(0, iInt + 7);
                    sCASTGC = sTempint.Substring(iindex + 7);
                    // The redirect target becomes the ticket URL that GetTicketUrl requests next.
                    string postcookie = httpResult.Header["Location"];
                    sLoginTicketUrl = postcookie;
                    return true;
                }
                else
                {
                    return false;
                }     
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }
        /// <summary>
        /// 再次发送请求并获取登录后Cookie信息
        /// </summary>
        public bool GetTicketUrl()
        {
            try
            {
                ASCIIEncoding encoding = new ASCIIEncoding();

                m_httpItem = new HttpItem()
                {
                    URL = sLoginTicketUrl,
                    Method = "Get",
                    Cookie = m_cookie,
                    Host = "xuri.p4p.sogou.com",
                    Accept = "text/html,application/xhtml+xml,application/xml;q=0.9,*/*;q=0.8",
                    UserAgent = "Mozilla/5.0 (Windows NT 6.1) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/31.0.1650.63 Safari/537.36 SE 2.X MetaSr 1.0"
                };
                m_httpItem.Header.Add("Accept-Encoding", "zh-cn,zh;q=0.8,en-us;q=0.5,en;q=0.3");
                m_httpItem.Header.Add("Accept-Language", "gzip, deflate");
                string html = string.Empty;
                HttpResult httpResult = m_httpHelper.GetHtml(m_httpItem);
                if (httpResult.StatusCode == HttpStatusCode.OK)
                {
                    // With no cookies in the reply, m_cookie keeps the login-page cookies.
                    if (httpResult.Cookie != null)
                    {
                        tempcookieB = httpResult.Cookie;
                        m_cookie = tempcookieB;
                    }
                    return true;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取初始化信息以及账户余额 POST
        /// </summary>
        /// <param name="wir"></param>
        public void InitDatabaseDataHttp(SmartThreadPool.IWorkItemResult wir)
        {
            bool ret = (bool)wir.Result;
            if (!ret)
            {
                if (OnReadEndLogin != null)
                {
                    OnReadEndLogin(false);
                }
                return;
            }
            if (OnReadHttpLogproBar != null)
            {
                OnReadHttpLogproBar("开始入库");
            }
            SG_ACCOUNT account = new SG_ACCOUNT();
            // Fills dt_UserInfo and accountid from the account index page. The t query value comes
            // from CommonHelper.GetCurrentTime.
            GetUserInfo(string.Format(@"http://xuri.p4p.sogou.com/accountindex/initAccIndexPage.action?t={0}", CommonHelper.GetCurrentTime(TelteTor.Helper.CommonHelper.TimeType.Long)));

            if (dt_UserInfo != null && dt_UserInfo.Rows.Count != 0)
            {
                // Left unset when no user-info row came back.
                account.AccountID = long.Parse(dt_UserInfo.Rows[0]["accountId"].ToString());
            }
            account.LoginName = logItem.LoginName;
            // The password as typed, because GetLoginCookie put back the unescaped value after
            // building the form.
            account.LoginPwd = logItem.LoginPwd;
            // Only a login name not yet stored causes the site scrape and the insert; a known name
            // goes straight to the last-login update.
            if (!DBHelper.HasLoginName(account.LoginName, ConString))
            {
                try
                {
                    // Redirect chain: step one returns the Location of its 302 (or ""), step two
                    // requests that and returns its own Location, and the final step returns that
                    // page's HTML.
                    string siet = GetUserInfoSetpOne(@"http://xuri.p4p.sogou.com/index/p4pAccountManage.action?http_request_head_menu_param=12");
                    string UserInfo = GetUserInfoSetpTwo(siet);
                    string dore = GetUserInfoFinsh(UserInfo);
                    // Takes the text between the two labels; if either is missing, IndexOf gives
                    // -1 and Substring throws, the catch rethrows, and the account is neither
                    // inserted nor reported.
                    int i = dore.IndexOf("<dd>公司网址");
                    int j = dore.IndexOf("<dd>ICP备案号");
                    string sChild = dore.Substring(i, j - i);
                    sChild = sChild.Replace("公司网址  ：", "").Replace("\r", "").Replace("\n", "").Replace("\t", "").Replace("<dd>", "").Replace("</dd>", "").Trim();
                    int z = sChild.IndexOf("target=\"_blank\"");
                    int one = sChild.IndexOf("</a>");
                    if (z > 0 && one > 0)
                    {
                        sChild = sChild.Substring(z + 16, one - z - 16).Trim();
                        sChild = sChild.Substring(7, sChild.Length - 8);
                        account.Domains = sChild;
                    }
                    else
                    {
                        int zz = sChild.IndexOf(":");
                        if (zz > 0)
                        {
                            string sTt = sChild.Substring(zz + 1, sChild.Length - zz - 1);
                            account.Domains = sTt;
                        }
                        else
                        {
                            account.Domains = sChild;
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw (ex);
                }
                DBHelper.NewAccount(ConString, account);
            }
            try
            {
                // Failures here are only logged, so the login is still reported as successful
                // below.
                LoginFormOpt loginopt = new LoginFormOpt();
                loginopt.UpdateLastLoginInfo(logItem.LoginName.ToString(), logItem.LoginPwd.ToString(), account.AccountID, logItem.LoginToten);
                logItem.WebLinkPath = loginopt.GetDomainsByLoginName(logItem.LoginName.ToString());
            }
            catch (Exception ex)
            {
                TelteTor.Helper.LogHelper.Write("Exception", ex.ToString());
            }
            if (OnReadHttpLogproBar != null)
            {
                OnReadHttpLogproBar("入库成功");
            }
            //登录并初始化数据成功后，返回true 操作线程退出 
            if (OnReadEndLogin != null)
            {
                OnReadEndLogin(true);
            }
        }


        /// <summary>
        /// 获取账户信息
        /// </summary>
        public bool GetUserInfo(string postUrl)
        {
            try
            {
                ASCIIEncoding encoding = new ASCIIEncoding();
                m_httpItem = new HttpItem()
                {
                    URL = postUrl,
                    Method = "Get",
                    Cookie = logItem.Cookie,
                    ContentType = "application/x-www-form-urlencoded",
                    Host = "xuri.p4p.sogou.com",
                    ResultType = ResultType.Byte,
                    Accept = "application/x-shockwave-flash, image/gif, image/jpeg, image/pjpeg, image/pjpeg, application/msword, application/vnd.ms-excel, application/vnd.ms-powerpoint, application/x-ms-application, application/x-ms-xbap, application/vnd.ms-xpsdocument, application/xaml+xml, */*",
                    KeepAlive = true,
                    UserAgent = "Mozilla/5.0 (Windows NT 6.1) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/31.0.1650.63 Safari/537.36 SE 2.X MetaSr 1.0",
                    Allowautoredirect = true
                };
                m_httpItem.Header.Add("Accept-Encoding", "gzip, deflate");
                m_httpItem.Header.Add("Accept-Language", "zh-cn,zh;q=0.8,en-us;q=0.5,en;q=0.3");
                string html = string.Empty;
                HttpResult httpResult = m_httpHelper.GetHtml(m_httpItem);
                if (httpResult.StatusCode == HttpStatusCode.OK)
                {
                    string content = httpResult.Html;
                    // The slice starts two characters before the first accountBalRemain and ends
                    // two characters before the first accNoticeDto; GetTransformData needs it to
                    // deserialize as a JSON object. If either name is missing, an index becomes -3
                    // and Substring throws.
                    int ib = content.IndexOf(@"accountBalRemain") - 2;
                    int ia = content.IndexOf(@"accNoticeDto") - 2;
                    content = content.Substring(ib, ia - ib);
                    DataTable dt = new DataTable();
                    GetTransformData(content, out dt);//传递值
                    dt_UserInfo = dt;
                    // Throws if accountId is missing or does not fit an Int32.
                    accountid = System.Convert.ToInt32(dt.Rows[0]["accountId"].ToString());
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
                //写异常日志
                throw (ex);
            }
        }
        //获取账户信息
        string GetUserInfoSetpOne(string postUrl)
        {
            string html = "";
            try
            {
                ASCIIEncoding encoding = new ASCIIEncoding();
                string tempcookie = GetAccountCookie("firstSetp");
                m_httpItem = new HttpItem()
                {
                    URL = postUrl,
                    Method = "Get",
                    Cookie = tempcookie,
                    Referer = @"http://xuri.p4p.sogou.com/index/init.action?http_request_head_menu_param=0",
                    Host = "xuri.p4p.sogou.com",
                    Accept = "text/html,application/xhtml+xml,application/xml;q=0.9,*/*;q=0.8",
                    UserAgent = "Mozilla/5.0 (Windows NT 6.1) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/31.0.1650.63 Safari/537.36 SE 2.X MetaSr 1.0"
                };
                m_httpItem.Header.Add("Accept-Encoding", "zh-cn,zh;q=0.8,en-us;q=0.5,en;q=0.3");
                m_httpItem.Header.Add("Accept-Language", "gzip, deflate");
                HttpResult httpResult = m_httpHelper.GetHtml(m_httpItem);
                //获取账户初始化信息
                if (httpResult.StatusCode == HttpStatusCode.Found)
                {
                    tempcookieA = httpResult.Cookie;
                    string siet = httpResult.Header["Location"];
                    html = siet;
                    return html;
                }
                else
                {
                    return html;
                }
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
                throw (ex);
            }
        }
        /// <summary>
        /// Second step. The Host header is p4p.sogou.com, and a 302 overwrites the tempcookieB that
        /// GetTicketUrl set.
        /// </summary>
        string GetUserInfoSetpTwo(string postUrl)
        {
            string html = "";
            try
            {
                ASCIIEncoding encoding = new ASCIIEncoding();
                string tempcookie = GetAccountCookie("secondSetp");
                m_httpItem = new HttpItem()
                {
                    URL = postUrl,
                    Method = "Get",
                    Cookie = tempcookie,
                    Referer = @"http://xuri.p4p.sogou.com/index/init.action?http_request_head_menu_param=0",
                    Host = "p4p.sogou.com",
                    Accept = "text/html,application/xhtml+xml,application/xml;q=0.9,*/*;q=0.8",
                    UserAgent = "Mozilla/5.0 (Windows NT 6.1) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/31.0.1650.63 Safari/537.36 SE 2.X MetaSr 1.0"
                };
                m_httpItem.Header.Add("Accept-Encoding", "gzip, deflate");
                m_httpItem.Header.Add("Accept-Language", "zh-cn,zh;q=0.8,en-us;q=0.5,en;q=0.3");
                HttpResult httpResult = m_httpHelper.GetHtml(m_httpItem);
                //获取账户初始化信息
                if (httpResult.StatusCode == HttpStatusCode.Found)
                {
                    tempcookieB = httpResult.Cookie;
                    string siet = httpResult.Header["Location"];
                    html = siet;
                    return html;
                }
                else
                {
                    return html;
                }
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
                throw (ex);
            }
        }
        /// <summary>
        /// Final step: returns the page HTML on 200 and "" otherwise. An empty result makes the
        /// label search in InitDatabaseDataHttp throw.
        /// </summary>
        string GetUserInfoFinsh(string postUrl)
        {
            try
            {
                string html = "";
                ASCIIEncoding encoding = new ASCIIEncoding();
                string tempcookie = GetAccountCookie("thirdSetp");
                m_httpItem = new HttpItem()
                {
                    URL = postUrl,
                    Method = "Get",
                    Cookie = tempcookie,
                    Referer = @"http://xuri.p4p.sogou.com/index/init.action?http_request_head_menu_param=0",
                    Host = "p4p.sogou.com",
                    Accept = "text/html,application/xhtml+xml,application/xml;q=0.9,*/*;q=0.8",
                    UserAgent = "Mozilla/5.0 (Windows NT 6.1) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/31.0.1650.63 Safari/537.36 SE 2.X MetaSr 1.0"
                };
                m_httpItem.Header.Add("Accept-Encoding", "gzip, deflate");
                m_httpItem.Header.Add("Accept-Language", "zh-cn,zh;q=0.8,en-us;q=0.5,en;q=0.3");
                HttpResult httpResult = m_httpHelper.GetHtml(m_httpItem);
                //获取账户初始化信息
                if (httpResult.StatusCode == HttpStatusCode.OK)
                {
                    html = httpResult.Html;
                    return html;
                }
                else
                {
                    return html;
                }
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
                throw (ex);
            }
        }
        /// <summary>
        /// Builds a Cookie header for one redirect step by picking named cookies out of earlier
        /// replies and adding a timestamp cookie. Any type other than the three step names gives
        /// "".
        /// </summary>
        string GetAccountCookie(string type)
        {
            string strCookies = "";
            if (type == "firstSetp")
            {
                List<CookieItem> coo = HttpCookieHelper.GetCookieList(m_cookie);
                List<CookieItem> oricookie = HttpCookieHelper.GetCookieList(sOricook);
                foreach (CookieItem item in coo)
                {
                    if (item.Key == "xuri_sid")
                    {
                        string cook = HttpCookieHelper.CookieFormat(item.Key, item.Value);
                        strCookies += cook;
                        // Only the first cookie with the wanted name is kept.
                        break;
                    }
                }
                foreach (CookieItem item in oricookie)
                {
                    if (item.Key == "JSESSIONID")
                    {
                        string cook = HttpCookieHelper.CookieFormat(item.Key, item.Value);
                        strCookies += cook;
                        break;
                    }
                }
                // Uses the local clock, not the server Date header used at login.
                DateTime dtserver = DateTime.Now.ToUniversalTime();
                DateTime utc_base = new DateTime(1970, 1, 1);
                TimeSpan current = dtserver.Subtract(utc_base);
                string dt_string = System.Convert.ToInt64(current.TotalMilliseconds).ToString();

                string sealeCookie1 = HttpCookieHelper.CookieFormat("sgsa_vt_110783_113731", dt_string);
                strCookies += sealeCookie1;

                Random rad = new Random();
                int rnum = rad.Next(1000);
                domValues = rnum;

                // saga_id is appended without CookieFormat: a timestamp "1500" with rnum 42 gives
                // "saga_id=sogou.com|150042".
                strCookies += "saga_id=";
                strCookies += "sogou.com|";
                strCookies += dt_string;
                strCookies += rnum.ToString();
            }
            else if (type == "secondSetp")
            {
                List<CookieItem> coo = HttpCookieHelper.GetCookieList(tempcookieA);
                foreach (CookieItem item in coo)
                {
                    if (item.Key == "xuri-p4p-commission")
                    {
                        string cook = HttpCookieHelper.CookieFormat(item.Key, item.Value);
                        strCookies += cook;
                        break;
                    }
                }
                DateTime dtserver = DateTime.Now.ToUniversalTime();
                DateTime utc_base = new DateTime(1970, 1, 1);
                TimeSpan current = dtserver.Subtract(utc_base);
                string dt_string = System.Convert.ToInt64(current.TotalMilliseconds).ToString();
                string sealeCookie1 = HttpCookieHelper.CookieFormat("sgsa_vt_110783_113731", dt_string);
                strCookies += sealeCookie1;
                // Skipped when domValues is 0: when step one has not run, or it drew 0.
                if (domValues != 0)
                {
                    strCookies += "saga_id=";
                    strCookies += "sogou.com|";
                    strCookies += dt_string;
                    strCookies += domValues.ToString();
                }
            }
            else if (type == "thirdSetp")
            {
                List<CookieItem> coo = HttpCookieHelper.GetCookieList(tempcookieA);
                foreach (CookieItem item in coo)
                {
                    if (item.Key == "xuri-p4p-commission")
                    {
                        string cook = HttpCookieHelper.CookieFormat(item.Key, item.Value);
                        strCookies += cook;
                        break;
                    }
                }
                // tempcookieB here holds the cookies of the second step, because that step
                // overwrote the value GetTicketUrl stored.
                List<CookieItem> cooone = HttpCookieHelper.GetCookieList(tempcookieB);
                foreach (CookieItem item in cooone)
                {
                    if (item.Key == "agentp4p_sid")
                    {
                        string cook = HttpCookieHelper.CookieFormat(item.Key, item.Value);
                        strCookies += cook;
                        break;
                    }
                }
                List<CookieItem> con = HttpCookieHelper.GetCookieList(sOricook);
                foreach (CookieItem item in con)
                {
                    if (item.Key == "JSESSIONID")
                    {
                        string cook = HttpCookieHelper.CookieFormat(item.Key, item.Value);
                        strCookies += cook;
                        break;
                    }
                }
                DateTime dtserver = DateTime.Now.ToUniversalTime();
                DateTime utc_base = new DateTime(1970, 1, 1);
                TimeSpan current = dtserver.Subtract(utc_base);
                string dt_string = System.Convert.ToInt64(current.TotalMilliseconds).ToString();
                string sealeCookie1 = HttpCookieHelper.CookieFormat("sgsa_vt_110783_113731", dt_string);
                strCookies += sealeCookie1;
                if (domValues != 0)
                {
                    strCookies += "saga_id=";
                    strCookies += "sogou.com|";
                    strCookies += dt_string;
                    strCookies += domValues.ToString();
                }
            }
            return strCookies;
        }
        /// <summary>
        /// 将Json格式信息转换为DataTable
        /// </summary>
        /// <param name="jsonText"></param>
        /// <param name="dt1"></param>
        void GetTransformData(string jsonText, out DataTable dt1)
        {
            try
            {
                var dt = new DataTable();
                DataTable dt_Info = new DataTable();
                System.Web.Script.Serialization.JavaScriptSerializer ser =
                    new System.Web.Script.Serialization.JavaScriptSerializer();
                Dictionary<string, object> ext =
                    (Dictionary<string, object>)ser.DeserializeObject(jsonText);
                //此处略去对目标obj1是否为Dictionary<string, object>类型的判断
                //我们期待建一个数据表头(hearding)现在只有字段名，且都为字符串类型
                foreach (string key in ext.Keys)
                {
                    dt.Columns.Add(key);
                }

                var valueItem = dt.NewRow();
                foreach (string key in ext.Keys)
                {
                    valueItem[key] = ext[key].ToString();
                }
                //返回值dt数据，只有一行，第一行
                dt.Rows.Add(valueItem);
                dt1 = dt;

            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
                throw (ex);
            }
        }
    }
}
