/*
 * Applies bulk edits to keyword rows in the background: match mode, pause/resume status, a fixed
 * price, or a proportional price. Each edit method loads the rows for the given ids through
 * DBHelper and rewrites one column in memory. It then configures a SogouQueryUpdateKWAjaxInterface
 * job with the connection string, login item, table, update type and task index, and queues the
 * job's query callback with its finish callback on the shared pool. The job's completion,
 * lost-cookie and relogin events are relayed through this class's own events. The boolean results
 * only report whether the job was queued, not whether the update succeeded.
 */
using SmartThreadPool;
using System;
using System.Data;
using TelteTor.Entity;
using TelteTor.Helper;
using TelteTor.Login;
using TelteTor.DataAccess;
using TelteTor.Common;

namespace TelteTor.Business
{
    class ChangeKeyWordsInfoAjax
    {
        /// <summary>
        /// Given to every queued job as TokenItem. Its IsXML flag decides, for mode and status
        /// edits, whether the job goes to a fresh capped work-item group or to the pool's main
        /// queue.
        /// </summary>
        private LoginItem loginitem;
        /// <summary>
        /// Shared thread pool; every edit method queues into it, directly or through a work-item
        /// group created from it.
        /// </summary>
        private SmartThreadPool.SmartThreadPool pool;

        /// <summary>
        /// Raised when a queued job asks for a relogin; queryGroup_OnReloginSocketVisory forwards
        /// it here.
        /// </summary>
        public delegate void ReloginSocketVisory();
        public event ReloginSocketVisory OnReloginSocketVisory;

        #region Public Method

        /// <summary>
        /// Both arguments are needed by the edit methods; GetCurTableInfo uses neither.
        /// </summary>
        public ChangeKeyWordsInfoAjax(LoginItem _loginitem, SmartThreadPool.SmartThreadPool _pool)
        {
            this.loginitem = _loginitem;
            this.pool = _pool;
        }

        /// <summary>
        /// Leaves loginitem and pool null. Only GetCurTableInfo is usable then: the edit methods
        /// hit a null reference when queuing, and their catch blocks turn that into a false result.
        /// </summary>
        public ChangeKeyWordsInfoAjax()
        {
        }

        /// <summary>
        /// Read-only lookup keyed by ids and task index through the task-aware DBHelper query;
        /// nothing is changed or queued.
        /// </summary>
        public DataTable GetCurTableInfo(string ids,string taskindex)
        {
            string defaultConnString = CommonHelper.GetDefaultConnString();
            return DBHelper.GetAllTaskKeyWordsInfoByIDs(ids, defaultConnString, taskindex);
        }

        /// <summary>
        /// Sets every loaded row to one match mode and queues a "matchtype" update job; returns
        /// true once the job is queued.
        /// </summary>
        public bool ChangeKeyMode(string ids, string modevalue,string taskIndex)
        {
            bool flag ;
            try
            {
                string defaultConnString = CommonHelper.GetDefaultConnString();
                DataTable dt_info = DBHelper.GetAllKeyWordsInfoByIDs(ids, defaultConnString);
                // BroadMatch is preset, so a modevalue that matches none of the three labels,
                // including null, still yields broad match.
                int matchmode = (int)MatchMode.BroadMatch;
                switch (modevalue)
                {
                    case "广泛":
                        matchmode = (int)MatchMode.BroadMatch;
                        break;
                    case "词组":
                        matchmode = (int)MatchMode.PhraseMatch;
                        break;
                    case "精确":
                        matchmode = (int)MatchMode.ExactMatch;
                        break;
                }
                // The enum's integer is stored as text in every row; an empty table still queues a
                // job with no rows.
                for (int i = 0; i < dt_info.Rows.Count; i++)
                {
                    dt_info.Rows[i]["MatchMode"] = matchmode.ToString();
                }
                //队列添加Item            
                SogouQueryUpdateKWAjaxInterface queryGroup = new SogouQueryUpdateKWAjaxInterface(pool);
                // All job settings are assigned before queuing, because the pool may start the
                // callback as soon as it is queued.
                queryGroup.CONN_STRING = CommonHelper.GetDefaultConnString();
                queryGroup.TokenItem = loginitem;
                queryGroup.Dt_info = dt_info;
                // The uptype string names which column this job carries; the status and price
                // methods set "status" and "price" instead.
                queryGroup.uptype = "matchtype";
                queryGroup.taskIndex = taskIndex;
                // These handlers only forward to this class's events; an event with no subscriber
                // is dropped.
                queryGroup.OnFinshedUpdateData += new SogouQueryUpdateKWAjaxInterface.FinshedUpdateData(ReturnUpdateDataResult);
                queryGroup.OnResetLossedCookie += new SogouQueryUpdateKWAjaxInterface.ResetLossedCookie(ReturnResetLossedCookie);

                queryGroup.OnReloginSocketVisory += new SogouQueryUpdateKWAjaxInterface.ReloginSocketVisory(this.queryGroup_OnReloginSocketVisory);

                // The group size comes from the pattern thread setting, although it is only used
                // in the IsXML branch.
                int maxProfilerThreadCount = ThreadAlloc.GetInstance().GetPatternThreadNumber();
                // Each call creates a new group, so the thread cap limits this one job's group,
                // not all mode edits together.
                if (loginitem.IsXML)
                {
                    IWorkItemsGroup groupOne = pool.CreateWorkItemsGroup(maxProfilerThreadCount);
                    // The state argument is null; SogouQueryFinishInterface runs as the
                    // post-execute callback after SogouQueryInterface returns.
                    groupOne.QueueWorkItem(new WorkItemCallback(queryGroup.SogouQueryInterface), null, new PostExecuteWorkItemCallback(queryGroup.SogouQueryFinishInterface));
                }
                else
                {
                    pool.QueueWorkItem(new WorkItemCallback(queryGroup.SogouQueryInterface), null, new PostExecuteWorkItemCallback(queryGroup.SogouQueryFinishInterface));
                }
                // True means only that queuing succeeded; the update result arrives later through
                // OnFinshedUpdateData.
                flag = true;
            }
            catch (Exception ex)
            {
                // Any failure, whether in loading, configuring or queuing, is logged under this
                // type's name and reported as false.
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
                flag = false;
            }
            return flag;

        }

        /// <summary>
        /// Pauses or resumes every loaded row and queues a "status" job, using the same flow as
        /// ChangeKeyMode.
        /// </summary>
        public bool ChangeKeyStatus(string ids,string statusvalue,string taskindex)
        {
            bool flag;
            try
            {
                string defaultConnString = CommonHelper.GetDefaultConnString();
                DataTable dt_info = DBHelper.GetAllKeyWordsInfoByIDs(ids, defaultConnString);

                // Only the exact label "暂停" pauses (StopSuccess); every other value, including
                // null, maps to Normal.
                int status = statusvalue == "暂停" ? (int)KeyWordStatus.StopSuccess : (int)KeyWordStatus.Normal;
                for (int i = 0; i < dt_info.Rows.Count; i++)
                {
                    dt_info.Rows[i]["Status"] = status.ToString();
                }
                //队列添加Item            
                SogouQueryUpdateKWAjaxInterface queryGroup = new SogouQueryUpdateKWAjaxInterface(pool);
                queryGroup.CONN_STRING = CommonHelper.GetDefaultConnString();
                queryGroup.TokenItem = loginitem;
                queryGroup.Dt_info = dt_info;
                queryGroup.uptype = "status";
                queryGroup.taskIndex = taskindex;
                queryGroup.OnFinshedUpdateData += new SogouQueryUpdateKWAjaxInterface.FinshedUpdateData(ReturnUpdateDataResult);
                queryGroup.OnResetLossedCookie += new SogouQueryUpdateKWAjaxInterface.ResetLossedCookie(ReturnResetLossedCookie);

                queryGroup.OnReloginSocketVisory += new SogouQueryUpdateKWAjaxInterface.ReloginSocketVisory(this.queryGroup_OnReloginSocketVisory);

                //更改时，采用特殊的优先级，方便调整
                if (loginitem.IsXML)
                {
                    // Status edits size their group from the pause thread setting, which is
                    // separate from the pattern setting used for mode edits.
                    int maxProfilerThreadCount = ThreadAlloc.GetInstance().GetPauseThreadNumber();
                    IWorkItemsGroup groupOne = pool.CreateWorkItemsGroup(maxProfilerThreadCount);
                    groupOne.QueueWorkItem(new WorkItemCallback(queryGroup.SogouQueryInterface), null, new PostExecuteWorkItemCallback(queryGroup.SogouQueryFinishInterface));
                }
                else
                {
                    pool.QueueWorkItem(new WorkItemCallback(queryGroup.SogouQueryInterface), null, new PostExecuteWorkItemCallback(queryGroup.SogouQueryFinishInterface));
                }

                flag = true;
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Writes pricevalue unparsed into every row and always queues on the pool's main queue,
        /// whatever IsXML says. A null pricevalue throws only when at least one row exists; with
        /// zero rows the job is queued anyway.
        /// </summary>
        public bool ChangeKeyPrice(string ids,string pricevalue,string taskIndex)
        {
            try
            {
                string defaultConnString = CommonHelper.GetDefaultConnString();
                DataTable dt_info = DBHelper.GetAllKeyWordsInfoByIDs(ids, defaultConnString);

                for (int i = 0; i < dt_info.Rows.Count; i++)
                {
                    dt_info.Rows[i]["Price"] = pricevalue.ToString();
                }
                //队列添加Item            
                SogouQueryUpdateKWAjaxInterface queryGroup = new SogouQueryUpdateKWAjaxInterface(pool);
                queryGroup.CONN_STRING = CommonHelper.GetDefaultConnString();
                queryGroup.TokenItem = loginitem;
                queryGroup.Dt_info = dt_info;
                queryGroup.uptype = "price";
                queryGroup.taskIndex = taskIndex;
                queryGroup.OnFinshedUpdateData += new SogouQueryUpdateKWAjaxInterface.FinshedUpdateData(ReturnUpdateDataResult);
                queryGroup.OnResetLossedCookie += new SogouQueryUpdateKWAjaxInterface.ResetLossedCookie(ReturnResetLossedCookie);

                queryGroup.OnReloginSocketVisory += new SogouQueryUpdateKWAjaxInterface.ReloginSocketVisory(this.queryGroup_OnReloginSocketVisory);
                pool.QueueWorkItem(new WorkItemCallback(queryGroup.SogouQueryInterface), null, new PostExecuteWorkItemCallback(queryGroup.SogouQueryFinishInterface));
                return true;
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
                return false;
            }
        }

        //按比例调整价格
        public bool ChangeKeyPriceInProportion(string ids, double proportion, string taskIndex)
        {
            // Multiplies each row's current price by proportion and stores a double rather than
            // text: a price of 2.0 with proportion 1.5 becomes 3.0. A price that cannot be parsed
            // throws before anything is queued, so the method returns false.
            try
            {
                string defaultConnString = CommonHelper.GetDefaultConnString();
                DataTable dt_info = DBHelper.GetAllKeyWordsInfoByIDs(ids, defaultConnString);

                for (int i = 0; i < dt_info.Rows.Count; i++)
                {
                    dt_info.Rows[i]["Price"] = double.Parse(dt_info.Rows[i]["Price"].ToString()) * proportion;
                }
                //队列添加Item            
                SogouQueryUpdateKWAjaxInterface queryGroup = new SogouQueryUpdateKWAjaxInterface(pool);
                queryGroup.CONN_STRING = CommonHelper.GetDefaultConnString();
                queryGroup.TokenItem = loginitem;
                queryGroup.Dt_info = dt_info;
                // Shares the "price" uptype with ChangeKeyPrice, so the job handles both kinds of
                // price edit alike.
                queryGroup.uptype = "price";
                queryGroup.taskIndex = taskIndex;
                queryGroup.OnFinshedUpdateData += new SogouQueryUpdateKWAjaxInterface.FinshedUpdateData(ReturnUpdateDataResult);
                queryGroup.OnResetLossedCookie += new SogouQueryUpdateKWAjaxInterface.ResetLossedCookie(ReturnResetLossedCookie);

                queryGroup.OnReloginSocketVisory += new SogouQueryUpdateKWAjaxInterface.ReloginSocketVisory(this.queryGroup_OnReloginSocketVisory);
                pool.QueueWorkItem(new WorkItemCallback(queryGroup.SogouQueryInterface), null, new PostExecuteWorkItemCallback(queryGroup.SogouQueryFinishInterface));
                return true;
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
                return false;
            }
        }


        #endregion

        #region Callback

        /// <summary>
        /// Completion notification from queued jobs; the payload object is passed through
        /// unchanged.
        /// </summary>
        public delegate void FinshedUpdateData(object obj);
        public event FinshedUpdateData OnFinshedUpdateData;

        /// <summary>
        /// Called on the pool thread that finished the job, so subscribers run there, not on the
        /// caller's thread.
        /// </summary>
        private void ReturnUpdateDataResult(object obj)
        {
            if (OnFinshedUpdateData != null)
            {
                OnFinshedUpdateData(obj);
            }
        }

        private void queryGroup_OnReloginSocketVisory()
        {
            if (OnReloginSocketVisory != null)
            {
                OnReloginSocketVisory();
            }
        }

        /// <summary>
        /// Lets a subscriber handle a job whose cookie was lost, given the update type and the
        /// rows; its bool answer goes back to the job.
        /// </summary>
        public delegate bool ResetLossedCookie(string uptype, System.Data.DataTable dtinfo);
        public event ResetLossedCookie OnResetLossedCookie;
        /// <summary>
        /// 失效cookie后返回更新信息
        /// </summary>
        /// <param name="uptype"></param>
        /// <param name="dtinfo"></param>
        /// <returns></returns>
        private bool ReturnResetLossedCookie(string uptype, DataTable dtinfo)
        {
            bool flag = false;
            // With no subscriber the answer is false. With several subscribers, C# multicast
            // returns only the last handler's result.
            if (OnResetLossedCookie != null)
            {
                flag = OnResetLossedCookie(uptype, dtinfo);
            }
            else
            {
                flag = false;
            }
            return flag;
        }

        #endregion
    }

}
