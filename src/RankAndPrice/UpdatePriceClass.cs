/*
 * Periodically drains the shared price-update queue, sends keyword bid changes to the remote
 * service, then routes each keyword onward by outcome. UpdateKeyWordPriceTimer is a singleton
 * whose timer fires Exce; Exce polls words, checks each word's task status and hands runnable
 * words to a new UpdatePriceBusiness, in batches in XML mode or one at a time otherwise.
 * UpdatePriceBusiness.DoWork calls the price updater, then sends successful words to the rank
 * queue with a rank work item, and failed ones, with their price reset, to the finished queue.
 * Aborted words are dropped and paused ones go to the pause queue. TokenItem and both pools must
 * be set on the timer before Start.
 */
using System;
using TelteTor.Common;
using TelteTor.Helper;
using System.Xml;
using TelteTor.Entity;
using TelteTor.Business;
using TelteTor.Login;
using System.Collections;
namespace TelteTor.RankAndPrice
{
    /// <summary>
    /// 此类只供定时器线程调用    
    /// </summary>
    class UpdatePriceBusiness
    {
        /// <summary>
        /// Login data; its IsXML chooses between the batch path and the single-word path in DoWork.
        /// </summary>
        private LoginItem m_tokenItem;
        /// <summary>
        /// Replaced by a new updater on every DoWork call.
        /// </summary>
        private Price.UpdatePriceAbstract m_iPrice;
        private SmartThreadPool.SmartThreadPool m_rankPool;
        private SmartThreadPool.SmartThreadPool m_pricePool;
        /// <summary>
        /// Created once per instance; every rank work item this instance queues calls DoWork on
        /// this same object.
        /// </summary>
        private RankBusiness m_rankBusiness;
        /// <summary>
        /// Input for the non-XML path; must be set before DoWork when IsXML is false.
        /// </summary>
        private SG_Keywords m_sgKeyWord;
        /// <summary>
        /// Input for the XML path; each element must be an SG_Keywords, otherwise the cast in
        /// DoWork throws and the whole batch ends in the outer catch.
        /// </summary>
        private ArrayList m_arrWordList;
        /// <summary>
        /// Maps keyword ID to keyword so the records read back from CpcTypeArray can be matched to
        /// their words by cpcId.
        /// </summary>
        private Hashtable m_hashTable;
        public ArrayList ArrWordList
        {
            get { return m_arrWordList; }
            set { m_arrWordList = value; }
        }

        public SG_Keywords SgKeyWord
        {
            get { return m_sgKeyWord; }
            set { m_sgKeyWord = value; }
        }
        public UpdatePriceBusiness(LoginItem tokenItem, SmartThreadPool.SmartThreadPool rankPool, SmartThreadPool.SmartThreadPool pricePool)
        {
            m_rankPool = rankPool;
            m_pricePool = pricePool;
            m_tokenItem = tokenItem;
            m_rankBusiness = new RankBusiness(rankPool, pricePool);
            m_rankBusiness.TokenItem=m_tokenItem;
        }
        public void DoWork()
        {
            try
            {
                if (m_tokenItem.IsXML)
                {
                    m_iPrice = new Price.ApiUpdatePrice();
                    m_iPrice.TokenItem = m_tokenItem;
                    int index=0;
                    m_hashTable = new Hashtable();
                    // The array is sized to the list and filled in list order.
                    m_iPrice.CpcTypeArray = new CpcService.CpcType[m_arrWordList.Count];
                    foreach (object arrWord in m_arrWordList)
                    {
                        SG_Keywords sgKeyWord = (SG_Keywords)arrWord;
                        CpcService.CpcType cpcType = SetCpcType(sgKeyWord);
                        m_iPrice.CpcTypeArray.SetValue(cpcType,index);
                        // Hashtable.Add throws on a duplicate ID, which ends the batch in the
                        // outer catch before any request is sent.
                        m_hashTable.Add(sgKeyWord.ID,sgKeyWord);
                        ++index;
                        XmlConfigHelper.GetInstance().WriteLog(GetType().ToString(), "Func Exec Xml SetIndex:" + index.ToString() + " WordName:" + sgKeyWord.Words);
                    }
                    // After this call the outcome is read from BUpdateSuccess and the records are
                    // read back from CpcTypeArray; on success cpc.price becomes the word's price.
                    m_iPrice.BatchUpdatePrice();
                    if (m_iPrice.BUpdateSuccess)
                    {
                        XmlConfigHelper.GetInstance().WriteLog(GetType().ToString(), "Func Exec Xml Success");
                        foreach (CpcService.CpcType cpc in m_iPrice.CpcTypeArray)
                        {
                            SG_Keywords word = (SG_Keywords)(m_hashTable[cpc.cpcId]);
                            XmlConfigHelper.GetInstance().WriteLog(GetType().ToString(), "Func Exec Xml Succss Word:" + word.Words);
                            // Task status is read again after the request, so a pause or abort
                            // made while it ran takes effect here.
                            int temp = PoolControler.CheckTask(word.TaskName);
                            // Aborted words are only logged and are not pushed to any queue.
                            if (temp == PoolControler.PoolStatus.Abort)
                            {
                                XmlConfigHelper.GetInstance().WriteLog(GetType().ToString(), "Func XML Exec Abort Word:" + word.Words);
                            }
                            else if (temp == PoolControler.PoolStatus.Pause)
                            {
                                // Paused words are parked in the pause queue under their task
                                // name, marked as at the price-update step.
                                word.Step = (int)CommonString.STEP.UPDATE_PRICE;
                                XmlConfigHelper.GetInstance().WriteLog(GetType().ToString(), "Func XML Exec Pause Word:" + word.Words);
                                BusinessQueue.PauseQueue.GetInstance().Push(word.TaskName, word);
                            }
                            else
                            {
                                // Marks the word with step 4 and stores the price from the
                                // returned record.
                                word.Step=4;
                                word.Price = cpc.price;
                                //修改完毕拿出来检查
                                XmlConfigHelper.GetInstance().WriteLog(GetType().ToString(), "Update Xml Key Word Price Success,Word = " + word.Words + " Price =" + word.Price.ToString());
                                // Delay in milliseconds, applied once per word inside this loop,
                                // so a batch of 10 words with a 200 ms delay holds this thread for
                                // at least 2 seconds; 0 skips it.
                                int sleepCnt1 = XmlConfigHelper.GetInstance().IXmlPriceUpdateSendToRankQueueTime;
                                if (sleepCnt1 != 0)
                                {
                                    System.Threading.Thread.Sleep(sleepCnt1);
                                }
                                // Each word gets its own rank work item, which runs this
                                // instance's RankBusiness.DoWork on the rank pool.
                                BusinessQueue.RankQueue.GetInstance().Push(word);
                                m_rankPool.QueueWorkItem(new SmartThreadPool.Action(() =>
                                {
                                    m_rankBusiness.DoWork();
                                }));
                            }
                        }

                    }
                    else//修改出错
                    {
                        XmlConfigHelper.GetInstance().WriteLog(GetType().ToString(), "Func Exec Xml Failed");
                        // On failure every word in the batch is treated as failed, again found
                        // through its cpcId.
                        foreach (CpcService.CpcType cpc in m_iPrice.CpcTypeArray)
                        {
                            SG_Keywords word = (SG_Keywords)(m_hashTable[cpc.cpcId]);
                            XmlConfigHelper.GetInstance().WriteLog(GetType().ToString(), "Func Exec Xml Failed Word:" + word.Words);
                            int temp = PoolControler.CheckTask(word.TaskName);
                            if (temp == PoolControler.PoolStatus.Abort)
                            {
                                XmlConfigHelper.GetInstance().WriteLog(GetType().ToString(), "Func Xml DoWork Abort Word:" + word.Words);
                            }
                            else if (temp == PoolControler.PoolStatus.Pause)
                            {
                                // Paused words go to the pause queue with Step set to FINISHED.
                                word.Step = (int)CommonString.STEP.FINISHED;
                                XmlConfigHelper.GetInstance().WriteLog(GetType().ToString(), "Func Xml DoWork Pause Word:" + word.Words);
                                BusinessQueue.PauseQueue.GetInstance().Push(word.TaskName, word);
                            }
                            else
                            {
                                // Runnable failed words get their current price set back to the
                                // original, LoopRank -1, a failure message as rank text and
                                // cleared neighbour info, then go to the finished queue instead of
                                // ranking.
                                word.Step = (int)CommonString.STEP.UPDATE_PRICE;
                                word.CurrentPrice = word.OriginalPrice;
                                word.LoopRank = -1;
                                word.RankInfo = "修改价格失败";
                                word.PreInfo = "";
                                word.PreRankingInfo = "";
                                word.NextInfo = "";
                                word.NextRankingInfo = "";
                                TelteTor.BusinessQueue.FinishedQueue.GetInstance().Push(word);
                                XmlConfigHelper.GetInstance().WriteLog(GetType().ToString(), "Update Xml Key Word Price Failed,Word = " + word.Words + " Price = " +word.Price.ToString());
                            }
                        }
                    }
                }
                else
                {
                    // Non-XML path: one word per instance, its ID and price passed as strings; no
                    // task-status check follows the request.
                    m_iPrice = new Price.HttpUpdatePrice();
                    m_iPrice.TokenItem = m_tokenItem;
                    m_iPrice.KeyIdArray = m_sgKeyWord.ID.ToString();
                    m_iPrice.KeyPrice = m_sgKeyWord.Price.ToString();
                    m_iPrice.BatchUpdatePrice();
                    if (m_iPrice.BUpdateSuccess)
                    {
                        // On success the same delay and rank hand-off as the XML path follow,
                        // using the Ajax delay setting.
                        m_sgKeyWord.Step = (int)CommonString.STEP.UPDATE_PRICE;
                        XmlConfigHelper.GetInstance().WriteLog(GetType().ToString(), "Update Ajax Key Word Price Success,Word = " + m_sgKeyWord.Words + " Price = " + m_sgKeyWord.Price.ToString());
                        int sleepCnt2 = XmlConfigHelper.GetInstance().IAjaxPriceUpdateSendToRankQueueTime;
                        if (sleepCnt2 != 0)
                        {
                            System.Threading.Thread.Sleep(sleepCnt2);
                        }
                        BusinessQueue.RankQueue.GetInstance().Push(m_sgKeyWord);
                        m_rankPool.QueueWorkItem(new SmartThreadPool.Action(() =>
                        {
                            m_rankBusiness.DoWork();
                        }));
                    }
                    else
                    {
                        // Failure handling matches the runnable branch of the XML failure path.
                        m_sgKeyWord.Step = (int)CommonString.STEP.UPDATE_PRICE;
                        m_sgKeyWord.CurrentPrice = m_sgKeyWord.OriginalPrice;
                        m_sgKeyWord.LoopRank = -1;
                        m_sgKeyWord.RankInfo = "修改价格失败";
                        m_sgKeyWord.PreInfo = "";
                        m_sgKeyWord.PreRankingInfo = "";
                        m_sgKeyWord.NextInfo = "";
                        m_sgKeyWord.NextRankingInfo = "";
                        TelteTor.BusinessQueue.FinishedQueue.GetInstance().Push(m_sgKeyWord);
                        XmlConfigHelper.GetInstance().WriteLog(GetType().ToString(), "Update Ajax Key Word Price Failed,Word = " + m_sgKeyWord.Words + " Price = " + m_sgKeyWord.Price.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are only logged; words already pushed keep their queue placement and
                // the words after the failing one are not processed.
                XmlConfigHelper.GetInstance().WriteLog(GetType().ToString(), ex.ToString());
            }
        }

        /// <summary>
        /// 设定转网站接口类型类
        /// </summary>
        /// <param name="word"></param>
        private CpcService.CpcType SetCpcType(SG_Keywords word)
        {
            // Builds one service record from a keyword's name, ID and price.
            CpcService.CpcType cpc = new CpcService.CpcType();
            try
            {
                cpc.cpc = word.Words;
                cpc.cpcId = word.ID;
                cpc.price = word.Price;
                // The Specified flags follow the XmlSerializer convention for optional value
                // fields: true writes the element, false omits it. Price, group ID, ID, quality
                // and show flag are written and match type is left out; group ID, quality and show
                // flag are not assigned here, so they carry whatever values the new object holds.
                cpc.priceSpecified = true;
                cpc.cpcGrpIdSpecified = true;
                cpc.cpcIdSpecified = true;
                cpc.cpcQualitySpecified = true;
                cpc.isShowSpecified = true;
                cpc.matchTypeSpecified = false;
                
                return cpc;
            }
            catch (Exception ex)
            {
                XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), ex.ToString());
                // On an exception the record is returned as filled so far.
                return cpc;
            }
        }

        private string SetUpdatePricePostString()
        {
            // Builds a form-style string with seven fields per keyword, indexed from 0, e.g. two
            // words give
            // "failKeyList[0].cpcPrice=…&failKeyList[0].cpcId=…&…&failKeyList[1].rank=…".
            int index = 0;
            string postString = "";
            foreach (object arrWord in m_arrWordList)
            {
                SG_Keywords sgKeyWord = (SG_Keywords)arrWord;
                string tempSigString = "";
                // Only the first field of the first word lacks the leading '&'.
                if (index == 0)
                {
                    tempSigString = string.Format("failKeyList[{0}].cpcPrice={1}", index, sgKeyWord.Price);
                }
                else
                {
                    tempSigString = string.Format("&failKeyList[{0}].cpcPrice={1}", index, sgKeyWord.Price);
                }
                postString += tempSigString;
                tempSigString = string.Format("&failKeyList[{0}].cpcId={1}", index, sgKeyWord.ID);
                postString += tempSigString;
                tempSigString = string.Format("&failKeyList[{0}].folderName={1}", index, sgKeyWord.PlanName);
                postString += tempSigString;
                tempSigString = string.Format("&failKeyList[{0}].key={1}", index, sgKeyWord.Words);
                postString += tempSigString;
                // maxPrice repeats Price, and rank below comes from AdjustSetting.IRank_L; values
                // are inserted through string.Format as they are.
                tempSigString = string.Format("&failKeyList[{0}].maxPrice={1}", index, sgKeyWord.Price);
                postString += tempSigString;
                tempSigString = string.Format("&failKeyList[{0}].oriPrice={1}", index, sgKeyWord.OriginalPrice);
                postString += tempSigString;
                tempSigString = string.Format("&failKeyList[{0}].rank={1}", index, sgKeyWord.AdjustSetting.IRank_L);
                postString += tempSigString;
                ++index;
            }
            return postString;
        }
    }

    /// <summary>
    /// Singleton that owns the single price-update timer and the login and pools passed on to every
    /// UpdatePriceBusiness.
    /// </summary>
    internal class UpdateKeyWordPriceTimer
    {
        private System.Timers.Timer m_timer;
        private static object obj = new object();
        private static UpdateKeyWordPriceTimer m_keyTimer = null;
        private LoginItem m_tokenItem;
        private SmartThreadPool.SmartThreadPool m_rankPool;
        private SmartThreadPool.SmartThreadPool m_pricePool;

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
        /// The private constructor leaves GetInstance as the only way to get an instance.
        /// </summary>
        private UpdateKeyWordPriceTimer() { }

        public static UpdateKeyWordPriceTimer GetInstance()
        {
            // The lock makes concurrent first calls share one instance.
            lock (obj)
            {
                if (m_keyTimer == null)
                {
                    m_keyTimer = new UpdateKeyWordPriceTimer();
                }
                return m_keyTimer;
            }
        }

        /// <summary>
        /// 开始定时器
        /// </summary>
        public void Start()
        {
            try
            {
                // The timer is built only once; later Start calls do nothing, so the interval
                // follows IsXML at the first Start, while Exce still rereads IsXML on each tick.
                if (m_timer == null)
                {
                    if (TokenItem.IsXML)//---xml
                    {
                        // Intervals in milliseconds come from configuration. A null TokenItem
                        // throws here; the error is logged and no timer is created, so a later
                        // Start can try again.
                        int ms =Helper.XmlConfigHelper.GetInstance().IXmlPriceUpdateTime;
                        m_timer = new System.Timers.Timer(ms);
                    }
                    else
                    {
                        int ms = Helper.XmlConfigHelper.GetInstance().IAjaxPriceUpdateTime;
                        m_timer = new System.Timers.Timer(ms);
                    }
                    m_timer.Elapsed += new System.Timers.ElapsedEventHandler(Exce);
                    // With AutoReset and Enabled set, Elapsed fires repeatedly on thread-pool
                    // threads.
                    m_timer.AutoReset = true;
                    m_timer.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                XmlConfigHelper.GetInstance().WriteLog(GetType().ToString(), ex.ToString());
            }
        }
        private void Exce(object obj, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                // The timer is turned off while the queue is drained so that ticks do not overlap.
                m_timer.Enabled = false;
                // Maximum number of words per XML batch.
                int xmlNum = Helper.XmlConfigHelper.GetInstance().IXmlPriceKeyWordUpdateNumber;
                XmlConfigHelper.GetInstance().WriteLog(GetType().ToString(), "Func Exec Start");
                if (TokenItem.IsXML)
                {
                    bool empty = BusinessQueue.PriceUpdateQueue.GetInstance().Empty();
                    ArrayList arrList = new ArrayList();
                    int index = 0;
                    // The loop ends only when the queue reports empty; emptiness is rechecked
                    // after each word, so words pushed during the drain are handled in the same
                    // tick.
                    while (!empty)
                    {
                        SG_Keywords word = BusinessQueue.PriceUpdateQueue.GetInstance().Poll();                        
                        if (word == null)
                        {
                            // A null poll just rechecks emptiness and tries again.
                            empty = BusinessQueue.PriceUpdateQueue.GetInstance().Empty();
                            continue;
                        }
                        XmlConfigHelper.GetInstance().WriteLog(GetType().ToString(), "Func Xml Exec Poll Word:" + word.Words);
                        // Step is set before the status check, so paused words enter the pause
                        // queue marked as at the price-update step.
                        word.Step = (int)CommonString.STEP.UPDATE_PRICE;
                        int temp = PoolControler.CheckTask(word.TaskName);                        
                        if (temp == PoolControler.PoolStatus.Abort)
                        {
                            XmlConfigHelper.GetInstance().WriteLog(GetType().ToString(), "Func Exec Abort Word:" + word.Words);
                            empty = BusinessQueue.PriceUpdateQueue.GetInstance().Empty(); 
                        }
                        else if (temp == PoolControler.PoolStatus.Pause)
                        {
                            XmlConfigHelper.GetInstance().WriteLog(GetType().ToString(), "Func Exec Pause Word:" + word.Words);
                            BusinessQueue.PauseQueue.GetInstance().Push(word.TaskName, word);
                            empty = BusinessQueue.PriceUpdateQueue.GetInstance().Empty(); 
                        }
                        else
                        {
                            // A full batch is sent before the next word is added, e.g. xmlNum 3
                            // and 7 runnable words give batches of 3 and 3, then a final 1 sent
                            // after the loop. AddWordList runs synchronously, so this thread waits
                            // for each request and its per-word delays.
                            if (index == xmlNum)
                            {
                                AddWordList(arrList);
                                XmlConfigHelper.GetInstance().WriteLog(GetType().ToString(), "Func Exec Xml WordCount:" + arrList.Count.ToString());
                                index = 0;
                                // The same list object is cleared and reused for the next batch
                                // after DoWork has returned with it.
                                arrList.Clear();
                            }
                            arrList.Add(word);
                            ++index;
                            empty = BusinessQueue.PriceUpdateQueue.GetInstance().Empty();
                        }
                    }
                    // Sends the remaining partial batch.
                    if (arrList.Count > 0)
                    {
                        AddWordList(arrList);
                        XmlConfigHelper.GetInstance().WriteLog(GetType().ToString(), "Func Exec Xml WordCount:" + arrList.Count.ToString());
                    }
                }
                else
                {
                    bool empty = BusinessQueue.PriceUpdateQueue.GetInstance().Empty();
                    while (!empty)
                    {
                        SG_Keywords word = BusinessQueue.PriceUpdateQueue.GetInstance().Poll();
                        if (word != null)
                        {
                            XmlConfigHelper.GetInstance().WriteLog(GetType().ToString(), "Func Ajax Exec Poll Word:" + word.Words);
                            word.Step = (int)CommonString.STEP.UPDATE_PRICE;
                            int temp = PoolControler.CheckTask(word.TaskName);
                            // Aborted words are dropped and paused ones parked; continue skips the
                            // bottom recheck because emptiness was already read.
                            if (temp == PoolControler.PoolStatus.Abort)
                            {                               
                                empty = BusinessQueue.PriceUpdateQueue.GetInstance().Empty();
                                continue;
                            }
                            else if (temp == PoolControler.PoolStatus.Pause)
                            {                                
                                BusinessQueue.PauseQueue.GetInstance().Push(word.TaskName, word);
                                empty = BusinessQueue.PriceUpdateQueue.GetInstance().Empty();
                                continue;
                            }
                            else
                            {
                                // Each runnable word is sent in its own request on this thread.
                                AddWord(word);
                            }
                        }
                        empty = BusinessQueue.PriceUpdateQueue.GetInstance().Empty();
                    }
                   
                }
                XmlConfigHelper.GetInstance().WriteLog(GetType().ToString(), "Func Exec End");
            }
            catch (Exception ex)
            {
                XmlConfigHelper.GetInstance().WriteLog(GetType().ToString(), ex.ToString());
            }
            finally
            {
                // Re-enabled in finally so an error does not stop later ticks; the next tick comes
                // one interval after the drain ends.
                m_timer.Enabled = true;
            }

        }
        private void AddWordList(ArrayList arrList)
        {
            
            // A new UpdatePriceBusiness per call means its hashtable and RankBusiness are not
            // shared between batches.
            UpdatePriceBusiness upb = new UpdatePriceBusiness(m_tokenItem,m_rankPool,m_pricePool);
            upb.ArrWordList = arrList;
            upb.DoWork();
        }

        private void AddWord(SG_Keywords word)
        {
            // Same as AddWordList but for the non-XML path, setting SgKeyWord instead of the word
            // list.
            UpdatePriceBusiness upb = new UpdatePriceBusiness(m_tokenItem, m_rankPool, m_pricePool);
            upb.SgKeyWord = word;
            upb.DoWork();
        }


    }
}
