/*
 * A process-wide singleton buffers SG_Keywords per task name in FIFO queues and hands them out in
 * turn. Push appends to the task's queue, creating it on first use; Poll takes words round-robin
 * across tasks; Clear and ClearKey drop queued words. Every member that touches the table works
 * under the same static lock.
 */
using System;
using System.Collections;
using TelteTor.Entity;
using TelteTor.Helper;
using System.Collections.Generic;

namespace TelteTor.BusinessQueue
{
	internal class SendToRankQueue
	{
		//用于锁定程序的对象
		private static readonly object m_obj = new object();
		//队列唯一实例
		private static SendToRankQueue m_pauseQueue = null;
		//m_keyWordQueue队列给记录队列的string,value记录为SG_Keywords类型的队列

		private Hashtable m_keyWordQueue = new Hashtable();
		private SendToRankQueue()
		{
		}

		public static SendToRankQueue GetInstance()
		{
			lock (m_obj)
			{
				if (m_pauseQueue == null)
					m_pauseQueue = new SendToRankQueue();
			}
			return m_pauseQueue;
		}

		/// <summary>
		/// 插入一个keyword到队列中
		/// </summary>
		/// <param name="word"></param>
		public void Push(SG_Keywords word)
		{
			lock (m_obj)
			{
				// Words with the same TaskName share one queue and keep their push order.
				if (m_keyWordQueue.ContainsKey(word.TaskName))
				{
					Queue queue = (Queue)m_keyWordQueue[word.TaskName];
					queue.Enqueue(word);

					XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Key Exist Push Word:" + word.Words);
				}
				else
				{
					Queue queue = new Queue();
					queue.Enqueue(word);

					m_keyWordQueue.Add(word.TaskName, queue);

					XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Key Not Exist Push Word:" + word.Words);
				}
			}
		}

		/// <summary>
		/// rate Word From RandQueue(| balanceRate | rank)
		/// </summary>
		/// <returns>ArrayList</returns>
		public ArrayList Poll()
		{
			int sendToRankRate = XmlConfigHelper.GetInstance().ISendToRankRate;
			lock (m_obj)
			{
				ArrayList arrayList = new ArrayList();

				//group 轮询队列, 按指定的比率，一次读出指定数量的词
				// 一次读取的关键词，包含排名集合依据的multiple倍数

				int rank = XmlConfigHelper.GetInstance().IRank;
				int group = 0;
				// Runs IRank × ISendToRankRate passes, each taking at most one word from every
				// non-empty queue. E.g. 2 × 3 = 6 passes, with task A holding 10 words and B
				// holding 2, return A's six and B's two. A product of zero or less returns an
				// empty list.
				for (group = 0; group < rank * sendToRankRate; group++)
				{
					foreach (String taskName in m_keyWordQueue.Keys)
					{
						Queue queue = (Queue)m_keyWordQueue[taskName];

						if (queue != null && queue.Count > 0)
						{
							SG_Keywords word = (SG_Keywords)queue.Dequeue();
							arrayList.Add(word);
						}
					}
				}

				if (arrayList.Count == 0)
				{
					XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Queue Empty");
				}
				return arrayList;
			}
		}

		public void Clear()
		{
			lock (m_obj)
			{
				m_keyWordQueue.Clear();
			}
		}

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
