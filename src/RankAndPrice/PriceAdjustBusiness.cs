using System;
using System.Text;
using TelteTor.Business;
using TelteTor.BusinessQueue;
using TelteTor.Common;
using TelteTor.Core;
using TelteTor.Entity;
using TelteTor.Helper;

namespace TelteTor.RankAndPrice
{
    /// <summary>
    /// 取 PriceQueue 中的一个关键词，把刚读到的排名交给竞价引擎（与 API 方式同一个引擎和设置）：
    /// 引擎要继续时以下一出价进 PriceUpdateQueue（改价后再查排名）；引擎收敛时以最终出价进 PriceUpdateQueue
    /// 并复查排名（Target 2），最终出价即当前出价时直接结束。
    /// </summary>
    class PriceAdjustBusiness
    {
        public void DoWork()
        {
            SG_Keywords word = null;
            try
            {
                word = PriceQueue.GetInstance().Poll();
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
                    word.Step = (int)CommonString.STEP.ADJUST_PRICE;
                    XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Func DoWork Pause Word:" + word.Words);
                    PauseQueue.GetInstance().Push(word.TaskName, word);
                    return;
                }
                Adjust(word);
            }
            catch (Exception ex)
            {
                XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), ex.ToString());
                if (word != null)
                {
                    // The keyword ends at the bid in force rather than being lost.
                    word.Step = (int)CommonString.STEP.FINISHED;
                    word.CurrentPrice = word.Price;
                    word.CurrentRanking = word.LoopRank;
                    word.IsDone = true;
                    FinishedQueue.GetInstance().Push(word);
                }
            }
        }

        private void Adjust(SG_Keywords word)
        {
            ESA esaCore;
            IntPtr ptr;
            if (word.EsaCore == null)
            {
                esaCore = new ESA();
                ptr = esaCore.GetTblParser();
                Single_Entity_Config_S config = SogouRankingInterface.SetConfig(word);
                esaCore.SetConfig(ptr, ref config);
                float floor = word.AdjustSetting.FloorPrice;
                esaCore.SetSperSp(ptr, new ESA.FUNC_GET_SP(() => floor));
                esaCore.SetIsBelowSp(ptr, new ESA.FUNC_IS_BELOW_SP(() => false));
                esaCore.SetSperInit(ptr, new ESA.FUNC_GET_INIT(() => true));
                word.EsaCore = esaCore;
                word.Ptr = ptr;
            }
            else
            {
                esaCore = word.EsaCore;
                ptr = word.Ptr;
            }

            // Where the ad stood when the page was read at the bid in force.
            bool isRight = !string.IsNullOrEmpty(word.RankInfo) && word.RankInfo.Contains("右侧");
            Layout layout = word.Ranking <= 0 ? Layout.RETRY : (isRight ? Layout.RIGHT : Layout.LEFT);
            string left = word.SbLeftInfo.ToString();
            string right = word.SbRightInfo.ToString();
            IntPtr data = esaCore.GetPosi(layout, word.Ranking, layout);
            IntPtr parserData = esaCore.GetPosi(layout, word.Ranking, layout);
            esaCore.AddChain((float)word.Price, data, parserData, "", 0,
                             left, Encoding.Unicode.GetByteCount(left),
                             right, Encoding.Unicode.GetByteCount(right));
            esaCore.DestoryPosi(data);
            esaCore.DestoryPosi(parserData);
            word.Timestamp = DateTime.Now;
            word.HasRun = true;

            if (esaCore.IsParserContinue())
            {
                word.Price = Math.Round(esaCore.GetNxtBid(ptr), 2);
                word.Step = (int)CommonString.STEP.UPDATE_PRICE;
                XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Func Adjust Next Word:" + word.Words + " Price:" + word.Price.ToString());
                PriceUpdateQueue.GetInstance().Push(word);
                return;
            }

            float fRetBid = 0;
            StringBuilder sbTop = new StringBuilder();
            StringBuilder sbLeft = new StringBuilder();
            StringBuilder sbRight = new StringBuilder();
            IntPtr tmpData = esaCore.GetPosi();
            IntPtr tmpParser = esaCore.GetPosi();
            esaCore.GetFinallyChain(ptr, out fRetBid, tmpData, tmpParser, sbTop, sbLeft, sbRight);
            esaCore.DestoryPosi(tmpData);
            esaCore.DestoryPosi(tmpParser);
            esaCore.DestoryTblParse(ptr);
            word.EsaCore = null;
            word.Ptr = IntPtr.Zero;

            double finalPrice = Math.Round(fRetBid, 2);
            XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), "Func Adjust Final Word:" + word.Words + " Price:" + finalPrice.ToString());
            if (Math.Abs(finalPrice - word.Price) < 0.005)
            {
                // The rank just read is the one at the final bid.
                word.Step = (int)CommonString.STEP.FINISHED;
                word.CurrentPrice = word.Price;
                word.CurrentRanking = word.LoopRank;
                word.IsDone = true;
                FinishedQueue.GetInstance().Push(word);
                return;
            }
            word.Price = finalPrice;
            word.Target = (int)CommonString.TARGET.RECHECK_RANK;
            word.Step = (int)CommonString.STEP.UPDATE_PRICE;
            PriceUpdateQueue.GetInstance().Push(word);
        }
    }
}
