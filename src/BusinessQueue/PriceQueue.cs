/*
 * Keeps one process-wide FIFO of SG_Keywords shared by all tasks, with every member locking the
 * same static object that GetInstance uses. Poll returns null and writes a log entry when the
 * queue is empty. ClearSomeTask removes one task's words by rebuilding the queue from the rest, so
 * the remaining words keep their order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelteTor.Entity;
using TelteTor.Helper;
using System.Collections;

namespace TelteTor.BusinessQueue
{
    class PriceQueue
    {
        /// <summary>
        /// One lock for both singleton creation and all queue operations.
        /// </summary>
        private static readonly object m_obj = new object();
        private static PriceQueue m_priceQueue = null;

        private PriceQueue()
        {
        }
        /// <summary>
        /// Creates the instance lazily on the first call; later calls return the same object.
        /// </summary>
        public static PriceQueue GetInstance()
        {
            lock (m_obj)
            {
                if (m_priceQueue == null)
                {
                    m_priceQueue = new PriceQueue();
                }
                return m_priceQueue;
            }
        }

        /// <summary>
        /// Words from all tasks share this one queue; SG_Keywords.TaskName tells them apart.
        /// </summary>
        private Queue<SG_Keywords> m_keyWordQueue = new Queue<SG_Keywords>();

        /// <summary>
        /// 入队操作
        /// </summary>
        /// <param name="word"></param>
        public void Push(SG_Keywords word)
        {
            lock (m_obj)
            {
                m_keyWordQueue.Enqueue(word);
            }
        }

        /// <summary>
        /// 队列数量
        /// </summary>
        /// <returns></returns>
        public int GetCount()
        {
            lock (m_obj)
            {
                // Read under the lock, but the count can change as soon as the lock is released.
                return m_keyWordQueue.Count;
            }
        }

        /// <summary>
        /// 出队列操作
        /// </summary>
        /// <returns></returns>
        public SG_Keywords Poll()
        {
            lock (m_obj)
            {
                // Returns null when empty; callers must check for it.
                SG_Keywords result = null;
                if (m_keyWordQueue.Count > 0)
                {
                    result = m_keyWordQueue.Dequeue();
                }
                else
                {
                    // Every poll on an empty queue writes a log entry.
                    XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Queue Empty");
                }
                return result;
            }
        }
        /// <summary>
        /// 清空
        /// </summary>
        /// <returns></returns>
        public void Clear()
        {
            lock (m_obj)
            {
                m_keyWordQueue.Clear();
            }
        }
        /// <summary>
        /// 清除用户数据
        /// </summary>
        /// <param name="strTaskName"></param>
        public void ClearSomeTask(string strTaskName)
        {
            // Removes only words whose TaskName equals strTaskName, e.g. A1, B1, A2 with task A
            // becomes B1.
            try
            {
                lock (m_obj)
                {
                    if (m_keyWordQueue.Count > 0)
                    {
                        ArrayList result = new ArrayList();

                        // Snapshots the queue, then the loop keeps the other tasks' words in their
                        // original order.
                        SG_Keywords[] listWord = m_keyWordQueue.ToArray();
                        foreach (SG_Keywords word in listWord)
                        {
                            if (word.TaskName != strTaskName)
                            {
                                result.Add(word);
                            }
                        }

                        // Empty and refill happen under the same lock, so no Push can slip in
                        // between.
                        m_keyWordQueue.Clear();
                        foreach (SG_Keywords word in result)
                        {
                            m_keyWordQueue.Enqueue(word);

                            // Logs each kept word as it is queued again.
                            XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "ClearTask AddWord Word:" + word.Words + "Word TaskName:" + word.TaskName);
                        }
                    }
                }



            }
            catch (Exception ex)
            {
                // Errors go back to the caller.
                throw ex;
            }
        }
    }
}
