/*
 * Finds the ad ranking of keywords, either with a timer that feeds a SmartThreadPool work group or
 * with a pair of chained Tasks. In the timer path, Start or Serach store a non-generic Queue of
 * SimpleInfo, and every 200 ms VeiwRankInfoByPool moves at most one item into workGroup. BeginWork
 * can sync the keyword data first, then TaskBegin gets the ranking text from GetPaiwei, parses the
 * position and reports it through Notifier. A captcha puts the item back in the queue and holds
 * dispatch for five minutes. When the group goes idle with an empty queue, the timer stops and
 * completion is signalled. VeiwRankInfo instead syncs all IDs in batches of 1000 and then ranks
 * the items one after another on a long-running task.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TelteTor.Entity;
using SmartThreadPool;
using System.Collections;
using System.Threading;
using TelteTor.Helper;
using TelteTor.Common;
using System.Threading.Tasks;

namespace TelteTor.Business
{
    /// <summary>
    /// 搜狗查询排名
    /// </summary>
    public class SogouSearchRankingBusiness
    {
        private SmartThreadPool.SmartThreadPool pool;
        private Login.LoginItem item;
        /// <summary>
        /// Created only for XML logins, sized by GetSpeedStandard; the timer dispatch, Cancel and
        /// the idle handler all use it.
        /// </summary>
        private IWorkItemsGroup workGroup;
        /// <summary>
        /// Calls VeiwRankInfoByPool every 200 ms until the idle handler or Cancel disposes it.
        /// </summary>
        private System.Threading.Timer MainTimer;
        /// <summary>
        /// Pending SimpleInfo items for the timer path. Notifier_CheckCodeEvent can add items back
        /// to it.
        /// </summary>
        private Queue queue;
        /// <summary>
        /// 是否暂停
        /// </summary>
        private bool m_Pause = false;
        /// <summary>
        /// Backlog limit on callbacks waiting in workGroup before dispatch sleeps.
        /// </summary>
        private int m_Capacity = 10;
        /// <summary>
        /// Set by Serach; when true, BeginWork skips the keyword sync and goes straight to ranking.
        /// </summary>
        private bool isRightView;
        /// <summary>
        /// 验证码通知
        /// </summary>
        public SogouNotifier Notifier = new SogouNotifier();
        /// <summary>
        /// Guards the queue and the captcha fields shared by the timer callback and
        /// Notifier_CheckCodeEvent.
        /// </summary>
        private readonly object _lock = new object();
        /// <summary>
        /// When the current captcha hold started; MinValue until the first captcha.
        /// </summary>
        private DateTime checkCodeTimestamp = DateTime.MinValue;
        /// <summary>
        /// While true, the timer dispatches nothing.
        /// </summary>
        private bool hasCheckCode;
        /// <summary>
        /// Set to the starting item count and lowered once per reported ranking. Items that hit a
        /// captcha or fail to sync are not counted down.
        /// </summary>
        public int Count;


        /// <summary>
        /// Used only for local-mode lookups in GetPaiwei.
        /// </summary>
        private SogouRankingInterface sogouRanking;



        public SogouSearchRankingBusiness(SmartThreadPool.SmartThreadPool pool, Login.LoginItem item)
        {
            this.pool = pool;
            this.item = item;

            sogouRanking = new SogouRankingInterface(item);

            if (item.IsXML)
            {
                int treadnum = ThreadAlloc.GetInstance().GetSpeedStandard();
                workGroup = this.pool.CreateWorkItemsGroup(treadnum);
                // The idle handler is how the timer path ends, so it is wired only where the group
                // exists.
                workGroup.OnIdle += new WorkItemsGroupIdleHandler(workGroup_OnIdle);
            }
        }
        /// <summary>
        /// 异步执行
        /// </summary>
        public void Start(Queue queue)
        {
            this.queue = queue;
            // Due time 0 makes the first tick fire at once.
            MainTimer = new System.Threading.Timer(VeiwRankInfoByPool, null, 0, 200);
        }

        /// <summary>
        /// Stops only when the queue is also empty, so items put back by a captcha keep the timer
        /// alive.
        /// </summary>
        private void workGroup_OnIdle(IWorkItemsGroup group)
        {
            if (queue.Count == 0)
            {
                MainTimer.Dispose();
                Notifier.InvokeCompleted();
            }
        }
        /// <summary>
        /// 取消操作
        /// </summary>
        public void Cancel()
        {
            // Stops new dispatch and cancels the group's work; items still in queue stay there.
            MainTimer.Dispose();
            workGroup.Cancel();
        }
        /// <summary>
        /// 暂停
        /// </summary>
        public void Pause()
        {
            // Only stops new dispatch; items already in the group keep running.
            m_Pause = true;
        }
        /// <summary>
        /// 继续
        /// </summary>
        public void Continue()
        {
            m_Pause = false;
        }
        /// <summary>
        /// Timer callback. With one item per 200 ms tick, it starts at most five lookups per
        /// second.
        /// </summary>
        public void VeiwRankInfoByPool(object obj)
        {
            // One tick at a time: a tick that finds another still running (asleep below) is
            // skipped, so the count check and the Dequeue stay together.
            if (!Monitor.TryEnter(_lock))
            {
                return;
            }
            try
            {
                // Nothing left to hand out. The timer keeps running, because a captcha may still put
                // an item back; workGroup_OnIdle stops it once the group is idle and the queue empty.
                if (queue == null || queue.Count == 0)
                {
                    return;
                }
                if (!m_Pause)
                {
                    // Backpressure: the callback sleeps 10 s when 10 or more items are waiting.
                    if (workGroup.WaitingCallbacks >= m_Capacity)
                    {
                        // The sleep holds _lock, so the ticks during these 10 s return at
                        // TryEnter, and captcha handlers wait for the lock.
                        Thread.Sleep(10000);
                        return;
                    }

                    // Once more than 5 minutes have passed since the captcha, dispatch is allowed
                    // again.
                    if (checkCodeTimestamp != DateTime.MinValue)
                    {
                        // A captcha 6 minutes ago clears the hold, while one 4 minutes ago keeps
                        // it.
                        if ((DateTime.Now - checkCodeTimestamp).TotalMinutes > 5)
                        {
                            hasCheckCode = false;
                        }
                    }
                    if (hasCheckCode)
                    {
                        return;
                    }

                    // Dequeue under _lock, so it cannot interleave with the Enqueue in
                    // Notifier_CheckCodeEvent.
                    SimpleInfo value = queue.Dequeue() as SimpleInfo;
                    workGroup.QueueWorkItem(new WorkItemCallback(BeginWork), value, new PostExecuteWorkItemCallback(EndWork));
                    workGroup.Start();
                }
            }
            finally
            {
                Monitor.Exit(_lock);
            }
        }

        /// <summary>
        /// Always returns true. A failed sync is reported through InvokeException, and that item
        /// gets no ranking.
        /// </summary>
        private object BeginWork(object obj)
        {
            SimpleInfo info = obj as SimpleInfo;
            if (isRightView)
            {
                TaskBegin(info);
                return true;
            }

            bool result = false;
            //同步数据
            if (item.IsXML)
            {
                result = GetKeywordByXML(info);
            }
            else
            {
                result = GetKeywordByJson(info);
            }
            if (result)
            {
                TaskBegin(info);
            }
            else
            {
                Notifier.InvokeException(string.Format("“{0}”同步数据异常！\r\n", info.Word));
            }
            return true;
        }

        /// <summary>
        /// Exceptions thrown inside BeginWork end up only in this log, not in Notifier.
        /// </summary>
        private void EndWork(IWorkItemResult result)
        {
            if (result.Exception != null)
            {
                LogHelper.Write("查看排名异常", result.Exception.ToString());
            }
        }

        /// <summary>
        /// 查看排名
        /// </summary>
        /// <param name="list"></param>
        public void Serach(Queue list)
        {
            // Null or empty input returns before the timer starts, so no Completed notification
            // follows.
            if (list == null || list.Count == 0)
            {
                return;
            }

            // Set before Start, so every item dispatched from this queue skips the keyword sync.
            isRightView = true;
            Count = list.Count;
            Start(list);
        }

        /// <summary>
        /// 查看排名
        /// </summary>
        /// <param name="list"></param>
        /// <param name="item"></param>
        public void VeiwRankInfo(Queue<SimpleInfo> list, Login.LoginItem item)
        {
            // Null or empty input returns at once with no notification.
            if (list == null || list.Count == 0)
            {
                return;
            }

            // Captured by the sync task and read by its continuation; any failed batch makes it
            // false.
            bool isSuccess = true;
            Count = list.Count;
            Notifier.InvokeCallback(string.Format("开始同步关键词数据 ...\r\n"));
            Task t1 = new Task(() =>
            {
                ServiceOperator.GetKeywordOperator operate = new ServiceOperator.GetKeywordOperator();
                operate.TokenItem = item;
                operate.CONN_STRING = CommonHelper.GetDefaultConnString();
                bool result = true;
                List<long> cpcIDs = new List<long>();
                // Sends IDs in batches of 1000, e.g. 2500 items go out at p = 1000, 2000 and 2500
                // as batches of 1000, 1000 and 500.
                for (int p = 1; p <= list.Count; p++)
                {
                    cpcIDs.Add(list.ElementAt(p - 1).WordId);
                    if (p % 1000 == 0 || p == list.Count)
                    {
                        operate.CpcIdArray = cpcIDs.ToArray();
                        // WorkingCallback runs only after a successful Working call; a failed
                        // batch is skipped, but the loop goes on.
                        result = (bool)operate.Working(null);
                        if (result)
                        {
                            operate.WorkingCallback(null);
                        }
                        else
                        {
                            isSuccess = false;
                        }

                        cpcIDs.Clear();
                    }
                }
            });
            t1.Start();
            t1.ContinueWith(p =>
            {
                // On a failed batch or a faulted task, the ranking phase never starts and
                // Completed is not raised.
                if (!isSuccess || p.IsFaulted)
                {
                    Notifier.InvokeException(string.Format("同步数据异常！\r\n"));
                    return;
                }

                Notifier.InvokeCallback(string.Format("同步数据完成。\r\n开始查询排名信息 ...\r\n"));
                // Continuation on the already finished t1; it starts the ranking task.
                t1.ContinueWith((t) =>
                {
                    Task t2 = new Task(() =>
                    {
                        // Items are ranked one at a time on this one thread, in queue order.
                        while (list.Count > 0)
                        {
                            SimpleInfo info = list.Dequeue();
                            TaskBegin(info);
                        }

                    }, TaskCreationOptions.LongRunning);
                    t2.Start();
                    // Raised after every item has been taken, including those that returned early
                    // on a captcha.
                    t2.ContinueWith((m) =>
                    {
                        Notifier.InvokeCompleted();
                    });
                });
            });
        }

        /// <summary>
        /// Turns GetPaiwei's text into a numeric rank and reports the result.
        /// </summary>
        private void TaskBegin(SimpleInfo info)
        {
            //定义排名为小于0后期修改为“未出排名”
            int tag = -1;
            string value = GetPaiwei(ref info); //值

            if (value == "code")
            {
                // On a captcha, the item is neither counted down nor reported; the captcha handler
                // has put it back for a later try.
                return;
            }

            // "没有排名" keeps tag at -1.
            if (value != "没有排名")
            {
                // The number after 第 is parsed, e.g. "左侧排名第10" gives 10. If the parse fails, tag
                // becomes 0.
                Int32.TryParse(value.Substring(value.LastIndexOf('第') + 1), out tag);
            }

            // -1 means no ranking; otherwise it is the number taken from the ranking text.
            info.Rank = tag;
            info.RankInfo = value;
            Count--;
            //发送查询排名后的结果
            Notifier.InvokeCallback(info);
        }

        /// <summary>
        /// Syncs just this one keyword, as a single-element ID batch.
        /// </summary>
        private bool GetKeywordByXML(SimpleInfo info)
        {
            var operate = new ServiceOperator.GetKeywordOperator();
            operate.TokenItem = item;
            operate.CONN_STRING = CommonHelper.GetDefaultConnString();
            operate.CpcIdArray = new long[] { info.WordId };
            var result = (bool)operate.Working(null);
            if (result)
            {
                operate.WorkingCallback(null);
            }
            return result;
        }
        /// <summary>
        /// Non-XML logins sync through UpdateKeywordAjax, by keyword ID and text.
        /// </summary>
        private bool GetKeywordByJson(SimpleInfo info)
        {
            Http.UpdateKeywordAjax driver = new Http.UpdateKeywordAjax(item);
            return driver.GetKeywordByKey(info.WordId.ToString(), info.Word);
        }

        /// <summary>
        /// 获取排名信息
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        private string GetPaiwei(ref SimpleInfo info)
        {
            // An empty Cite returns no ranking without any lookup.
            string paiWei = "没有排名"; //结果
            if (String.IsNullOrEmpty(info.Cite))
            {
                return paiWei;
            }
            //本地模式
            if (info.AdliveInfo.IsLocalMode)
            {
                // Local mode asks SogouRankingInterface, which also fills in the neighbouring
                // entries through the ref strings.
                string preInfo = "";
                string nextInfo = "";
                paiWei = sogouRanking.GetCurrentRanking(info.Cite, info.Word, ref preInfo, ref nextInfo);
                info.PreInfo = preInfo;
                info.NextInfo = nextInfo;
            }
            else
            {
                // A new client is made per lookup. The captcha handler is attached, and info is
                // set as the notifier's callback parameter.
                Http.AdliveRankingAjax AdliveRankAjax = new Http.AdliveRankingAjax(item);

                AdliveRankAjax.Notifier.CheckCodeEvent += new SogouNotifier.CheckCodeCallback(Notifier_CheckCodeEvent);
                AdliveRankAjax.NotifierCallbackParam = info;
                string result = AdliveRankAjax.GetAdliveRanking(info.Word, info.AdliveInfo.IP, info.AdliveInfo.IsMobile);
                if (result == "checkcode")
                {
                    // A captcha maps to "code" so TaskBegin skips reporting.
                    return "code";
                }
                List<RankingInfo> rankInfo = CommonHelper.GetRankByRegex(result, info.AdliveInfo.IsMobile);

                bool isFinded = false;
                if (rankInfo != null && rankInfo.Count > 0)
                {
                    for (int i = 0; i < rankInfo.Count; i++)
                    {
                        if (isFinded)
                        {
                            break;
                        }
                        string[] array = info.Cite.Split(',');
                        foreach (string cite in array)
                        {
                            if (!rankInfo[i].Cite.ToLower().Trim().Contains(cite.ToLower().Trim()))
                            {
                                continue;
                            }
                            //移动
                            if (info.AdliveInfo.IsMobile)
                            {
                                paiWei = "移动排名第" + rankInfo[i].Ranking;
                            }
                            //非移动
                            else
                            {

                                // Desktop results are labelled by side, right or left, with their
                                // position.
                                if (rankInfo[i].IsRight)
                                {
                                    paiWei = "右侧排名第" + rankInfo[i].Ranking;
                                }
                                else
                                {
                                    paiWei = "左侧排名第" + rankInfo[i].Ranking;
                                }
                            }

                            // Neighbours are the previous and next results in the list, or empty
                            // at either end.
                            info.PreInfo = (i == 0) ? "" : rankInfo[i - 1].Cite.ToLower().Trim();
                            info.NextInfo = (i == rankInfo.Count - 1) ? "" : rankInfo[i + 1].Cite.ToLower().Trim();

                            isFinded = true;
                            break;
                        }
                    }
                }

            }
            return paiWei;
        }

        /// <summary>
        /// Only the first captcha in a hold sets the timestamp; later ones just put their item
        /// back. The lock is the one the dispatcher holds.
        /// </summary>
        public void Notifier_CheckCodeEvent(object obj)
        {
            lock (_lock)
            {
                if (!hasCheckCode)
                {
                    checkCodeTimestamp = DateTime.Now;
                    hasCheckCode = true;
                }
                queue.Enqueue(obj);
            }

        }
    }
}
