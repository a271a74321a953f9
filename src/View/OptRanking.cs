/*
 * Turns task grid views into keyword ranking and price-adjustment runs, and keeps the task status
 * grid in step with them. Each task arrives as a GridView keyed "taskName&taskId", and its rows
 * become SG_Keywords or SimpleInfo entries. When the login is XML-based, a task's accepted words
 * go to a MultiRankingBusiness or MultiViewRankingBusiness that runs in its own work-items group
 * and is recorded in dicBase; group_OnIdle then raises AllTaskCompleteEvent once every business is
 * complete. Otherwise the shared singleton timers are configured and started, and each row is
 * pushed to SendToKeyWordQueue, reported directly, or parked in PauseQueue for ContinueTask.
 * Loading runs on pool or Task threads, and changes to the task grid are marshalled to the UI
 * thread through Control.Invoke.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraGrid.Views.Grid;
using System.Data;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System.Windows.Forms;
using TelteTor.Business;
using SmartThreadPool;
using TelteTor.Helper;
using DevExpress.XtraEditors;
using TelteTor.Common;
using TelteTor.Model;
using TelteTor.Entity;
using TelteTor.BusinessQueue;
using TelteTor.SystemSetting;
using TelteTor.Login;
using TelteTor.RankAndPrice;

namespace TelteTor.View
{
    /// <summary>
    /// Holds one login's pools, price settings and running task businesses, and exposes the run,
    /// view, pause, cancel and resume entry points. The entry points return after queuing the work
    /// and the loading happens later on worker threads, so dicBase and the task grid can change
    /// after the caller has moved on.
    /// </summary>
    public class OptRanking
    {
        /// <summary>
        /// Task grid views keyed as "taskName&amp;taskId". Only the XML path stores the map here,
        /// because its parameterless loaders read this field instead of taking a parameter.
        /// </summary>
        public Dictionary<string, GridView> DicView;
        /// <summary>
        /// Grid whose DataSource is the task status DataTable, with columns from CreateTaskTable.
        /// Its GridControl is also the UI-thread target for the task-grid Invoke calls in this
        /// class.
        /// </summary>
        private GridView taskView;
        private LoginItem item;
        private AdliveInfo liveInfo;
        /// <summary>
        /// Shared price-adjust setting. Each keyword gets setting.Clone(), so per-word changes stay
        /// on that word. Speed chooses the group concurrency in CreateGroup, so SetControls must
        /// set this before an XML run.
        /// </summary>
        private PriceAdjustSetting setting;
        /// <summary>
        /// Pool that runs the loaders and hosts the per-task work-items groups.
        /// </summary>
        private SmartThreadPool.SmartThreadPool pool;
        /// <summary>
        /// Rank and price pools handed to the shared timers and to the RankBusiness and
        /// PriceAdjustBusiness workers that ContinueTask starts.
        /// </summary>
        private SmartThreadPool.SmartThreadPool rankPool;
        private SmartThreadPool.SmartThreadPool pricePool;
        /// <summary>
        /// Static, so one lock covers every instance. It guards only the reads of dicBase in
        /// CheckTaskIdle and IsAllGroupIdle.
        /// </summary>
        private static readonly Object _lock = new Object();
        /// <summary>
        /// Progress bar editor, kept from the first SetControls call that supplies one.
        /// </summary>
        DevExpress.XtraEditors.Repository.RepositoryItemProgressBar progressbar;
        private UserControl.UCGrid ucGrid1;
        public delegate void AllTaskCompleteHandler();
        /// <summary>
        /// Backing delegate for AllTaskCompleteEvent; group_OnIdle invokes it directly.
        /// </summary>
        private AllTaskCompleteHandler allTaskCompleteHandler;
        /// <summary>
        /// Custom accessors use the same compare-and-swap loop in both directions, so subscribe and
        /// unsubscribe calls from different threads cannot overwrite each other's change.
        /// </summary>
        public event AllTaskCompleteHandler AllTaskCompleteEvent
        {
            add
            {
                AllTaskCompleteHandler expected;
                AllTaskCompleteHandler current = this.allTaskCompleteHandler;
                do
                {
                    expected = current;
                    AllTaskCompleteHandler changed = (AllTaskCompleteHandler)Delegate.Combine(expected, value);
                    // Lock-free add. If another thread changed the field between the read and the
                    // CompareExchange, the returned value differs from expected and the combine is
                    // retried on the new list. No subscriber is lost.
                    current = System.Threading.Interlocked.CompareExchange<AllTaskCompleteHandler>(ref this.allTaskCompleteHandler, changed, expected);
                }
                while (current != expected);
            }
            remove
            {
                AllTaskCompleteHandler expected;
                AllTaskCompleteHandler current = this.allTaskCompleteHandler;
                do
                {
                    expected = current;
                    // Same retry as in add. Delegate.Remove takes out the last matching entry and
                    // returns the list unchanged when the handler is absent, so removing a
                    // non-subscriber is a no-op.
                    AllTaskCompleteHandler changed = (AllTaskCompleteHandler)Delegate.Remove(expected, value);
                    current = System.Threading.Interlocked.CompareExchange<AllTaskCompleteHandler>(ref this.allTaskCompleteHandler, changed, expected);
                }
                while (current != expected);
            }
        }


        /// <summary>
        /// Notifier set by each run or view entry point before work is queued. The loaders use it
        /// from worker threads for the task-start log line and per-word UI updates.
        /// </summary>
        TelteTor.Business.SogouNotifier sougouNotifier;
        /// <summary>
        /// When true, LoadViewData only enqueues SimpleInfo items and builds neither id batches nor
        /// ListSimInfo.
        /// </summary>
        bool IsRightView = false;
        /// <summary>
        /// Maps a task name to the business started for it on the XML paths. A rerun under the same
        /// name replaces the entry, so Cancel and the idle checks target the newest run.
        /// </summary>
        Dictionary<string, TelteTor.Business.MultiRankBase> dicBase;
        /// <summary>
        /// Constructor for the single-pool setup. It creates dicBase and DicView so the XML loaders
        /// can fill them.
        /// </summary>
        public OptRanking(LoginItem item, SmartThreadPool.SmartThreadPool pool, GridView taskView, UserControl.UCGrid ucGrid1)
        {
            dicBase = new Dictionary<string, TelteTor.Business.MultiRankBase>();
            this.pool = pool;
            DicView = new Dictionary<string, GridView>();
            this.item = item;
            this.taskView = taskView;
            this.ucGrid1 = ucGrid1;
        }
        /// <summary>
        /// Constructor that also takes the rank and price pools needed by the queue path and by
        /// ContinueTask. dicBase and DicView are not created here; CheckTaskIdle treats a null
        /// dicBase as idle.
        /// </summary>
        public OptRanking(LoginItem item, SmartThreadPool.SmartThreadPool pool, SmartThreadPool.SmartThreadPool rankPool, SmartThreadPool.SmartThreadPool pricePool, GridView taskView, UserControl.UCGrid ucGrid1)
        {
            this.pool = pool;
            this.rankPool = rankPool;
            this.pricePool = pricePool;
            this.item = item;
            this.taskView = taskView;
            this.ucGrid1 = ucGrid1;
        }
        /// <summary>
        /// Replaces liveInfo and setting on each call. The progress bar is stored only while none
        /// is held, so a second call keeps the first bar.
        /// </summary>
        public void SetControls(AdliveInfo liveInfo, PriceAdjustSetting setting, DevExpress.XtraEditors.Repository.RepositoryItemProgressBar progressbar)
        {
            this.liveInfo = liveInfo;
            this.setting = setting;
            if (this.progressbar == null)
            {
                this.progressbar = progressbar;
            }
        }
        /// <summary>
        /// Updates only liveInfo and setting and leaves the stored progress bar as it is.
        /// </summary>
        public void SetControls(AdliveInfo liveInfo, PriceAdjustSetting setting)
        {
            this.liveInfo = liveInfo;
            this.setting = setting;
        }
        /// <summary>
        /// Stores the progress bar only if none was stored before.
        /// </summary>
        public void SetControls(DevExpress.XtraEditors.Repository.RepositoryItemProgressBar progressbar)
        {
            if (this.progressbar == null)
            {
                this.progressbar = progressbar;
            }
        }


        /// <summary>
        /// Chooses between two paths. The XML path builds one MultiRankingBusiness per task and
        /// uses the liveInfo and setting fields set by SetControls. The queue path uses the
        /// liveInfo and settingpriceadjust passed here. Either way the load is queued on pool and
        /// the method returns at once. The catch sees only failures while queuing, because the
        /// loaders log their own exceptions.
        /// </summary>
        public void RunRanking(Dictionary<string, GridView> dic, TelteTor.Business.SogouNotifier sogouNotifier, AdliveInfo liveInfo, TelteTor.SystemSetting.PriceAdjustSetting settingpriceadjust)
        {
            try
            {
                if (item.IsXML)
                {
                    // The parameterless LoadData reads DicView, so the map must be stored before
                    // the work item runs.
                    DicView = dic;
                    this.sougouNotifier = sogouNotifier;
                    pool.QueueWorkItem(() =>
                    {
                        this.LoadData();
                    });
                }
                else
                {
                    this.sougouNotifier = sogouNotifier;
                    pool.QueueWorkItem(() =>
                    {
                        this.LoadData(dic, liveInfo, settingpriceadjust);
                    });


                }


            }
            catch (Exception e)
            {
                LogHelper.Write(this.GetType().ToString(), e.ToString());
            }
        }


        /// <summary>
        /// For each task key in DicView, builds a MultiRankingBusiness, fills its hashtable and id
        /// batches with the accepted words, and starts it in its own work-items group. It then
        /// registers the task with PoolControler and the task grid. The whole loop sits inside one
        /// try, so a malformed key, a missing column or a non-numeric WordsID stops this task and
        /// every later one, leaving only a log entry.
        /// </summary>
        private void LoadData()
        {
            try
            {
                int wordCount = 0;
                foreach (KeyValuePair<string, GridView> kv in DicView)
                {
                    string starttime = DateTime.Now.ToString();
                    // Keys look like "taskName&taskId". strkey[0] names the task, the group and
                    // the dicBase entry; strkey[1] is the id passed to SearchNoWords and Start. A
                    // key without '&' throws on strkey[1].
                    string[] strkey = kv.Key.Split('&');
                    // Named after the task so group_OnIdle can look the task up in PoolControler
                    // when the group drains.
                    SmartThreadPool.IWorkItemsGroup wiGroup = this.CreateGroup();
                    wiGroup.Name = strkey[0];
                    MultiRankingBusiness business = new MultiRankingBusiness(wiGroup, item);
                    business.SgNotifier = sougouNotifier;
                    int count = kv.Value.RowCount;
                    var idList = new List<List<long>>();
                    var thidList = new List<long>();
                    // Read once per task, so every word of this run shares one key id, which also
                    // goes into TaskInfo.TaskKeyID.
                    var curtaskkeyid = PoolControler.UinId;
                    for (int i = 0; i < count; i++)
                    {
                        DataRowView dv = kv.Value.GetRow(i) as DataRowView;
                        var keyword = dv["Words"].ToString();
                        // Words for which SearchNoWords returns false are left out of this
                        // business entirely. The queue-path loaders report the same case as a
                        // blocked word.
                        if (NoWordsSearch.SearchNoWords(strkey[1], strkey[0], keyword))
                        {
                            string status = dv["StatusName"].ToString();
                            // Only "正常" and the two search-invalid statuses are ranked. Rows in
                            // any other status are skipped here with no UI update.
                            if (status == "正常" || status == "计算机搜索无效" || status == "移动设备搜索无效")
                            {
                                float rate = 0;
                                // A blank or non-numeric MobilePriceRate leaves rate at 0 instead
                                // of failing.
                                float.TryParse(dv["MobilePriceRate"].ToString(), out rate);
                                var newkw = new SG_Keywords
                                {
                                    AdjustSetting = setting.Clone(),
                                    Words = keyword,
                                    TaskName = strkey[0],
                                    AdliveInfo = liveInfo,
                                    MobileRate = rate,
                                    BeginTaskTime = starttime,
                                    ID = long.Parse(dv["WordsID"].ToString()),
                                    Cite = item.WebLinkPath,
                                    Curtaskkeyid = curtaskkeyid
                                };

                                // The hashtable is keyed by WordsID, so a duplicate id in the grid
                                // is kept once (the first row wins) and counted once in WordCount.
                                if (!business.HtWords.ContainsKey(newkw.ID))
                                {
                                    business.HtWords.Add(newkw.ID, newkw);
                                    // Ids go out in batches of at most 800. A full batch is
                                    // flushed before the new id is added, so 1,700 unique ids give
                                    // batches of 800, 800 and 100.
                                    if (thidList.Count == 800)
                                    {
                                        idList.Add(thidList);
                                        thidList = new List<long>();
                                    }
                                    thidList.Add(newkw.ID);
                                }
                            }
                        }
                    }
                    // The last batch is appended even when empty, so a task with no accepted words
                    // still hands the business one empty list.
                    idList.Add(thidList);


                    string strlog = string.Format("任务【{0}】总词数 {1} 任务开始 \r\n", strkey[0], business.HtWords.Count);
                    sougouNotifier.InvokeException(strlog);
                    business.IdList = idList;
                    wordCount = wordCount + business.HtWords.Count;
                    business.TaskName = strkey[0];
                    // strkey[1] tells the business which task id it is running.
                    business.Start(strkey[1]);
                    // A rerun under the same name overwrites the older business, which Cancel and
                    // the idle checks can then no longer reach.
                    if (!this.dicBase.ContainsKey(strkey[0]))
                    {
                        dicBase.Add(strkey[0], business);
                    }
                    else
                    {
                        dicBase[strkey[0]] = business;
                    }
                    // WordCount here is the number of accepted unique words, not the grid's row
                    // count used on the queue path.
                    TaskInfo info = new TaskInfo();
                    info.TaskId = strkey[1];
                    info.TaskName = strkey[0];
                    info.Status = 1;
                    info.WordCount = business.HtWords.Count.ToString();
                    info.CompleteCount = 0;
                    info.BeginTime = starttime;
                    info.TaskKeyID = curtaskkeyid;
                    // Registered under the task name so PoolControler.CheckTask and group_OnIdle
                    // can find the task. NewMonitorTask then adds or resets its grid row.
                    PoolControler.AddTask(strkey[0], info);
                    NewMonitorTask(info);
                }
            }
            catch (Exception e)
            {
                LogHelper.Write(this.GetType().ToString(), e.ToString());
            }

        }
        /// <summary>
        /// Queue-path loader for price adjustment. It configures and starts the shared timers, then
        /// turns each grid row into an SG_Keywords. Each row is reported at once (blocked word or
        /// abnormal status), parked in PauseQueue, or pushed to SendToKeyWordQueue. An Abort state
        /// from PoolControler returns from the whole method, so the remaining rows and tasks are
        /// not loaded.
        /// </summary>
        private void LoadData(Dictionary<string, GridView> dic, AdliveInfo liveInfo, TelteTor.SystemSetting.PriceAdjustSetting settingpriceadjust)
        {
            try
            {
                // Milliseconds to sleep after each pushed word, read once per load.
                int nPricePostTime = XmlConfigHelper.GetInstance().IPricePostTime;
                // The timers are process-wide singletons, so this run's pools and login overwrite
                // whatever an earlier run set. BAdjustPrice true puts UpdateKeyWordTimer into
                // price mode, while LoadViewData sets it false. The timers start before any word
                // is pushed, so they pick up queued words as they arrive.
                UpdateKeyWordTimer.GetInstance().BAdjustPrice = true;
                UpdateKeyWordTimer.GetInstance().PricePool = this.pricePool;
                UpdateKeyWordTimer.GetInstance().RankPool = this.rankPool;
                UpdateKeyWordTimer.GetInstance().TokenItem = item;
                UpdateKeyWordTimer.GetInstance().Start();
                UpdateKeyWordPriceTimer.GetInstance().RankPool = this.rankPool;
                UpdateKeyWordPriceTimer.GetInstance().PricePool = this.pricePool;
                UpdateKeyWordPriceTimer.GetInstance().TokenItem = item;
                UpdateKeyWordPriceTimer.GetInstance().Start();

                SendToRankQueueTimer.GetInstance().TokenItem = item;
                SendToRankQueueTimer.GetInstance().RankPool = this.rankPool;
                SendToRankQueueTimer.GetInstance().PricePool = this.pricePool;
                SendToRankQueueTimer.GetInstance().Start();

                UpdateUITimer.GetInstance().TokenItem = item;
                UpdateUITimer.GetInstance().EventOpt = this.sougouNotifier;
                UpdateUITimer.GetInstance().Start();
                foreach (KeyValuePair<string, GridView> kv in dic)
                {
                    string starttime = DateTime.Now.ToString();
                    string[] strkey = kv.Key.Split('&');
                    int count = kv.Value.RowCount;
                    int curtaskkeyid = PoolControler.UinId;
                    // The task is registered before its words are loaded, so the per-word
                    // CheckTask calls below can see its state. WordCount is the raw row count,
                    // including rows that end up blocked or abnormal.
                    TaskInfo info = new TaskInfo();
                    info.TaskId = strkey[1];
                    info.TaskName = strkey[0];
                    info.Status = 1;
                    info.WordCount = count.ToString();
                    info.CompleteCount = 0;
                    info.BeginTime = starttime;
                    info.TaskKeyID = curtaskkeyid;
                    // Keeps the whole map on the task, not only this task's view.
                    info.DicView = dic;
                    PoolControler.AddTask(strkey[0], info);
                    NewMonitorTask(info);
                    for (int i = 0; i < count; i++)
                    {
                        DataRowView dv = kv.Value.GetRow(i) as DataRowView;
                        var keyword = dv["Words"].ToString();
                        // A word that fails SearchNoWords never reaches the queues. It is reported
                        // at once with the blocked-word RankInfo and a ranking of -1.
                        if (!NoWordsSearch.SearchNoWords(strkey[1], strkey[0], keyword))
                        {
                            SG_Keywords keyEntity = new SG_Keywords
                            {
                                Words = keyword,
                                TaskId = strkey[1],
                                TaskName = strkey[0],
                                AdjustSetting = settingpriceadjust.Clone(),
                                RankInfo = "禁止词",
                                CurrentRanking = -1,
                                Curtaskkeyid = curtaskkeyid,
                                Target = 1,
                                BeginTaskTime = starttime,
                                ID = long.Parse(dv["WordsID"].ToString())
                            };
                            // AdjustSetting is this keyword's own copy of the run's setting, so
                            // Check is turned off for this word only.
                            keyEntity.AdjustSetting.Check = false;
                            // double.Parse throws on a blank or non-numeric price, which ends the
                            // whole load through the outer catch.
                            keyEntity.CurrentPrice = double.Parse(dv["Price"].ToString());
                            keyEntity.Price = double.Parse(dv["Price"].ToString());
                            // Checked for each word, so a pause or abort requested while a long
                            // task is loading takes effect from the next row. On pause the entity
                            // is marked FINISHED, so ContinueTask later routes it to FinishedQueue
                            // rather than the keyword queue.
                            int flag = PoolControler.CheckTask(keyEntity.TaskName);
                            if (flag == PoolControler.PoolStatus.Abort)
                            {
                                return;
                            }
                            else if (flag == PoolControler.PoolStatus.Pause)
                            {
                                keyEntity.Step = (int)CommonString.STEP.FINISHED;
                                PauseQueue.GetInstance().Push(keyEntity.TaskName, keyEntity);
                            }
                            else
                            {
                                // The same entity goes out twice: first with IsCurrent false
                                // through InvokeCurrentRank, then with IsCurrent true through
                                // Invoke.
                                keyEntity.IsCurrent = false;
                                this.sougouNotifier.InvokeCurrentRank(keyEntity);
                                keyEntity.IsCurrent = true;
                                this.sougouNotifier.Invoke(keyEntity);


                            }

                        }
                        else
                        {
                            //状态是正常才进行遍历
                            var status = dv["StatusName"].ToString();
                            // Rows outside the three accepted statuses are reported like blocked
                            // words but with the abnormal-status RankInfo, and continue keeps them
                            // out of the queues.
                            if (status != "正常" && status != "计算机搜索无效" && status != "移动设备搜索无效")
                            {
                                SG_Keywords keyEntity = new SG_Keywords
                                {
                                    Words = keyword,
                                    TaskId = strkey[1],
                                    TaskName = strkey[0],
                                    AdjustSetting = settingpriceadjust.Clone(),
                                    RankInfo = "关键词状态异常",
                                    CurrentRanking = -1,
                                    Curtaskkeyid = curtaskkeyid,
                                    Target = 1,
                                    BeginTaskTime = starttime,
                                    ID = long.Parse(dv["WordsID"].ToString())
                                };
                                keyEntity.AdjustSetting.Check = false;
                                keyEntity.CurrentPrice = double.Parse(dv["Price"].ToString());
                                keyEntity.Price = double.Parse(dv["Price"].ToString());
                                int flag = PoolControler.CheckTask(keyEntity.TaskName);
                                if (flag == PoolControler.PoolStatus.Abort)
                                {
                                    return;
                                }
                                else if (flag == PoolControler.PoolStatus.Pause)
                                {
                                    keyEntity.Step = (int)CommonString.STEP.FINISHED;
                                    PauseQueue.GetInstance().Push(keyEntity.TaskName, keyEntity);
                                }
                                else
                                {
                                    keyEntity.IsCurrent = false;
                                    this.sougouNotifier.InvokeCurrentRank(keyEntity);
                                    keyEntity.IsCurrent = true;
                                    this.sougouNotifier.Invoke(keyEntity);
                                }
                                continue;
                            }

                            float rate = 0;
                            float.TryParse(dv["MobilePriceRate"].ToString(), out rate);
                            // Step INIT marks a word that has not been sent yet, so if it is
                            // parked, ContinueTask pushes it to SendToKeyWordQueue again. SgTable
                            // follows the task id: "1" gives "SG_MyFile" and "3" gives
                            // "SG_MyFile_3". OriginalPrice keeps the grid price from before any
                            // adjustment.
                            var entity = new SG_Keywords
                            {
                                AdjustSetting = settingpriceadjust.Clone(),
                                AdliveInfo = liveInfo,
                                Words = keyword,
                                TaskId = strkey[1],
                                TaskName = strkey[0],
                                MobileRate = rate,
                                BeginTaskTime = starttime,
                                ID = long.Parse(dv["WordsID"].ToString())
                                ,
                                Cite = item.WebLinkPath,
                                Curtaskkeyid = curtaskkeyid,
                                Target = 1,
                                Step = (int)CommonString.STEP.INIT,
                                PlanName = dv["PromotPlan"].ToString(),
                                SgTable = strkey[1] == "1" ? "SG_MyFile" : string.Format("SG_MyFile_{0}", strkey[1]),
                                GetRankTimes = 1,
                                OriginalPrice = double.Parse(dv["Price"].ToString()),
                                Group_ID = long.Parse(dv["GroupsID"].ToString())
                            };

                            // Paused words keep Step INIT, unlike the blocked and abnormal rows
                            // above, which are marked FINISHED.
                            int taskState = PoolControler.CheckTask(entity.TaskName);
                            if (taskState == PoolControler.PoolStatus.Abort)
                            {
                                return;
                            }
                            else if (taskState == PoolControler.PoolStatus.Pause)
                            {
                                PauseQueue.GetInstance().Push(entity.TaskName, entity);
                            }
                            else
                            {
                                // The sleep runs on the pool worker that runs this loader, so a
                                // large task holds that worker for about rows times nPricePostTime
                                // milliseconds.
                                SendToKeyWordQueue.GetInstance().Push(entity);
                                //这里为了避免发送第一轮词过多，以免账户出现异常

                                System.Threading.Thread.Sleep(nPricePostTime);
                                XmlConfigHelper.GetInstance().WriteLog("PriceCurrentThread", System.Threading.Thread.CurrentThread.ManagedThreadId.ToString());
                            }

                        }
                    }
                }

            }
            catch (Exception e)
            {
                LogHelper.Write(this.GetType().ToString(), e.ToString());
            }

        }


        /// <summary>
        /// Rank-only counterpart of RunRanking. The XML path runs LoadViewData on pool; the queue
        /// path runs the loader in its own work-items group. Either way the caller returns at once.
        /// </summary>
        public void ViewRanking(Dictionary<string, GridView> dic, TelteTor.Business.SogouNotifier sogouNotifier, AdliveInfo liveInfo)
        {
            try
            {
                if (item.IsXML)
                {
                    DicView = dic;
                    this.sougouNotifier = sogouNotifier;
                    pool.QueueWorkItem(() =>
                    {
                        this.LoadViewData();
                    });
                }
                else
                {

                    this.sougouNotifier = sogouNotifier;
                    // Each call makes a new unnamed group with concurrency 1 for its single load
                    // item. Because it is not built by CreateGroup, it has no OnIdle handler.
                    SmartThreadPool.IWorkItemsGroup rankwiGroup = pool.CreateWorkItemsGroup(1);
                    rankwiGroup.QueueWorkItem(() =>
                    {

                        this.LoadViewData(dic, liveInfo);
                    });

                }

            }
            catch (Exception e)
            {
                LogHelper.Write(this.GetType().ToString(), e.ToString());
            }

        }
        /// <summary>
        /// Wraps each row in a SimpleInfo and hands the whole queue to a MultiViewRankingBusiness
        /// running in its own work-items group. Unlike LoadData, this loader applies no status
        /// filter, no blocked-word filter and no duplicate check, so every grid row is queued.
        /// </summary>
        private void LoadViewData()
        {
            try
            {
                // Copied once, so every task in this load follows the same setting.
                bool IsRightView = this.IsRightView;
                foreach (KeyValuePair<string, GridView> kv in DicView)
                {
                    string starttime = DateTime.Now.ToString();
                    string[] strkey = kv.Key.Split('&');
                    SmartThreadPool.IWorkItemsGroup wiGroup = this.CreateGroup();
                    wiGroup.Name = strkey[0];

                    MultiViewRankingBusiness business = new MultiViewRankingBusiness(wiGroup, item);
                    business.SgNotifier = sougouNotifier;
                    int count = kv.Value.RowCount;
                    var idList = new List<List<long>>();
                    var thidList = new List<long>();
                    var listsInfo = new List<SimpleInfo>();
                    // Queue.Synchronized returns a thread-safe wrapper, so the business's workers
                    // can dequeue from it concurrently.
                    Queue queue = Queue.Synchronized(new Queue());

                    int curtaskkeyid = PoolControler.UinId;
                    for (int i = 0; i < count; i++)
                    {
                        DataRowView dv = kv.Value.GetRow(i) as DataRowView;
                        SimpleInfo info = new SimpleInfo();
                        info.Cite = item.WebLinkPath;
                        info.BetinTaskTime = starttime;
                        info.TaskName = strkey[0];
                        info.Word = dv.Row["Words"].ToString();
                        info.WordId = long.Parse(dv["WordsID"].ToString());
                        info.Curtaskkeyid = curtaskkeyid;
                        info.AdliveInfo = liveInfo;
                        queue.Enqueue(info);
                        if (IsRightView)
                            continue;
                        if (item.IsXML)
                        {
                            // Same 800-id batching as LoadData: a full batch is flushed before the
                            // next id is added.
                            if (thidList.Count == 800)
                            {
                                idList.Add(thidList);
                                thidList = new List<long>();
                            }
                            thidList.Add(info.WordId);
                        }
                        else
                        {
                            listsInfo.Add(info);
                        }
                    }
                    // The final batch and IdList are set only when batches were built.
                    if (!IsRightView && item.IsXML)
                    {
                        idList.Add(thidList);
                        business.IdList = idList;
                    }


                    // The logged word count is the number of queued rows, which includes
                    // duplicates and rows in any status.
                    string strlog = string.Format("任务【{0}】总词数 {1} 任务开始 \r\n", strkey[0], queue.Count);
                    sougouNotifier.InvokeException(strlog); //用来记录任务的开始。
                    business.ListSimInfo = listsInfo;
                    business.TaskName = strkey[0];
                    // The task id is passed along with the queue the business consumes.
                    business.Start(queue, strkey[1]);
                    // Same replace-on-rerun rule as LoadData.
                    if (!this.dicBase.ContainsKey(strkey[0]))
                    {
                        this.dicBase.Add(strkey[0], business);
                    }
                    else
                    {
                        dicBase[strkey[0]] = business;
                    }
                    TaskInfo taskInfo = new TaskInfo();
                    taskInfo.TaskId = strkey[1];
                    taskInfo.TaskName = strkey[0];
                    taskInfo.Status = 1;
                    taskInfo.BeginTime = starttime;
                    taskInfo.WordCount = queue.Count.ToString();
                    taskInfo.CompleteCount = 0;
                    taskInfo.TaskKeyID = curtaskkeyid;
                    PoolControler.AddTask(strkey[0], taskInfo);
                    NewMonitorTask(taskInfo);
                }
            }
            catch (Exception e)
            {
                LogHelper.Write(this.GetType().ToString(), e.ToString());
            }

        }
        /// <summary>
        /// Rank-only queue path. It configures UpdateKeyWordTimer with BAdjustPrice false plus the
        /// rank-queue and UI timers, but not UpdateKeyWordPriceTimer. It then pushes each row as an
        /// SG_Keywords with Target 0 and no AdjustSetting. Rows are not checked against
        /// SearchNoWords here.
        /// </summary>
        private void LoadViewData(Dictionary<string, GridView> dic, AdliveInfo liveInfo)
        {
            try
            {
                // Milliseconds to wait after each pushed word; 0 skips the sleep.
                int nRankPostTime = XmlConfigHelper.GetInstance().IRankPostTime;
                UpdateKeyWordTimer.GetInstance().BAdjustPrice = false;
                UpdateKeyWordTimer.GetInstance().RankPool = this.rankPool;
                UpdateKeyWordTimer.GetInstance().TokenItem = item;
                UpdateKeyWordTimer.GetInstance().Start();

                SendToRankQueueTimer.GetInstance().TokenItem = item;
                SendToRankQueueTimer.GetInstance().RankPool = this.rankPool;
                SendToRankQueueTimer.GetInstance().PricePool = this.pricePool;
                SendToRankQueueTimer.GetInstance().Start();

                UpdateUITimer.GetInstance().TokenItem = item;
                UpdateUITimer.GetInstance().EventOpt = this.sougouNotifier;
                UpdateUITimer.GetInstance().Start();
                foreach (KeyValuePair<string, GridView> kv in dic)
                {
                    string starttime = DateTime.Now.ToString();
                    string[] strkey = kv.Key.Split('&');
                    int count = kv.Value.RowCount;
                    int curtaskkeyid = PoolControler.UinId;
                    TaskInfo info = new TaskInfo();
                    info.TaskId = strkey[1];
                    info.TaskName = strkey[0];
                    info.Status = 1;
                    info.BeginTime = starttime;
                    info.WordCount = count.ToString();
                    info.CompleteCount = 0;
                    info.TaskKeyID = curtaskkeyid;
                    info.DicView = dic;
                    PoolControler.AddTask(strkey[0], info);
                    NewMonitorTask(info);
                    for (int i = 0; i < count; i++)
                    {
                        DataRowView dv = kv.Value.GetRow(i) as DataRowView;
                        //状态是正常才进行遍历
                        var status = dv["StatusName"].ToString();
                        // Abnormal rows are reported once through InvokeCallback, not through the
                        // two-step InvokeCurrentRank and Invoke used on the price path.
                        if (status != "正常" && status != "计算机搜索无效" && status != "移动设备搜索无效")
                        {
                            var keyEntity = new SG_Keywords
                            {
                                Cite = item.WebLinkPath,
                                BeginTaskTime = starttime,
                                TaskName = strkey[0],
                                Words = dv.Row["Words"].ToString(),
                                ID = long.Parse(dv["WordsID"].ToString()),
                                Curtaskkeyid = curtaskkeyid,
                                AdliveInfo = liveInfo,
                                Target = 0,
                                IsCurrent = false,
                                TaskId = strkey[1],
                                GetRankTimes = 1,
                                Group_ID = long.Parse(dv["GroupsID"].ToString()),
                                RankInfo = "关键词状态异常"
                            };
                            keyEntity.CurrentPrice = double.Parse(dv["Price"].ToString());
                            keyEntity.Price = double.Parse(dv["Price"].ToString());
                            int flag = PoolControler.CheckTask(keyEntity.TaskName);
                            // Abort ends the whole load. Pause parks the row as FINISHED, so
                            // ContinueTask sends it to FinishedQueue.
                            if (flag == PoolControler.PoolStatus.Abort)
                            {
                                return;
                            }
                            else if (flag == PoolControler.PoolStatus.Pause)
                            {
                                keyEntity.Step = (int)CommonString.STEP.FINISHED;
                                PauseQueue.GetInstance().Push(keyEntity.TaskName, keyEntity);
                            }
                            else
                            {
                                keyEntity.IsCurrent = false;
                                this.sougouNotifier.InvokeCallback(keyEntity);
                            }
                            continue;
                        }
                        // Entity for a rankable row. Target 0 sets it apart from the price path's
                        // Target 1, and GetRankTimes starts at 1.
                        var entity = new SG_Keywords
                        {
                            Cite = item.WebLinkPath,
                            BeginTaskTime = starttime,
                            TaskName = strkey[0],
                            Words = dv.Row["Words"].ToString(),
                            ID = long.Parse(dv["WordsID"].ToString()),
                            Curtaskkeyid = curtaskkeyid,
                            AdliveInfo = liveInfo,
                            Target = 0,
                            IsCurrent = false,
                            TaskId = strkey[1],
                            GetRankTimes = 1,
                            Group_ID = long.Parse(dv["GroupsID"].ToString())

                        };
                        entity.CurrentPrice = double.Parse(dv["Price"].ToString());
                        entity.Price = double.Parse(dv["Price"].ToString());
                        // Same per-word pause and abort check as the price path. Paused rows go to
                        // PauseQueue unchanged.
                        int taskState = PoolControler.CheckTask(entity.TaskName);
                        if (taskState == PoolControler.PoolStatus.Abort)
                        {
                            return;
                        }
                        else if (taskState == PoolControler.PoolStatus.Pause)
                        {
                            PauseQueue.GetInstance().Push(entity.TaskName, entity);
                        }
                        else
                        {
                            SendToKeyWordQueue.GetInstance().Push(entity);
                            // The sleep runs on the group's thread and spaces out rank requests.
                            if (nRankPostTime != 0)
                                System.Threading.Thread.Sleep(nRankPostTime);
                            XmlConfigHelper.GetInstance().WriteLog("RankCurrentThread", System.Threading.Thread.CurrentThread.ManagedThreadId.ToString());
                        }

                    }
                }

            }
            catch (Exception e)
            {
                LogHelper.Write(this.GetType().ToString(), e.ToString());
            }
        }


        /// <summary>
        /// Sets the global PoolControler.Pause flag and relabels every row not marked "已完成" as
        /// paused. Parked words stay in PauseQueue until ContinueTask drains them.
        /// </summary>
        public void Pause()
        {
            PoolControler.Pause = true;
            ChangeTaskStatus("已暂停");
        }
        /// <summary>
        /// Clears the global flag and relabels every row not marked "已完成" as in progress. It does
        /// not drain PauseQueue; ContinueTask does that per task.
        /// </summary>
        public void Continue()
        {
            PoolControler.Pause = false;
            ChangeTaskStatus("进行中");
        }


        /// <summary>
        /// Only tasks started on the XML paths are in dicBase, so for any other name this does
        /// nothing. Exceptions from the business's Cancel are swallowed.
        /// </summary>
        public void Cancel(string taskName)
        {
            try
            {
                if (dicBase != null && dicBase.Count > 0 && dicBase.ContainsKey(taskName))
                {
                    dicBase[taskName].Cancel();
                }
            }
            catch (Exception e)
            {
                e.ToString();
            }
        }


        /// <summary>
        /// Drains the task's PauseQueue and sends each word back to the stage its Step records.
        /// Empty is re-checked after every Poll, so words parked while draining are also handled. A
        /// null Poll result is skipped, and a word whose Step matches no branch is polled and
        /// dropped.
        /// </summary>
        public void ContinueTask(string taskName)
        {
            bool kEqualsEmpty = PauseQueue.GetInstance().Empty(taskName);
            while (!kEqualsEmpty)
            {
                SG_Keywords word = PauseQueue.GetInstance().Poll(taskName);
                if (word != null)
                {
                    // INIT and UPDATE_KEY_WORD both restart at the keyword queue.
                    if (word.Step == (int)CommonString.STEP.INIT)
                    {
                        SendToKeyWordQueue.GetInstance().Push(word);
                    }
                    else if (word.Step == (int)CommonString.STEP.UPDATE_KEY_WORD)
                    {
                        SendToKeyWordQueue.GetInstance().Push(word);
                    }
                    else if (word.Step == (int)CommonString.STEP.UPDATE_PRICE)
                    {
                        PriceUpdateQueue.GetInstance().Push(word);
                    }
                    else if (word.Step == (int)CommonString.STEP.CHECK_RANK)
                    {
                        // For each CHECK_RANK word, a new RankBusiness is queued on rankPool to
                        // work the RankQueue, so draining N such words starts N workers.
                        RankQueue.GetInstance().Push(word);
                        RankBusiness bus = new RankBusiness(rankPool, pricePool);
                        bus.TokenItem = item;

                        rankPool.QueueWorkItem(() =>
                        {
                            bus.DoWork();
                        });

                    }
                    else if (word.Step == (int)CommonString.STEP.SKIP_RANK)
                    {
                        // Skipped-rank words are treated as finished.
                        FinishedQueue.GetInstance().Push(word);
                    }
                    else if (word.Step == (int)CommonString.STEP.ADJUST_PRICE)
                    {
                        // Same pattern as CHECK_RANK: the word goes to PriceQueue and a new
                        // PriceAdjustBusiness worker is queued on pricePool.
                        PriceQueue.GetInstance().Push(word);
                        PriceAdjustBusiness priceBusiness = new PriceAdjustBusiness();
                        pricePool.QueueWorkItem(() =>
                        {
                            priceBusiness.DoWork();
                        });
                    }
                    else if (word.Step == (int)CommonString.STEP.FINISHED)
                    {
                        FinishedQueue.GetInstance().Push(word);
                    }
                }
                kEqualsEmpty = PauseQueue.GetInstance().Empty(taskName);
            }
        }
        /// <summary>
        /// Discards every word parked for the task, so a later ContinueTask finds nothing to
        /// resume.
        /// </summary>
        public void StopTask(string taskName)
        {
            PauseQueue.GetInstance().ClearKey(taskName);
        }

        /// <summary>
        /// Needs setting to be set, since its Speed picks the group's concurrency. Each group
        /// reports to group_OnIdle when it runs out of work, which is how task completion is
        /// detected on the XML paths.
        /// </summary>
        private SmartThreadPool.IWorkItemsGroup CreateGroup()
        {
            int value = getConcurrency(setting.Speed);
            SmartThreadPool.IWorkItemsGroup wigroup = pool.CreateWorkItemsGroup(value);
            wigroup.OnIdle += new SmartThreadPool.WorkItemsGroupIdleHandler(group_OnIdle);
            return wigroup;
        }

        /// <summary>
        /// Ignores unnamed groups and groups whose task is still running or paused. For any other
        /// state, it raises AllTaskCompleteEvent only when every business in dicBase reports
        /// complete and PoolControler.CheckFinished agrees. Errors, including those thrown by
        /// subscribers, are logged.
        /// </summary>
        void group_OnIdle(SmartThreadPool.IWorkItemsGroup group)
        {
            try
            {
                if (string.IsNullOrEmpty(group.Name))
                    return;
                //判断该任务是否暂停，是则返回
                int flag = PoolControler.CheckTask(group.Name);
                if (flag == (int)TelteTor.Business.TaskStatus.Run || flag == PoolControler.PoolStatus.Pause)
                {
                    return;
                }

                if (this.IsAllGroupIdle())
                {
                    if (PoolControler.CheckFinished())
                    {
                        // Raised on the pool thread that reported idle, so subscribers that touch
                        // controls must marshal to the UI thread themselves.
                        allTaskCompleteHandler();
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.Write(this.GetType().ToString(), e.ToString());
            }

        }

        /// <summary>
        /// Maps Speed to a thread count from ThreadAlloc: 0 is normal, 1 standard and 2 quick. Any
        /// other value, such as 5 or -1, falls back to normal.
        /// </summary>
        private int getConcurrency(int speed)
        {
            ThreadAlloc info = ThreadAlloc.GetInstance();
            if (speed == 0)
                return info.GetSpeedNormal();
            else if (speed == 1)
                return info.GetSpeedStandard();
            else if (speed == 2)
                return info.GetSpeedQuick();
            else
                return info.GetSpeedNormal();
        }
        /// <summary>
        /// Returns true when dicBase is null or empty or has no entry for the name, so an unknown
        /// task counts as idle. Otherwise the business's IsComplete decides.
        /// </summary>
        public bool CheckTaskIdle(string name)
        {
            lock (_lock)
            {
                if (this.dicBase == null)
                    return true;
                bool rel = true;
                if (dicBase.Count == 0)
                    return rel;
                if (this.dicBase.ContainsKey(name))
                    rel = this.dicBase[name].IsComplete();

                return rel;
            }
        }
        /// <summary>
        /// Returns true for an empty dicBase and stops at the first business that is not complete.
        /// With three tasks where the second is still running, the third is never checked.
        /// </summary>
        public bool IsAllGroupIdle()
        {
            lock (_lock)
            {
                bool rel = true;
                if (this.dicBase.Count == 0)
                {
                    return rel;
                }
                foreach (var item in this.dicBase)
                {
                    rel = item.Value.IsComplete();
                    if (!rel)
                        return rel;
                }
                return rel;
            }
        }

        /// <summary>
        /// 重置时间间隔
        /// </summary>
        public void RetSetPeriod()
        {

            lock (_lock)
            {
                int count = PoolControler.GetRunCount();
            }


        }

        /// <summary>
        /// Sets the progress bar's Maximum on the UI thread. Control.Invoke is synchronous and
        /// re-enters this method on the UI thread, where InvokeRequired is false and the else
        /// branch runs.
        /// </summary>
        private void SetPrograssWordCount(int val)
        {
            try
            {
                if (taskView.GridControl.InvokeRequired)
                {
                    SetPrograssVal method = new SetPrograssVal(this.SetPrograssWordCount);
                    taskView.GridControl.Invoke(method, new object[] { val });
                }
                else
                {
                    progressbar.Maximum = val;
                }
            }
            catch (Exception e)
            {
                LogHelper.Write(this.GetType().ToString(), e.ToString());
            }
        }


        /// <summary>
        /// Replaces the task grid's DataSource on the UI thread, using the same re-entry pattern.
        /// </summary>
        private void BindTaskGridViewDataSource(object dt)
        {
            try
            {
                if (taskView.GridControl.InvokeRequired)
                {
                    SetGridViewDataSource method = new SetGridViewDataSource(this.BindTaskGridViewDataSource);
                    taskView.GridControl.Invoke(method, new object[] { dt });
                }
                else
                {
                    taskView.GridControl.DataSource = dt;
                }
            }
            catch (Exception e)
            {
                LogHelper.Write(this.GetType().ToString(), e.ToString());
            }
        }
        /// <summary>
        /// Takes object so it fits the SetGridViewDataSource delegate. Rows showing "已完成" keep
        /// their status and every other row gets the new text; "被终止" also stamps EndTime. A
        /// DataSource that is not a DataTable throws inside the try and is only logged.
        /// </summary>
        private void ChangeTaskStatus(object obj)
        {
            try
            {
                if (taskView.GridControl.InvokeRequired)
                {
                    SetGridViewDataSource method = new SetGridViewDataSource(this.ChangeTaskStatus);
                    taskView.GridControl.Invoke(method, new object[] { obj });
                }
                else
                {
                    string value = obj.ToString();
                    bool boolabort = value == "被终止";
                    DataTable dtbl = taskView.GridControl.DataSource as DataTable;
                    for (int i = 0; i < dtbl.Rows.Count; i++)
                    {
                        DataRow dr = dtbl.Rows[i];
                        string bl = dr["CurrentStatus"].ToString();
                        if (bl == "已完成")
                        {
                            continue;
                        }
                        else
                        {
                            dr["CurrentStatus"] = value;
                            if (boolabort)
                            {
                                dr["EndTime"] = DateTime.Now.ToString();
                            }
                        }
                    }
                }

            }
            catch (Exception e)
            {
                LogHelper.Write(this.GetType().ToString(), e.ToString());
            }
        }

        /// <summary>
        /// Two-argument delegate for marshalling ChangeTaskStatusByName onto the UI thread.
        /// </summary>
        private delegate void ChangeTaskStatusDelegate(string taskName, string status);

        /// <summary>
        /// Updates only the first row whose TaskName matches. For "被终止" it also resets
        /// CompleteCount to 0 and stamps EndTime; any other status changes only the status cell.
        /// </summary>
        public void ChangeTaskStatusByName(string taskName, string status)
        {
            try
            {
                if (taskView.GridControl.InvokeRequired)
                {

                    ChangeTaskStatusDelegate method = new ChangeTaskStatusDelegate(this.ChangeTaskStatusByName);
                    taskView.GridControl.Invoke(method, taskName, status);
                }
                else
                {
                    bool boolabort = status == "被终止";
                    DataTable dtbl = taskView.GridControl.DataSource as DataTable;
                    for (int i = 0; i < dtbl.Rows.Count; i++)
                    {
                        DataRow dr = dtbl.Rows[i];
                        string bl = dr["TaskName"].ToString();
                        if (bl == taskName)
                        {
                            dr["CurrentStatus"] = status;
                            if (boolabort)
                            {
                                dr["CompleteCount"] = 0;
                                dr["EndTime"] = DateTime.Now.ToString();
                            }
                            break;

                        }
                    }
                }

            }
            catch (Exception e)
            {
                LogHelper.Write(this.GetType().ToString(), e.ToString());
            }
        }



        /// <summary>
        /// All nine columns are untyped strings, and rows are added elsewhere as string arrays by
        /// position. The order here is therefore the order of those arrays: name, word count,
        /// average seconds, status, progress, begin, end, completed count and task key id.
        /// </summary>
        private DataTable CreateTaskTable()
        {
            DataTable dt = new DataTable();
            DataColumn[] dcArray = { new DataColumn("TaskName"), new DataColumn("WordCount"), new DataColumn("AvgSeconds"), new DataColumn("CurrentStatus"), new DataColumn("Progress"), new DataColumn("BeginTime"), new DataColumn("EndTime"), new DataColumn("CompleteCount"), new DataColumn("CurTaskKeyid") };
            dt.Columns.AddRange(dcArray);
            return dt;
        }
        /// <summary>
        /// Delegates used to marshal the grid helpers through Control.Invoke.
        /// </summary>
        private delegate bool CheckTaskGridStatus(object obj);
        private delegate int CheckTaskGridStatusKeyid(object obj);
        private delegate void SetGridViewDataSource(object dt);
        private delegate void SetPrograssVal(int val);
        /// <summary>
        ///   获取当前的任务列表的状态
        /// </summary>
        public bool GetTaskCompleteStatus(object obj)
        {
            // Returns true for a task marked "已完成" or "被终止" and false for any other status on a
            // matching row. It also returns true when the grid has no DataSource or no row for the
            // name. The false in rel is returned only after an exception is logged.
            bool rel = false;
            try
            {
                if (taskView.GridControl.InvokeRequired)
                {
                    CheckTaskGridStatus method = new CheckTaskGridStatus(this.GetTaskCompleteStatus);
                    // Invoke returns the call's result as object, so it is unboxed here.
                    return (bool)taskView.GridControl.Invoke(method, new object[] { obj });
                }
                else
                {
                    if (taskView.GridControl.DataSource != null)
                    {
                        DataTable dtbl = taskView.GridControl.DataSource as DataTable;
                        for (int i = 0; i < dtbl.Rows.Count; i++)
                        {
                            DataRow dr = dtbl.Rows[i];
                            string bl = dr["CurrentStatus"].ToString();
                            if (dr["TaskName"].ToString() == obj.ToString())
                            {
                                if (bl == "已完成" || bl == "被终止")
                                    return true;
                                else
                                    return false;
                            }
                        }

                    }
                    return true;
                }
            }
            catch (Exception e)
            {
                LogHelper.Write(this.GetType().ToString(), e.ToString());
            }
            return rel;
        }


        /// <summary>
        /// Same split as RunRanking, but without a try. The LoadData1 overloads rethrow their
        /// exceptions, so failures leave the work item instead of being logged here.
        /// </summary>
        public void RunRanking1(Dictionary<string, GridView> dic, TelteTor.Business.SogouNotifier sogouNotifier, TaskTimeInfo m_tasktimeinfo, AdliveInfo liveInfo, TelteTor.SystemSetting.PriceAdjustSetting settingpriceadjust)
        {
            if (item.IsXML)
            {
                DicView = dic;
                this.sougouNotifier = sogouNotifier;
                pool.QueueWorkItem(() =>
                {
                    this.LoadData1(m_tasktimeinfo);
                });
            }
            else
            {
                this.sougouNotifier = sogouNotifier;
                pool.QueueWorkItem(() =>
                {
                    this.LoadData1(dic, m_tasktimeinfo, liveInfo, settingpriceadjust);
                });
            }


        }
        /// <summary>
        /// XML variant of LoadData with the same filtering, deduplication and 800-id batching per
        /// task. The old dicBase entry is removed and re-added rather than overwritten.
        /// </summary>
        private void LoadData1(TaskTimeInfo m_tasktimeinfo)
        {
            try
            {
                int wordCount = 0;
                var dtbl = GetTaskGridViewDataSource();
                if (dtbl == null)
                {
                    dtbl = CreateTaskTable();
                }
                foreach (KeyValuePair<string, GridView> kv in DicView)
                {
                    string starttime = DateTime.Now.ToString();
                    string[] strkey = kv.Key.Split('&');
                    SmartThreadPool.IWorkItemsGroup wiGroup = this.CreateGroup();
                    wiGroup.Name = strkey[0];
                    MultiRankingBusiness business = new MultiRankingBusiness(wiGroup, item);
                    business.SgNotifier = sougouNotifier;
                    int count = kv.Value.RowCount;
                    var idList = new List<List<long>>();
                    var thidList = new List<long>();
                    var curtaskkeyid = PoolControler.UinId;
                    for (int i = 0; i < count; i++)
                    {
                        DataRowView dv = kv.Value.GetRow(i) as DataRowView;
                        var keyword = dv["Words"].ToString();
                        if (NoWordsSearch.SearchNoWords(strkey[1], strkey[0], keyword))
                        {
                            string status = dv["StatusName"].ToString();
                            if (status == "正常" || status == "计算机搜索无效" || status == "移动设备搜索无效")
                            {
                                float rate = 0;
                                float.TryParse(dv["MobilePriceRate"].ToString(), out rate);
                                var newkw = new SG_Keywords
                                {
                                    AdjustSetting = setting.Clone(),
                                    Words = keyword,
                                    MobileRate = rate,
                                    BeginTaskTime = starttime,
                                    TaskName = strkey[0],
                                    AdliveInfo = liveInfo,
                                    ID = long.Parse(dv["WordsID"].ToString()),
                                    Cite = item.WebLinkPath,
                                    Curtaskkeyid = curtaskkeyid
                                };
                                if (!business.HtWords.ContainsKey(newkw.ID))
                                {
                                    business.HtWords.Add(newkw.ID, newkw);
                                    if (thidList.Count == 800)
                                    {
                                        idList.Add(thidList);
                                        thidList = new List<long>();
                                    }
                                    thidList.Add(newkw.ID);
                                }
                            }
                        }
                    }
                    idList.Add(thidList);

                    string strlog = string.Format("任务【{0}】总词数 {1} 任务开始 \r\n", strkey[0], business.HtWords.Count);
                    sougouNotifier.InvokeException(strlog);
                    business.IdList = idList;
                    wordCount = wordCount + business.HtWords.Count;
                    business.TaskName = strkey[0];
                    business.Start(strkey[1]);
                    // Remove followed by Add has the same effect as assigning through the indexer.
                    if (this.dicBase.ContainsKey(strkey[0]))
                    {
                        dicBase.Remove(strkey[0]);
                    }
                    dicBase.Add(strkey[0], business);

                    TaskInfo info = new TaskInfo();
                    info.TaskId = strkey[1];
                    info.TaskName = strkey[0];
                    info.Status = 1;
                    info.BeginTime = starttime;
                    info.TaskKeyID = curtaskkeyid;
                    info.WordCount = business.HtWords.Count.ToString();
                    info.CompleteCount = 0;
                    info.BeginTime = starttime;
                    PoolControler.AddTask(strkey[0], info);
                    PoolControler.AddTask(strkey[0], info);
                    NewMonitorTask(info);
                }
            }
            catch (Exception e)
            {
                // Rethrows to the pool work item; nothing is logged in this method.
                throw e;
            }

        }
        /// <summary>
        /// Queue-path price loader that matches LoadData(dic, liveInfo, settingpriceadjust) in its
        /// timers, row handling and pause and abort checks.
        /// </summary>
        private void LoadData1(Dictionary<string, GridView> dic, TaskTimeInfo tasktimeinfo, AdliveInfo liveInfo, TelteTor.SystemSetting.PriceAdjustSetting settingpriceadjust)
        {
            try
            {
                var dtbl = GetTaskGridViewDataSource();
                if (dtbl == null)
                {
                    dtbl = CreateTaskTable();
                }

                int nPricePostTime = XmlConfigHelper.GetInstance().IPricePostTime;
                UpdateKeyWordTimer.GetInstance().BAdjustPrice = true;
                UpdateKeyWordTimer.GetInstance().PricePool = this.pricePool;
                UpdateKeyWordTimer.GetInstance().RankPool = this.rankPool;
                UpdateKeyWordTimer.GetInstance().TokenItem = item;
                UpdateKeyWordTimer.GetInstance().Start();

                UpdateKeyWordPriceTimer.GetInstance().RankPool = this.rankPool;
                UpdateKeyWordPriceTimer.GetInstance().PricePool = this.pricePool;
                UpdateKeyWordPriceTimer.GetInstance().TokenItem = item;
                UpdateKeyWordPriceTimer.GetInstance().Start();

                SendToRankQueueTimer.GetInstance().TokenItem = item;
                SendToRankQueueTimer.GetInstance().RankPool = this.rankPool;
                SendToRankQueueTimer.GetInstance().PricePool = this.pricePool;
                SendToRankQueueTimer.GetInstance().Start();

                UpdateUITimer.GetInstance().TokenItem = item;
                UpdateUITimer.GetInstance().EventOpt = this.sougouNotifier;
                UpdateUITimer.GetInstance().Start();
                foreach (KeyValuePair<string, GridView> kv in dic)
                {
                    string starttime = DateTime.Now.ToString();
                    string[] strkey = kv.Key.Split('&');
                    int count = kv.Value.RowCount;
                    var curtaskkeyid = PoolControler.UinId;
                    TaskInfo info = new TaskInfo();
                    info.TaskId = strkey[1];
                    info.TaskName = strkey[0];
                    info.Status = 1;
                    info.BeginTime = starttime;
                    info.TaskKeyID = curtaskkeyid;
                    info.WordCount = count.ToString();
                    info.CompleteCount = 0;
                    info.BeginTime = starttime;
                    info.DicView = dic;
                    PoolControler.AddTask(strkey[0], info);
                    NewMonitorTask(info);

                    // Same three-way split as LoadData: a blocked word, an abnormal status, or a
                    // rankable row pushed with a delay.
                    for (int i = 0; i < count; i++)
                    {
                        DataRowView dv = kv.Value.GetRow(i) as DataRowView;
                        var keyword = dv["Words"].ToString();
                        if (!NoWordsSearch.SearchNoWords(strkey[1], strkey[0], keyword))
                        {
                            SG_Keywords keyEntity = new SG_Keywords
                            {
                                Words = keyword,
                                TaskId = strkey[1],
                                TaskName = strkey[0],
                                AdjustSetting = settingpriceadjust.Clone(),
                                RankInfo = "禁止词",
                                Ranking = -1,
                                Curtaskkeyid = curtaskkeyid,
                                Target = 1,
                                BeginTaskTime = starttime,
                                ID = long.Parse(dv["WordsID"].ToString())
                            };
                            keyEntity.AdjustSetting.Check = false;
                            keyEntity.CurrentPrice = double.Parse(dv["Price"].ToString());
                            keyEntity.Price = double.Parse(dv["Price"].ToString());
                            int flag = PoolControler.CheckTask(keyEntity.TaskName);
                            if (flag == PoolControler.PoolStatus.Abort)
                            {
                                return;
                            }
                            else if (flag == PoolControler.PoolStatus.Pause)
                            {
                                keyEntity.Step = (int)CommonString.STEP.FINISHED;
                                PauseQueue.GetInstance().Push(keyEntity.TaskName, keyEntity);
                            }
                            else
                            {
                                keyEntity.IsCurrent = false;
                                this.sougouNotifier.InvokeCurrentRank(keyEntity);
                                keyEntity.IsCurrent = true;
                                this.sougouNotifier.Invoke(keyEntity);


                            }

                        }
                        else
                        {
                            //状态是正常才进行遍历
                            var status = dv["StatusName"].ToString();
                            if (status != "正常" && status != "计算机搜索无效" && status != "移动设备搜索无效")
                            {
                                SG_Keywords keyEntity = new SG_Keywords
                                {
                                    Words = keyword,
                                    TaskId = strkey[1],
                                    TaskName = strkey[0],
                                    AdjustSetting = settingpriceadjust.Clone(),
                                    RankInfo = "关键词状态异常",
                                    CurrentRanking = -1,
                                    Curtaskkeyid = curtaskkeyid,
                                    Target = 1,
                                    BeginTaskTime = starttime,
                                    ID = long.Parse(dv["WordsID"].ToString())
                                };
                                keyEntity.AdjustSetting.Check = false;
                                keyEntity.CurrentPrice = double.Parse(dv["Price"].ToString());
                                keyEntity.Price = double.Parse(dv["Price"].ToString());
                                int flag = PoolControler.CheckTask(keyEntity.TaskName);
                                if (flag == PoolControler.PoolStatus.Abort)
                                {
                                    return;
                                }
                                else if (flag == PoolControler.PoolStatus.Pause)
                                {
                                    keyEntity.Step = (int)CommonString.STEP.FINISHED;
                                    PauseQueue.GetInstance().Push(keyEntity.TaskName, keyEntity);
                                }
                                else
                                {
                                    keyEntity.IsCurrent = false;
                                    this.sougouNotifier.InvokeCurrentRank(keyEntity);
                                    keyEntity.IsCurrent = true;
                                    this.sougouNotifier.Invoke(keyEntity);


                                }
                                continue;
                            }

                            float rate = 0;
                            float.TryParse(dv["MobilePriceRate"].ToString(), out rate);
                            var entity = new SG_Keywords
                            {
                                AdjustSetting = settingpriceadjust.Clone(),
                                AdliveInfo = liveInfo,
                                Words = keyword,
                                TaskId = strkey[1],
                                TaskName = strkey[0],
                                MobileRate = rate,
                                BeginTaskTime = starttime,
                                ID = long.Parse(dv["WordsID"].ToString()),
                                Cite = item.WebLinkPath,
                                Curtaskkeyid = curtaskkeyid,
                                Target = 1,
                                Step = (int)CommonString.STEP.INIT,
                                PlanName = dv["PromotPlan"].ToString(),
                                SgTable = strkey[1] == "1" ? "SG_MyFile" : string.Format("SG_MyFile_{0}", strkey[1]),
                                GetRankTimes = 1,
                                OriginalPrice = double.Parse(dv["Price"].ToString()),
                                Group_ID = long.Parse(dv["GroupsID"].ToString())
                            };

                            int taskState = PoolControler.CheckTask(entity.TaskName);
                            if (taskState == PoolControler.PoolStatus.Abort)
                            {
                                return;
                            }
                            else if (taskState == PoolControler.PoolStatus.Pause)
                            {
                                PauseQueue.GetInstance().Push(entity.TaskName, entity);
                            }
                            else
                            {
                                SendToKeyWordQueue.GetInstance().Push(entity);
                                //这里为了避免发送第一轮词过多，以免账户出现异常

                                System.Threading.Thread.Sleep(nPricePostTime);
                                XmlConfigHelper.GetInstance().WriteLog("PriceCurrentThread", System.Threading.Thread.CurrentThread.ManagedThreadId.ToString());
                            }

                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }

        }

        /// <summary>
        /// Clears TaskTimeInfo.IsDoing on ucGrid1's thread. The argument must be a TaskTimeInfo or
        /// the cast throws.
        /// </summary>
        private void SetTaskTimeParam(object m_tasktimeinfo)
        {
            if (ucGrid1.InvokeRequired)
            {
                SetGridViewDataSource method = new SetGridViewDataSource(SetTaskTimeParam);
                ucGrid1.Invoke(method, new object[] { m_tasktimeinfo });
            }
            else
            {
                ((TaskTimeInfo)m_tasktimeinfo).IsDoing = false;

            }
        }
        /// <summary>
        /// XML loader that accepts only rows in "正常" status, a narrower filter than LoadData. It
        /// writes each task's row through RemoveTaskGridViewDataSourceRow rather than
        /// NewMonitorTask, and binds the table to the grid once, after all tasks are started.
        /// </summary>
        private object LoadData1(object _tasktimeinfo)
        {
            try
            {
                var m_shijian = (TaskTimeInfo)_tasktimeinfo;
                int wordCount = 0;
                // When the grid has no table yet, a new one is built here and only becomes visible
                // through the bind after the loop.
                var dtbl = GetTaskGridViewDataSource();
                if (dtbl == null)
                {
                    dtbl = CreateTaskTable();
                }

                foreach (KeyValuePair<string, GridView> kv in DicView)
                {
                    DateTime now = DateTime.Now;

                    string starttime = now.ToString();
                    string[] strkey = kv.Key.Split('&');
                    SmartThreadPool.IWorkItemsGroup wiGroup = this.CreateGroup();
                    wiGroup.Name = strkey[0];
                    var business = new MultiRankingBusiness(wiGroup, item);
                    business.SgNotifier = sougouNotifier;
                    int count = kv.Value.RowCount;
                    var idList = new List<List<long>>();
                    var thidList = new List<long>();
                    var curtaskkeyid = PoolControler.UinId;
                    for (int i = 0; i < count; i++)
                    {
                        DataRowView dv = kv.Value.GetRow(i) as DataRowView;
                        var keyword = dv["Words"].ToString();
                        if (NoWordsSearch.SearchNoWords(strkey[1], strkey[0], keyword))
                        {
                            string status = dv["StatusName"].ToString();
                            if (status == "正常")
                            {
                                float rate = 0;
                                float.TryParse(dv["MobilePriceRate"].ToString(), out rate);
                                var newkw = new SG_Keywords
                                {
                                    AdjustSetting = setting.Clone(),
                                    Words = keyword,
                                    MobileRate = rate,
                                    BeginTaskTime = starttime,
                                    TaskName = strkey[0],
                                    AdliveInfo = liveInfo,
                                    ID = long.Parse(dv["WordsID"].ToString()),
                                    Cite = item.WebLinkPath,
                                    Curtaskkeyid = curtaskkeyid
                                };
                                if (!business.HtWords.ContainsKey(newkw.ID))
                                {
                                    business.HtWords.Add(newkw.ID, newkw);
                                    if (thidList.Count == 800)
                                    {
                                        idList.Add(thidList);
                                        thidList = new List<long>();
                                    }
                                    thidList.Add(newkw.ID);
                                }
                            }
                        }
                    }
                    idList.Add(thidList);



                    string strlog = string.Format("任务【{0}】总词数 {1} 任务开始 \r\n", strkey[0], business.HtWords.Count);
                    sougouNotifier.InvokeException(strlog);
                    business.IdList = idList;
                    wordCount = wordCount + business.HtWords.Count;
                    business.Start( strkey[1]);
                    if (this.dicBase.ContainsKey(strkey[0]))
                    {
                        dicBase.Remove(strkey[0]);
                    }
                    dicBase.Add(strkey[0], business);


                    TaskInfo info = new TaskInfo();
                    info.TaskId = strkey[1];
                    info.TaskName = strkey[0];
                    info.Status = 1;
                    info.BeginTime = starttime;
                    info.TaskKeyID = curtaskkeyid;
                    PoolControler.AddTask(strkey[0], info);

                    // Values in CreateTaskTable column order. For a task "T1" with 250 words this
                    // is "T1", "250", "", "进行中", "0%", the start time, "", "0" and the key id.
                    string[] drt = { strkey[0], business.HtWords.Count.ToString(), "", "进行中", "0%", starttime, "", "0", curtaskkeyid.ToString() };
                    this.RemoveTaskGridViewDataSourceRow(dtbl, strkey[0], drt);
                }
                // Binds after every task has been added, whether the table came from the grid or
                // was just created.
                BindTaskGridViewDataSource(dtbl);
            }
            catch (Exception e)
            {
                throw e;
            }
            return null;
        }
        private delegate DataTable GetGridViewDataSource();
        /// <summary>
        /// Returns null when the grid has no DataSource; a DataSource of another type makes the
        /// cast throw.
        /// </summary>
        private DataTable GetTaskGridViewDataSource()
        {
            if (this.taskView.GridControl.InvokeRequired)
            {
                GetGridViewDataSource method = new GetGridViewDataSource(GetTaskGridViewDataSource);
                return (DataTable)this.taskView.GridControl.Invoke(method, null);
            }
            else
            {
                return (DataTable)this.taskView.GridControl.DataSource;
            }
        }
        private delegate void RemoveGridViewDataSourceRow(DataTable dt, string taskname, string[] rowRange);
        /// <summary>
        /// 用开始的任务替换原来重复的任务
        /// </summary>
        private void RemoveTaskGridViewDataSourceRow(DataTable dt, string taskname, string[] rowRange)
        {
            // Removes only the first row with that name. The break also ends the foreach before
            // the changed Rows collection is enumerated again, which would throw. The new row is
            // appended, so a restarted task moves to the bottom of the grid.
            if (this.taskView.GridControl.InvokeRequired)
            {
                RemoveGridViewDataSourceRow method = new RemoveGridViewDataSourceRow(RemoveTaskGridViewDataSourceRow);
                this.taskView.GridControl.Invoke(method, new object[] { dt, taskname, rowRange });
            }
            else
            {
                foreach (DataRow dr in dt.Rows)
                {
                    if (dr["TaskName"].ToString() == taskname)
                    {
                        dt.Rows.Remove(dr);
                        break;
                    }
                }
                dt.Rows.Add(rowRange);
            }
        }


        /// <summary>
        /// Starts one task on a System.Threading.Tasks.Task instead of pool. The XML path takes
        /// liveInfo and setting from the fields, while the queue path uses the arguments.
        /// </summary>
        public void RunNewRanking(TaskInfo taskInfo, GridView view, TelteTor.Business.SogouNotifier sogouNotifier, AdliveInfo liveInfo, TelteTor.SystemSetting.PriceAdjustSetting settingpriceadjust)
        {
            try
            {
                if (item.IsXML)
                {
                    Task task = new Task(() =>
                        {
                            LoadNewData(taskInfo, view, sogouNotifier);
                        });
                        task.Start();
                }
                else
                {
                    Task task = new Task(() =>
                    {
                        LoadNewData(taskInfo, view, sogouNotifier, liveInfo, settingpriceadjust);
                    });
                    task.Start();

                }

            }
            catch (Exception e)
            {
                LogHelper.Write(this.GetType().ToString(), e.ToString());
            }
        }

        /// <summary>
        /// Builds one MultiRankingBusiness for a single task from the given view, with the same
        /// filter, deduplication and batching as LoadData. sgNotifier is used here but not stored
        /// in the field.
        /// </summary>
        private void LoadNewData(TaskInfo info, GridView view, TelteTor.Business.SogouNotifier sgNotifier)
        {
            try
            {
                string starttime = DateTime.Now.ToString();
                SmartThreadPool.IWorkItemsGroup wiGroup = this.CreateGroup();
                MultiRankingBusiness business = new MultiRankingBusiness(wiGroup, item);
                business.SgNotifier = sgNotifier;
                wiGroup.Name = info.TaskName;

                int count = view.RowCount;
                var idList = new List<List<long>>();
                var thidList = new List<long>();
                var curtaskkeyid = PoolControler.UinId;
                for (int i = 0; i < count; i++)
                {
                    DataRowView dv = view.GetRow(i) as DataRowView;
                    var keyword = dv["Words"].ToString();
                    if (NoWordsSearch.SearchNoWords(info.TaskId, info.TaskName, keyword))
                    {
                        string status = dv["StatusName"].ToString();
                        if (status == "正常" || status == "计算机搜索无效" || status == "移动设备搜索无效")
                        {
                            float rate = 0;
                            float.TryParse(dv["MobilePriceRate"].ToString(), out rate);
                            var newkw = new SG_Keywords
                            {
                                AdjustSetting = setting.Clone(),
                                Words = keyword,
                                MobileRate = rate,
                                BeginTaskTime = starttime,
                                TaskName = info.TaskName,
                                AdliveInfo = liveInfo,
                                ID = long.Parse(dv["WordsID"].ToString()),
                                Cite = item.WebLinkPath,
                                Curtaskkeyid = curtaskkeyid
                            };
                            if (!business.HtWords.ContainsKey(newkw.ID))
                            {
                                business.HtWords.Add(newkw.ID, newkw);
                                if (thidList.Count == 800)
                                {
                                    idList.Add(thidList);
                                    thidList = new List<long>();
                                }
                                thidList.Add(newkw.ID);
                            }
                        }
                    }
                }
                idList.Add(thidList);


                string strlog = string.Format("任务【{0}】总词数 {1} 任务开始 \r\n", info.TaskName, business.HtWords.Count);
                sgNotifier.InvokeException(strlog);
                business.IdList = idList;
                business.TaskName = info.TaskName;
                business.Start(info.TaskId);
                if (this.dicBase.ContainsKey(info.TaskName))
                {
                    dicBase[info.TaskName] = business;
                }
                else
                {
                    dicBase.Add(info.TaskName, business);
                }

                // AddTask runs before info's Status, WordCount, BeginTime and TaskKeyID are filled
                // in below; NewMonitorTask reads them afterwards.
                PoolControler.AddTask(info.TaskName, info);
                PoolControler.ContinueTask(info.TaskName);//解决队列中的停止任务。
                info.Status = 1;
                info.WordCount = business.HtWords.Count.ToString();
                info.BeginTime = starttime;
                info.TaskKeyID = curtaskkeyid;


                NewMonitorTask(info);
            }
            catch (Exception e)
            {
                LogHelper.Write(this.GetType().ToString(), e.ToString());
            }

        }

        /// <summary>
        /// Queue-path loader for a single task. It stores sgNotifier in the field first because
        /// UpdateUITimer is given this.sougouNotifier. Rankable rows go to SendToKeyWordQueue
        /// without a per-word CheckTask; PoolControler state is consulted only for blocked and
        /// abnormal rows.
        /// </summary>
        private void LoadNewData(TaskInfo info, GridView view, TelteTor.Business.SogouNotifier sgNotifier, AdliveInfo liveInfo, TelteTor.SystemSetting.PriceAdjustSetting settingpriceadjust)
        {
            try
            {
                this.sougouNotifier = sgNotifier;
                int nPricePostTime = XmlConfigHelper.GetInstance().IPricePostTime;
                UpdateKeyWordTimer.GetInstance().BAdjustPrice = true;
                UpdateKeyWordTimer.GetInstance().PricePool = this.pricePool;
                UpdateKeyWordTimer.GetInstance().RankPool = this.rankPool;
                UpdateKeyWordTimer.GetInstance().TokenItem = item;
                UpdateKeyWordTimer.GetInstance().Start();

                SendToRankQueueTimer.GetInstance().TokenItem = item;
                SendToRankQueueTimer.GetInstance().RankPool = this.rankPool;
                SendToRankQueueTimer.GetInstance().PricePool = this.pricePool;
                SendToRankQueueTimer.GetInstance().Start();

                UpdateKeyWordPriceTimer.GetInstance().RankPool = this.rankPool;
                UpdateKeyWordPriceTimer.GetInstance().PricePool = this.pricePool;
                UpdateKeyWordPriceTimer.GetInstance().TokenItem = item;
                UpdateKeyWordPriceTimer.GetInstance().Start();

                UpdateUITimer.GetInstance().TokenItem = item;
                UpdateUITimer.GetInstance().EventOpt = this.sougouNotifier;
                UpdateUITimer.GetInstance().Start();
                string starttime = DateTime.Now.ToString();
                int count = view.RowCount;
                var curtaskkeyid = PoolControler.UinId;
                // The caller's TaskInfo is updated in place before registration, so the grid row
                // shows the new row count and start time.
                info.Status = 1;
                info.BeginTime = starttime;
                info.WordCount = count.ToString();
                info.CompleteCount = 0;
                info.TaskKeyID = curtaskkeyid;
                PoolControler.AddTask(info.TaskName, info);
                NewMonitorTask(info);
                for (int i = 0; i < count; i++)
                {
                    DataRowView dv = view.GetRow(i) as DataRowView;
                    var keyword = dv["Words"].ToString();
                    if (!NoWordsSearch.SearchNoWords(info.TaskId, info.TaskName, keyword))
                    {
                        SG_Keywords keyEntity = new SG_Keywords
                        {
                            Words = keyword,
                            TaskId = info.TaskId,
                            TaskName = info.TaskName,
                            AdjustSetting = settingpriceadjust.Clone(),
                            RankInfo = "禁止词",
                            CurrentRanking = -1,
                            Curtaskkeyid = curtaskkeyid,
                            Target = 1,
                            BeginTaskTime = starttime,
                            ID = long.Parse(dv["WordsID"].ToString())
                        };
                        keyEntity.AdjustSetting.Check = false;
                        keyEntity.CurrentPrice = double.Parse(dv["Price"].ToString());
                        keyEntity.Price = double.Parse(dv["Price"].ToString());
                        int flag = PoolControler.CheckTask(keyEntity.TaskName);
                        if (flag == PoolControler.PoolStatus.Abort)
                        {
                            return;
                        }
                        else if (flag == PoolControler.PoolStatus.Pause)
                        {
                            keyEntity.Step = (int)CommonString.STEP.FINISHED;
                            PauseQueue.GetInstance().Push(keyEntity.TaskName, keyEntity);
                        }
                        else
                        {
                            keyEntity.IsCurrent = false;
                            this.sougouNotifier.InvokeCurrentRank(keyEntity);
                            keyEntity.IsCurrent = true;
                            this.sougouNotifier.Invoke(keyEntity);


                        }

                    }
                    else
                    {
                        //状态是正常才进行遍历
                        var status = dv["StatusName"].ToString();
                        if (status != "正常" && status != "计算机搜索无效" && status != "移动设备搜索无效")
                        {
                            SG_Keywords keyEntity = new SG_Keywords
                            {
                                Words = keyword,
                                TaskId = info.TaskId,
                                TaskName = info.TaskName,
                                AdjustSetting = settingpriceadjust.Clone(),
                                RankInfo = "关键词状态异常",
                                CurrentRanking = -1,
                                Curtaskkeyid = curtaskkeyid,
                                Target = 1,
                                BeginTaskTime = starttime,
                                ID = long.Parse(dv["WordsID"].ToString())
                            };
                            keyEntity.AdjustSetting.Check = false;
                            keyEntity.CurrentPrice = double.Parse(dv["Price"].ToString());
                            keyEntity.Price = double.Parse(dv["Price"].ToString());
                            int flag = PoolControler.CheckTask(keyEntity.TaskName);
                            if (flag == PoolControler.PoolStatus.Abort)
                            {
                                return;
                            }
                            else if (flag == PoolControler.PoolStatus.Pause)
                            {
                                keyEntity.Step = (int)CommonString.STEP.FINISHED;
                                PauseQueue.GetInstance().Push(keyEntity.TaskName, keyEntity);
                            }
                            else
                            {
                                keyEntity.IsCurrent = false;
                                this.sougouNotifier.InvokeCurrentRank(keyEntity);
                                keyEntity.IsCurrent = true;
                                this.sougouNotifier.Invoke(keyEntity);


                            }
                            continue;
                        }

                        float rate = 0;
                        float.TryParse(dv["MobilePriceRate"].ToString(), out rate);
                        var entity = new SG_Keywords
                        {
                            AdjustSetting = settingpriceadjust.Clone(),
                            AdliveInfo = liveInfo,
                            Words = keyword,
                            TaskId = info.TaskId,
                            MobileRate = rate,
                            BeginTaskTime = starttime,
                            TaskName = info.TaskName,
                            ID = long.Parse(dv["WordsID"].ToString()),
                            Cite = item.WebLinkPath,
                            Curtaskkeyid = curtaskkeyid,
                            Target = 1,
                            Step = (int)CommonString.STEP.INIT,
                            SgTable = info.TaskId == "1" ? "SG_MyFile" : string.Format("SG_MyFile_{0}", info.TaskId),
                            GetRankTimes = 1,
                            OriginalPrice = double.Parse(dv["Price"].ToString())
,
                            PlanName = dv["PromotPlan"].ToString(),
                            Group_ID = long.Parse(dv["GroupsID"].ToString())
                        };

                        SendToKeyWordQueue.GetInstance().Push(entity);



                        // Spaces the pushes by nPricePostTime milliseconds on the Task's thread.
                        System.Threading.Thread.Sleep(nPricePostTime);
                        XmlConfigHelper.GetInstance().WriteLog("PriceCurrentThread", System.Threading.Thread.CurrentThread.ManagedThreadId.ToString());
                    }

                }
            }
            catch (Exception e)
            {
                LogHelper.Write(GetType().ToString(), e.ToString());
            }
        }


        /// <summary>
        /// Adds or resets the grid row for a TaskInfo on the UI thread. With no table yet, it
        /// creates one holding only this row and binds it. Otherwise a row with the same name is
        /// reset to in progress with fresh counts, and a new row is appended only when none
        /// matches.
        /// </summary>
        private void NewMonitorTask(object obj)
        {
            try
            {
                if (this.taskView.GridControl.InvokeRequired)
                {
                    SetGridViewDataSource method = new SetGridViewDataSource(NewMonitorTask);
                    this.taskView.GridControl.Invoke(method, new object[] { obj });
                }
                else
                {

                    TaskInfo info = obj as TaskInfo;
                    DataTable dtbl = this.taskView.GridControl.DataSource as DataTable;
                    if (dtbl == null)
                    {
                        dtbl = CreateTaskTable();
                        string[] drt = { info.TaskName, info.WordCount, "", "进行中", "0%", info.BeginTime, "", "0", info.TaskKeyID.ToString() };
                        dtbl.Rows.Add(drt);
                        this.taskView.GridControl.DataSource = dtbl;
                        return;
                    }
                    else
                    {
                        // bIsNew is set when an existing row was found and reset; a row is added
                        // only when it stays false.
                        bool bIsNew = false;
                        for (int i = 0; i < dtbl.Rows.Count; i++)
                        {
                            DataRow dr = dtbl.Rows[i];
                            string bl = dr["TaskName"].ToString();
                            if (bl == info.TaskName)
                            {
                                dr["BeginTime"] = info.BeginTime;
                                dr["EndTime"] = "";
                                dr["CompleteCount"] = 0;
                                dr["Progress"] = "0%";
                                dr["CurrentStatus"] = "进行中";
                                dr["AvgSeconds"] = "";
                                dr["WordCount"] = info.WordCount;
                                // Stored as an int into an untyped column; rows created from
                                // string arrays hold the same value as text.
                                dr["CurTaskKeyid"] = info.TaskKeyID;
                                bIsNew = true;
                                break;
                            }
                        }
                        if (!bIsNew)
                        {
                            string[] drt = { info.TaskName, info.WordCount, "", "进行中", "0%", info.BeginTime, "", "0", info.TaskKeyID.ToString() };

                            dtbl.Rows.Add(drt);
                        }
                    }
                }

            }
            catch (Exception e)
            {
                LogHelper.Write(GetType().ToString(), e.ToString());
            }
        }


    }


}
