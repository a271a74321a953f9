using System;
using System.Collections.Generic;
using System.Timers;
using TelteTor.Business;
using TelteTor.BusinessQueue;
using TelteTor.Common;
using TelteTor.DataAccess;
using TelteTor.Entity;
using TelteTor.Helper;
using TelteTor.Login;

namespace TelteTor.RankAndPrice
{
    /// <summary>
    /// Singleton timer that drains FinishedQueue: each finished keyword is reported through
    /// EventOpt as the loaders report theirs (bidding: InvokeCurrentRank with IsCurrent false, then
    /// Invoke with IsCurrent true; rank only: InvokeCallback), and the final bids are written to
    /// SG_Keywords and the task table.
    /// The interval is IXmlUIUpdateTime or IAjaxUIUpdateTime. TokenItem and EventOpt must be set
    /// before Start; EventOpt may be replaced by a later run.
    /// </summary>
    class UpdateUITimer
    {
        private static object obj = new object();
        private static UpdateUITimer m_keyTimer = null;

        private System.Timers.Timer m_timer;
        private LoginItem m_tokenItem;
        private SogouNotifier m_eventOpt;

        public LoginItem TokenItem
        {
            get { return m_tokenItem; }
            set { m_tokenItem = value; }
        }

        /// <summary>
        /// 结果通知
        /// </summary>
        public SogouNotifier EventOpt
        {
            get { lock (obj) { return m_eventOpt; } }
            set { lock (obj) { m_eventOpt = value; } }
        }

        private UpdateUITimer()
        {
        }

        public static UpdateUITimer GetInstance()
        {
            lock (obj)
            {
                if (m_keyTimer == null)
                {
                    m_keyTimer = new UpdateUITimer();
                }
                return m_keyTimer;
            }
        }

        /// <summary>
        /// Creates the timer once; later calls do nothing.
        /// </summary>
        public void Start()
        {
            try
            {
                lock (obj)
                {
                    if (m_timer != null)
                    {
                        return;
                    }
                    int ms = m_tokenItem.IsXML ? XmlConfigHelper.GetInstance().IXmlUIUpdateTime : XmlConfigHelper.GetInstance().IAjaxUIUpdateTime;
                    m_timer = new System.Timers.Timer(ms > 0 ? ms : 1000);
                    m_timer.Elapsed += new ElapsedEventHandler(Exce);
                    m_timer.AutoReset = true;
                    m_timer.Enabled = true;
                }
                XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Func Start");
            }
            catch (Exception ex)
            {
                XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), ex.ToString());
            }
        }

        private void Exce(object sender, ElapsedEventArgs e)
        {
            m_timer.Enabled = false;
            try
            {
                Business();
            }
            catch (Exception ex)
            {
                XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), ex.ToString());
            }
            finally
            {
                m_timer.Enabled = true;
            }
        }

        private void Business()
        {
            Dictionary<string, List<SG_Keywords>> byTable = new Dictionary<string, List<SG_Keywords>>();
            SogouNotifier notifier = EventOpt;
            while (!FinishedQueue.GetInstance().Empty())
            {
                SG_Keywords word = FinishedQueue.GetInstance().Poll();
                if (word == null)
                {
                    continue;
                }
                XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Func Finished Word:" + word.Words + " Price:" + word.CurrentPrice.ToString() + " " + word.RankInfo);
                if (!string.IsNullOrEmpty(word.SgTable) && word.CurrentPrice > 0)
                {
                    List<SG_Keywords> list;
                    if (!byTable.TryGetValue(word.SgTable, out list))
                    {
                        list = new List<SG_Keywords>();
                        byTable.Add(word.SgTable, list);
                    }
                    list.Add(word);
                }
                if (notifier != null)
                {
                    try
                    {
                        if (word.Target == (int)CommonString.TARGET.CHECK_RANK)
                        {
                            // A rank-only run reports as its loader does.
                            notifier.InvokeCallback(word);
                            continue;
                        }
                        word.IsCurrent = false;
                        notifier.InvokeCurrentRank(word);
                        word.IsCurrent = true;
                        notifier.Invoke(word);
                    }
                    catch (Exception ex)
                    {
                        XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), ex.ToString());
                    }
                }
            }
            if (byTable.Count > 0)
            {
                string connString = CommonHelper.GetDefaultConnString();
                foreach (KeyValuePair<string, List<SG_Keywords>> kv in byTable)
                {
                    DBHelper.UpdateAdjustPriceInfo(kv.Value, connString, kv.Key);
                }
            }
        }
    }
}
