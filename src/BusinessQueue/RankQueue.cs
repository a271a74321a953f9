/*
 * Keeps one shared first-in, first-out queue of SG_Keywords items for ranking work, created lazily
 * by GetInstance. All members lock the same static object, so worker threads can push and poll
 * concurrently, and each queued item is handed to exactly one Poll call. Poll returns null and
 * writes a log line when the queue is empty. GetCount reads the size under the lock, but that
 * value may already be stale once the lock is released. ClearSomeTask removes the items of one
 * task name and keeps the rest in order.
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
    class RankQueue
    {
        //定义同步锁对象
        private static readonly object m_obj = new object();
        //定义RankQueue队列对象
        private static RankQueue m_rankQueue = null;
        //定义一个关键词队列
        private Queue<SG_Keywords> m_keyWordQueue = new Queue<SG_Keywords>();
        //定义一个默认的构造函数
        private RankQueue()
		{
		}
        
        //定义单件模式 并确认该队列只有一份 保证线程操作安全
        /// <summary>
        /// 排名队列多个排名操作线程工作 关键词加入独一无二的队列线程
        /// 安全的队列方式确保 每次一个关键词只进入加入一次刷新排名的过程
        /// </summary>
        /// <returns></returns>
        public static RankQueue GetInstance()
        {
            // One lock serves both creation and queue access, and checking for null inside it
            // stops a racing first call from making a second instance.
            lock (m_obj)
            {
                if (m_rankQueue == null)
                {
                    m_rankQueue = new RankQueue();
                }
                return m_rankQueue;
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
                if (m_keyWordQueue.Count > 0)
                {
                    SGKeyword = (SG_Keywords)m_keyWordQueue.Dequeue();
                }
                else
                {
                    // Every poll of an empty queue logs, so a worker that polls in a tight loop
                    // writes one line per attempt.
                    XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Queue Empty");
                }
                return SGKeyword;
            }
        }

        public int GetCount()
        {
            lock (m_obj)
            {
                return m_keyWordQueue.Count;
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
                        // The snapshot is in dequeue order: [A(t1), B(t2), C(t1)] with task name
                        // t1 becomes [B], and each kept item is logged once.
                        SG_Keywords[] array = m_keyWordQueue.ToArray();
                        //循环取出对象; 仅保留Task名不同的任务;
                        foreach (SG_Keywords s in array)
                        {
                            // Exact, case-sensitive comparison; an item with a null TaskName is
                            // kept unless the argument is also null.
                            if (s.TaskName != strTaskName)
                            {
                                arrList.Add(s);
                            }
                        }
                        m_keyWordQueue.Clear();
                        //将保留的任务重新写入
                        for (int i = 0; i < arrList.Count; i++)
                        {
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
