/*
 * Loads keyword rows by ID from the default database, rewrites one column (match mode, status or
 * price) in every row, and hands the edited table to a SogouQueryUpdateKWInterface worker that
 * runs on the shared SmartThreadPool. Each change method builds a fresh worker and sets its
 * connection string, login token, table, update type and task index. It subscribes
 * ReturnUpdateDataResult to the worker's finish event and queues SogouQueryInterface, with
 * SogouQueryFinishInterface as the post-execute callback. The worker's result then reaches callers
 * through this class's OnFinshedUpdateData event. A change method returns true once the item is
 * queued, not when the update ends.
 */
using SmartThreadPool;
using System.Data;
using System.Windows.Forms;
using TelteTor.DataAccess;
using TelteTor.Helper;
using TelteTor.Common;

namespace TelteTor.Business
{
    class ChangeKeyWordsInfo
    {
        /// <summary>
        /// Login token copied onto every update worker; only the two-argument constructor sets it.
        /// </summary>
        Login.LoginItem loginitem;
        /// <summary>
        /// Shared pool that runs the update work items; this class queues into it but never shuts
        /// it down.
        /// </summary>
        SmartThreadPool.SmartThreadPool pool;
        public ChangeKeyWordsInfo(Login.LoginItem _loginitem, SmartThreadPool.SmartThreadPool _pool)
        {
            loginitem = _loginitem;
            pool = _pool;
        }

        /// <summary>
        /// Leaves loginitem and pool null, so only the read methods GetCurTableInfo and dtCurInfo
        /// can do their work; the change methods end in their catch and return false.
        /// </summary>
        public ChangeKeyWordsInfo()
        {


        }


        /// <summary>
        /// Unlike the change methods, this read passes the task index to the query, so it returns
        /// the task-specific keyword rows for the given IDs.
        /// </summary>
        public DataTable GetCurTableInfo(string ids, string taskindex)
        {
            DataTable dt;
            string conn = CommonHelper.GetDefaultConnString();
            dt = DBHelper.GetAllTaskKeyWordsInfoByIDs(ids, conn, taskindex);
            return dt;
        }

        /// <summary>
        /// Maps the UI label to a MatchMode, stamps it on every loaded row, and queues a
        /// "matchtype" update for the whole table.
        /// </summary>
        public bool ChangeKeyMode(string ids, string modevalue, string taskIndex)
        {

            try
            {
                string conn = CommonHelper.GetDefaultConnString();
                DataTable dt = DBHelper.GetAllKeyWordsInfoByIDs(ids, conn);
                // A label that matches none of the three cases leaves the default, so any unknown
                // text becomes broad match.
                int values = (int)MatchMode.BroadMatch;
                switch (modevalue)
                {
                    case "广泛":
                        {
                            values = (int)MatchMode.BroadMatch;
                            break;
                        }
                    case "词组":
                        {
                            values = (int)MatchMode.PhraseMatch;
                            break;
                        }
                    case "精确":
                        {
                            values = (int)MatchMode.ExactMatch;
                            break;
                        }

                }

                // Every row gets the same mode, stored as the enum's integer in text form. An
                // empty table skips the loop but is still queued.
                for (int p = 0; p < dt.Rows.Count; p++)
                {
                    dt.Rows[p]["MatchMode"] = values.ToString();
                }
                SogouQueryUpdateKWInterface ss = new SogouQueryUpdateKWInterface();
                ss.CONN_STRING = CommonHelper.GetDefaultConnString();
                ss.TokenItem = loginitem;

                ss.Dt_info = dt;
                ss.uptype = "matchtype";
                ss.taskIndex = taskIndex;
                // The handler is attached before the item is queued, so the worker's finish event
                // is never raised with no subscriber.
                ss.OnFinshedUpdateData += new SogouQueryUpdateKWInterface.FinshedUpdateData(ReturnUpdateDataResult);
                // For XML logins, a new work-items group sized by the pattern thread number is
                // created on each call and limits how many such items run at once. Other logins
                // queue straight into the pool.
                if (loginitem.IsXML)
                {
                    int treadnum = ThreadAlloc.GetInstance().GetPatternThreadNumber();
                    var workGroup = pool.CreateWorkItemsGroup(treadnum);
                    workGroup.QueueWorkItem(new WorkItemCallback(ss.SogouQueryInterface), null, new PostExecuteWorkItemCallback(ss.SogouQueryFinishInterface));
                }
                else
                {
                    pool.QueueWorkItem(new WorkItemCallback(ss.SogouQueryInterface), null, new PostExecuteWorkItemCallback(ss.SogouQueryFinishInterface));
                }

                // Only means the work was queued; the update's own outcome comes later through
                // OnFinshedUpdateData.
                return true;
            }
            catch
            {
                // Any exception from loading, editing or queuing is swallowed here and reported
                // only as false.
                return false;
            }
        }


        /// <summary>
        /// Same flow as ChangeKeyMode, but it writes the Status column and sends a "status" update.
        /// XML logins get a group sized by the pause thread number.
        /// </summary>
        public bool ChangeKeyStatus(string ids, string statusvalue, string taskindex)
        {
            try
            {
                string conn = CommonHelper.GetDefaultConnString();
                DataTable dt = DBHelper.GetAllKeyWordsInfoByIDs(ids, conn);




                // Unknown labels fall back to Normal; "暂停" maps to StopSuccess.
                int values = (int)KeyWordStatus.Normal;
                switch (statusvalue)
                {
                    case "正常":
                        {
                            values = (int)KeyWordStatus.Normal;
                            break;
                        }
                    case "暂停":
                        {
                            values = (int)KeyWordStatus.StopSuccess;
                            break;
                        }

                }

                for (int p = 0; p < dt.Rows.Count; p++)
                {
                    dt.Rows[p]["Status"] = values.ToString();
                }


                SogouQueryUpdateKWInterface ss = new SogouQueryUpdateKWInterface();
                ss.CONN_STRING = CommonHelper.GetDefaultConnString();
                ss.TokenItem = loginitem;
                ss.Dt_info = dt;
                ss.uptype = "status";
                ss.taskIndex = taskindex;
                ss.OnFinshedUpdateData += new SogouQueryUpdateKWInterface.FinshedUpdateData(ReturnUpdateDataResult);


                if (loginitem.IsXML)
                {
                    int treadnum = ThreadAlloc.GetInstance().GetPauseThreadNumber();
                    var workGroup = pool.CreateWorkItemsGroup(treadnum);
                    workGroup.QueueWorkItem(new WorkItemCallback(ss.SogouQueryInterface), null, new PostExecuteWorkItemCallback(ss.SogouQueryFinishInterface));
                }
                else
                {
                    pool.QueueWorkItem(new WorkItemCallback(ss.SogouQueryInterface), null, new PostExecuteWorkItemCallback(ss.SogouQueryFinishInterface));
                }
                return true;
            }
            catch
            {
                return false;
            }

        }

        /// <summary>
        /// Writes pricevalue unchanged and unvalidated into every row. Unlike the mode and status
        /// methods, it always queues straight into the pool, even for XML logins.
        /// </summary>
        public bool ChangeKeyPrice(string ids, string pricevalue, string taskIndex)
        {
            try
            {
                string conn = CommonHelper.GetDefaultConnString();
                DataTable dt = DBHelper.GetAllKeyWordsInfoByIDs(ids, conn);

                for (int p = 0; p < dt.Rows.Count; p++)
                {
                    dt.Rows[p]["Price"] = pricevalue.ToString();
                }


                SogouQueryUpdateKWInterface ss = new SogouQueryUpdateKWInterface();
                ss.CONN_STRING = CommonHelper.GetDefaultConnString();
                ss.TokenItem = loginitem;
                ss.Dt_info = dt;
                ss.uptype = "price";
                ss.taskIndex = taskIndex;
                ss.OnFinshedUpdateData += new SogouQueryUpdateKWInterface.FinshedUpdateData(ReturnUpdateDataResult);

                pool.QueueWorkItem(new WorkItemCallback(ss.SogouQueryInterface), null, new PostExecuteWorkItemCallback(ss.SogouQueryFinishInterface));
                return true;
            }
            catch
            {
                return false;
            }

        }

        /// <summary>
        /// Same query as the change methods use, without the task index.
        /// </summary>
        public DataTable dtCurInfo(string ids)
        {
            string conn = CommonHelper.GetDefaultConnString();
            return DBHelper.GetAllKeyWordsInfoByIDs(ids, conn);
        }

        /// <summary>
        /// Scales each row's current price by proportion, e.g. 2.5 with proportion 1.2 becomes 3.0,
        /// then sends a "price" update. A price that double.Parse cannot read throws, and the
        /// method returns false.
        /// </summary>
        public bool ChangeKeyPriceProportion(string ids, double proportion, string taskIndex)
        {
            try
            {
                string conn = CommonHelper.GetDefaultConnString();
                DataTable dt = DBHelper.GetAllKeyWordsInfoByIDs(ids, conn);
                for (int p = 0; p < dt.Rows.Count; p++)
                {
                    // The product is stored as a double, not as text like the other change methods
                    // store their values.
                    dt.Rows[p]["Price"] = double.Parse(dt.Rows[p]["Price"].ToString()) * proportion;
                }

                SogouQueryUpdateKWInterface ss = new SogouQueryUpdateKWInterface();
                ss.CONN_STRING = CommonHelper.GetDefaultConnString();
                ss.TokenItem = loginitem;
                ss.Dt_info = dt;
                ss.uptype = "price";
                ss.taskIndex = taskIndex;
                ss.OnFinshedUpdateData += new SogouQueryUpdateKWInterface.FinshedUpdateData(ReturnUpdateDataResult);
                pool.QueueWorkItem(new WorkItemCallback(ss.SogouQueryInterface), null, new PostExecuteWorkItemCallback(ss.SogouQueryFinishInterface));



                return true;
            }
            catch
            {
                return false;
            }
        }
        public delegate void FinshedUpdateData(object obj);
        /// <summary>
        /// Raised once per finished update worker, on whichever thread the worker raises its own
        /// event.
        /// </summary>
        public event FinshedUpdateData OnFinshedUpdateData = null;
        /// <summary>
        /// Passes the worker's result object through unchanged; with no subscriber, the result is
        /// dropped.
        /// </summary>
        private void ReturnUpdateDataResult(object obj)
        {
            if (OnFinshedUpdateData != null)
                OnFinshedUpdateData.Invoke(obj);
        }




    }
}
