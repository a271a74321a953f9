/*
 * Refreshes keyword data from the service and routes each keyword to its next queue. DoWork picks
 * a path by TokenItem.IsXML. The XML path drains UpgatedQueue into one batch request through
 * ApiUpgatedKeyWord; the Ajax path takes a single keyword per call through HttpUpgatedKeyWord.
 * Each fetch stores its updater in m_upgated, which the matching result method then reads.
 * Keywords end up in SendToRankQueue for rank checking, FinishedQueue with a RankInfo reason,
 * PauseQueue when their task is paused, or SendToKeyWordQueue for a retry; aborted keywords are
 * dropped.
 */
using System;
using System.Collections;
using TelteTor.BusinessQueue;
using TelteTor.Business;
using TelteTor.Entity;
using TelteTor.Common;
using TelteTor.Helper;
using TelteTor.Renew;
using TelteTor.Login;
using TelteTor.CpcService;
using SmartThreadPool;

namespace TelteTor.RankAndPrice
{
    class UpdateKeyWordBusiness
    {
        LoginItem m_TokenItem; //token值
        /// <summary>
        /// Set by UpdateXmlWord or UpdateAjaxWord and read right after by the matching result
        /// method, so the two calls must stay paired within one DoWork.
        /// </summary>
        UpdatedKeyWordAbstract m_upgated; //更新关键词

        SmartThreadPool.SmartThreadPool m_rankPool = null; //线程池

        SmartThreadPool.SmartThreadPool m_pricePool = null; //线程池

        /// <summary>
        /// This overload leaves m_pricePool null.
        /// </summary>
        public UpdateKeyWordBusiness(SmartThreadPool.SmartThreadPool rankPool, LoginItem tokenItem)
        {
            this.m_rankPool = rankPool;
            this.m_TokenItem = tokenItem;
        }

        public UpdateKeyWordBusiness(SmartThreadPool.SmartThreadPool rankPool, SmartThreadPool.SmartThreadPool pricePool, LoginItem tokenItem)
        {
            this.m_rankPool = rankPool;
            this.m_pricePool = pricePool;
            this.m_TokenItem = tokenItem;
        }

        public void DoWork()
        {
            if (m_TokenItem.IsXML)
            {
                UpdateXmlWord();
            }
            else
            {
                UpdateAjaxWord();
            }
        }

        /// <summary>
        /// Collects every available keyword into arrData, keyed by ID, and sends them all as one
        /// batch. The loop stops when Empty reports true or when Poll returns null, which covers
        /// the queue being emptied between the two calls.
        /// </summary>
        private void UpdateXmlWord()
        {
            Hashtable arrData = new Hashtable();

            m_upgated = new ApiUpgatedKeyWord();
            bool result = UpgatedQueue.GetInstance().Empty();
            while (!result)
            {
                SG_Keywords word = UpgatedQueue.GetInstance().Poll();
                if (word == null)
                {
                    break;
                }

                int status = PoolControler.CheckTask(word.TaskName);
                if (status == PoolControler.PoolStatus.Abort)
                {
                    XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Func XML Exec Abort" + " Word:" + word.Words);
                    result = UpgatedQueue.GetInstance().Empty();
                    continue;
                }
                if (status == PoolControler.PoolStatus.Pause)
                {
                    // Paused keywords keep Step UPDATE_KEY_WORD so they come back to this update
                    // step.
                    word.Step = (int)CommonString.STEP.UPDATE_KEY_WORD;
                    XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Func XML Exec Pause" + " Word:" + word.Words);
                    PauseQueue.GetInstance().Push(word.TaskName, word);
                    result = UpgatedQueue.GetInstance().Empty();
                    continue;
                }
                XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Func Init XML UpgatedQueue Pull Word:" + word.Words);
                // IDs must be unique within one drain. Hashtable.Add throws ArgumentException on a
                // repeated key, and nothing here catches it.
                arrData.Add(word.ID, word);
                result = UpgatedQueue.GetInstance().Empty();
            }
            if (arrData.Count > 0)
            {
                int index = 0;
                // The array is filled in the Hashtable's key order, not queue order. Results are
                // matched back by cpcId, so the order does not matter. Keys are unboxed as long,
                // so word.ID has to be stored as a long.
                m_upgated.CpcIdArray = new long[arrData.Keys.Count];
                XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Func Init XML Key Count:" + arrData.Keys.Count.ToString());
                foreach (long key in arrData.Keys)
                {
                    m_upgated.CpcIdArray.SetValue(key, index);
                    index++;
                    XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Func Init XML SetValue Index:" + index.ToString());
                }
                m_upgated.TokenItem = this.m_TokenItem;
                m_upgated.BatchUpgatedKeyWord();
                UpdateXmlWordResult(arrData);
            }
        }
        /// <summary>
        /// Maps each returned CpcType back to its keyword through arrList[item.cpcId] and routes
        /// it. On failure it still walks CpcTypeArray, so only keywords present in that array are
        /// handled.
        /// </summary>
        private void UpdateXmlWordResult(Hashtable arrList)
        {
            if (m_upgated.BUpdateResult)
            {
                XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Func End Xml Success");
                int len = m_upgated.CpcTypeArray.GetLength(0);
                foreach (CpcType item in m_upgated.CpcTypeArray)
                {
                    SG_Keywords mItem = (SG_Keywords)arrList[item.cpcId];
                    XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Func End Xml Word Name = " + mItem.Words.ToString());
                    // Fields are copied before the task status is checked, so even aborted or
                    // paused keywords carry the refreshed values. OriginalPrice keeps the fetched
                    // bid so later steps can restore it.
                    mItem.Price = item.price;
                    mItem.Quality = item.cpcQuality;
                    mItem.Status = item.status;
                    mItem.CanShow = item.isShow;
                    mItem.Group_ID = item.cpcGrpId;
                    mItem.OriginalPrice = mItem.Price;
                    XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Func End Xml Word: = " + mItem.Words.ToString() + " WordStatus:" + mItem.Status.ToString());
                    mItem.MatchMode = item.matchType;

                    int status = PoolControler.CheckTask(mItem.TaskName);
                    if (status == PoolControler.PoolStatus.Abort)
                    {
                        XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Func XML Update Abort" + " Word:" + mItem.Words);
                        continue;
                    }
                    if (status == PoolControler.PoolStatus.Pause)
                    {
                        // The data is already refreshed, so a paused keyword resumes at rank
                        // checking rather than updating again.
                        mItem.Step = (int)CommonString.STEP.CHECK_RANK;
                        XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Func XML Update Pause" + " Word:" + mItem.Words);
                        PauseQueue.GetInstance().Push(mItem.TaskName, mItem);
                        continue;
                    }

                    // Only status values 35 and 31 go on to rank checking. Any other status
                    // finishes the keyword with its fetched price, LoopRank -1 and the
                    // status-error text.
                    if (mItem.Status == 35 || mItem.Status == 31)
                    {
                        SendToRankQueue.GetInstance().Push(mItem);
                    }
                    else
                    {
                        mItem.Step = (int)CommonString.STEP.FINISHED;
                        mItem.Price = mItem.OriginalPrice;
                        mItem.CurrentPrice = mItem.Price;
                        mItem.RankInfo = "关键词状态异常";
                        mItem.LoopRank = -1;
                        FinishedQueue.GetInstance().Push(mItem);
                    }
                    XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Func End Xml Word Price = " + mItem.Price.ToString());
                }
            }
            else
            {
                XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Func End Xml Failed");
                foreach (CpcType item in m_upgated.CpcTypeArray)
                {
                    SG_Keywords mItem = (SG_Keywords)arrList[item.cpcId];
                    XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Func End Xml Failed Word Name = " + mItem.Words.ToString());

                    int status = PoolControler.CheckTask(mItem.TaskName);
                    if (status == PoolControler.PoolStatus.Abort)
                    {
                        XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Func XML Update Failed Abort" + " Word:" + mItem.Words);
                        continue;
                    }
                    // Unlike the success path, a pause here keeps Step UPDATE_KEY_WORD, so the
                    // update is retried on resume.
                    if (status == PoolControler.PoolStatus.Pause)
                    {
                        mItem.Step = (int)CommonString.STEP.UPDATE_KEY_WORD;
                        XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Func XML Update Failed Pause" + " Word:" + mItem.Words);
                        PauseQueue.GetInstance().Push(mItem.TaskName, mItem);
                        continue;
                    }

                    // Only IDs listed in FailureCpcID are finished as failed. The other keywords
                    // in the batch take the returned values and go to rank checking without the
                    // status test the success path applies.
                    if (m_upgated.FailureCpcID != null && m_upgated.FailureCpcID.Contains(item.cpcId))
                    {
                        mItem.Step = (int)CommonString.STEP.FINISHED;
                        mItem.Price = mItem.OriginalPrice;
                        mItem.CurrentPrice = mItem.Price;
                        mItem.RankInfo = "更新关键词失败";
                        mItem.LoopRank = -1;
                        FinishedQueue.GetInstance().Push(mItem);
                        XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Func End Xml Failed Word:" + mItem.Words + " GroupId" + mItem.Group_ID.ToString());
                        continue;
                    }
                    mItem.Step = (int)CommonString.STEP.CHECK_RANK;
                    mItem.Price = item.price;
                    mItem.Quality = item.cpcQuality;
                    mItem.Status = item.status;
                    mItem.CanShow = item.isShow;
                    mItem.Group_ID = item.cpcGrpId;
                    mItem.OriginalPrice = mItem.Price;
                    mItem.MatchMode = item.matchType;
                    SendToRankQueue.GetInstance().Push(mItem);
                    XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Func End Xml Word: = " + mItem.Words.ToString() + " WordStatus:" + mItem.Status.ToString());
                }
            }
        }
        /// <summary>
        /// Handles one keyword per call; the rest stay in UpgatedQueue for later DoWork calls.
        /// Abort drops the keyword and pause parks it with Step UPDATE_KEY_WORD, both before any
        /// request is made.
        /// </summary>
        private void UpdateAjaxWord()
        {
            Hashtable arrData = new Hashtable();
            m_upgated = new HttpUpgatedKeyWord();
            SG_Keywords word = UpgatedQueue.GetInstance().Poll();
            if (word == null)
            {
                return;
            }

            int status = PoolControler.CheckTask(word.TaskName);
            if (status == PoolControler.PoolStatus.Abort)
            {
                XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Func Ajax Exec Abort" + " Word:" + word.Words);
                return;
            }
            if (status == PoolControler.PoolStatus.Pause)
            {
                word.Step = (int)CommonString.STEP.UPDATE_KEY_WORD;
                XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Func Ajax Exec Pause" + " Word:" + word.Words);
                PauseQueue.GetInstance().Push(word.TaskName, word);
                return;
            }

            XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Func Init AJAX UpgatedQueue Pull Word:" + word.Words);
            // The Ajax updater takes a single ID and word text rather than an ID array. arrData
            // still holds the keyword, so the result method can work the same way as the batch
            // version.
            m_upgated.StrKeyId = word.ID.ToString();
            m_upgated.StrKeyWord = word.Words;
            arrData.Add(word.ID, word);

            m_upgated.TokenItem = this.m_TokenItem;
            m_upgated.BatchUpgatedKeyWord();
            UpdateAjaxWordResult(arrData);
        }
        /// <summary>
        /// On success, every keyword in arrList is looked up in JsonKeyWord.data. On failure, each
        /// keyword that is not aborted goes either to PauseQueue or through UpdateFailedSet.
        /// </summary>
        private void UpdateAjaxWordResult(Hashtable arrList)
        {
            if (m_upgated.BUpdateResult)
            {
                XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Func End Ajax Success");
                XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Func End Ajax DataInfo Count = " + m_upgated.JsonKeyWord.data.Count.ToString());
                // Keys are unboxed as long to match kwData.cpcid. Each keyword is searched for
                // linearly in the returned data, and the inner loop breaks after the first match.
                foreach (Object key in arrList.Keys)
                {
                    long wordKey = (long)key;
                    bool isFind = false;
                    SG_Keywords word = (SG_Keywords)arrList[wordKey];
                    foreach (DataInfo kwData in m_upgated.JsonKeyWord.data)
                    {
                        if (kwData.cpcid == wordKey)
                        {
                            isFind = true;
                            word.ID = kwData.cpcid;
                            word.Group_ID = kwData.cpcgrpid;
                            // double.Parse uses the current culture and throws FormatException on
                            // text it cannot read. Nothing here catches that exception, so it
                            // leaves DoWork.
                            word.AvePrice = double.Parse(kwData.showavgprice);
                            word.Words = kwData.key;
                            word.URL = kwData.keyurl;
                            word.Quality = double.Parse(kwData.qualityDegree.ToString());
                            word.TotalConsum = double.Parse(kwData.spend.ToString());
                            word.StatusName = kwData.showstatus.Trim();
                            word.Price = double.Parse(kwData.showprice);
                            word.MatchMode = kwData.matchType;
                            word.Hits = kwData.clickall;
                            // As in the XML path, OriginalPrice records the fetched bid so the
                            // finished branches can restore Price and CurrentPrice from it.
                            word.OriginalPrice = word.Price;
                            word.CanShow = kwData.isonline;

                            // Abort or pause breaks out after isFind is already true, so those
                            // keywords are not counted as update failures.
                            int status = PoolControler.CheckTask(word.TaskName);
                            if (status == PoolControler.PoolStatus.Abort)
                            {
                                XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Func AJAX Update Abort" + " Word:" + word.Words);
                                break;
                            }
                            if (status == PoolControler.PoolStatus.Pause)
                            {
                                word.Step = (int)CommonString.STEP.CHECK_RANK;
                                XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Func AJAX Update Pause" + " Word:" + word.Words);
                                PauseQueue.GetInstance().Push(word.TaskName, word);
                                break;
                            }

                            // Keywords whose trimmed status name equals the first text or contains
                            // the second go to rank checking. All others finish with the
                            // status-error text.
                            if (word.StatusName.Equals("正常") || word.StatusName.Contains("搜索无效"))
                            {
                                SendToRankQueue.GetInstance().Push(word);
                            }
                            else
                            {
                                word.Step = (int)CommonString.STEP.FINISHED;
                                word.Price = word.OriginalPrice;
                                word.CurrentPrice = word.Price;
                                word.RankInfo = "关键词状态异常";
                                word.LoopRank = -1;
                                FinishedQueue.GetInstance().Push(word);
                            }
                            XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Func Ajax Update End Word = " + word.Words.ToString() + " Price = " + word.Price.ToString());
                            break;
                        }
                    }
                    // A keyword missing from the returned data goes through the retry count, just
                    // like a failed request.
                    if (!isFind)
                    {
                        UpdateFailedSet(word);
                    }
                }
            }
            else
            {
                XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Func End Ajax Failed");
                foreach (Object key in arrList.Values)
                {
                    SG_Keywords word = (SG_Keywords)key;

                    int status = PoolControler.CheckTask(word.TaskName);
                    if (status == PoolControler.PoolStatus.Abort)
                    {
                        XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Func AJAX Update Abort" + " Word:" + word.Words);
                        continue;
                    }
                    // On a failed request, a paused keyword is marked FINISHED with the failure
                    // text before it is parked in PauseQueue.
                    if (status == PoolControler.PoolStatus.Pause)
                    {
                        word.Step = (int)CommonString.STEP.FINISHED;
                        word.Price = word.OriginalPrice;
                        word.CurrentPrice = word.Price;
                        word.RankInfo = "更新关键词失败";
                        word.LoopRank = -1;
                        XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Func AJAX Update Pause" + " Word:" + word.Words);
                        PauseQueue.GetInstance().Push(word.TaskName, word);
                        continue;
                    }

                    UpdateFailedSet(word);
                }
            }
        }
        /// <summary>
        /// Retry counter: with IAjaxKeyWordUpdateFailedNumber set to 2, a failing keyword with
        /// UpdateNumber 0 goes back with 1, then with 2, and the next failure finishes it. That
        /// gives it three attempts in all. The count is compared by equality.
        /// </summary>
        private void UpdateFailedSet(SG_Keywords word)
        {
            int value = XmlConfigHelper.GetInstance().IAjaxKeyWordUpdateFailedNumber;
            if (word.UpdateNumber == value)
            {
                word.Step = (int)CommonString.STEP.FINISHED;
                word.Price = word.OriginalPrice;
                word.CurrentPrice = word.Price;
                word.RankInfo = "更新关键词失败";
                word.LoopRank = -1;
                FinishedQueue.GetInstance().Push(word);
                XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Func AJAX Update Failed Word:" + word.Words + " GroupId" + word.Group_ID.ToString());
            }
            else
            {
                word.UpdateNumber += 1;
                // Retries go back through SendToKeyWordQueue rather than straight into
                // UpgatedQueue.
                SendToKeyWordQueue.GetInstance().Push(word);
                XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Func AJAX Update Failed Word:" + word.Words + " GroupId" + word.Group_ID.ToString());
            }
        }
    }
}
