/*
 * Runs one queued keyword through rank check, bid adjustment and recheck. Working picks the path
 * from item.IsXML: XML mode goes straight to AdjustRanking, and the other mode first fetches the
 * price by Ajax. AdjustRanking reads the result page and passes the cite chains and price to an
 * ESA object kept on the word between passes. It then either writes the next bid and rechecks the
 * rank, or reads the final chain, stores the rank and price, and finishes the word. Progress goes
 * out through SgNotifier and SgCallBack. WorkingCallback unlocks the returned ID when the work
 * item ends without an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.XPath;
using TelteTor.Entity;
using TelteTor.Helper;
using TelteTor.Login;
using TelteTor.Search;
using TelteTor.ServiceOperator;
using TelteTor.Core;
using TelteTor.CpcService;
using System.Web;
using System.Threading;
using System.Net;
using HtmlAgilityPack;

using TelteTor.Business.Http;

namespace TelteTor.Business
{
    /// <summary>
    /// 搜狗排名操作功能进行集成调度
    /// </summary>
    public class SogouRankingInterface : IQueueable
    {
        /// <summary>
        /// 排名检查线程间通信通知器
        /// </summary>
        public SogouNotifier SgNotifier;

        /// <summary>
        /// Created here, unlike SgNotifier, which is set from outside. Carries the cancel, unlock,
        /// done, refresh and check-code signals.
        /// </summary>
        public SogouNotifier SgCallBack = new SogouNotifier();
        /// <summary>
        /// Page text treated as a blocked response: a 200 page that contains it is still waited on
        /// and requested again.
        /// </summary>
        private const string ERRORSTRING = @"很抱歉，您的电脑或所在的局域网络有异常的访问，此刻我们无法响应您的请求";

        private LoginItem item;
        /// <summary>
        /// Search client shared by every page fetch on this instance.
        /// </summary>
        private SogouSearchForUrl m_Search = new SogouSearchForUrl();
        /// <summary>
        /// Reused by UpdatePriceByXML, where each call replaces its CpcTypeArray.
        /// </summary>
        private UpdateKeywordOperator m_UpdateOpt = new UpdateKeywordOperator();
        private UpdateKeywordAjax AjaxUpdator = null;

        /// <summary>
        /// Floor bid of the word that AdjustRanking is currently handling. It is instance state and
        /// is read back through esa_GET_SP_EVENT.
        /// </summary>
        private float LowestPrice;

        /// <summary>
        /// Binds both price updaters to the same login item. The API operator's connection string
        /// is set once, here.
        /// </summary>
        public SogouRankingInterface(LoginItem item)
        {
            this.item = item;
            AjaxUpdator = new UpdateKeywordAjax(item);
            m_UpdateOpt.TokenItem = item;
            m_UpdateOpt.CONN_STRING = CommonHelper.GetDefaultConnString();
        }

        /// <summary>
        /// Always returns the word's ID, or 0 when obj is null or not an SG_Keywords, because
        /// exceptions are logged and swallowed here. WorkingCallback parses this value to unlock
        /// the word.
        /// </summary>
        public object Working(object obj)
        {
            long ID = 0;
            try
            {
                if (obj == null)
                {
                    throw new NullReferenceException("Working 参数 obj is null Exception");
                }

                // The as-cast yields null for any other type, so the next line throws and the
                // catch logs it.
                SG_Keywords word = obj as SG_Keywords;

                ID = word.ID;

                // A cancelled run returns before the word is touched.
                bool isCancel = SgCallBack.InvokeIsCancel();
                if (isCancel)
                {
                    return ID;
                }

                if (item.IsXML) // 定制模式
                {
                    AdjustRanking(word);
                }
                else
                {
                    GetKeywordInfoByAjax(word);
                }
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString() + "Working", ex.ToString());
            }
            
            return ID;
        }

        /// <summary>
        /// Unlocks the word only when the work item holds no exception. A null or non-numeric
        /// result leaves word_id at 0, and 0 is passed on.
        /// </summary>
        public void WorkingCallback(SmartThreadPool.IWorkItemResult wir)
        {
            try
            {
                if (wir == null) { return; }
                object obj = ((SmartThreadPool.IWorkItemResult<object>)wir).GetResult();

                long word_id = 0;
                if (obj != null) { long.TryParse(obj.ToString(), out word_id); }

                if (wir.Exception != null)
                {
                    Exception ex = wir.Exception as Exception;
                    LogHelper.Write(this.GetType().ToString() + "WorkingCallback", ex.ToString());
                }
                else
                {
                    SgCallBack.InvokeUnlock(word_id);
                }
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString() + "WorkingCallback", ex.ToString());
            }
        }

        public void AdjustRanking(SG_Keywords word)
        {
            try
            {
                // Set before the ESA object is built so that esa_GET_SP_EVENT reports this word's
                // floor.
                LowestPrice = word.AdjustSetting.FloorPrice;

                ESA esaCore = null;
                IntPtr ptr;

                #region 零售模式

                // First pass for this word: build a parser, load the SetConfig values and register
                // the three callbacks. The object and handle are stored on the word so later
                // passes reuse the same parser state.
                if (word.EsaCore == null)
                {
                    esaCore = new ESA();
                    ptr = esaCore.GetTblParser();
                    Single_Entity_Config_S config = SetConfig(word);
                    esaCore.SetConfig(ptr, ref config);

                    ESA.FUNC_GET_SP get_sp = new ESA.FUNC_GET_SP(esa_GET_SP_EVENT);
                    esaCore.SetSperSp(ptr, get_sp);

                    ESA.FUNC_IS_BELOW_SP is_below_sp = new ESA.FUNC_IS_BELOW_SP(esa_IS_BELOW_SP_EVENT);
                    esaCore.SetIsBelowSp(ptr, is_below_sp);

                    ESA.FUNC_GET_INIT get_init = new ESA.FUNC_GET_INIT(esa_GET_INIT_EVENT);
                    esaCore.SetSperInit(ptr, get_init);

                    word.EsaCore = esaCore;
                    word.Ptr = ptr;
                }
                else
                {
                    esaCore = word.EsaCore;
                    ptr = word.Ptr;
                }
                #endregion

                #region 获取当前排名

                // Refreshes Ranking, RankInfo, IsRight and both cite chains on word. A "checkcode"
                // result ends this pass with nothing else changed.
                string cls = GetCurrentRanking(word.Cite, ref word);

                // Counted before the check-code test, so a pass that hits a check code still
                // counts.
                word.GetRankTimes += 1; //获取排名的次数

                if (cls == "checkcode")
                {
                    return;
                }

                #endregion

                #region 检查跳过

                if (SgNotifier != null)
                {
                    // Skipping is checked only on the first rank fetch. Example: setting "大于等于",
                    // target 3 and current rank 2 give 3 >= 2, so the word ends at its original
                    // price with no bid written.
                    if (SkipRanking(word) && word.GetRankTimes == 1)
                    {
                        word.Timestamp = System.DateTime.Now;
                        word.IsDone = true;
                        word.HasRun = true;
                        word.CurrentPrice = word.OriginalPrice;
                        SgNotifier.InvokeSkipRanking(word);
                        SgCallBack.InvokeIsDone(word);
                        return;
                    }
                    else
                        if (word.AdliveInfo.IsMobile && word.MobileRate <= 0)
                        {
                            // A mobile word whose MobileRate is not positive also ends here at its
                            // original price.
                            word.Timestamp = System.DateTime.Now;
                            word.IsDone = true;
                            word.HasRun = true;
                            word.CurrentPrice = word.OriginalPrice;
                            SgNotifier.Invoke(word);
                            SgCallBack.InvokeIsDone(word);
                            return;
                        }

                    // Reports the fetched rank before any bid change; -1 is shown as no rank.
                    SimpleInfo simple = new SimpleInfo();
                    simple.RankInfo = word.Ranking == -1 ? "没有排名" : word.RankInfo;
                    simple.IsCurrent = false;
                    simple.TaskName = word.TaskName;
                    simple.WordId = word.ID;
                    simple.Price = word.Price;
                    SgNotifier.Invoke(simple);
                }

                #endregion

                #region 处理左右链

                // The top chain stays empty, so only the left and right chains reach ESA. Lengths
                // are in UTF-16 bytes: "ab|*|*|*|cd" is 11 chars and gives 22.
                StringBuilder sbTop = new StringBuilder();
                StringBuilder sbLeft = word.SbLeftInfo;
                StringBuilder sbRight = word.SbRightInfo;

                // Converts the double price to float through its string form; 1.25 becomes 1.25f.
                float org_price = float.Parse(word.Price.ToString());

                int iTopLen = Encoding.Unicode.GetByteCount(sbTop.ToString());
                int iRightLen = Encoding.Unicode.GetByteCount(sbRight.ToString());
                byte[] arrLeft = Encoding.Unicode.GetBytes(sbLeft.ToString());
                int iLeftLen = arrLeft.Length;
                // With no rank (-1) ESA gets the RETRY layout. Otherwise the side follows the
                // IsRight value that GetCurrentRanking set.
                Layout layout = (word.Ranking == -1) ? Layout.RETRY : (word.AdjustSetting.IsRight ? Layout.RIGHT : Layout.LEFT);
                IntPtr data = esaCore.GetPosi(layout, word.Ranking, layout);
                IntPtr parser_data = esaCore.GetPosi(layout, word.Ranking, layout);
                esaCore.AddChain(org_price, data, parser_data, sbTop.ToString(), iTopLen,
                                 sbLeft.ToString(), iLeftLen,
                                 sbRight.ToString(), iRightLen);

                #endregion

                word.Timestamp = System.DateTime.Now;
                word.HasRun = true;

                // While the parser continues, the next bid is written and the rank is refetched.
                // IsDone stays false on this branch.
                if (esaCore.IsParserContinue())
                {
                    org_price = esaCore.GetNxtBid(ptr);

                    // Both position handles are released after the next bid has been read.
                    esaCore.DestoryPosi(data);
                    esaCore.DestoryPosi(parser_data);

                    // Rounded to two decimals before sending, so 1.236 becomes 1.24.
                    word.Price = Math.Round(org_price, 2);

                    // If the bid update fails, the word ends and its original price is reported as
                    // current.
                    bool isPriceUpdated = UpdatePrice(word);
                    if (!isPriceUpdated)
                    {
                        word.Timestamp = System.DateTime.Now;
                        word.IsDone = true;
                        word.CurrentPrice = word.OriginalPrice;
                        SgNotifier.Invoke(word);
                        SgCallBack.InvokeIsDone(word);
                        return;
                    }

                    // Rechecks the rank after the new bid. This fetch does not add to
                    // GetRankTimes.
                    cls = GetCurrentRanking(word.Cite, ref word);

                    if (cls == "checkcode")
                    {
                        return;
                    }

                    SgCallBack.InvokeRefreshData(word);
                }
                else
                {
                    // The parser has finished: read the final bid, rank and side, then release
                    // both handles and the parser handle itself.
                    float fRetBid = 0;
                    // Starting capacities of the buffers that GetFinallyChain fills with the top,
                    // left and right cite chains.
                    StringBuilder sbTopInfo = new StringBuilder("", 16);
                    StringBuilder sbLeftInfo = new StringBuilder("", 2048);
                    StringBuilder sbRightInfo = new StringBuilder("", 2048);
                    IntPtr tmpData = esaCore.GetPosi();          //存储左右侧，价钱，排名基本信息
                    IntPtr tmpParser = esaCore.GetPosi();
                    esaCore.GetFinallyChain(ptr, out fRetBid, tmpData, tmpParser, sbTopInfo, sbLeftInfo, sbRightInfo);
                    esaCore.GetPosiPType(tmpData);
                    int rank = esaCore.GetPosiV(tmpData);
                    Layout rank_type = esaCore.GetPosiVType(tmpData);
                    esaCore.DestoryPosi(tmpData);
                    esaCore.DestoryPosi(tmpParser);
                    esaCore.DestoryTblParse(ptr);

                    // The final bid is formatted to two decimals and parsed back, so 1.5f becomes
                    // "1.50" and then 1.5.
                    word.CurrentPrice = double.Parse(fRetBid.ToString(".00"));
                    word.CurrentRanking = rank;
                    word.Price = word.CurrentPrice;
                    word.Ranking = rank;

                    // Layout keeps the side that was targeted (1 right, 0 left). IsRight is then
                    // replaced by the side the final rank is actually on.
                    word.Layout = word.AdjustSetting.IsRight ? 1 : 0;
                    word.AdjustSetting.IsRight = (rank_type == Layout.RIGHT);

                    SetPreNext(ref word, sbTopInfo.ToString(), sbLeftInfo.ToString(), sbRightInfo.ToString());
                    // The result is read from PreInfo/NextInfo, as for the web mode.
                    word.PreInfo = word.PreRankingInfo;
                    word.NextInfo = word.NextRankingInfo;

                    // The final bid is written too. On failure CurrentPrice reverts to the
                    // original.
                    bool isPriceUpdated = UpdatePrice(word);
                    if (!isPriceUpdated)
                    {
                        word.Timestamp = System.DateTime.Now;
                        word.IsDone = true;
                        word.CurrentPrice = word.OriginalPrice;
                        SgNotifier.Invoke(word);
                        SgCallBack.InvokeIsDone(word);
                        return;
                    }

                    word.Timestamp = System.DateTime.Now;
                    word.IsDone = true;

                    // Done signals go out only when SgNotifier is set. Without it IsDone is still
                    // set.
                    if (SgNotifier != null)
                    {
                        SgNotifier.Invoke(word);
                        SgCallBack.InvokeIsDone(word);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in the pass, including one rethrown from GetCurrentRanking, is
                // logged and stops the pass.
                TelteTor.Helper.LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }

        /// <summary>
        /// Turns the separators in each chain into '$', splits the chains, and records the entries
        /// before and after the first entry matching word.Cite. The search order is left, then
        /// right, then top, and it stops at the first hit. A cite without commas is matched whole;
        /// a comma list matches any of its elements. Example: left "a.com|*|*|*|b.com|*|*|*|c.com"
        /// with Cite "b.com" gives Pre "a.com" and Next "c.com". If nothing matches, both fields
        /// keep their earlier values.
        /// </summary>
        private void SetPreNext(ref SG_Keywords word, string top, string left, string right)
        {

            left = left.Replace("|*|*|*|", "$");
            right = right.Replace("|*|*|*|", "$");
            top = top.Replace("|*|*|*|", "$");

            // null selects single-cite matching; an array selects matching on any element.
            string[] splitcite = word.Cite.Contains(",") ? word.Cite.Split(',') : null;

            if (!string.IsNullOrEmpty(left))
            {
                string[] arrLeft = left.Split('$');
                for (int i = 0; i < arrLeft.Length; i++) //左侧排名  
                {
                    if (arrLeft[i].ToLower().Contains(word.Cite) && splitcite == null)
                    {
                        // The first and last entries have no neighbour on that side, which gives
                        // an empty string.
                        word.PreRankingInfo = (i == 0) ? "" : arrLeft[i - 1];
                        word.NextRankingInfo = (i == arrLeft.Length - 1) ? "" : arrLeft[i + 1];
                        string rankinfo = word.AdliveInfo.IsMobile ? string.Format("移动排名第{0}",word.Ranking):string.Format("左侧排名第{0}", word.Ranking);
                        word.RankInfo = rankinfo;
                        return;
                    }
                    else
                        if (splitcite != null && splitcite.Length > 0)
                        {
                            foreach (string itemcite in splitcite)
                            {
                                if (arrLeft[i].ToLower().Contains(itemcite))
                                {
                                    word.PreRankingInfo = (i == 0) ? "" : arrLeft[i - 1];
                                    word.NextRankingInfo = (i == arrLeft.Length - 1) ? "" : arrLeft[i + 1];
                                    string rankinfo = word.AdliveInfo.IsMobile ? string.Format("移动排名第{0}",word.Ranking) :string.Format("左侧排名第{0}", word.Ranking);
                                    word.RankInfo = rankinfo;
                                    return;
                                }
                            }
                        }
                }
            }
            if (!string.IsNullOrEmpty(right))
            {
                string[] arrRight = right.Split('$');
                for (int i = 0; i < arrRight.Length; i++) //右侧排名
                {
                    if (arrRight[i].ToLower().Contains(word.Cite) && splitcite == null)
                    {
                        word.PreRankingInfo = (i == 0) ? "" : arrRight[i - 1];
                        word.NextRankingInfo = (i == arrRight.Length - 1) ? "" : arrRight[i + 1];
                        string rankinfo =  word.AdliveInfo.IsMobile ? string.Format("移动排名第{0}",word.Ranking):string.Format("右侧排名第{0}", word.Ranking);
                        word.RankInfo = rankinfo;
                        return;
                    }
                    else
                        if (splitcite != null && splitcite.Length > 0)
                        {
                            foreach (string itemcite in splitcite)
                            {
                                if (arrRight[i].ToLower().Contains(itemcite))
                                {
                                    word.PreRankingInfo = (i == 0) ? "" : arrRight[i - 1];
                                    word.NextRankingInfo = (i == arrRight.Length - 1) ? "" : arrRight[i + 1];
                                    string rankinfo = word.AdliveInfo.IsMobile ? string.Format("移动排名第{0}",word.Ranking):string.Format("右侧排名第{0}", word.Ranking);
                                    word.RankInfo = rankinfo;
                                    return;
                                }
                            }
                        }
                }
            }
            if (!string.IsNullOrEmpty(top))
            {
                string[] arrTop = top.Split('$');
                for (int i = 0; i < arrTop.Length; i++) //顶部排名 
                {
                    // The top chain is matched only in single-cite mode and leaves RankInfo
                    // unchanged.
                    if (arrTop[i].ToLower().Contains(word.Cite) && splitcite == null)
                    {
                        word.PreRankingInfo = (i == 0) ? "" : arrTop[i - 1];
                        word.NextRankingInfo = (i == arrTop.Length - 1) ? "" : arrTop[i + 1];
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// 更新关键词出价
        /// </summary>
        public bool UpdatePrice(SG_Keywords word)
        {
            if (item.IsXML)
            {
                return UpdatePriceByXML(word);
            }
            else
            {
                return UpdatePriceByAjax(word);
            }
        }

        /// <summary>
        /// 获取关键词信息(Web Service API)
        /// </summary>
        /// <param name="word"></param>
        private void GetKeywordInfoByXML(SG_Keywords word)
        {
            // Uses the API price as both the current and the original price, then runs
            // AdjustRanking. On failure it only reports, and the word is left unchanged.
            GetKeywordOperator getOperator = new GetKeywordOperator();
            getOperator.CpcIdArray = new long[] { word.ID };
            getOperator.TokenItem = item;
            getOperator.CONN_STRING = CommonHelper.GetDefaultConnString();
            bool rel = getOperator.GetKeyword();
            if (!rel)
            {
                SgNotifier.InvokeException("调用Sogou API 失败，请确保账号可用后重新操作。");
                return;
            }
            // Takes the first returned entry, the one for the single requested ID.
            word.Price = getOperator.CpcTypeArray[0].price;
            word.OriginalPrice = word.Price;
            this.AdjustRanking(word);
        }

        /// <summary>
        /// 获取关键词信息(Ajax)
        /// </summary>
        /// <param name="word"></param>
        private void GetKeywordInfoByAjax(SG_Keywords word)
        {
            // Builds a new getter for each call, bound to the word's SgTable; only the price it
            // returns is used.
            UpdateKeywordAjax AjaxGetter = new UpdateKeywordAjax(item);
            AjaxGetter.SgTable = word.SgTable;

            double OrgPrice;
            bool rel = AjaxGetter.GetKeywordByKey(word.ID.ToString(), word.Words, out OrgPrice);

            if (rel)
            {
                word.Price = OrgPrice;
                word.OriginalPrice = OrgPrice;
                this.AdjustRanking(word);
            }
            else
            {
                // On failure AdjustRanking is not run, so this path sets neither IsDone nor
                // HasRun.
                SgNotifier.InvokeException(string.Format("同步关键词【{0}】数据失败。\r\n", word.Words));
            }
            return;
        }

        /// <summary>
        /// 更新关键词出价(Ajax)
        /// </summary>
        /// <param name="word"></param>
        /// <returns></returns>
        private bool UpdatePriceByAjax(SG_Keywords word)
        {
            // ID and price are sent through their default ToString formatting.
            return AjaxUpdator.UpdatePrice(word.ID.ToString(), word.Price.ToString());
        }

        /// <summary>
        /// 更新关键词出价(Web Service API)
        /// </summary>
        /// <param name="word"></param>
        /// <returns></returns>
        private bool UpdatePriceByXML(SG_Keywords word)
        {
            // A one-entry array replaces whatever m_UpdateOpt held before. Working then runs
            // synchronously with a null argument.
            CpcType cpc = SetCpcType(word);
            m_UpdateOpt.CpcTypeArray = new CpcType[1] { cpc };

            object obj = m_UpdateOpt.Working(null);

            // The quota is copied whether or not the update succeeded.
            word.Quato = m_UpdateOpt.Quota;

            // A null result counts as failure; any other result goes through Convert.ToBoolean.
            return (obj == null) ? false : Convert.ToBoolean(obj);
        }

        #region ESA 事件回调

        private float esa_GET_SP_EVENT()
        {
            return LowestPrice;
        }

        /// <summary>
        /// Always reports that the bid is not below the floor.
        /// </summary>
        private bool esa_IS_BELOW_SP_EVENT()
        {
            return false;
        }

        /// <summary>
        /// Always reports true to the parser.
        /// </summary>
        private bool esa_GET_INIT_EVENT()
        {
            return true;
        }
        #endregion

        #region ESA操作

        /// <summary>
        /// Only the keyword text, ID and price carry values. The Specified flags choose which
        /// fields are sent, and matchType is left out.
        /// </summary>
        private CpcType SetCpcType(SG_Keywords word)
        {
            return new CpcType()
            {
                cpc = word.Words,
                cpcId = word.ID,
                price = word.Price,
                priceSpecified = true,
                cpcGrpIdSpecified = true,//必须要传，由我们一开始取到的word得到数据，此处无效
                cpcIdSpecified = true,
                cpcQualitySpecified = true,//必须要传，这个由我们传进来的word得到，此处无效
                isShowSpecified = true,
                matchTypeSpecified = false//老接口用不到这个值
            };
        }

        /// <summary>
        /// Builds the left and right rank configs from the word's settings; float.Parse throws on
        /// non-numeric ceilings. For mobile words each ceiling is divided by MobileRate: ceiling
        /// "3" and rate 1.5 give 2, and rate 0 gives 0. fFaultTolerant is at least 0.1, and the top
        /// config copies the side chosen by IsRight.
        /// </summary>
        internal static Single_Entity_Config_S SetConfig(SG_Keywords word)
        {
            float lim = word.AdjustSetting.FloorPrice;
            float leftCeiling = 0f;
            float rightCeiling = 0f;
            if (word.AdliveInfo.IsMobile)
            {
                leftCeiling = word.MobileRate == 0 ? 0 : float.Parse(word.AdjustSetting.IHighestBid_L) / word.MobileRate;
                rightCeiling = word.MobileRate == 0 ? 0 : float.Parse(word.AdjustSetting.IHighestBid_R) / word.MobileRate;
            }
            else
            {
                leftCeiling = float.Parse(word.AdjustSetting.IHighestBid_L);
                rightCeiling = float.Parse(word.AdjustSetting.IHighestBid_R);
            }

            Rank_Set_S leftrankset = new Rank_Set_S();
            {
                // Bids are stored as strings using float ToString.
                leftrankset.iHighestBid = leftCeiling.ToString();
                leftrankset.iLowestBid = lim.ToString();
                leftrankset.iRank = word.AdjustSetting.IRank_L;
                leftrankset.iAfterOver = word.AdjustSetting.IAfterOver_L;
            }

            Rank_Set_S rightrankset = new Rank_Set_S();
            {
                rightrankset.iHighestBid = rightCeiling.ToString();
                rightrankset.iLowestBid = lim.ToString();
                rightrankset.iRank = word.AdjustSetting.IRank_R;
                rightrankset.iAfterOver = word.AdjustSetting.IAfterOver_R;
            }

            return new Single_Entity_Config_S()
            {
                sLeftRankSet = leftrankset,
                fFaultTolerant = word.AdjustSetting.InflatedValue < 0.1f ? 0.1f : word.AdjustSetting.InflatedValue,
                sRightRankSet = rightrankset,
                sTopRankSet = word.AdjustSetting.IsRight == true ? rightrankset : leftrankset,
            };
        }

        #endregion

        #region 获取最高排名

        /// <summary>
        /// In XML or local mode the search page is requested again every 5 seconds while the status
        /// is not OK or the page holds ERRORSTRING. After 101 retries (about 505 seconds) the last
        /// response is used if its status is OK. The other mode takes the Ajax result as given,
        /// which may be "checkcode", and then waits 25 seconds.
        /// </summary>
        private string GetHtml(SG_Keywords word)
        {
            string html = string.Empty;
            if (this.item.IsXML || word.AdliveInfo.IsLocalMode) //定制模式或者本地模式
            {
                SogouSearchUrlParam param = new SogouSearchUrlParam();
                param.Query = word.Words;
                HttpResult rel = m_Search.Search(param);
                try
                {
                    int timecount = 0;
                    while (rel.StatusCode != HttpStatusCode.OK || rel.Html.Contains(ERRORSTRING))
                    {
                        timecount++;
                        Thread.Sleep(5 * 1000);
                        rel = m_Search.Search(param);
                        if (timecount > 100)
                        {
                            timecount = 0;
                            break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.Write(this.GetType().ToString(), ex.ToString());
                }
                if (rel.StatusCode == HttpStatusCode.OK)
                {
                    html = rel.Html;
                }
                else
                {
                    LogHelper.Write(this.GetType().ToString(), string.Format("函数 GetHtml 发送Http请求获取排名内容返回状态异常，返回状态：{0}", rel.StatusCode));
                }
            }
            else
            {
                AdliveRankingAjax AjaxGetter = new AdliveRankingAjax(this.item);
                html = AjaxGetter.GetAdliveRanking(word.Words, word.AdliveInfo.IP, word.AdliveInfo.IsMobile);
                //发送请求Ajax之间的延时
                Thread.Sleep(25 * 1000);
            }
            return html;
        }

        /// <summary>
        /// Rebuilds both cite chains from every parsed result, each lowercased and trimmed, and
        /// takes the rank from the first result containing any comma-separated cite. Returns
        /// "checkcode" for a check-code page and an empty string otherwise. When no results are
        /// parsed, the chains and rank keep their previous values.
        /// </summary>
        private string GetCurrentRanking(string cite, ref SG_Keywords word)
        {
            try
            {
                string html = GetHtml(word);

                if (html == "checkcode")
                {
                    SgCallBack.InvokeCheckCode(true);
                    return html;
                }

                List<RankingInfo> items = CommonHelper.GetRankByRegex(html, word.AdliveInfo.IsMobile);
                if (items == null || items.Count == 0) { return string.Empty; }

                word.SbLeftInfo.Clear();
                word.SbRightInfo.Clear();

                bool flag = false;
                for (int i = 0; i < items.Count; i++)
                {
                    string tmp = items[i].Cite.ToLower().Trim();
                    if (items[i].IsRight)
                    {
                        word.SbRightInfo.Append(tmp);
                        // A separator is added after each entry except the last result overall. So
                        // with results L1, L2, R1 the left chain ends in a separator:
                        // "l1|*|*|*|l2|*|*|*|".
                        word.SbRightInfo.Append(i == items.Count - 1 ? "" : "|*|*|*|");
                    }
                    else
                    {
                        word.SbLeftInfo.Append(tmp);
                        word.SbLeftInfo.Append(i == items.Count - 1 ? "" : "|*|*|*|");
                    }

                    if (!flag)
                    {
                        // Until a match is found, Ranking is reset to -1 for each result. An empty
                        // cite sets the flag after the first result, so the rank stays -1.
                        if (string.IsNullOrEmpty(cite))
                        {
                            word.Ranking = -1;
                            flag = true;
                        }
                        word.Ranking = -1;
                        string[] arrCite = cite.Split(',');
                        if (arrCite.Length > 0)
                        {
                            for (int j = 0; j < arrCite.Length; j++)
                            {
                                if (arrCite[j] != "" && tmp.Contains(arrCite[j].ToLower().Trim()))
                                {
                                    flag = true;
                                    word.Ranking = items[i].Ranking;
                                    string rankinfo = word.AdliveInfo.IsMobile ? string.Format("移动排名第{0}",word.Ranking):string.Format("{0}排名第{1}",(items[i].IsRight?"右侧":"左侧"), word.Ranking );
                                    word.RankInfo =rankinfo;
                                    word.AdjustSetting.IsRight = items[i].IsRight ? true : false;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                LogHelper.Write(this.GetType().ToString(), string.Format("函数 GetCurrentRanking 执行异常,异常信息：{0}", exc.ToString()));
                // Rethrown after logging; AdjustRanking catches it.
                throw exc;
            }
            return string.Empty;
        }

        /// <summary>
        /// 获取当前关键词排名
        /// </summary>
        /// <param name="cite"></param>
        /// <param name="word"></param>
        /// <returns></returns>
        public string GetCurrentRanking(string cite, string word, ref string preInfo, ref string nextInfo)
        {
            SogouSearchUrlParam param = new SogouSearchUrlParam();
            param.Query = word;
            HttpResult rel = m_Search.Search(param);

            // Outputs are cleared first, so callers get empty neighbours whenever no match is
            // found.
            preInfo = "";
            nextInfo = "";

            string list = "没有排名";
            // An empty cite returns after one search request has already been sent.
            if (string.IsNullOrEmpty(cite)) { return list; }

            try
            {
                int timecount = 0;
                while (rel.StatusCode != HttpStatusCode.OK || rel.Html.Contains(ERRORSTRING))
                {
                    timecount++;
                    Thread.Sleep(5 * 1000);
                    rel = m_Search.Search(param);
                    if (timecount > 100)
                    {
                        timecount = 0;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }

            if (rel.StatusCode == HttpStatusCode.OK)
            {
                List<RankingInfo> items = CommonHelper.GetRankByRegex(rel.Html, false);
                if (items == null || items.Count == 0) { return list; }

                string[] arrCite = cite.Split(',');

                if (arrCite.Length > 0)
                {
                    for (int i = 0; i < items.Count; i++)
                    {
                        for (int k = 0; k < arrCite.Length; k++)
                        {
                            if (arrCite[k] != "" && items[i].Cite.ToLower().Trim().Contains(arrCite[k].ToLower().Trim()))
                            {
                                list = string.Format("{0}排名第{1}",(items[i].IsRight ? "右侧":"左侧"), items[i].Ranking);
                                preInfo = (i == 0) ? "" : items[i - 1].Cite.ToLower().Trim();
                                nextInfo = (i == items.Count - 1) ? "" : items[i + 1].Cite.ToLower().Trim();
                                // For right-side rank 1, preInfo is cleared instead of taking the
                                // previous list entry.
                                if (items[i].Ranking == 1 && items[i].IsRight == true)
                                {
                                    preInfo = "";
                                }
                            }
                            // Stops at the first matching cite; the outer check then stops at the
                            // first matching result.
                            if (list != "没有排名")
                            {
                                break;
                            }
                        }
                        if (list != "没有排名")
                        {
                            break;
                        }
                    }
                }
            }
            return list;
        }

        #endregion

        /// <summary>
        /// 检查是否为跳过排名
        /// </summary>
        /// <returns>是否为跳过排名</returns>
        internal static bool SkipRanking(SG_Keywords word)
        {
            try
            {

                if (word == null) { return false; }
                if (word.AdjustSetting == null) { return false; }

                string skipSetting = word.AdjustSetting.SkipRankSetting;

                int topIRank = word.AdjustSetting.IRank_R;
                int leftIRank = word.AdjustSetting.IRank_L;
                bool isTop = false;
                if (!string.IsNullOrEmpty(word.RankInfo))
                {
                    isTop = word.RankInfo.Contains("右侧");
                }

                // A target of 0 is treated as unset and never skips.
                int settingRank = isTop ? topIRank : leftIRank;
                int currentRank = word.Ranking;

                // A keyword with no rank (-1) is never skipped.
                if (skipSetting == "禁用" || settingRank == 0 || currentRank <= 0)
                {
                    return false;
                }
                if (skipSetting == "大于等于")
                {
                    return settingRank >= currentRank;
                }
                else
                {
                    return settingRank == currentRank;
                }
            }
            catch (Exception ex)
            {
                TelteTor.Helper.LogHelper.Write("SkipRanking", ex.ToString());
                // Any exception counts as not skipped.
                return false;
            }
        }
    }
}
