using System;
using TelteTor.Business;
using TelteTor.BusinessQueue;
using TelteTor.Common;
using TelteTor.Entity;
using TelteTor.Helper;
using TelteTor.Login;
using TelteTor.Rank;
using TelteTor.Search;

namespace TelteTor.RankAndPrice
{
    /// <summary>
    /// 取 RankQueue 中的一个关键词查排名（API/本地模式用搜狗搜索，移动用推广实况移动页面，其余用推广实况），
    /// 然后按目标分流：查排名（Target 0）和调价后复查（Target 2）结束于 FinishedQueue；调价（Target 1）
    /// 跳过排名或移动比例为 0 时也结束，否则进 PriceQueue 交给 PriceAdjustBusiness。
    /// A page that cannot be read (status, captcha, login page) sends the keyword back to
    /// SendToRankQueue, at most IAjaxKeyWordUpdateFailedNumber times; then it ends without a rank
    /// at the bid in force.
    /// </summary>
    class RankBusiness
    {
        private LoginItem m_tokenItem;
        private SmartThreadPool.SmartThreadPool m_rankPool = null; //线程池
        private SmartThreadPool.SmartThreadPool m_pricePool = null; //线程池

        public LoginItem TokenItem
        {
            get { return m_tokenItem; }
            set { m_tokenItem = value; }
        }

        public RankBusiness(SmartThreadPool.SmartThreadPool rankPool, SmartThreadPool.SmartThreadPool pricePool)
        {
            m_rankPool = rankPool;
            m_pricePool = pricePool;
        }

        /// <summary>
        /// Handles one keyword of RankQueue; an empty queue does nothing.
        /// </summary>
        public void DoWork()
        {
            SG_Keywords word = null;
            try
            {
                word = RankQueue.GetInstance().Poll();
                if (word == null)
                {
                    return;
                }

                int status = PoolControler.CheckTask(word.TaskName);
                if (status == PoolControler.PoolStatus.Abort)
                {
                    XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Func DoWork Abort Word:" + word.Words);
                    return;
                }
                if (status == PoolControler.PoolStatus.Pause)
                {
                    word.Step = (int)CommonString.STEP.CHECK_RANK;
                    XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Func DoWork Pause Word:" + word.Words);
                    PauseQueue.GetInstance().Push(word.TaskName, word);
                    return;
                }

                word.Step = (int)CommonString.STEP.CHECK_RANK;
                bool bcheck = CheckRank(word);
                if (!bcheck)
                {
                    RankFailed(word);
                    return;
                }
                word.RankFailedNumber = 0;
                XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Func DoWork Word:" + word.Words + " " + word.RankInfo);

                // CheckTask again, as the page read may take long.
                status = PoolControler.CheckTask(word.TaskName);
                if (status == PoolControler.PoolStatus.Abort)
                {
                    return;
                }

                if (word.Target == (int)CommonString.TARGET.ADJUST_PRICE)
                {
                    // The skip rule applies to the first rank read only.
                    bool first = word.GetRankTimes <= 1;
                    word.GetRankTimes += 1;
                    if (first && SogouRankingInterface.SkipRanking(word))
                    {
                        word.Step = (int)CommonString.STEP.SKIP_RANK;
                        Finish(word, word.OriginalPrice);
                        return;
                    }
                    if (word.AdliveInfo != null && word.AdliveInfo.IsMobile && word.MobileRate <= 0)
                    {
                        Finish(word, word.OriginalPrice);
                        return;
                    }
                    word.Step = (int)CommonString.STEP.ADJUST_PRICE;
                    if (status == PoolControler.PoolStatus.Pause)
                    {
                        PauseQueue.GetInstance().Push(word.TaskName, word);
                        return;
                    }
                    PriceQueue.GetInstance().Push(word);
                    PriceAdjustBusiness priceBusiness = new PriceAdjustBusiness();
                    m_pricePool.QueueWorkItem(new SmartThreadPool.Action(() =>
                    {
                        priceBusiness.DoWork();
                    }));
                    return;
                }

                // 查排名，或调价后复查排名
                word.GetRankTimes += 1;
                Finish(word, word.Price);
            }
            catch (Exception ex)
            {
                XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), ex.ToString());
                if (word != null)
                {
                    RankFailed(word);
                }
            }
        }

        /// <summary>
        /// The keyword ends at the given bid with the rank just read.
        /// </summary>
        private void Finish(SG_Keywords word, double price)
        {
            if (word.Step != (int)CommonString.STEP.SKIP_RANK)
            {
                word.Step = (int)CommonString.STEP.FINISHED;
            }
            word.CurrentPrice = price;
            word.CurrentRanking = word.LoopRank;
            word.IsDone = true;
            word.Timestamp = DateTime.Now;
            FinishedQueue.GetInstance().Push(word);
        }

        /// <summary>
        /// 读取排名失败：重试，或以当前出价结束为没有排名
        /// </summary>
        private void RankFailed(SG_Keywords word)
        {
            int limit = XmlConfigHelper.GetInstance().IAjaxKeyWordUpdateFailedNumber;
            if (word.RankFailedNumber < limit)
            {
                word.RankFailedNumber += 1;
                word.Step = (int)CommonString.STEP.CHECK_RANK;
                SendToRankQueue.GetInstance().Push(word);
                XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Func RankFailed Retry Word:" + word.Words);
                return;
            }
            word.RankInfo = "没有排名";
            word.Ranking = -1;
            word.LoopRank = -1;
            word.PreInfo = "";
            word.NextInfo = "";
            word.PreRankingInfo = "";
            word.NextRankingInfo = "";
            Finish(word, word.Price);
            XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Func RankFailed Word:" + word.Words);
        }

        /// <summary>
        /// 按账户类型和推广设备选择查排名方式（与 RankSingleBusiness 相同）
        /// </summary>
        private bool CheckRank(SG_Keywords word)
        {
            RankAbstract rank;
            if (m_tokenItem.IsXML || (word.AdliveInfo != null && word.AdliveInfo.IsLocalMode && !word.AdliveInfo.IsMobile))
            {
                SogouSearchUrlParam param = new SogouSearchUrlParam();
                param.Query = word.Words;
                rank = new ApiRank(param);
                rank.ArrayAssist.Add(new ApiLeftRankAssist());
                rank.ArrayAssist.Add(new ApiRightRankAssist());
            }
            else if (word.AdliveInfo != null && word.AdliveInfo.IsMobile)
            {
                rank = new MobileRank();
                rank.ArrayAssist.Add(new MobileRankAssist());
            }
            else
            {
                rank = new HttpRank();
                rank.ArrayAssist.Add(new ApiLeftRankAssist());
                rank.ArrayAssist.Add(new ApiRightRankAssist());
            }
            rank.TokenItem = m_tokenItem;
            rank.KeyWord = word;
            rank.UrlList = word.Cite;
            return rank.CheckRank();
        }
    }
}
