/*
 * Runs a timed price-ranking pass over a set of keywords, dispatching each keyword to a
 * thread-pool work group. The caller fills the pending table exposed by HtWords (and IdList in XML
 * mode) and then calls Start. In XML mode a background task fetches current prices batch by batch
 * and moves each word from htPool into ht; otherwise ht simply becomes the same table as htPool. A
 * one-second timer runs Produce, which queues each eligible, unlocked word as a
 * SogouRankingInterface work item. That worker's callbacks refresh, unlock or finish words and
 * flag verification codes. When both tables are empty, the task is completed, and once the group
 * goes idle the finished words are written to the database. Cancel stops the timer and restores
 * original prices.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using TelteTor.DataAccess;
using TelteTor.Entity;
using TelteTor.Helper;
using TelteTor.Login;
using TelteTor.ServiceOperator;
using SmartThreadPool;
using System.Threading.Tasks;
using System.Data.SQLite;

namespace TelteTor.Business
{
    public class MultiRankingBusiness:MultiRankBase
    {
        /// <summary>
        /// This lock is static, so every instance of this class serializes on the same object, not
        /// just this one.
        /// </summary>
        private static readonly object _lock = new object();
        private bool isCancel;//取消标记
        private int quota; //配额 
        private string sgtable; //所属序列表
        public SogouNotifier SgNotifier;
        /// <summary>
        /// Holds the words that still need work, keyed by keyword ID. Words leave this table only
        /// through IsDoneCallback.
        /// </summary>
        private Hashtable ht; //剩余需要调价的队列
        /// <summary>
        /// Filled by the caller through HtWords before Start. In XML mode words move out of it into
        /// ht as their prices arrive.
        /// </summary>
        private Hashtable htPool; //待调价的队列
        /// <summary>
        /// Each inner list is one batch of keyword IDs requested together by BatchUpdateWords.
        /// </summary>
        public List<List<long>> IdList; //查询队列
        private SogouRankingInterface sogouRanking; //线程类
        private LoginItem item;

        public string TaskName = string.Empty;//任务名称


        private List<SG_Keywords> doneList = new List<SG_Keywords>(); //成功队列

        /// <summary>
        /// 成功队列添加元素
        /// </summary>
        /// <param name="word"></param>
        private void AddDone(SG_Keywords word)
        {
            lock (_lock)
            {
                doneList.Add(word);
            }
        }


        /// <summary>
        /// 线程池的配额
        /// </summary>
        public int Quota
        {
            get
            {
                lock (_lock)
                {
                    return quota;
                }
            }

            set
            {
                lock (_lock)
                {
                    quota = value;
                }
            }
        }

        /// <summary>
        /// 待调价的队列
        /// </summary>
        public Hashtable HtWords
        {
            get
            {
                return htPool;
            }
        }

        /// <summary>
        /// Set when a worker reports a verification code. While it is set, Produce queues nothing,
        /// until five minutes after checkTimestamp.
        /// </summary>
        private bool hasCheckCode;
       private DateTime checkTimestamp=DateTime.MinValue;

        /// <summary>
        /// Counts the words scanned while the work group's queue is full. It persists between timer
        /// ticks and is reset whenever the queue drops below capacity.
        /// </summary>
        private int index;
        private int capacity = 10;

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="group">线程池</param>
        /// <param name="item">登录ID</param>
        public MultiRankingBusiness(IWorkItemsGroup group,LoginItem item)
        {
            this.item = item;
            ht = Hashtable.Synchronized(new Hashtable());
            htPool = Hashtable.Synchronized(new Hashtable());
            SgNotifier=new SogouNotifier();
            isCancel = false;
            this.group = group;
            // The idle handler is what writes the finished words to the database, so it is
            // attached before any work can be queued.
            group.OnIdle += workGroup_OnIdle;

        }

        public override bool IsComplete()
        {
            lock (_lock)
            {
                // True only when no work item is running or waiting and no word remains in either
                // table.
                return group.IsIdle && ht.Count == 0 && htPool.Count == 0;
            }
        }

        /// <summary>
        /// 设置调价周期
        /// </summary>
        /// <param name="p">周期（毫秒）</param>
        public override void SetPeriod(int p)
        {
            lock (_lock)
            {
                // Due time 0 runs Produce at once and then every p milliseconds. Start must have
                // created MainTimer before this is called.
                MainTimer.Change(0, p);
            }
        }

       /// <summary>
       /// 是否出现取消机制
       /// </summary>
        public bool IsCancel
        {
            get
            {
                lock (_lock)
                {
                    return isCancel;
                }
            }
            set
            {
                lock (_lock)
                {
                    isCancel = value;
                }
            }
        }



        /// <summary>
        /// 空闲状态
        /// </summary>
        /// <param name="group"></param>
        private void workGroup_OnIdle(IWorkItemsGroup group)
        {
            try
            {
                // A paused pool or remaining words mean the idle state is only temporary, so the
                // results are not saved yet.
                if (!PoolControler.Pause && ht.Count==0 && htPool.Count==0)
                {
                    MainTimer.Dispose();
                    Task t = new Task(() =>
                        {
                            BatchUpdatePrice2DB();
                        });

                    t.Start();

                }
            }
            catch(Exception e)
            {
                LogHelper.Write(GetType().ToString(),e.ToString());
            }
        }

        private Timer MainTimer; //主调价函数
        /// <summary>
        /// 开始
        /// </summary>
        public void Start(string tagIndex)
        {
            // Tag "1" uses the base table SG_MyFile, and any other tag such as "3" gives
            // SG_MyFile_3.
            sgtable = tagIndex == "1" ? "SG_MyFile" : string.Format("SG_MyFile_{0}", tagIndex);
            if (item.IsXML)
            {
                Task bb = new Task(() =>
                {
                    // BatchUpdateWords fills ht while the timer is already running, so early ticks
                    // may see few or no words in ht.
                    BatchUpdateWords();
                });
                bb.Start();
            }
            else
            {
                // Without XML prices the two fields name one synchronized table, so words are
                // queued directly from the caller's entries.
                ht = htPool;
            }

            MainTimer = new Timer(Produce, null, 0, 1000);
         
        }



        /// <summary>
        /// 取消任务
        /// </summary>
        public override void Cancel()
        {
            lock (_lock)
            {
                // The timer is stopped before the reverts start, so Produce does not queue new
                // work meanwhile.
                MainTimer.Dispose();
                isCancel = true;
                RevertPrice();
                group.Cancel();
            }
        }

        //原始出价
        /// <summary>
        /// 将调整过的价格，返回到原始出价
        /// </summary>
        private void RevertPrice()
        {
            // The background fetch may still be adding words to ht, so ht is walked under its lock.
            lock (ht.SyncRoot)
            {
                foreach (object obj in ht.Keys)
                {
                    object o = ht[obj];
                    SG_Keywords word = o as SG_Keywords;
                    // An OriginalPrice of -1 marks a price that was never recorded. Only words
                    // whose price actually moved away from the original are reverted.
                    if (word.OriginalPrice != -1 && word.OriginalPrice != word.Price)
                    {
                        // Each revert runs on its own task with a new interface, so Cancel returns
                        // without waiting for the price updates.
                        Task t = new Task(()=>
                            {
                                SogouRankingInterface sg = new SogouRankingInterface(item);
                                word.Price = word.OriginalPrice;
                                sg.UpdatePrice(word);
                            });

                        t.Start();
                    }
                    
                }
            }

        }


        private void BatchUpdatePrice2DB()
        {
                // The shared lock keeps doneList from changing while it is written.
                lock (_lock)
                {
                    string connString = CommonHelper.GetDefaultConnString();
                    DBHelper.UpdateAdjustPriceInfo(doneList, connString, sgtable);
                }
        }


        //生产者
        /// <summary>
        /// 生产者
        /// </summary>
        /// <param name="obj"></param>
        private void Produce(object obj)
        {
            try
            {
                lock (_lock)
                {
                    // With nothing left in either table the run is over: listeners are notified
                    // that the queue is empty and the timer is stopped.
                    if (ht.Count == 0 && htPool.Count == 0)
                    {
                        SgNotifier.InvokeNoneQueue();
                        MainTimer.Dispose();

                        return;
                    }
                    //判断任务由没有消息
                    int p = PoolControler.CheckTask(TaskName);
                    // An abort from the pool controller stops this task for good, while a pause
                    // only skips this tick.
                    if (p == PoolControler.PoolStatus.Abort)
                    {
                        MainTimer.Dispose();
                        group.Cancel();
                        return;
                    }
                    if (p == PoolControler.PoolStatus.Pause)
                    {
                        return;
                    }
                   
                    
                     if (!PoolControler.Pause)
                    {

                        if (this.checkTimestamp != DateTime.MinValue)
                        {
                            TimeSpan t = DateTime.Now - checkTimestamp;
                            // A flag older than five minutes is cleared so queueing can resume.
                            // The timestamp stays set, and the next report sets the flag again.
                            if (t.TotalMinutes > 5)
                            {
                                hasCheckCode = false;
                            }
                        }
                        if (hasCheckCode || IsCancel)
                        {
                            return;
                        } 
                        

                        lock (ht.SyncRoot)
                        {
                            foreach (DictionaryEntry h in ht)
                            {
                                index++;
                                // Throttle: while the group has at least capacity (10) waiting
                                // callbacks, index grows once per scanned word. With 12 waiting,
                                // the 11th word scanned makes index 11 > 10 and the tick ends.
                                // Because index is kept between ticks, the next tick ends at the
                                // first word if the queue is still full.
                                if (group.WaitingCallbacks < capacity)
                                {
                                    index = 0;
                                }
                                if (index > capacity)
                                {
                                    return;
                                }
                                SG_Keywords k = h.Value as SG_Keywords;
                                k.SgTable = sgtable;
                                // Done or locked words are skipped, and a word that has already
                                // run waits 20 seconds before it is queued again.
                                if (CanRunNext(k))
                                {
                                    #region  触发对象
                                    // Every queued word gets its own interface with a fresh
                                    // callback notifier, so these callbacks apply only to this
                                    // instance's tables.
                                    sogouRanking = new SogouRankingInterface(item)
                                    {
                                        SgNotifier = SgNotifier,
                                        SgCallBack = new SogouNotifier()
                                    };
                                    sogouRanking.SgCallBack.IsDoneEvent += IsDoneCallback;
                                    sogouRanking.SgCallBack.RefreshDataEvent += RefreshData;
                                    sogouRanking.SgCallBack.UnlockEvent += UnlockWord;
                                    sogouRanking.SgCallBack.CheckCodeEvent += SgNotifier_CheckCodeEvent;
                                    sogouRanking.SgCallBack.CheckIsCancelEvent += SgNotifier_CheckIsCancelEvent;
                                    #endregion

                                    // The lock keeps later ticks from queuing the same word twice;
                                    // UnlockWord clears it when the worker releases the word.
                                    k.Lock = true;
                                    group.QueueWorkItem(sogouRanking.Working, k, sogouRanking.WorkingCallback);
                                }
                            }
                         
                        }

                    }
                   
                }
            }
            catch(Exception e)
            {
                LogHelper.Write(GetType().ToString(), e.ToString());
            }
        }

        private bool SgNotifier_CheckIsCancelEvent()
        {
            return this.IsCancel;
        }

        /// <summary>
        /// Only the first report sets the timestamp, so the five-minute pause counts from that
        /// first report.
        /// </summary>
        private void SgNotifier_CheckCodeEvent(object obj)
        {
            lock (_lock)
            {
                if (!hasCheckCode)
                {
                    checkTimestamp = DateTime.Now;
                    hasCheckCode = true;
                }
            }
        }

        //解锁
        /// <summary>
        /// 解锁
        /// </summary>
        /// <param name="obj"></param>
        private void UnlockWord(object obj)
        {
            try
            {
                lock (_lock)
                {
                    if (obj == null)
                    {
                        return;
                    }
                    // An ID that is no longer in ht, because it is already done or was never moved
                    // there, is ignored.
                    SG_Keywords word=ht[obj] as SG_Keywords;
                    if (word == null)
                    {
                        return;
                    }
                    word.Lock = false;
                    ht[obj] = word;
                }
            }
            catch(Exception e)
            {
                LogHelper.Write(GetType().ToString(),e.ToString());
            }
        }

        //刷新数据
        /// <summary>
        /// 刷新数据
        /// </summary>
        /// <param name="obj"></param>
        private void RefreshData(object obj)
        {
            lock(_lock)
            {
                lock (ht.SyncRoot)
                {
                   
                        SG_Keywords word = obj as SG_Keywords;
                       // The worker's copy replaces the entry under its ID, so later ticks judge
                       // eligibility on its updated state.
                       ht[word.ID] = word;
                    
                }
            }
        }

        /// <summary>
        /// 完成回调
        /// </summary>
        /// <param name="obj"></param>
        private void IsDoneCallback(object obj)
        {
           
            try
            {
                SG_Keywords word = obj as SG_Keywords;
                lock (_lock)
                {
                    lock (ht.SyncRoot)
                    {
                        // Removing the word from ht is what ends its processing; the checks in
                        // Produce and IsComplete depend on this count.
                        ht.Remove(word.ID);
                    }
                    // The last word done completes the task, before its group goes idle.
                    if (ht.Count == 0 && htPool.Count == 0)
                    {
                        PoolControler.CompleteTask(TaskName);
                    }
                }
                // Finished words are collected here and saved together by BatchUpdatePrice2DB when
                // the group goes idle.
                AddDone(word);
            }
            catch(Exception e)
            {
                LogHelper.Write(GetType().ToString(),e.ToString());
            }
        }

        /// <summary>
        /// 判断下一条关键词是否需要操作
        /// </summary>
        /// <param name="word">关键词</param>
        /// <returns>true:可以操作 false:不可以操作</returns>
        private bool CanRunNext(SG_Keywords word)
        {
            try
            {
                if (word.IsDone || word.Lock)
                {
                    return false;
                }
                // A word that has already run becomes eligible again 20 seconds after its
                // Timestamp: stamped at 10:00:00, it is refused at 10:00:15 and accepted at
                // 10:00:20.
                if (word.HasRun)
                {
                    DateTime dt = DateTime.Now;
                    return (dt - word.Timestamp).TotalSeconds >= 20;
                }
                return true;
            }
            catch(Exception e)
            {
                LogHelper.Write(GetType().ToString(),e.ToString());
                // If the check throws, the word is still treated as runnable.
                return true;
            }
        }



        /// <summary>
        /// XML文件解析线程
        /// </summary>
        public void BatchUpdateWords()
        {
            // An empty ID list means no price fetch, and words stay in htPool.
            if (IdList.Count==0)
            {
                return;
            }
            try
            {
                foreach (List<long> batch in IdList)
                {
                    GetKeywordOperator go = new GetKeywordOperator();
                    go.CpcIdArray = batch.ToArray();
                    go.TokenItem = item;
                    go.SG_TABLE = sgtable;
                    go.CONN_STRING = CommonHelper.GetDefaultConnString();
                    bool ret = go.GetKeyword();
                    // A failed request with no result makes every word in this batch show a sync
                    // failure, keeping its current price. The remaining batches are still
                    // requested.
                    if (!ret && go.CpcTypeArray == null)
                    {
                        foreach (long t in go.CpcIdArray)
                        {
                            SG_Keywords word = htPool[t] as SG_Keywords;
                            word.OriginalPrice = word.Price;
                            word.CurrentPrice = word.Price;
                            word.RankInfo = "同步数据失败";
                            SgNotifier.Invoke(word);
                            htPool.Remove(t);
                        }
                        continue;
                    }
                    //CpcTypeArray
                    lock (htPool.SyncRoot)
                    {
                        for (int i = 0; i < go.CpcTypeArray.Length; i++)
                        {
                            long id = go.CpcTypeArray[i].cpcId;
                            SG_Keywords word = htPool[id] as SG_Keywords;
                            // The fetched price also becomes OriginalPrice, and RevertPrice later
                            // restores that value.
                            word.Price = go.CpcTypeArray[i].price;
                            word.OriginalPrice = word.Price;
                            lock (ht.SyncRoot)
                            {
                                // Hashtable.Add throws on an ID already in ht; the outer catch
                                // then logs it and stops the remaining batches.
                                ht.Add(id, word);
                            }
                            htPool.Remove(id);
                        }
                    }
                    // IDs the service reported as invalid are shown to listeners as invalid
                    // keywords and dropped, so they are never queued.
                    if (go.FailureCpcID != null && go.FailureCpcID.Count > 0)
                    {
                        foreach (long t in go.FailureCpcID)
                        {
                            SG_Keywords word = htPool[t] as SG_Keywords;
                            word.OriginalPrice = word.Price;
                            word.CurrentPrice = word.Price;
                            word.RankInfo = "关键词无效";
                            SgNotifier.Invoke(word);
                            htPool.Remove(t);
                        }
                    }
                }
            }
            catch(Exception e)
            {
                LogHelper.Write(GetType().ToString()+"BatchUpdateWords",e.ToString());
            }
            
        }

    }
}
