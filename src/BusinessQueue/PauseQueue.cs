/*
 * Keeps one process-wide set of per-task FIFO queues of SG_Keywords, stored in a Hashtable keyed
 * by task name. Every member locks the same static object that GetInstance uses, so pushes, polls,
 * checks and clears from different threads run one at a time. A task's queue is created on its
 * first Push and removed only by ClearKey or Clear. Poll and Empty treat an unknown task name like
 * an empty queue.
 */
using System.Collections.Generic;
using TelteTor.Entity;
using TelteTor.Helper;
using System.Collections;

namespace TelteTor.BusinessQueue
{
    class PauseQueue
    {
        /// <summary>
        /// One lock for both singleton creation and all queue operations.
        /// </summary>
        private static readonly object m_obj = new object();
        private static PauseQueue m_pauseQueue = null;

        private PauseQueue()
        {
        }
        /// <summary>
        /// Creates the instance lazily on the first call; later calls return the same object.
        /// </summary>
        public static PauseQueue GetInstance()
        {
            lock (m_obj)
            {
                if (m_pauseQueue == null)
                {
                    m_pauseQueue = new PauseQueue();
                }
                return m_pauseQueue;
            }
        }

        /// <summary>
        /// Task name to Queue of SG_Keywords.
        /// </summary>
        private Hashtable m_keyWordQueue = new Hashtable();

        /// <summary>
        /// 入队操作
        /// </summary>
        /// <param name="word"></param>
        public void Push(string strTaskName, SG_Keywords word)
        {
            // A new task name gets a fresh queue holding this word.
            lock (m_obj)
            {
                if (m_keyWordQueue.ContainsKey(strTaskName))
                {
                    Queue queue = (Queue)m_keyWordQueue[strTaskName];
                    queue.Enqueue(word);
                }
                else
                {
                    Queue queue = new Queue();
                    queue.Enqueue(word);
                    m_keyWordQueue.Add(strTaskName, queue);
                }

            }
        }

        /// <summary>
        /// 出队列操作
        /// </summary>
        /// <returns></returns>
        public SG_Keywords Poll(string strTaskName)
        {
            // Returns null both for an unknown task and for an empty queue.
            lock (m_obj)
            {
                SG_Keywords result = null;
                if (m_keyWordQueue.ContainsKey(strTaskName))
                {
                    Queue queue = (Queue)m_keyWordQueue[strTaskName];
                    if (queue.Count > 0)
                    {
                        result = (SG_Keywords)queue.Dequeue();
                    }

                }
                return result;
            }
        }
        /// <summary>
        /// 队列判空
        /// </summary>
        /// <returns></returns>
        public bool Empty(string strTaskName)
        {
            // True for an unknown task as well as for an empty queue.
            lock (m_obj)
            {
                if (m_keyWordQueue.ContainsKey(strTaskName))
                {
                    Queue queue = (Queue)m_keyWordQueue[strTaskName];
                    if (queue.Count > 0)
                    {
                        return false;
                    }
                    return true;
                }
                return true;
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
        /// Unknown task names are ignored.
        /// </summary>
        public void ClearKey(string strTaskName)
        {
            lock (m_obj)
            {
                if (m_keyWordQueue.ContainsKey(strTaskName))
                {
                    Queue queue = (Queue)m_keyWordQueue[strTaskName];
                    queue.Clear();
                    m_keyWordQueue.Remove(strTaskName);
                }
            }
        }
    }
}
