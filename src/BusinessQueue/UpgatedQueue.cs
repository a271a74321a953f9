/*
 * Keeps one process-wide first-in, first-out queue of SG_Keywords items. Callers get the single
 * instance from GetInstance, add items with Push and take them from the front with Poll.
 * ClearSomeTask drops every item whose TaskName matches and keeps the rest in their order. Every
 * public member takes the same lock, so these calls never run at the same time.
 */
namespace TelteTor.BusinessQueue
{
    #region Using Directives

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    using TelteTor.Entity;
    using TelteTor.Helper;

    #endregion

    /// <summary>
    /// 更新队列
    /// </summary>
    internal class UpgatedQueue
    {
        #region Constants and Fields

        /// <summary>
        ///   关键词队列
        /// </summary>
        private readonly Queue<SG_Keywords> keywordQueue = new Queue<SG_Keywords>();

        /// <summary>
        /// One static lock guards both the lazy creation of the instance and every queue operation.
        /// </summary>
        private static readonly Object obj = new Object();

        /// <summary>
        ///   更新队列自身
        /// </summary>
        private static UpgatedQueue upgatedQueue = null;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        ///   构造函数
        /// </summary>
        private UpgatedQueue()
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        ///   单例模式得到更新队列
        /// </summary>
        /// <returns> 更新队列 </returns>
        public static UpgatedQueue GetInstance()
        {
            lock (obj)
            {
                // The check runs inside the lock, so two threads calling at once cannot both
                // create an instance.
                if (upgatedQueue == null)
                {
                    upgatedQueue = new UpgatedQueue();
                }

                return upgatedQueue;
            }
        }

        /// <summary>
        ///   添加元素
        /// </summary>
        /// <param name = "word">关键词</param>
        public void Push(SG_Keywords word)
        {
            lock (obj)
            {
                this.keywordQueue.Enqueue(word);
            }
        }

        /// <summary>
        ///   从队列前面抽出并删除(可能返回null)
        /// </summary>
        /// <returns> 队列的前面元素 </returns>
        public SG_Keywords Poll()
        {
            lock (obj)
            {
                SG_Keywords sgKeywords = null;
                if (this.keywordQueue.Count > 0)
                {
                    sgKeywords = this.keywordQueue.Dequeue();
                }
                else
                {
                    // An empty queue is not an error: a log line is written and null is returned,
                    // so callers must check for null.
                    XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Queue Empty");
                }

                return sgKeywords;
            }
        }

        /// <summary>
        ///   判断队列是否为空
        /// </summary>
        /// <returns> 是/否 </returns>
        public bool Empty()
        {
            lock (obj)
            {
                int count = this.keywordQueue.Count();
                // The result is true only when the count is exactly zero.
                if (count > 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        public void Clear()
        {
            lock (obj)
            {
                this.keywordQueue.Clear();
            }
        }

        public void ClearSomeTask(string strTaskName)
        {
            try
            {
                lock (obj)
                {
                    // Kept items are gathered first and the queue is then rebuilt. For example,
                    // [A(t1), B(t2), C(t1)] with "t2" becomes [A, C].
                    ArrayList arr = new ArrayList();
                    // Looping over a copied array lets the queue be cleared and refilled without
                    // changing the collection being looped over.
                    SG_Keywords[] allItem = this.keywordQueue.ToArray();
                    foreach (SG_Keywords item in allItem)
                    {
                        if (item.TaskName != strTaskName)
                        {
                            arr.Add(item);
                        }
                    }

                    this.keywordQueue.Clear();
                    foreach (SG_Keywords item in arr)
                    {
                        this.keywordQueue.Enqueue(item);
                        // Each kept item is logged as it goes back into the queue.
                        XmlConfigHelper.GetInstance().WriteLog(
                            this.GetType().ToString(), 
                            "ClearTask AddWord Word:" + item.Words + "Word TaskName:" + item.TaskName);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions reach the caller, and the lock has already been released by then.
                throw ex;
            }
        }

        #endregion
    }
}
