/*
 * Sends a batch edit of keywords (bid price, pause state or match type) to the remote
 * ad-management site, and on success writes the same rows back to the local database. The caller
 * sets Dt_info, uptype and taskIndex first. SogouQueryInterface builds and posts the request and
 * returns a bool, which SogouQueryFinishInterface later reads back from the work item result.
 * Session trouble is passed out through events: a remote-login or unauthorized page raises
 * OnReloginSocketVisory, and a verification-code demand on a price edit goes to
 * OnResetLossedCookie. OnFinshedUpdateData reports the final outcome.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using SmartThreadPool;
using TelteTor.Helper;
using System.Net;
using TelteTor.DataAccess;
using TelteTor.Entity;
using System.Web;
namespace TelteTor.Business
{   
    //修改关键词状态
    class SogouQueryUpdateKWAjaxInterface : AbstractSogouQueryInterface
    {
        #region 定义参数以及事件
        /// <summary>
        /// Raised by SogouQueryFinishInterface with the boxed bool outcome, on both the failure
        /// path and the success path.
        /// </summary>
        public event FinshedUpdateData OnFinshedUpdateData;
        public delegate void FinshedUpdateData(object obj);
        //定义重设cookies值事件
        public event ResetLossedCookie OnResetLossedCookie;
        /// <summary>
        /// The handler's return value becomes the request's result, so returning true makes a
        /// verification-code response count as a successful price edit.
        /// </summary>
        public delegate bool ResetLossedCookie(string uptype, DataTable dtinfo);
        public event ReloginSocketVisory OnReloginSocketVisory;
        public delegate void ReloginSocketVisory();

        private SmartThreadPool.SmartThreadPool m_threadPool;
        HttpHelper m_httpHelper = new HttpHelper();

        /// <summary>
        /// Rows to edit. Every row supplies an ID for the request and is written back to the
        /// database, but the new value itself is read from the first row only.
        /// </summary>
        private DataTable dt_info;
        public DataTable Dt_info
        {
            get { return dt_info; }
            set { dt_info = value; }
        }
        /// <summary>
        /// Picks both the posted fields and the endpoint. Only "price", "status" and "matchtype"
        /// are recognised.
        /// </summary>
        public string uptype = "";
        public string taskIndex = "";

        #endregion

        public SogouQueryUpdateKWAjaxInterface(SmartThreadPool.SmartThreadPool _m_threadPool)
        {
            m_threadPool = _m_threadPool;
        }

        /// <summary>
        /// Returns a boxed bool. Any exception, including an empty Dt_info reaching Rows[0], is
        /// caught and yields false.
        /// </summary>
        public override object SogouQueryInterface(object obj)
        {            
            Boolean res_Falg = false;
            try
            {
                Dictionary<string, string> postData = new Dictionary<string, string>();                
 
                //拼接修改参数
                string postDataStr = "";
                //遍历需要修改的关键词
                for (int i = 0; i < dt_info.Rows.Count; i++)
                {
                    // A Dictionary cannot hold the repeated "keyIdArr" key, so each ID is encoded
                    // alone and the dictionary is cleared. For example, IDs 5 and 7 give
                    // "keyIdArr=5&keyIdArr=7&".
                    string keyIDStr = dt_info.Rows[i]["ID"].ToString();
                    postData.Add("keyIdArr", keyIDStr);
                    postDataStr += quoteParas(postData) + "&";
                    postData.Clear();
                }

                if (uptype == "price")
                {
                    // Continuing the example with a price of 1.5, the final body is
                    // "keyIdArr=5&keyIdArr=7&cpcDto.maxPrice=1.5&cpcDto.isUseGprPrice=0".
                    string price = dt_info.Rows[0]["Price"].ToString();
                    postData.Add("cpcDto.maxPrice", price);
                    postData.Add("cpcDto.isUseGprPrice", "0");
                }

                if (uptype == "status")
                {
                    string status = "";
                    // StopSuccess maps to "1" (paused) and Normal maps to "0". Any other status
                    // leaves an empty value in cpcDto.ispause.
                    int key_status = Convert.ToInt32(dt_info.Rows[0]["Status"]);
                    if (key_status == (int)KeyWordStatus.StopSuccess)
                    {
                        status = "1";
                    }
                    else if (key_status == (int)KeyWordStatus.Normal)
                    {
                        status = "0";
                    }                       
                    postData.Add("checkStatus", "1");
                    postData.Add("searchinvalid", "0");
                    postData.Add("cpcDto.ispause", status);
                } 
                if (uptype == "matchtype")
                {
                    string matchtype = dt_info.Rows[0]["MatchMode"].ToString();
                    postData.Add("cpcDto.matchType", matchtype);
                }
                // The type-specific fields are appended last, after the trailing "&" left by the
                // ID loop, so the body has no stray separator.
                postDataStr += quoteParas(postData);

                
                string url = "";
                if (uptype == "price")
                {
                    url = "http://xuri.p4p.sogou.com/manage/modikeyprice.action?t=1";
                }
                else if (uptype == "status")
                {
                    url = "http://xuri.p4p.sogou.com/manage/modikeyispause.action?t=1";
                }
                else if (uptype == "matchtype")
                {
                    url = "http://xuri.p4p.sogou.com/manage/modikeymatch.action?t=1";
                }                
                HttpItem item = new HttpItem()
                {
                    URL = url,
                    Method = "POST",
                    Cookie = TokenItem.Cookie,
                    ContentType = "application/x-www-form-urlencoded;charset=utf-8",                    
                    Referer = "http://xuri.p4p.sogou.com/cpcadindex/init.action?http_request_head_menu_param=2,0",
                    Host = "xuri.p4p.sogou.com",                       
                    ResultType = ResultType.Byte,
                    Accept = "*/*",
                    KeepAlive = true,
                    UserAgent = "Mozilla/5.0 (Windows NT 6.1) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/31.0.1650.63 Safari/537.36 SE 2.X MetaSr 1.0",                                     
                    Postdata = postDataStr                      
                };               
                
                item.Header.Add("Accept-Encoding", "gzip, deflate");
                item.Header.Add("Accept-Language", "zh-cn,zh;q=0.8,en-us;q=0.5,en;q=0.3");
                // Together with the Referer and the session cookie from TokenItem, these headers
                // make the post look like the site's own in-page request.
                item.Header.Add("Sogou-Request-Type", "XMLHTTPRequest");              

                HttpResult result = m_httpHelper.GetHtml(item); 
                // A 200 can still carry a failure page, so the body is inspected before the edit
                // is counted as done.
                if (result.StatusCode == HttpStatusCode.OK)
                {

                    //远程登录账号检测
                    if (CommonHelper.CheckIsRelogin(result.Html) && OnReloginSocketVisory != null)
                    {
                        OnReloginSocketVisory();
                        return false;
                    }
                    //判断是否需要验证码
                    if (result.Html.Contains("\"isNeedCode\":true"))
                    {
                        /*判断是否是修改价格,如果修改的是价格就执行获取爆保价,其他状态修改失败并且重试。*/
                        if (uptype != "price")
                        {                            
                            res_Falg = false;
                            return res_Falg;
                        }

                        //false:开启客户端 重新登录设置  true :自动重做
                        bool reloginFlag = false;
                        // With no handler attached, the result stays false.
                        if (OnResetLossedCookie != null)//判断带输入验证码是否被侦听
                        {
                            reloginFlag = OnResetLossedCookie(uptype,dt_info);
                            res_Falg = reloginFlag;
                        }
                    }
                    else
                    {
                        res_Falg = true;
                    }
                }
                else if (result.StatusCode == HttpStatusCode.Unauthorized)//HttpWebResponse响应返回401
                {
                    string str0 = result.Html;
                    // The relogin only fires when the 401 body contains the expected marker text.
                    // Otherwise the result stays false.
                    if (str0.Contains("未经授权") && OnReloginSocketVisory != null)//加上判读条件，必须携带标准字符串再启动
                    {
                        OnReloginSocketVisory();
                        return false;                        
                    }
                }
                else
                {
                    res_Falg = false;
                }

            }
            catch
            {
                res_Falg = false;
            }
            return res_Falg;
        }

        /// <summary>
        /// The cast is sound because every return path of SogouQueryInterface yields a bool.
        /// </summary>
        public override void SogouQueryFinishInterface(IWorkItemResult wir )
        {
            bool FlagData = (bool)wir.Result;

            // On failure the database is left untouched and only the event fires.
            if (!FlagData)
            {                
                if(OnFinshedUpdateData != null)
                {
                    OnFinshedUpdateData(FlagData);
                }
                return;
            }
            //修改成功时回写本地数据库
            try
            {
                                
                List<SG_Keywords> lskw = new List<SG_Keywords>();

                // Every listed column must be present and convertible. A bad value throws and is
                // swallowed below, so no rows are written.
                for (int i = 0; i < dt_info.Rows.Count; i++)
                {                    
                    SG_Keywords sgk = new SG_Keywords();
                    sgk.Group_ID = Convert.ToInt32(dt_info.Rows[i]["Group_ID"]);
                    sgk.Words = dt_info.Rows[i]["Words"].ToString();
                    sgk.ID = Convert.ToInt32(dt_info.Rows[i]["ID"]);
                    sgk.MatchMode = Convert.ToInt32(dt_info.Rows[i]["MatchMode"]);
                    sgk.CanShow = Convert.ToInt32(dt_info.Rows[i]["CanShow"]);
                    sgk.Status = Convert.ToInt32(dt_info.Rows[i]["Status"]);
                    sgk.Quality = Convert.ToDouble(dt_info.Rows[i]["Quality"]);
                    sgk.URL = dt_info.Rows[i]["URL"].ToString();
                    sgk.Price = Convert.ToDouble(dt_info.Rows[i]["Price"]);
                    lskw.Add(sgk);
                    
                }
                string ConString = CommonHelper.GetDefaultConnString();
                // taskIndex is passed through to identify the task for this write.
                DBHelper.UpdateChkKeyWords(lskw,ConString, taskIndex);
            }
            catch
            {

            }

            // Also reached when the database write threw, so subscribers still receive true
            // whenever the remote edit succeeded.
            if (OnFinshedUpdateData != null)
            {
                OnFinshedUpdateData(FlagData);
            }
        }

        public bool GetCheckcode()
        {
            return true;
        }

        /// <summary>
        /// Joins the pairs as key=value separated by "&amp;" in dictionary enumeration order, and
        /// returns an empty string for an empty dictionary. Keys are not encoded.
        /// </summary>
        public string quoteParas(Dictionary<string, string> paras)
        {
            string quoteContent = "";
            bool firstFlag = true;
            string strKey = "";
            foreach (string key in paras.Keys)
            {

                if (!paras.TryGetValue(key, out strKey))
                    break;

                if (firstFlag)
                {
                    firstFlag = false;
                    // UrlPathEncode turns a space into "%20" rather than the form-style "+".
                    quoteContent = quoteContent + key + "=" + HttpUtility.UrlPathEncode(strKey);
                }
                else
                {
                    quoteContent = quoteContent + "&" + key + "=" + HttpUtility.UrlPathEncode(strKey);
                }
            }
            return quoteContent;
        }
    }
}
