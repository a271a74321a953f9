/*
 * Buffers keyword items by task name until a sender polls them. One lazily created instance holds
 * a Hashtable from task name to Queue. Every member except PollXml's config read runs under the
 * same static lock as GetInstance. Push appends to a task's queue, and both polls drain
 * round-robin, one item per task per sweep.
 */
namespace TelteTor.BusinessQueue
{
    using System.Collections;
    using TelteTor.Entity;
    using TelteTor.Helper;

    internal class SendToKeyWordQueue
    {
        /// <summary>
        /// Maps each task name to its Queue of SG_Keywords. Drained queues stay in the table until
        /// Clear or ClearSomeTask removes them.
        /// </summary>
        private Hashtable m_keyWordQueue = new Hashtable();
        private static readonly object m_obj = new object();
        private static SendToKeyWordQueue m_priceQueue = null;

        private SendToKeyWordQueue()
        {
        }

        public static SendToKeyWordQueue GetInstance()
        {
            lock (m_obj)
            {
                if (m_priceQueue == null)
                {
                    m_priceQueue = new SendToKeyWordQueue();
                }
                return m_priceQueue;
            }
        }
        
        public void Push(SG_Keywords word)
        {
            lock (m_obj)
            {
                // The first item for a task creates its queue. Later items join the end, so order
                // is kept within each task.
                if (this.m_keyWordQueue.ContainsKey(word.TaskName))
                {
                    Queue queue = (Queue) this.m_keyWordQueue[word.TaskName];
                    queue.Enqueue(word);
                }
                else
                {
                    Queue queue = new Queue();
                    queue.Enqueue(word);
                    this.m_keyWordQueue.Add(word.TaskName, queue);
                }
            }
        }
        
        public ArrayList PollXml()
        {
            // Batch size, read outside the lock. A value of zero or less gives an empty list.
            int OnceSendNumber = TelteTor.Helper.XmlConfigHelper.GetInstance().IXmlKeyWordUpdateNumber;
            lock (m_obj)
            {
                ArrayList arrList = new ArrayList();
                int count = 0;
                foreach (string str in this.m_keyWordQueue.Keys)
                {
                    Queue queue = (Queue) this.m_keyWordQueue[str];
                    count += queue.Count;
                }
                // The target is at most the pending total, so each pass takes at least one item
                // and the loop ends. Each pass sweeps all tasks, so the result can exceed the
                // target: with a target of 5 and three tasks of four items each, the passes reach
                // 3 and then 6 items.
                int target = (count > OnceSendNumber) ? OnceSendNumber : count;
                for (int i = 0; i < target; )
                {
                    this.AddTaskList(arrList, ref i);
                }
                return arrList;
            }
        }
        
        /// <summary>
        /// Takes at most one item from each non-empty queue and counts each one through index.
        /// </summary>
        private void AddTaskList(ArrayList arrList, ref int index)
        {
            foreach (string str in this.m_keyWordQueue.Keys)
            {
                Queue queue = (Queue) this.m_keyWordQueue[str];
                if (queue.Count > 0)
                {
                    SG_Keywords item = (SG_Keywords) queue.Dequeue();
                    arrList.Add(item);
                    index++;
                }
            }
        }

        public ArrayList PollAjax()
        {
            // Makes a single sweep that takes up to one item per task, with no batch limit.
            lock (m_obj)
            {
                ArrayList arrList = new ArrayList();
                foreach (string str in this.m_keyWordQueue.Keys)
                {
                    Queue queue = (Queue) this.m_keyWordQueue[str];
                    if (queue.Count > 0)
                    {
                        SG_Keywords item = (SG_Keywords) queue.Dequeue();
                        arrList.Add(item);
                    }
                }
                return arrList;
            }
        }

        public void Clear()
        {
            lock (m_obj)
            {
                this.m_keyWordQueue.Clear();
            }
        }

        /// <summary>
        /// An unknown task name is ignored.
        /// </summary>
        public void ClearSomeTask(string strTaskName)
        {
            lock (m_obj)
            {
                if (this.m_keyWordQueue.ContainsKey(strTaskName))
                {
                    Queue queue = (Queue) this.m_keyWordQueue[strTaskName];
                    queue.Clear();
                    this.m_keyWordQueue.Remove(strTaskName);
                }
            }
        }
    }
}
