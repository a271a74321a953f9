/*
 * Pulls keyword records from a remote ad-management web service into the local database as a
 * SmartThreadPool work item. SyncData builds a cookie-authenticated POST request from the login
 * token and queues Working, either on a per-token work group for XML tokens or directly on the
 * pool. Working asks the server for the keyword count, then either pages through the whole account
 * 500 keywords at a time, or waits for the plan check to pass and fetches plan by plan. Each page
 * goes through GetKeywordList, which maps the JSON rows to SG_Keywords and saves them with
 * DBHelper.NewKeywords. Progress, completion and session-expiry are reported through the events.
 */
using System;
using System.Text;
using System.Net;
using System.Data.SQLite;
using System.Collections.Generic;
using System.Data;
using SmartThreadPool;
using TelteTor.Helper;
using TelteTor.Login;
using TelteTor.Common;
using TelteTor.Business.Http;
using TelteTor.ServiceOperator;
using TelteTor.DataAccess;
using TelteTor.Entity;

namespace TelteTor.Business.Http
{
    /// <summary>
    /// Working sets the URL on the HttpItem it is given before each request, so every request of
    /// one whole-account run reuses that single object and the shared httpHelper.
    /// </summary>
    public class SyncKeywordDataAjax : IQueueable
    {
        /// <summary>
        /// OnReadVisory receives a status message string, while OnReadVisoryIsEnd receives the tag
        /// "Words" once a run has finished.
        /// </summary>
        public delegate void ReadSocketVisory(Object messageType);
        public event ReadSocketVisory OnReadVisory;
        public event ReadSocketVisory OnReadVisoryIsEnd;
        /// <summary>
        /// Raised when CommonHelper.CheckIsRelogin judges a 200 response to be a sign that the
        /// session must be renewed.
        /// </summary>
        public delegate void ReloginSocketVisory();
        public event ReloginSocketVisory OnReloginSocketVisory;
        /// <summary>
        /// Polled by Working before plan-by-plan fetching; with several handlers attached, the
        /// value returned by the last one decides.
        /// </summary>
        public delegate bool CheckIsPlanOK();
        public event CheckIsPlanOK CheckIsPlanOKEvent;

        private LoginItem Token = null;
        private SmartThreadPool.SmartThreadPool Pool = null;
        private SmartThreadPool.IWorkItemsGroup WorkGroup = null;
        public SogouNotifier Notifier = null;
        HttpHelper httpHelper;

        /// <summary>
        /// When non-empty, it forces plan-by-plan fetching even for small accounts and supplies the
        /// plan IDs; when null or empty, plan IDs come from the local database instead.
        /// </summary>
        public List<string> SPlanIDList;

        /// <summary>
        /// WorkGroup is only created for XML tokens, with its concurrency taken from ThreadAlloc's
        /// speed standard; for other tokens it stays null and SyncData queues on Pool directly.
        /// </summary>
        public SyncKeywordDataAjax(SmartThreadPool.SmartThreadPool pool, LoginItem token)
        {
            httpHelper = new HttpHelper();
            Notifier = new SogouNotifier();
            Pool = pool;
            Token = token;
            if (Token.IsXML)
            {
                WorkGroup = Pool.CreateWorkItemsGroup(ThreadAlloc.GetInstance().GetSpeedStandard());
            }
        }

        /// <summary>
        /// Returns at once with nothing queued when Token is null; otherwise Working runs later on
        /// a pool thread, and WorkingCallback runs after it.
        /// </summary>
        public void SyncData()
        {
            if (Token == null)
            {
                return;
            }
            HttpItem httpItem = GetItem(Token);
            if (Token.IsXML)
            {
                WorkGroup.QueueWorkItem(new WorkItemCallback(Working), httpItem, new PostExecuteWorkItemCallback(WorkingCallback));
            }
            else
            {
                Pool.QueueWorkItem(new WorkItemCallback(Working), httpItem, new PostExecuteWorkItemCallback(WorkingCallback));
            }
        }

        /// <summary>
        /// 构建Http请求Item
        /// </summary>
        private HttpItem GetItem(LoginItem item)
        {
            // Base request shared by every call: POST with the token's cookie carrying the
            // session; callers set URL before sending.
            HttpItem httpItem = new HttpItem()
            {
                Method = "POST",
                Cookie = item.Cookie,
                Host = "xuri.p4p.sogou.com",
                PostDataType = PostDataType.String
            };
            httpItem.Header.Add("Accept-Encoding", "gzip, deflate");
            httpItem.Header.Add("Accept-Language", "zh-cn,zh;q=0.8,en-us;q=0.5,en;q=0.3");
            return httpItem;
        }


        /// <summary>
        /// 获取关键词的个数，以便控制连接这根据此数量分页，每页500个关键词
        /// </summary>
        private int GetCount(HttpItem httpItem)
        {
            // A result of 0 means non-200 status, a relogin page, unparsed content or an empty
            // account; Working and GetWordsByPlanId treat it as nothing to fetch.
            int count = 0;
            HttpResult httpResult = httpHelper.GetHtml(httpItem);
            if (httpResult.StatusCode == HttpStatusCode.OK)
            {
                if (OnReloginSocketVisory != null && CommonHelper.CheckIsRelogin(httpResult.Html))
                {
                    OnReloginSocketVisory();
                    // Returning 0 here makes Working stop without fetching any pages.
                    return 0;
                }
                // A body starting with {"flag" is treated as JSON; only the first element of its
                // data array is used as the count.
                bool result = httpResult.Html.StartsWith("{\"flag\"");
                if (result)
                {
                    JsonKeyCount jsonKeyword = fastJSON.JSON.Instance.ToObject(httpResult.Html, typeof(JsonKeyCount)) as JsonKeyCount;
                    count = jsonKeyword.data[0];
                }
                else if (CommonHelper.CheckRelogin(httpResult.Html))
                {
                    LogHelper.Write(GetType().ToString(), "函数 GetCount Http请求返回结果 httpResult.Html 不是Json格式数据");
                }
            }
            else
            {
                LogHelper.Write(GetType().ToString(), string.Format("函数 GetCount 发送Http请求状态异常，HttpStatusCode：{0}", httpResult.StatusCode));
            }
            return count;
        }

        /// <summary>
        /// 获取关键词列表
        /// </summary>
        private void GetKeywordList(HttpItem httpItem)
        {
            HttpResult httpResult = httpHelper.GetHtml(httpItem);
            // Keeps re-sending the same request every 2 seconds for as long as the server answers
            // 302 Found.
            while (httpResult.StatusCode == HttpStatusCode.Found)
            {
                System.Threading.Thread.Sleep(2000);
                httpResult = httpHelper.GetHtml(httpItem);
            }
            if (httpResult.StatusCode == HttpStatusCode.OK)
            {
                string connString = CommonHelper.GetDefaultConnString();
                if (OnReloginSocketVisory != null && CommonHelper.CheckIsRelogin(httpResult.Html))
                {
                    OnReloginSocketVisory();
                }
                bool result = httpResult.Html.StartsWith("{\"flag\"");
                if (result)
                {
                    JsonKeyword jsonKeyword = null;
                    try
                    {
                        jsonKeyword = fastJSON.JSON.Instance.ToObject(httpResult.Html, typeof(JsonKeyword)) as JsonKeyword;
                    }
                    catch (Exception ex)
                    {
                        LogHelper.Write(GetType().ToString(), ex.ToString());
                    }
                    // A failed parse or an empty page writes nothing to the database.
                    if (jsonKeyword == null || jsonKeyword.data == null || jsonKeyword.data.Count == 0)
                    {
                        return;
                    }
                    List<SG_Keywords> keywordList = new List<SG_Keywords>();
                    foreach (DataInfo item in jsonKeyword.data)
                    {
                        SG_Keywords keyword = new SG_Keywords();
                        keyword.ID = item.cpcid;
                        keyword.Group_ID = item.cpcgrpid;
                        // double.Parse uses the current culture; a value it cannot read throws,
                        // which escapes to Working's catch, reports failure and abandons the
                        // remaining pages.
                        keyword.AvePrice = double.Parse(item.showavgprice);
                        keyword.Words = item.key;
                        keyword.URL = item.keyurl;
                        keyword.Quality = double.Parse(item.qualityDegree.ToString());
                        keyword.TotalConsum = double.Parse(item.showspend.ToString());
                        keyword.StatusName = item.showstatus.Trim();
                        keyword.Status = CommonHelper.GetKeywordStatus(keyword.StatusName);
                        // A missing showprice becomes a price of 0 instead of throwing.
                        keyword.Price = item.showprice == null ? 0 : double.Parse(item.showprice);
                        keyword.MatchMode = item.matchType;
                        keyword.Hits = item.click;
                        keyword.ConTimes = item.trans;
                        keyword.CanShow = item.isonline;
                        keywordList.Add(keyword);
                    }
                    // NewKeywords returns how many rows it stored; a mismatch is only logged, and
                    // later pages still run.
                    int RecordCount = DBHelper.NewKeywords(connString, ref keywordList);
                    if (RecordCount != jsonKeyword.data.Count)
                    {
                        LogHelper.Write(GetType().ToString(), string.Format("函数 GetKeywordList 更新本地库数据和获取数据不匹配，获取关键词个数：{0},入库个数：{1}", jsonKeyword.data.Count, RecordCount));
                        return;
                    }
                }
                else if (CommonHelper.CheckRelogin(httpResult.Html))
                {
                    LogHelper.Write(GetType().ToString(), "函数 GetKeywordList Http请求返回结果 httpResult.Html 不是Json格式数据");
                    return;
                }
            }
            else
            {
                LogHelper.Write(GetType().ToString(), string.Format("函数 GetKeywordList 发送Http请求状态异常，HttpStatusCode：{0}", httpResult.StatusCode));
            }
        }

        public object Working(object obj)
        {
            try
            {
                if (obj == null)
                {
                    return null;
                }
                HttpItem httpItem = obj as HttpItem;
                // Both t parameters are added; the second carries CommonHelper's long-format
                // current time.
                httpItem.URL = string.Format("http://xuri.p4p.sogou.com/manage/getcountofkey.action?t=1&t={0}", CommonHelper.GetCurrentTime(CommonHelper.TimeType.Long));
                int count = GetCount(httpItem);
                // A zero count skips the success message, but the finally block still raises
                // OnReadVisoryIsEnd.
                if (count == 0)
                {
                    return null;
                }
                // 如果关键次总数大于10W 计划ID总数大于0则将计划ID拆分提取关键词
                if (count >= 100000 || (SPlanIDList != null && SPlanIDList.Count != 0))
                {
                    // The check is first made after a 5-second sleep and repeats every 5 seconds
                    // until CheckIsPlanOKEvent returns true.
                    bool isOk = false;
                    while (!isOk)
                    {
                        System.Threading.Thread.Sleep(5000);
                        isOk = CheckIsPlanOKEvent();
                    }
                    // 此方法完成后 本地已经保有所有关键词数据
                    GetWordsByPlanId();
                }
                else
                {
                    // Ceiling division: 1001 keywords gives 2 + 1 = 3 pages, while 1000 gives
                    // exactly 2.
                    int pageCount = count % 500 == 0 ? count / 500 : count / 500 + 1;
                    // Pages are numbered from 1, matching the pageNo the server is asked for.
                    for (int i = 1; i <= pageCount; i++)
                    {
                        httpItem.URL = string.Format("http://xuri.p4p.sogou.com/manage/showkeylist.action?t={0}&pageSize=500&pageNo={1}", CommonHelper.GetCurrentTime(CommonHelper.TimeType.Long), i);
                        GetKeywordList(httpItem);
                    }
                }
                // Sent even if some pages only logged errors, because GetKeywordList logs and
                // returns rather than throwing in those cases.
                if (OnReadVisory != null)
                {
                    OnReadVisory("同步关键词数据成功！");
                }
            }
            catch (Exception ex)
            {
                LogHelper.Write(GetType().ToString(), ex.ToString());
                if (OnReadVisory != null)
                {
                    OnReadVisory("同步关键词数据失败！");
                }
            }
            finally
            {
                // Raised after success, after a caught failure and on the early returns for a
                // null item or a zero count.
                if (OnReadVisoryIsEnd != null)
                {
                    OnReadVisoryIsEnd("Words");
                }
            }
            return null;
        }

        /// <summary>
        /// Working catches its own exceptions, so wir.Exception is only set by something escaping
        /// its catch or finally, such as an exception thrown by an event handler there.
        /// </summary>
        public void WorkingCallback(IWorkItemResult wir)
        {
            if (wir.Exception != null)
            {
                LogHelper.Write(GetType().ToString(), wir.Exception.ToString());
            }
        }

        /// <summary>
        /// Both branches run the same per-plan count-then-page loop and differ only in where the
        /// plan IDs come from.
        /// </summary>
        private void GetWordsByPlanId()
        {
            if (SPlanIDList != null && SPlanIDList.Count != 0)
            {
                for (int i = 0; i < SPlanIDList.Count; i++)
                {
                    string planId = SPlanIDList[i].ToString();
                    // A fresh request per plan, so each plan's count and pages share one HttpItem
                    // whose URL is rewritten before every call.
                    HttpItem httpItem = GetItem(Token);
                    // The planid filter is appended after the timestamp, so the count covers that
                    // plan only.
                    httpItem.URL = string.Format("http://xuri.p4p.sogou.com/manage/getcountofkey.action?t=1&t={0}", CommonHelper.GetCurrentTime(CommonHelper.TimeType.Long)) + "&planid=" + planId;
                    int count = GetCount(httpItem);
                    // A plan whose count comes back 0 gives pageCount 0, and its page loop does
                    // not run.
                    int pageCount = count % 500 == 0 ? count / 500 : count / 500 + 1;
                    for (int j = 1; j <= pageCount; j++)
                    {
                        string url = string.Format("http://xuri.p4p.sogou.com/manage/showkeylist.action?t={0}&pageSize=500&pageNo={1}", CommonHelper.GetCurrentTime(CommonHelper.TimeType.Long), j);
                        httpItem.URL = url + "&planid=" + planId;
                        GetKeywordList(httpItem);
                    }
                }
            }
            else
            {
                // Reads the ID column of every row returned by DBHelper.GetPlanIds; with no rows
                // nothing is fetched.
                DataTable planIdDt = DBHelper.GetPlanIds(CommonHelper.GetDefaultConnString());
                if (planIdDt == null || planIdDt.Rows.Count == 0)
                {
                    return;
                }
                for (int j = 0; j < planIdDt.Rows.Count; j++)
                {
                    string planId = planIdDt.Rows[j]["ID"].ToString();
                    HttpItem httpItem = GetItem(Token);
                    httpItem.URL = string.Format("http://xuri.p4p.sogou.com/manage/getcountofkey.action?t=1&t={0}", CommonHelper.GetCurrentTime(CommonHelper.TimeType.Long)) + "&planid=" + planId;
                    int count = GetCount(httpItem);
                    int pageCount = count % 500 == 0 ? count / 500 : count / 500 + 1;
                    for (int i = 1; i <= pageCount; i++)
                    {
                        string url = string.Format("http://xuri.p4p.sogou.com/manage/showkeylist.action?t={0}&pageSize=500&pageNo={1}", CommonHelper.GetCurrentTime(CommonHelper.TimeType.Long), i);
                        httpItem.URL = url + "&planid=" + planId;
                        GetKeywordList(httpItem);
                    }
                }
            }

        }
    }
}
