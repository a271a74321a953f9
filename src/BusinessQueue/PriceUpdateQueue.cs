/*
 * Keeps one process-wide first-in, first-out queue of keyword entities waiting for price updates,
 * created lazily as a singleton. A single static lock guards both singleton creation and every
 * queue operation, so Push and Poll can run on different threads. Poll returns null and logs when
 * the queue is empty instead of throwing. ClearSomeTask rebuilds the queue without one task's
 * keywords and keeps the rest in their original order.
 */
using System;
using System.Collections.Generic;
using TelteTor.Entity;
using System.Collections;
using TelteTor.Helper;
using System.Linq;

namespace TelteTor.BusinessQueue
{
    class PriceUpdateQueue
    {
        private Queue<SG_Keywords> m_keyWordQueue = new Queue<SG_Keywords>();
        /// <summary>
        /// Static and shared by GetInstance and all instance methods, so every access to the single
        /// queue goes through one lock.
        /// </summary>
        private static readonly object m_obj = new object();
        private static PriceUpdateQueue m_priceQueue = null;

        private PriceUpdateQueue()
        {
        }

		public static PriceUpdateQueue GetInstance()
		{
            lock (m_obj)
            {
			    if(m_priceQueue == null)
			    {
				    m_priceQueue = new PriceUpdateQueue();
			    }
			    return m_priceQueue;
            }
		}

        public void Push(SG_Keywords word)
        {
			lock(m_obj)
			{
				m_keyWordQueue.Enqueue(word);
			}
        }

        public SG_Keywords Poll()
        {
            lock(m_obj)
            {
			    // Callers must check for null. A count taken earlier from GetCount or Empty may be
			    // stale by the time Poll runs.
			    SG_Keywords word = null;
			    if(m_keyWordQueue.Count > 0)
			    {
				    word = m_keyWordQueue.Dequeue();
			    }
			    else
			    {
				    XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Queue Empty");
			    }
			    return word;
            }
        }

        public int GetCount()
        {
            lock (m_obj)
            {
                return m_keyWordQueue.Count;
            }
        }
        //判断队列是否为空
        public bool Empty()
        {
	        lock (m_obj)
	        {
		        // LINQ's Count() on a Queue gives the same result as its Count property.
		        int count = m_keyWordQueue.Count();

		        if (count > 0)
		        {
			        return false;
		        }
		        return true;
	        }
        }

        public void Clear()
        {
            lock (m_obj)
            {
                m_keyWordQueue.Clear();
            }
        }

        //清除指定任务关键词的队列
        public void ClearSomeTask(string strTaskName)
        {
            try
            {
                ArrayList arrWords;
                lock (m_obj)
                {
                    // An empty queue is left untouched and nothing is logged.
                    if (m_keyWordQueue.Count > 0)
                    {
                        arrWords = new ArrayList();
                        // Takes a snapshot, keeps the entries whose TaskName differs by exact
                        // string comparison, clears the queue, then re-enqueues them in order. For
                        // example, A(t1), B(t2), C(t1) cleared for t1 leaves only B.
                        SG_Keywords[] arrKeyWords = m_keyWordQueue.ToArray();
                        foreach(SG_Keywords kwords in arrKeyWords)
                        {
                            if (kwords.TaskName != strTaskName)
                            {
                                arrWords.Add(kwords);
                            }
                        }
                        m_keyWordQueue.Clear();
                        foreach(SG_Keywords kwords in arrWords)
                        {
                            m_keyWordQueue.Enqueue(kwords);
                            XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(),
                                "ClearTask AddWord Word:" + kwords.Words + "Word TaskName:" + kwords.TaskName);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
