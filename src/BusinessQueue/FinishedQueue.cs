/*
 * Holds one process-wide first-in, first-out queue of SG_Keywords items, created lazily by
 * GetInstance and reached only through that instance. Every member, GetInstance included, takes
 * the same static lock, so pushes, polls, counts and clears from several threads never interleave
 * inside the queue. Poll returns null instead of throwing when nothing is queued. ClearSomeTask
 * rebuilds the queue without the items of one task name and keeps the others in their original
 * order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelteTor.DataAccess;
using System.Collections;

using TelteTor.Entity;
using TelteTor.Interface;
using TelteTor.Helper;

namespace TelteTor.BusinessQueue
{
    class FinishedQueue
    {
        //定义同步锁对象
        private static readonly object m_obj = new object();
        //定义完成队列对象
        private static FinishedQueue m_finishedQueue = null;
        //定义一个关键词队列
        private Queue<SG_Keywords> m_keyWordQueue = new Queue<SG_Keywords>();

        //定义一个默认的构造函数
        private FinishedQueue()
		{
		}
        
        //定义单件模式 并确认该队列只有一份 保证线程操作安全
        /// <summary>
        /// 完成队列 线程安全的单件队列
        /// </summary>
        /// <returns></returns>
        public static FinishedQueue GetInstance()
        {
            lock (m_obj)
            {
                // The null check sits inside the lock, so two threads making the first call at the
                // same moment still get the same instance.
                if (m_finishedQueue == null)
                {
                    m_finishedQueue = new FinishedQueue();
                }
                return m_finishedQueue;
            }
        }
		/// <summary>
        /// 队列入队
		/// </summary>
        public void Push(SG_Keywords word)
        {
            lock (m_obj)
            {
                m_keyWordQueue.Enqueue(word);
            }
        }
        
		/// <summary>
		/// 队列出队
		/// </summary>
		/// <returns>数据对象</returns>
        public SG_Keywords Poll()
        {
            lock (m_obj)
            {
                SG_Keywords SGKeyword = null;
                // An empty queue yields null rather than the InvalidOperationException that
                // Dequeue would raise, so callers have to test the result.
                if (m_keyWordQueue.Count > 0)
                {
                    SGKeyword = (SG_Keywords)m_keyWordQueue.Dequeue();
                }
                return SGKeyword;
            }
        }

        public bool Empty()
        {
            lock (m_obj)
            {
                int nCount = m_keyWordQueue.Count();
                if (nCount > 0)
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
        /// <summary>
        /// 清理指定类型的任务
        /// </summary>
        /// <param name="strTaskName"></param>
        public void ClearSomeTask(string strTaskName)
        {
            try
            {

                lock (m_obj)
                {
                    if (m_keyWordQueue.Count > 0)
                    {
                        // 队列转为Array;
                        ArrayList arrList = new ArrayList();
                        // ToArray copies in dequeue order, so re-enqueuing the kept items
                        // preserves their order: [A(t1), B(t2), C(t1), D(t2)] with task name t1
                        // becomes [B, D].
                        SG_Keywords[] array = m_keyWordQueue.ToArray();
                        //循环取出对象; 仅保留Task名不同的任务;
                        foreach (SG_Keywords s in array)
                        {
                            // Plain string equality, so items whose TaskName differs only in case
                            // or spacing are kept.
                            if (s.TaskName != strTaskName)
                            {
                                arrList.Add(s);
                            }
                        }
                        m_keyWordQueue.Clear();
                        //将保留的任务重新写入
                        for (int i = 0; i < arrList.Count; i++)
                        {
                            // A log line is written for each item that stays in the queue, not for
                            // the ones dropped.
                            m_keyWordQueue.Enqueue((SG_Keywords)arrList[i]);
                            // 写日志
                            XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(),
                               "ClearTask AddWord Word:" + ((SG_Keywords)arrList[i]).Words
                              + "Word TaskName:" + ((SG_Keywords)arrList[i]).TaskName);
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
