/*
 * A process-wide singleton that gives each task name its own one-second System.Timers timer. The
 * timers are kept in a table keyed by name. On each tick, Exce finds the name that owns the firing
 * timer by a reverse lookup and passes it to OptRanking.ContinueTask. OptRanking must be set
 * before the first tick. Until then, each tick throws inside Exce, the exception is logged, and
 * the timer keeps running.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.Timers;
using TelteTor.View;
using TelteTor.Helper;
namespace TelteTor.RankAndPrice
{
    class PauseUITimer
    {
        /// <summary>
        /// The private constructor means GetInstance is the only way to get an object.
        /// </summary>
        private PauseUITimer()
        {
        }

        private static PauseUITimer m_keyTimer = null;
        /// <summary>
        /// One static lock guards both singleton creation and every read or write of m_timerTable,
        /// including the lookup made from timer threads.
        /// </summary>
        private static object obj = new object();

        /// <summary>
        /// 保存手动执行定时任务名称和Timer的对应关系
        /// </summary>
        private Hashtable m_timerTable = new Hashtable();
        private OptRanking m_optRanking;

        public OptRanking OptRanking
        {
            get { return m_optRanking; }
            set { m_optRanking = value; }
        }

        /// <summary>
        ///  获得单例实例
        /// </summary>
        /// <returns></returns>
        public static PauseUITimer GetInstance()
        {
            // The lock is taken on every call, not only the first one, so two threads can never
            // build two instances.
            lock (PauseUITimer.obj)
            {
                if (m_keyTimer == null)
                {
                    m_keyTimer = new PauseUITimer();
                }

                return m_keyTimer;
            }
        }
        /// <summary>
        /// 启动定时任务
        /// </summary>
        /// <param name="strTaskName">要执行的定时任务名称</param>
        public void Start(string strTaskName)
        {
            try
            {
                // Start only adds logging around AddTaskName. A null name makes Hashtable throw,
                // and here that exception is logged instead of passed to the caller.
                XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Func Start");
                AddTaskName(strTaskName);
                XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Func End");
            }
            catch (System.Exception ex)
            {
                XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), ex.ToString());
            }
        }
        //执行定时业务
        private void Exce(object obj, ElapsedEventArgs e)
        {
            try
            {
                System.Timers.Timer timer = (System.Timers.Timer)obj;
                // System.Timers raises Elapsed on pool threads, so a slow ContinueTask could
                // overlap the next tick; disabling first keeps one run per task at a time. If
                // ContinueTask throws, Enabled is still set back so the task keeps ticking.
                timer.Enabled = false;
                string name = GetTaskName(timer);
                try
                {
                    m_optRanking.ContinueTask(name);
                }
                finally
                {
                    timer.Enabled = true;
                }
            }
            catch (System.Exception ex)
            {
                XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), ex.ToString());
            }
        }

        //由定时器，取得其对应的Timer的名字
        private string GetTaskName(System.Timers.Timer timer)
        {
            lock (obj)
            {
                string strTaskName = "";
                // The lookup is a linear scan over all entries. If the timer was deleted after it
                // fired, the method returns an empty string, and ContinueTask is then called with
                // that empty string.
                if (m_timerTable.ContainsValue(timer))
                {
                    foreach (object key in m_timerTable.Keys)
                    {
                        if (m_timerTable[key] == timer)
                        {
                            strTaskName = (string)key;
                            break;
                        }
                    }
                }

                return strTaskName;
            }
        }



        /// <summary>
        /// 删除一个任务
        /// </summary>
        /// <param name="strTaskName">要删除任务的名称</param>
        public void DeleteTaskName(string strTaskName)
        {
            lock (obj)
            {
                if (m_timerTable.ContainsKey(strTaskName))
                {
                    System.Timers.Timer timer = (System.Timers.Timer)m_timerTable[strTaskName];
                    // The timer is stopped and disposed inside the lock. A tick that is already
                    // running on a pool thread can still finish after this point.
                    timer.Stop();
                    timer.Dispose();
                    m_timerTable.Remove(strTaskName);
                }
            }
        }


        /// <summary>
        /// 添加一个任务
        /// </summary>
        /// <param name="strTaskName">要添加任务的名称</param>
        public void AddTaskName(string strTaskName)
        {
            lock (obj)
            {
                // A name that is already in the table is ignored, so starting the same task twice
                // never creates a second timer.
                if (m_timerTable.ContainsKey(strTaskName) == false)
                {
                    int inteval = 1000;
                    System.Timers.Timer timer = new System.Timers.Timer(inteval);
                    timer.Elapsed += new ElapsedEventHandler(Exce);
                    // AutoReset keeps the timer firing every 1000 ms until DeleteTaskName stops
                    // it.
                    timer.AutoReset = true;
                    timer.Enabled = true;
                    m_timerTable.Add(strTaskName, timer);
                }
            }
        }

    }
}
