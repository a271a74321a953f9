/*
 * Drives a single repeating timer that moves keywords from SendToKeyWordQueue to the next stage of
 * processing. GetInstance hands out one shared instance, and TokenItem and the pools are set
 * through properties before use. Start then creates the timer with an interval from
 * XmlConfigHelper. On each tick, TokenItem.IsXML picks the XML or Ajax batch, and a config flag
 * picks the path: the update path pushes keywords to UpgatedQueue and starts an
 * UpdateKeyWordBusiness, while the rank path pushes them to SendToRankQueue. Keywords whose task
 * is aborted are dropped, and those whose task is paused go to PauseQueue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Timers;
using TelteTor.Helper;
using TelteTor.BusinessQueue;
using TelteTor.Business;
using System.Windows.Forms;
using TelteTor.Entity;
using TelteTor.Login;
using TelteTor.Common;
using SmartThreadPool;

namespace TelteTor.RankAndPrice
{
    /// <summary>
    /// 定时从关键词队列取词并调度更新或排名
    /// </summary>
    class UpdateKeyWordTimer
    {
        /// <summary>
        /// 任务容器
        /// </summary>
        private Hashtable m_timerTable = new Hashtable();
        /// <summary>
        /// Created once by Start and kept for the life of the instance; Exce also uses it to pause
        /// and resume itself.
        /// </summary>
        private System.Timers.Timer m_timer;
        private LoginItem m_tokenItem;
        private SmartThreadPool.SmartThreadPool m_rankPool;
        private SmartThreadPool.SmartThreadPool m_pricePool;
        /// <summary>
        /// When true, update work is started with both the rank and the price pool; otherwise with
        /// the rank pool alone.
        /// </summary>
        private bool m_bAdjustPrice;

        public bool BAdjustPrice
        {
            get { return m_bAdjustPrice; }
            set { m_bAdjustPrice = value; }
        }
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
        /// <summary>
        /// Private, so instances come only from GetInstance.
        /// </summary>
        private UpdateKeyWordTimer()
        {
        }
        
        public void Start()
        {
            // One timer for the whole program, like the other queue timers.
            if (m_timer != null)
            {
                return;
            }
            // TokenItem must be set before Start, since its IsXML value is read here and again on
            // every tick.
            if (TokenItem.IsXML)
            {
                int ixmltime = XmlConfigHelper.GetInstance().IXmlKeyWordUpdateTime;
                // The config value is used as the interval in milliseconds, as System.Timers.Timer
                // expects.
                m_timer = new System.Timers.Timer(ixmltime);
                XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Func Start XmlTimer");
            }
            else
            {
                int iajaxtime = XmlConfigHelper.GetInstance().IAjaxKeyWordUpdateTime;
                m_timer = new System.Timers.Timer(iajaxtime);
                XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Func Start AjaxTimer");
            }


            // With AutoReset on, the timer keeps firing, and Exce runs on a thread-pool thread
            // rather than the UI thread.
            m_timer.Elapsed += new ElapsedEventHandler(Exce);
            m_timer.AutoReset = true;
            m_timer.Enabled = true;
        }

        private static object obj = new object();
        private static UpdateKeyWordTimer m_keyTimer = null;
        public static UpdateKeyWordTimer GetInstance()
        {
            // The lock ensures that two threads calling at once still get the same instance.
            lock (obj)
            {
                if (m_keyTimer == null)
                {
                    m_keyTimer = new UpdateKeyWordTimer();
                }
                return m_keyTimer;
            }
        }

        private void Exce(object obj, ElapsedEventArgs e)
        {
            try
            {
                // The timer is switched off while a tick's work runs, so a slow batch does not
                // overlap the next tick. The finally block switches it back on even when the work
                // throws.
                m_timer.Enabled = false;
                if (TokenItem.IsXML)
                {
                    int ixmlupdating = XmlConfigHelper.GetInstance().IXmlIsUpdateKeyWord;
                    // A value of exactly 1 selects the update path; any other value, including 0,
                    // sends keywords to the rank queue instead.
                    if (ixmlupdating == 1)
                    {
                        ExecXmlUpdate();
                    }
                    else
                    {
                        ExecXmlSendToRankQueue();
                    }
                }
                else
                {
                    int iajaxupdating = XmlConfigHelper.GetInstance().IAjaxIsUpdateKeyWord;
                    if (iajaxupdating == 1)
                    {
                        ExecAjaxUpdate();
                    }
                    else
                    {
                        ExecAjaxSendToRankQueue();
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged; the tick ends and the timer resumes with the next
                // interval.
                XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), ex.ToString());
            }
            finally
            {
                m_timer.Enabled = true;
            }
        }

        /// <summary>
        /// XML update path: polls a batch, marks each keyword UPDATE_KEY_WORD, filters by task
        /// status and pushes the rest to UpgatedQueue.
        /// </summary>
        private void ExecXmlUpdate()
        {
            ArrayList arraykey = SendToKeyWordQueue.GetInstance().PollXml();
            XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Func XML Exec List Count:" + arraykey.Count);
            if (arraykey.Count > 0)
            {
                foreach (SG_Keywords keywords in arraykey)
                {
                    if (keywords != null)
                    {
                        XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Func XML ArrayList Fetch Word:" + keywords.Words);
                        // The step is set before the status check, so a paused keyword enters
                        // PauseQueue already marked for update.
                        keywords.Step = (int)CommonString.STEP.UPDATE_KEY_WORD;
                        // CheckTask reports the status of the keyword's task by TaskName; any
                        // status other than Abort or Pause lets the keyword through.
                        int si = PoolControler.CheckTask(keywords.TaskName);
                        // An aborted task drops the keyword without requeueing it; a paused one
                        // parks it in PauseQueue under its task name.
                        if (si == PoolControler.PoolStatus.Abort)
                        {
                            XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Func XML Exec Abort Word:" + keywords.Words);
                            continue;
                        }
                        else if (si == PoolControler.PoolStatus.Pause)
                        {
                            XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Func XML Exec Pause Word:" + keywords.Words);
                            PauseQueue.GetInstance().Push(keywords.TaskName, keywords);
                            continue;
                        }
                        XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Func Exec XML SendToKeyWordQueue Pull Word:" + keywords.Words);
                        UpgatedQueue.GetInstance().Push(keywords);
                        XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Func Exec XML UpgatedQueue Push Word:" + keywords.Words);
                    }
                }
                // Started once per non-empty batch, after the loop, even if every keyword in the
                // batch was skipped as aborted or paused.
                SetUpdateKeyWordBusiness();
            }
        }
        /// <summary>
        /// Ajax update path, with the same filtering as ExecXmlUpdate but less logging.
        /// </summary>
        private void ExecAjaxUpdate()
        {
            ArrayList arraykey = SendToKeyWordQueue.GetInstance().PollAjax();
            if (arraykey.Count > 0)
            {
                foreach (SG_Keywords keywords in arraykey)
                {
                    if (keywords != null)
                    {
                        keywords.Step = (int)CommonString.STEP.UPDATE_KEY_WORD;
                        int si = PoolControler.CheckTask(keywords.TaskName);
                        if (si == PoolControler.PoolStatus.Abort)
                        {
                            XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Func Ajax Exec Pause Word:" + keywords.Words);
                            continue;
                        }
                        else if (si == PoolControler.PoolStatus.Pause)
                        {
                            XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Func Ajax Exec Pause Word:" + keywords.Words);
                            PauseQueue.GetInstance().Push(keywords.TaskName, keywords);
                            continue;
                        }

                        XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Func Exec AJAX SendToKeyWordQueue Pull Word:" + keywords.Words);
                        UpgatedQueue.GetInstance().Push(keywords);
                        XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Func Exec AJAX UpgatedQueue Push Word:" + keywords.Words);
                        // Unlike the XML path, one UpdateKeyWordBusiness is started for each
                        // keyword pushed, so a batch of 5 unskipped keywords starts 5.
                        SetUpdateKeyWordBusiness();
                    }

                }

            }
        }

        /// <summary>
        /// Rank path: keywords are marked CHECK_RANK and pushed to SendToRankQueue, and no
        /// UpdateKeyWordBusiness is started.
        /// </summary>
        private void ExecXmlSendToRankQueue()
        {
            ArrayList arraykey = SendToKeyWordQueue.GetInstance().PollXml();
            XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Func XML ExecSendToRankQueue List Count:" + arraykey.Count);
            if (arraykey.Count > 0)
            {
                foreach (SG_Keywords keywords in arraykey)
                {
                    if (keywords != null)
                    {
                        XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Func XML ExecSendToRankQueue ArrayList Fetch Word:" + keywords.Words);
                        keywords.Step = (int)CommonString.STEP.CHECK_RANK;
                        int si = PoolControler.CheckTask(keywords.TaskName);
                        if (si == PoolControler.PoolStatus.Abort)
                        {
                            XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Func XML ExecSendToRankQueue Abort Word:" + keywords.Words);
                            continue;
                        }
                        else if (si == PoolControler.PoolStatus.Pause)
                        {
                            XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Func XML ExecSendToRankQueue Pause Word:" + keywords.Words);
                            // A paused keyword carries the CHECK_RANK step into PauseQueue.
                            PauseQueue.GetInstance().Push(keywords.TaskName, keywords);
                            continue;
                        }
                        XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Func Exec XML ExecSendToRankQueue Pull Word:" + keywords.Words);
                        SendToRankQueue.GetInstance().Push(keywords);
                        XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Func Exec XML ExecSendToRankQueue Push Word:" + keywords.Words);
                    }


                }
            }
        }
        private void ExecAjaxSendToRankQueue()
        {
            // Same as ExecXmlSendToRankQueue for the Ajax batch, without the batch-count log.
            ArrayList arraykey = SendToKeyWordQueue.GetInstance().PollAjax();
            if (arraykey.Count > 0)
            {
                foreach (SG_Keywords keywords in arraykey)
                {
                    if (keywords != null)
                    {
                        keywords.Step = (int)CommonString.STEP.CHECK_RANK;
                        int si = PoolControler.CheckTask(keywords.TaskName);
                        if (si == PoolControler.PoolStatus.Abort)
                        {
                            XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Func Ajax ExecSendToRankQueue Pause Word:" + keywords.Words);
                            continue;
                        }
                        else if (si == PoolControler.PoolStatus.Pause)
                        {
                            XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Func Ajax ExecSendToRankQueue Pause Word:" + keywords.Words);
                            PauseQueue.GetInstance().Push(keywords.TaskName, keywords);
                            continue;
                        }

                        XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Func Exec AJAX ExecSendToRankQueue Pull Word:" + keywords.Words);
                        SendToRankQueue.GetInstance().Push(keywords);
                        XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Func Exec AJAX ExecSendToRankQueue Push Word:" + keywords.Words);
                    }

                }

            }
        }

        /// <summary>
        /// Builds a new UpdateKeyWordBusiness on each call from the current pools and TokenItem,
        /// then calls DoWork. The timer stays disabled until that call returns.
        /// </summary>
        private void SetUpdateKeyWordBusiness()
        {
            UpdateKeyWordBusiness update_business = null;
            // Read on every call, so a change made through BAdjustPrice applies from the next
            // batch.
            if (m_bAdjustPrice == true)
            {
                update_business = new UpdateKeyWordBusiness(m_rankPool, m_pricePool, TokenItem);
            }
            else
            {
                update_business = new UpdateKeyWordBusiness(m_rankPool, TokenItem);
            }
            update_business.DoWork();
        }

    }
}
