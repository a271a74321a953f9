/*
 * Runs one shared periodic timer that moves keywords from SendToRankQueue into rank checking.
 * Callers get the instance from GetInstance, set TokenItem, RankPool and PricePool, then call
 * Start. Each tick does nothing while PriceUpdateQueue already holds the configured number of
 * items. Otherwise it polls SendToRankQueue, parks paused keywords in PauseQueue and drops aborted
 * ones. Each remaining keyword is pushed onto RankQueue, and a RankBusiness.DoWork call is queued
 * on the rank pool.
 */
using System;
using System.Collections;
using System.Timers;
using TelteTor.BusinessQueue;
using TelteTor.Entity;
using TelteTor.Common;
using TelteTor.Helper;
using TelteTor.Login;
using TelteTor.Business;
using SmartThreadPool;

namespace TelteTor.RankAndPrice
{
    class SendToRankQueueTimer
    {
        #region 成员
        /// <summary>
        /// Lock object that guards creation of the single instance in GetInstance.
        /// </summary>
        private static object obj = new Object();

        private static SendToRankQueueTimer m_keyTimer = null;//实例

        LoginItem m_tokenItem;

        System.Timers.Timer m_timer;

        SmartThreadPool.SmartThreadPool m_rankPool = null; //线程池

        SmartThreadPool.SmartThreadPool m_pricePool = null; //线程池

        public SmartThreadPool.SmartThreadPool PricePool
        {
            get { return m_pricePool; }
            set { m_pricePool = value; }
        }

        public SmartThreadPool.SmartThreadPool RankPool
        {
            get { return m_rankPool; }
            set { m_rankPool = value; }
        }

        public LoginItem TokenItem
        {
            get { return m_tokenItem; }
            set { m_tokenItem = value; }
        } 
        #endregion
        #region 构造函数
        private SendToRankQueueTimer()
        {
        }
        /// <summary>
        /// Creates the one instance lazily under the lock, so concurrent first calls still get the
        /// same object.
        /// </summary>
        public static SendToRankQueueTimer GetInstance()
        {
            lock (SendToRankQueueTimer.obj)
            {
                if (m_keyTimer == null)
                {
                    m_keyTimer = new SendToRankQueueTimer();
                }
                return m_keyTimer;
            }
        } 
        #endregion

        #region 开始
        public void Start()
        {
            try
            {
                // Only the first call builds the timer. Later calls change nothing, so the
                // interval chosen at that point stays in effect.
                if (m_timer == null)
                {
                    // m_tokenItem must be set before Start. If it is null, the exception is caught
                    // and only logged, and no timer is created. IsXML picks which configured
                    // interval, in milliseconds, the timer uses.
                    if (m_tokenItem.IsXML)
                    {
                        int sendToRankTime = XmlConfigHelper.GetInstance().IXmlSendToRankQueueTime;
                        m_timer = new System.Timers.Timer(sendToRankTime);
                        XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Xml Timer Start");
                    }
                    else
                    {
                        int sendToRankTime = XmlConfigHelper.GetInstance().IAjaxSendToRankQueueTime;
                        m_timer = new System.Timers.Timer(sendToRankTime);
                        XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Ajax Timer Start");
                    }

                    // AutoReset keeps the timer ticking; Exce turns Enabled off and back on around
                    // each run.
                    m_timer.Elapsed += new ElapsedEventHandler(Exce);
                    m_timer.AutoReset = true;
                    m_timer.Enabled = true;
                }
            }
            catch (Exception e)
            {
                XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), e.ToString());
            }
        }
        private void Exce(object obj, ElapsedEventArgs e)
        {
            try
            {
                // The timer is disabled while Business runs so that ticks do not overlap.
                m_timer.Enabled = false;
                Business();
            }
            catch (Exception e1)
            {
                XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), e1.ToString());
            }
            finally
            {
                // Re-enabling in finally keeps the timer running even when Business throws.
                m_timer.Enabled = true;
            }
        }
        #endregion
        #region 业务
        private void Business()
        {
            int priceQueue_ExecNumber = XmlConfigHelper.GetInstance().IPriceQueueExecNumber;
            int OkCount = PriceUpdateQueue.GetInstance().GetCount();

            // Backpressure: with IPriceQueueExecNumber 10 and 10 items already waiting in
            // PriceUpdateQueue, the tick returns without polling. The keywords stay in
            // SendToRankQueue for a later tick.
            if (OkCount >= priceQueue_ExecNumber)
            {
                return;
            }

            ArrayList kwList = SendToRankQueue.GetInstance().Poll();
            foreach (SG_Keywords key in kwList)
            {
                // Step is set before the status check, so a paused keyword resumes at rank
                // checking. Aborted keywords are logged and not re-queued anywhere.
                key.Step = (int)CommonString.STEP.CHECK_RANK;
                int status = PoolControler.CheckTask(key.TaskName);
                if (status == PoolControler.PoolStatus.Abort)
                {
                    XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Func Business Abort" + " Word:" + key.Words);
                    continue;
                }
                if (status == PoolControler.PoolStatus.Pause)
                {
                    XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Func Business Pause" + " Word:" + key.Words);
                    PauseQueue.GetInstance().Push(key.TaskName, key);
                    continue;
                }

                XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Func Exec DoBusiness Word:" + key.Words);

                // Each iteration declares its own rankBusiness, so every queued lambda captures a
                // separate instance. The keyword is not passed to RankBusiness here; it is handed
                // over through RankQueue, and it is pushed before the work item is queued.
                RankBusiness rankBusiness = new RankBusiness(m_rankPool, m_pricePool);
                rankBusiness.TokenItem = this.m_tokenItem;
                RankQueue.GetInstance().Push(key);

                m_rankPool.QueueWorkItem(new SmartThreadPool.Action(() =>
                {
                    rankBusiness.DoWork();
                }));
            }
        } 
        #endregion
    }
}
