/*
 * Copies an account's promotion plans and promotion groups from a remote web management service
 * into the local database, working on a thread pool. SyncData builds a POST request from the
 * token's cookie and queues Working, either on a per-token work group (for IsXML tokens) or
 * straight on the pool. Working reads the plan count, fetches plan lists 20 per page and stores
 * each page through DBHelper.NewPlan, making one extra request per plan for its mobile price rate.
 * It then calls UpdateGroupInfo, which pages through group lists into the shared list_group buffer
 * and writes it in batches through DBHelper.NewPromoteGroup. Progress goes out as text through
 * OnReadVisory, as "Plan"/"Group" through OnReadVisoryIsEnd, and through OnReloginSocketVisory
 * when a response looks like a login prompt. A non-empty SPlanIDList limits both paged plans and
 * paged groups to the listed plan IDs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TelteTor.Helper;
using System.Net;
using TelteTor.Entity;
using TelteTor.DataAccess;
using System.Data;
using SmartThreadPool;
using System.Web;
using TelteTor.Common;
using TelteTor.ServiceOperator;
using TelteTor.Login;
using System.Web.SessionState;
using System.Web.Script.Serialization;

namespace TelteTor.Business.Http
{
    /// <summary>
    /// Each instance is bound to one LoginItem for its lifetime, and its group methods share the
    /// list_group buffer, so one sync run uses the instance's state from start to end.
    /// </summary>
    public class SyncPlanDataAjax : IQueueable
    {
        /// <summary>
        /// 用于异步读取返回的消息
        /// </summary>
        /// <param name="messageType"></param>
        public delegate void ReadSocketVisory(object messageType);

        /// <summary>
        /// 读取SOCKET返回消息完成
        /// </summary>
        public event ReadSocketVisory OnReadVisory;

        /// <summary>
        /// 读取SOCKET返回消息完成 结束
        /// </summary>
        public event ReadSocketVisory OnReadVisoryIsEnd;

        /// <summary>
        /// 重新登录
        /// </summary>
        public delegate void ReloginSocketVisory();

        /// <summary>
        /// 重新登录
        /// </summary>
        public event ReloginSocketVisory OnReloginSocketVisory;

        /// <summary>
        /// Used only by GetGroupInfo; every other request goes through httpHelper.
        /// </summary>
        HttpHelper m_httpHelper = new HttpHelper();
        List<string> cpcgrpids = new List<string>();
        /// <summary>
        /// The token must be non-null here because IsXML is read at once; SyncData's null check
        /// does not reach this point.
        /// </summary>
        public SyncPlanDataAjax(SmartThreadPool.SmartThreadPool pool, LoginItem token)
        {
            httpHelper = new HttpHelper();
            Notifier = new SogouNotifier();
            Pool = pool;
            Token = token;
            if (Token.IsXML)
            {
                // WorkGroup is created only for IsXML tokens, and SyncData chooses the queue on
                // the same flag of the same private Token, so a null WorkGroup is never used.
                WorkGroup = Pool.CreateWorkItemsGroup(ThreadAlloc.GetInstance().GetSpeedStandard());
            }
        }

        /// <summary>
        /// Does nothing without a token; otherwise the single HttpItem built here is handed to
        /// Working, which rewrites its URL for every count and page request. The queued result is
        /// discarded, and WorkingCallback only logs exceptions.
        /// </summary>
        public void SyncData()
        {
            if (Token == null) return;
            HttpItem item = GetItem(Token);

            if (Token.IsXML)
            {
                // Queuing into the work group means the concurrency limit from GetSpeedStandard
                // applies, not just the pool's own limit.
                WorkGroup.QueueWorkItem(Working, item, WorkingCallback);
            }
            else
            {
                Pool.QueueWorkItem(Working, item, WorkingCallback);
            }
        }

        /// <summary>
        /// Read by GetItem, GetGroupItem, GetGroupInfo and GetMobilePriceRate for the session
        /// cookie.
        /// </summary>
        private LoginItem Token;
        private SmartThreadPool.SmartThreadPool Pool;
        private SmartThreadPool.IWorkItemsGroup WorkGroup;
        public SogouNotifier Notifier;
        private HttpHelper httpHelper;

        /// <summary>
        /// 需要同步数据的推广计划ＩＤ列表
        /// </summary>
        public List<string> SPlanIDList;

        /// <summary>
        /// Builds a fresh POST request carrying only the cookie, the fixed host and the two
        /// headers; callers set URL before sending, and no post body is set on this path.
        /// </summary>
        private HttpItem GetItem(LoginItem item)
        {
            HttpItem httpItem = new HttpItem();
            httpItem.Method = "POST";
            httpItem.Cookie = item.Cookie;
            httpItem.Host = "xuri.p4p.sogou.com";
            httpItem.PostDataType = PostDataType.String;
            httpItem.Header.Add("Accept-Encoding", "gzip, deflate");
            httpItem.Header.Add("Accept-Language", "zh-cn,zh;q=0.8,en-us;q=0.5,en;q=0.3");
            return httpItem;
        }

        /// <summary>
        /// Handles one page of plans, already addressed by httpItem.URL. A relogin response fires
        /// the event, but parsing still continues on the same body. Only a body starting with the
        /// flag object is parsed; anything else is logged.
        /// </summary>
        private void GetPlanList(HttpItem httpItem)
        {
            HttpResult httpResult = httpHelper.GetHtml(httpItem);
            if (httpResult.StatusCode == HttpStatusCode.OK)
            {
                string connString = CommonHelper.GetDefaultConnString();
                if (OnReloginSocketVisory != null && CommonHelper.CheckIsRelogin(httpResult.Html))
                {
                    OnReloginSocketVisory();
                }
                // A prefix test, not a full parse: a body that starts this way but is malformed
                // fails inside fastJSON and surfaces in Working's catch.
                bool isJson = httpResult.Html.StartsWith("{\"flag\"");
                if (isJson)
                {
                    JsonPlan jsonPlan = fastJSON.JSON.Instance.ToObject(httpResult.Html, typeof(JsonPlan)) as JsonPlan;
                    // An empty page returns before any database write, so no mismatch is logged
                    // for it.
                    if (jsonPlan == null || jsonPlan.data == null || jsonPlan.data.Count == 0) return;
                    List<SG_PLAN> list = new List<SG_PLAN>();
                    SG_PLAN sGPlan;
                    int intStatus;
                    double dStatus2;
                        foreach (PlanDataInfo model in jsonPlan.data)
                        {
                            // && binds tighter than ||, so a plan is kept when SPlanIDList is null
                            // or empty, or when it contains the plan's ID as a string. Example:
                            // with ["100"], plan 100 is kept and plan 200 is skipped; with an
                            // empty list, both are kept.
                            if (SPlanIDList != null && SPlanIDList.Count != 0 && SPlanIDList.Contains(model.cpcPlanId.ToString()) || (SPlanIDList == null || SPlanIDList.Count == 0))
                            {
                                sGPlan = new SG_PLAN();
                                sGPlan.ID = long.Parse(model.cpcPlanId.ToString());
                                sGPlan.Name = model.planName.ToString();
                                sGPlan.Budget = Convert.ToDouble(model.budget.ToString());
                                // Only the status text "正常" (normal) maps to 11; every other
                                // status text becomes 12.
                                intStatus = (model.status.ToString() == "正常") ? 11 : 12;
                                sGPlan.Status = intStatus;
                                sGPlan.Hits = long.Parse(model.click.ToString());
                                sGPlan.UnionPrice = Convert.ToDouble(model.showspend.ToString());
                                dStatus2 = 0;
                                // This is a separate HTTP request for each kept plan, so a full
                                // page of 20 plans costs 21 requests.
                                var phoneComputerPriceLeip = GetMobilePriceRate(model.planName.ToString(), model.cpcPlanId.ToString());
                                // GetMobilePriceRate returns "" when it finds nothing, and a
                                // failed TryParse sets dStatus2 to 0, so such plans are stored
                                // with MobilePriceRate 0.
                                double.TryParse(phoneComputerPriceLeip, out dStatus2);
                                sGPlan.MobilePriceRate = dStatus2;
                                list.Add(sGPlan);
                            }
                        }
                    {
                        // The check compares against jsonPlan.data.Count, the page size before
                        // filtering, not list.Count. With an SPlanIDList filter active, kept and
                        // fetched counts can differ.
                        int count = DBHelper.NewPlan(connString, list);
                        if (count != jsonPlan.data.Count)
                        {
                            LogHelper.Write(this.GetType().ToString(), string.Format("函数 GetPlanList 更新本地库数据和获取数据不匹配，获取关键词个数：{0},入库个数：{1}", jsonPlan.data.Count, count));
                        }
                    }
                }
                else
                {
                    LogHelper.Write(this.GetType().ToString(), "函数 GetPlanList Http请求返回结果 httpResult.Html 不是Json格式数据");
                }
            }
            else
            {
                LogHelper.Write(this.GetType().ToString(), string.Format("函数 GetPlanList 发送Http请求状态异常，HttpStatusCode：{0}", httpResult.StatusCode));
            }
        }

        /// <summary>
        ///获取计划详情获取推广手机价格系数
        /// </summary>
        /// <param name="planName"></param>
        /// <returns></returns>
        public string GetMobilePriceRate(string planName, string planId)
        {
            // Stays "" unless a matching plan is found; "" is returned for a non-200 status, a
            // non-JSON body, empty data, or no entry whose cpcPlanId equals planId. Missing inputs
            // return "1" instead.
            string priceRate = "";
            if (string.IsNullOrEmpty(planName) || string.IsNullOrEmpty(planId))
            {
                return "1";
                
            }
            HttpItem httpItem = GetItem(Token);
            // The config list is searched by plan name and carries a current-time parameter. A
            // name search can return several plans, which is why the loop below matches on the ID.
            httpItem.URL = string.Format("http://xuri.p4p.sogou.com/manage/showplanconfiglist.action?t=1&t={0}&planMatchType=1&planStatus=-1&planSearchInfo={1}", CommonHelper.GetCurrentTime(CommonHelper.TimeType.Long), HttpUtility.UrlEncode(planName));
            HttpResult httpResult = httpHelper.GetHtml(httpItem);
            if (httpResult.StatusCode == HttpStatusCode.OK)
            {
                string connString = CommonHelper.GetDefaultConnString();
                bool isJson = httpResult.Html.StartsWith("{\"flag\"");
                if (isJson)
                {
                    JsonPlanConfig jsonPlanConfig = fastJSON.JSON.Instance.ToObject(httpResult.Html, typeof(JsonPlanConfig)) as JsonPlanConfig;
                    if (jsonPlanConfig == null || jsonPlanConfig.data == null || jsonPlanConfig.data.Count == 0) return priceRate;
                   
                    foreach (PlanConfigDataInfo model in jsonPlanConfig.data)
                        {
                            // The match is a string comparison of IDs, e.g. "8615307" against
                            // model.cpcPlanId.ToString(); the first match wins.
                            if (planId.Equals(model.cpcPlanId.ToString()))
                            {
                                priceRate = model.mobilePriceRate.ToString();
                                break;
                            }
                        }
                        
                }
            }
            else
            {
                LogHelper.Write(this.GetType().ToString(), string.Format("函数 GetKeywordByKey 发送Http请求状态异常，HttpStatusCode：{0}", httpResult.StatusCode));
            }
            return priceRate;
        }

        /// <summary>
        /// Runs on a pool thread with the HttpItem from SyncData. The order is fixed: count, plan
        /// pages (each stored as it arrives), the plan success message, then UpdateGroupInfo.
        /// UpdateGroupInfo rethrows its exceptions, so a group failure also lands in this catch and
        /// produces the plan-failure message after plan success was already reported. It returns
        /// null on every path.
        /// </summary>
        public object Working(object obj)
        {
            try
            {
                if (obj == null) return null;
                HttpItem httpItem = obj as HttpItem;
                // The shared item's URL is overwritten here and again for each page, which is why
                // pages run sequentially within one Working call.
                httpItem.URL = string.Format("http://xuri.p4p.sogou.com/manage/getcountofplan.action?t=1&t={0}", CommonHelper.GetCurrentTime(CommonHelper.TimeType.Long));
                // GetCount also returns 0 on a relogin response, a non-200 status or a non-JSON
                // body, so those cases take the "nothing to sync" branch as well.
                int Count = GetCount(httpItem);
                if (Count == 0)
                {
                    if (OnReadVisory != null)
                    {
                        OnReadVisory("没有需要同步的推广计划！");
                    }
                    // Without plans there are no groups to sync either: both parts end here.
                    if (OnReadVisoryIsEnd != null)
                    {
                        OnReadVisoryIsEnd("Group");
                        OnReadVisoryIsEnd("Plan");
                    }
                    return null;
                }
                // Pages hold 20 items. Example: Count 45 gives 45/20 = 2, the remainder 5 adds
                // one, so pages 1 to 3 are fetched (20, 20, 5).
                int ListCount = Count/20;
                if (Count % 20 != 0) ListCount++;
                for (int i = 1; i <= ListCount; i++)
                {
                    httpItem.URL = string.Format("http://xuri.p4p.sogou.com/manage/showplanlist.action?t=1&t={0}&pageSize=20&pageNo={1}", CommonHelper.GetCurrentTime(CommonHelper.TimeType.Long), i);
                    GetPlanList(httpItem);
                }
                if (OnReadVisory != null)
                {
                    OnReadVisory("同步推广计划数据成功！");
                }
                // UpdateGroupInfo returns false only when the group count is 0; its errors are
                // thrown, not returned.
                if (UpdateGroupInfo() == false)
                {
                    if (OnReadVisory != null)
                    {
                        OnReadVisory("同步推广组数据失败！");
                    }
                }
                else
                {
                    if (OnReadVisory != null)
                    {
                        OnReadVisory("同步推广组数据成功！");
                    }
                }
            }
            catch (Exception ex)
            {
                string errMsg = ex.ToString();
                LogHelper.Write(this.GetType().ToString(), errMsg);
                if (OnReadVisory != null)
                {
                    OnReadVisory("同步推广计划数据失败！");
                }
            }
            // OnReadVisoryIsEnd("Plan") is raised whether the sync succeeded or threw; the count-zero
            // path above raises it before it returns.
            if (OnReadVisoryIsEnd != null)
            {
                OnReadVisoryIsEnd("Plan");
            }
            return null;
        }

        /// <summary>
        /// Working catches its own exceptions, so wir.Exception is set only by something thrown
        /// outside that try, such as an event handler in the catch block or the final end event.
        /// </summary>
        public void WorkingCallback(IWorkItemResult wir)
        {
            if (wir.Exception != null)
            {
                LogHelper.Write(this.GetType().ToString(), wir.Exception.ToString());
                return;
            }
        }

        /// <summary>
        /// The count is data[0] of the parsed JsonKeyCount. Unlike GetPlanList, a relogin response
        /// stops here and returns 0. A null result or an empty data array throws, and Working's
        /// catch reports it.
        /// </summary>
        private int GetCount(HttpItem httpItem)
        {
            int Count = 0;
            HttpResult httpResult = httpHelper.GetHtml(httpItem);
            if (httpResult.StatusCode == HttpStatusCode.OK)
            {
                if (OnReloginSocketVisory != null && CommonHelper.CheckIsRelogin(httpResult.Html))
                {
                    OnReloginSocketVisory();
                    return 0;
                }
                else
                {
                    bool isJson = httpResult.Html.StartsWith("{\"flag\"");
                    if (isJson)
                    {
                        JsonKeyCount jsonCount = fastJSON.JSON.Instance.ToObject(httpResult.Html, typeof(JsonKeyCount)) as JsonKeyCount;
                        Count = jsonCount.data[0];
                    }
                    else
                    {
                        LogHelper.Write(this.GetType().ToString(), "函数 GetCount Http请求返回结果 httpResult.Html 不是Json格式数据");
                    }
                }
            }
            else
            {
                LogHelper.Write(this.GetType().ToString(), string.Format("函数 GetCount 发送Http请求状态异常，HttpStatusCode：{0}", httpResult.StatusCode));
            }
            return Count;
        }
        #region  //ajax
        /// <summary>
        /// Same request shape as GetItem: POST, cookie, fixed host, two headers, and no URL.
        /// </summary>
        private HttpItem GetGroupItem(LoginItem item)
        {
            HttpItem httpItem = new HttpItem();
            httpItem.Method = "POST";
            httpItem.Cookie = item.Cookie;
            httpItem.Host = "xuri.p4p.sogou.com";
            httpItem.PostDataType = PostDataType.String;
            httpItem.Header.Add("Accept-Encoding", "gzip, deflate");
            httpItem.Header.Add("Accept-Language", "zh-cn,zh;q=0.8,en-us;q=0.5,en;q=0.3");
            return httpItem;
        }

        /// <summary>
        /// Same logic as GetCount, applied to the group-count endpoint: 0 on relogin, failure or
        /// non-JSON, otherwise data[0].
        /// </summary>
        private int GetGroupCount(HttpItem httpItem)
        {
            int Count = 0;
            HttpResult httpResult = httpHelper.GetHtml(httpItem);
            if (httpResult.StatusCode == HttpStatusCode.OK)
            {
                if (OnReloginSocketVisory != null && CommonHelper.CheckIsRelogin(httpResult.Html))
                {
                    OnReloginSocketVisory();
                    return 0;
                }
                else
                {
                    bool isJson = httpResult.Html.StartsWith("{\"flag\"");
                    if (isJson)
                    {
                        JsonKeyCount jsonCount = fastJSON.JSON.Instance.ToObject(httpResult.Html, typeof(JsonKeyCount)) as JsonKeyCount;
                        Count = jsonCount.data[0];
                    }
                    else
                    {
                        LogHelper.Write(this.GetType().ToString(), "函数 GetGroupCount Http请求返回结果 httpResult.Html 不是Json格式数据");
                    }
                }
            }
            else
            {
                LogHelper.Write(this.GetType().ToString(), string.Format("函数 GetGroupCount 发送Http请求状态异常，HttpStatusCode：{0}", httpResult.StatusCode));
            }
            return Count;
        }
        /// <summary>
        /// 更新组到数据库
        /// </summary>
        /// <returns></returns>
        public bool UpdateGroupInfo()
        {
            try
            {
                // Nothing below changes status, so reaching the end returns true; false comes only
                // from the zero-count return.
                bool status = true;
                HttpItem httpItem = GetGroupItem(Token);
                // Unlike the page URLs, this count request has no time parameter.
                httpItem.URL = "http://xuri.p4p.sogou.com/manage/getcountofgroup.action?t=1";
                int Count = GetGroupCount(httpItem);
                if (Count == 0)
                {
                    if (OnReadVisory != null)
                    {
                        OnReadVisory("没有需要同步的推广组！");
                    }
                    if (OnReadVisoryIsEnd != null)
                    {
                        OnReadVisoryIsEnd("Group");
                    }
                    return false;
                }
                #region  //ajax方式
                // The buffer is reset on each call; GetGroupList appends to it and flushes it
                // itself once it passes 4000 entries.
                list_group = new List<SG_GROUP>();

                // Same 20-per-page rounding as Working: for example, 41 groups gives 3 pages.
                int ListCount = Count / 20;
                if (Count % 20 != 0)
                    ListCount++;
                for (int i = 1; i <= ListCount; i++)
                {
                    httpItem.URL = string.Format("http://xuri.p4p.sogou.com/manage/showgrouplist.action?t=1&t={0}&pageSize=20&pageNo={1}", CommonHelper.GetCurrentTime(CommonHelper.TimeType.Long), i);
                    GetGroupList(httpItem);
                }
                // Writes the remainder left after the mid-paging flushes. Example: 4500 groups
                // flush 4020 after page 201, and the last 480 are written here.
                if (list_group != null && list_group.Count > 0)
                {                   
                    string connString = CommonHelper.GetDefaultConnString();
                    DBHelper.NewPromoteGroup(connString, list_group);
                }
                // OnReadVisoryIsEnd("Group") is raised here, on the count-zero return above and in
                // the catch block before rethrowing: once per UpdateGroupInfo call.
                if (OnReadVisoryIsEnd != null)
                {
                    OnReadVisoryIsEnd("Group");
                }
                #endregion
                if (status)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                if (OnReadVisoryIsEnd != null)
                {
                    OnReadVisoryIsEnd("Group");
                }

                LogHelper.Write(this.GetType().ToString(), ex.ToString());
                // Rethrowing after logging means Working's catch logs the same exception a second
                // time and reports failure.
                throw ex;
            }
            
        }
        /// <summary>
        /// 根据计划的ID号获取其下的推广组信息
        /// </summary>
        /// <param name="groupid"></param>
        /// <returns></returns>
        public bool GetGroupInfo(string groupid, string postUrl)
        {
            // Posts a form whose planid field carries the groupid argument. Rows are appended to
            // list_group, which exists only after UpdateGroupInfo has allocated it. It returns
            // true on a 200 response and false on any other status.
            try
            {
                // The empty groupSearchInfo together with -1 and 0 for status and match type is
                // sent as-is, so everything listed under that planid comes back.
                string strPostDate = "groupStatus=-1&groupMatchType=0&groupSearchInfo=&planid=" + groupid;

                //获取搜狗统搜的状态页面

                ASCIIEncoding encoding = new ASCIIEncoding();
                m_httpItem = new HttpItem()
                {
                    URL = postUrl,
                    Method = "POST",
                    Cookie = Token.Cookie,
                    ContentType = "application/x-www-form-urlencoded",
                    Host = "xuri.p4p.sogou.com",
                    ResultType = ResultType.Byte,
                    Accept = "application/x-shockwave-flash, image/gif, image/jpeg, image/pjpeg, image/pjpeg, application/msword, " +
                                    "application/vnd.ms-excel, application/vnd.ms-powerpoint, application/x-ms-application, " +
                                    "application/x-ms-xbap, application/vnd.ms-xpsdocument, application/xaml+xml, */*",
                    KeepAlive = true,
                    UserAgent = "Mozilla/5.0 (Windows NT 6.1) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/31.0.1650.63 Safari/537.36 SE 2.X MetaSr 1.0",
                    Postdata = strPostDate,
                    Allowautoredirect = true

                };
                m_httpItem.Header.Add("Accept-Encoding", "gzip, deflate");
                m_httpItem.Header.Add("Accept-Language", "zh-cn,zh;q=0.8,en-us;q=0.5,en;q=0.3");
                HttpResult httpresult = m_httpHelper.GetHtml(m_httpItem);

                if (httpresult.StatusCode == HttpStatusCode.OK)
                {
                    // As in GetGroupList, the relogin event fires and the body is still parsed
                    // afterwards.
                    if (OnReloginSocketVisory != null && CommonHelper.CheckIsRelogin(httpresult.Html))
                    {
                        OnReloginSocketVisory();

                    }
                    //获取搜狗统搜的状态页面
                    string strText = httpresult.Html;
                    //{"flag":"0","msg":[],"data":[		
                    //{"cpcPlanId":8615307,"groupName":"中型车","cpcgrpid":66846470,"status":"正常","groupprice":1.56},		
                    //{"cpcPlanId":8615307,"groupName":"越野车SUV","cpcgrpid":66846578,"status":"正常","groupprice":1.32}]}
                    strText.Replace("{\"flag\":\"0\",\"msg\":[],\"data\":[", "").Replace("}]}", "}");
                    //将数据转换成datatable的形式
                    DataTable _Group = new DataTable();
                    DataTable _config = new DataTable();
                    // Only the "data" rows in _Group are used here; the second table from the
                    // "ajaxpc" key is not read by this method.
                    GetTransformData(strText, out _Group, out _config);

                    //并向泛搜索库中插入搜索到的关键词的具体信息
                    for (int i = 0; i < _Group.Rows.Count; i++)
                    {
                        SG_GROUP stemp = new SG_GROUP();
                        stemp.ID = long.Parse(_Group.Rows[i]["cpcgrpid"].ToString());
                        stemp.Name = _Group.Rows[i]["groupName"].ToString();
                        stemp.Plan_ID = long.Parse(_Group.Rows[i]["cpcPlanId"].ToString());
                        stemp.HitPrice = Convert.ToDouble(_Group.Rows[i]["groupprice"].ToString());
                        string status = _Group.Rows[i]["status"].ToString();
                        // Group statuses map to string codes: "正常" (normal) → "21", "暂停" (paused)
                        // → "22", "计划暂停" (plan paused) → "23", anything else → "0". Plans use the
                        // numbers 11 and 12 instead.
                        stemp.Status = ((status == "正常") ? "21" : ((status == "暂停") ? "22" : ((status == "计划暂停") ? "23" : "0")));
                        list_group.Add(stemp);
                    }
                    //数据拼接结束进行数据库的批量插入
                    if (list_group.Count > 4000)
                    {
                        // The batch threshold matches GetGroupList, so the buffer is written once
                        // it exceeds 4000 rows and then emptied.
                        string connString = CommonHelper.GetDefaultConnString();
                        DBHelper.NewPromoteGroup(connString, list_group);
                        list_group.Clear();
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
                throw ex;
            }
            return false;
        }
        private HttpItem m_httpItem;
        List<SG_GROUP> list_group;
        /// <summary>
        /// Handles one group page. There is no JSON prefix check here, so a non-JSON body throws
        /// inside GetTransformData and propagates through UpdateGroupInfo to Working. A non-200
        /// status returns false, which the paging loop does not inspect, so paging simply
        /// continues.
        /// </summary>
        private bool GetGroupList(HttpItem httpItem)
        {
            
            HttpResult httpResult = httpHelper.GetHtml(httpItem);
            if (httpResult.StatusCode == HttpStatusCode.OK)
            {
                if (OnReloginSocketVisory != null && CommonHelper.CheckIsRelogin(httpResult.Html))
                {
                    OnReloginSocketVisory();
                    
                }
                {
                    //获取搜狗统搜的状态页面
                    string strText = httpResult.Html;
                    //{"flag":"0","msg":[],"data":[		
                    //{"cpcPlanId":8615307,"groupName":"中型车","cpcgrpid":66846470,"status":"正常","groupprice":1.56},		
                    //{"cpcPlanId":8615307,"groupName":"越野车SUV","cpcgrpid":66846578,"status":"正常","groupprice":1.32}]}
                    strText.Replace("{\"flag\":\"0\",\"msg\":[],\"data\":[", "").Replace("}]}", "}");
                    //将数据转换成datatable的形式
                    DataTable _Group = new DataTable();
                    DataTable _config = new DataTable();
                    GetTransformData(strText, out _Group, out _config);
                    //并向泛搜索库中插入搜索到的关键词的具体信息
                    for (int i = 0; i < _Group.Rows.Count; i++)
                    {
                        // Same filter rule as for plans: keep the row when SPlanIDList is null or
                        // empty, or contains this row's cpcPlanId string.
                        if (SPlanIDList != null && SPlanIDList.Count != 0 && SPlanIDList.Contains(_Group.Rows[i]["cpcPlanId"].ToString()) || (SPlanIDList == null || SPlanIDList.Count == 0))
                        {
                            SG_GROUP stemp = new SG_GROUP();
                            stemp.ID = long.Parse(_Group.Rows[i]["cpcgrpid"].ToString());
                            stemp.Name = _Group.Rows[i]["groupName"].ToString();
                            stemp.Plan_ID = long.Parse(_Group.Rows[i]["cpcPlanId"].ToString());
                            stemp.HitPrice = Convert.ToDouble(_Group.Rows[i]["groupprice"].ToString());
                            string status = _Group.Rows[i]["status"].ToString();
                            stemp.Status = ((status == "正常") ? "21" : ((status == "暂停") ? "22" : ((status == "计划暂停") ? "23" : "0")));
                            list_group.Add(stemp);
                        }
                    }
                    //数据拼接结束进行数据库的批量插入
                    if (list_group.Count > 4000)
                    {
                        string connString = CommonHelper.GetDefaultConnString();
                        // The mid-paging flush keeps the buffer bounded; UpdateGroupInfo writes
                        // whatever remains after the last page.
                        DBHelper.NewPromoteGroup(connString, list_group);
                        list_group.Clear();
                    }
                    return true;
                }

            }
            else
            {
                LogHelper.Write(this.GetType().ToString(), string.Format("函数 GetPlanList 发送Http请求状态异常，HttpStatusCode：{0}", httpResult.StatusCode));
                return false;
            }

        }
        /// <summary>
        /// Parses a response object into two tables: "data" records go to dt1 and "ajaxpc" records
        /// go to dt2, with every value stored as text. A top-level value that is not an object
        /// throws an InvalidCastException, and any exception is logged and rethrown.
        /// </summary>
        private void GetTransformData(string jsonText, out DataTable dt1, out DataTable dt2)
        {
            try
            {
                DataTable dt = new DataTable();
                DataTable dt_configdata = new DataTable();
                JavaScriptSerializer serializer = new JavaScriptSerializer();
                Dictionary<string, object> dic = (Dictionary<string, object>)serializer.DeserializeObject(jsonText);

                foreach (string dicKey in dic.Keys)
                {
                    if (dicKey == "flag")
                    {
                        string flag = dic[dicKey].ToString();
                    }
                    else if (dicKey == "msg")
                    {
                        string msg = dic[dicKey].ToString();
                    }
                    else if (dicKey == "data")
                    {
                        foreach (Dictionary<string, object> dic1 in (object[])dic[dicKey])
                        {
                            // The columns come from the first record only. A later record with a
                            // key the first record lacked makes the dr[dicKey1] assignment throw,
                            // while missing keys simply leave that cell empty.
                            if (dt.Columns.Count == 0)
                            {
                                foreach (string dicKey1 in dic1.Keys)
                                {
                                    dt.Columns.Add(dicKey1);
                                }
                            }
                            DataRow dr = dt.NewRow();
                            foreach (string dicKey1 in dic1.Keys)
                            {
                                // A null JSON value has no object to call ToString on, so it
                                // throws here rather than producing an empty cell.
                                dr[dicKey1] = dic1[dicKey1].ToString();
                            }
                            dt.Rows.Add(dr);
                        }
                    }
                    else if (dicKey == "ajaxpc")
                    {
                        // Same column-from-first-record rule as "data", applied to the second
                        // table.
                        foreach (Dictionary<string, object> dic1 in (object[])dic[dicKey])
                        {
                            if (dt_configdata.Columns.Count == 0)
                            {
                                foreach (string dicKey1 in dic1.Keys)
                                {
                                    dt_configdata.Columns.Add(dicKey1);
                                }
                            }
                            DataRow dr1 = dt_configdata.NewRow();
                            foreach (string dicKey1 in dic1.Keys)
                            {
                                dr1[dicKey1] = dic1[dicKey1].ToString();
                            }
                            dt_configdata.Rows.Add(dr1);
                        }
                    }
                }
                // Both outputs are assigned only on success; when parsing fails, the method
                // throws, so callers never see partly filled tables.
                dt1 = dt;
                dt2 = dt_configdata;
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
                throw ex;
            }
        }
        #endregion
    }
}
