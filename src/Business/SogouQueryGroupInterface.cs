/*
 * Pulls the logged-in account's ad groups and their keywords from two Sogou SOAP services and
 * writes them to the local database. SogouQueryInterface reads every campaign's group ids, applies
 * the optional SPlanIDList filter, fetches and saves group details, and leaves the id lists in
 * m_groupIds and curGroupIds. SogouQueryFinishInterface receives that boolean result and, on
 * success, uses the same two lists to request keywords and save them in batches. Both methods
 * therefore have to run in that order on one instance. Every service reply's remaining quota is
 * recorded through DBHelper, and progress goes out through the two events.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Data.SQLite;

using TelteTor.Helper;
using TelteTor.DataAccess;
using TelteTor.Entity;

namespace TelteTor.Business
{
    class SogouQueryGroupInterface : AbstractSogouQueryInterface
    {        
        #region 定义委托事件
		/// <summary>
		/// Handlers receive either a status text or a stage name, "Group" or "Words", boxed as
		/// object.
		/// </summary>
		public delegate void ReadSocketVisory(object messageType);

        /// <summary>
        /// Raised with the success or failure text for the group sync and for each keyword save.
        /// </summary>
        public event ReadSocketVisory OnReadVisory;

        /// <summary>
        /// Raised with "Group" when the whole run ends, including when the group step failed, and
        /// with "Words" at the start of every keyword save, including each batch flushed from
        /// GetKeyWord.
        /// </summary>
        public event ReadSocketVisory OnReadVisoryIsEnd;

        #endregion 定义委托事件

        /// <summary>
        /// Campaign-to-group id pairs from getAllCpcGrpId; written by the query step, read by
        /// GetKeyWord, then set back to null.
        /// </summary>
        private CpcGrpService.CpcPlanGrpId[] m_groupIds;

        /// <summary>
        /// Campaign ids as strings; when it holds any entry only those campaigns are synced, and
        /// when null or empty every campaign is.
        /// </summary>
        public List<string> SPlanIDList;

        /// <summary>
        /// Group ids, as strings, of the campaigns the filter kept; GetKeyWord requests keywords
        /// only for these when it is non-empty.
        /// </summary>
        private List<string> curGroupIds = new List<string>();

        /// <summary>
        /// 推广组获取调用接口
        /// </summary>
        public override object SogouQueryInterface(object obj)
        {
            try
            {
                // Returned boxed as object; SogouQueryFinishInterface casts it back to bool.
                bool isDone = false;
                using (CpcGrpService.CpcGrpServiceClient grouptString = new CpcGrpService.CpcGrpServiceClient())
                {
                    CpcGrpService.AuthHeader header = new CpcGrpService.AuthHeader()
                    {
                        username = TokenItem.LoginName,
                        password = TokenItem.LoginPwd,
                        token = TokenItem.LoginToten
                    };
                    // Cleared first so ids from an earlier run cannot leak into this one.
                    m_groupIds = null; curGroupIds = new List<string>();
                    CpcGrpService.ResHeader resHeader = grouptString.getAllCpcGrpId(header, out m_groupIds);
                    // Quota is stored before desc is checked, so a failed call still records what
                    // is left.
                    DBHelper.UpdateAccountQuota(resHeader.rquota, TokenItem.LoginName);
                    if (resHeader.desc == SUCCESS_STRING)
                    {
                        List<CpcGrpService.CpcGrpType[]> grpTypeIDList = new List<CpcGrpService.CpcGrpType[]>();
                        // An account without groups gets no ids back: nothing to save, and the
                        // keyword step ends at once.
                        foreach (CpcGrpService.CpcPlanGrpId planGrpId in m_groupIds ?? new CpcGrpService.CpcPlanGrpId[0])
                        {
                            if (planGrpId != null && planGrpId.cpcGrpIds != null)
                            {
                                // A campaign is skipped only when the filter list has entries and
                                // lacks its id: with SPlanIDList = {"12"}, campaign 15 is skipped
                                // and 12 is kept; with an empty or null list both are kept.
                                if (SPlanIDList == null || SPlanIDList.Count == 0 || (!SPlanIDList.Contains(planGrpId.cpcPlanId.ToString())))
                                {
                                    if (SPlanIDList != null && SPlanIDList.Count != 0)
                                        continue;
                                }
                                long[] groupIds = planGrpId.cpcGrpIds;
                                CpcGrpService.CpcGrpType[] grpTypeResults = null;
                                // One detail request per campaign, carrying all of its group ids.
                                CpcGrpService.ResHeader grpTypeResHeader = grouptString.getCpcGrpByCpcGrpId(header, groupIds, out grpTypeResults);
                                DBHelper.UpdateAccountQuota(grpTypeResHeader.rquota, TokenItem.LoginName);
                                // If this request fails, the campaign's groups are not saved, yet
                                // their ids are still added to curGroupIds below, so keywords for
                                // them are still requested.
                                if (grpTypeResHeader.desc == SUCCESS_STRING)
                                {
                                    grpTypeIDList.Add(grpTypeResults);
                                }
                                for (int i = 0; i < planGrpId.cpcGrpIds.Length; i++)
                                {
                                    curGroupIds.Add(planGrpId.cpcGrpIds[i].ToString());
                                }
                            }
                        }
                        // All groups gathered in the loop are written in a single save after it.
                        SaveGroup(ref grpTypeIDList);
                        grpTypeIDList.Clear();
                        if (OnReadVisory != null)
                        {
                            OnReadVisory("同步推广组数据成功！");
                        }
                        isDone = true;
                    }
                    else
                    {
                        if (OnReadVisory != null)
                        {
                            OnReadVisory("同步推广组数据失败！");
                        }
                        isDone = false;
                    }
                }
                return isDone;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 推广组获取完成调用接口
        /// </summary>
        public override void SogouQueryFinishInterface(SmartThreadPool.IWorkItemResult wir)
        {
            bool isDone = (bool)wir.Result;
            // When the group step failed, only the "Group" end event is raised and no keywords are
            // fetched.
            if (!isDone)
            {
                if (OnReadVisoryIsEnd != null)
                {
                    OnReadVisoryIsEnd("Group");
                }
                return;
            }
            try
            {
                List<CpcService.CpcGrpCpc[]> keyWordTypeList = new List<CpcService.CpcGrpCpc[]>();
                // GetKeyWord may already save and clear full batches; SaveKeyWord then writes
                // whatever is left in the list.
                GetKeyWord(ref keyWordTypeList);
                SaveKeyWord(ref keyWordTypeList);

                keyWordTypeList.Clear();
                m_groupIds = null;
                GC.Collect();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // Reached only when the keyword step threw nothing.
            if (OnReadVisoryIsEnd != null)
            {
                OnReadVisoryIsEnd("Group");
            }
        }

        /// <summary>
        /// 保存推广组数据
        /// </summary>
        /// <param name="grpTypeList"></param>
        private void SaveGroup(ref List<CpcGrpService.CpcGrpType[]> grpTypeList)
        {
            try
            {
                List<SG_GROUP> groups = new List<SG_GROUP>();
                // Each group record maps onto one SG_GROUP row, with the status enum stored as its
                // text.
                foreach (CpcGrpService.CpcGrpType[] grpTypes in grpTypeList)
                {
                    foreach (CpcGrpService.CpcGrpType grpType in grpTypes)
                    {
                        SG_GROUP group = new SG_GROUP();
                        group.ID = grpType.cpcGrpId;
                        group.Name = grpType.cpcGrpName;
                        group.Plan_ID = grpType.cpcPlanId;
                        group.HitPrice = grpType.maxPrice;
                        group.Status = grpType.status.ToString();
                        groups.Add(group);
                    }
                }
                string conn = CommonHelper.GetDefaultConnString();
                // Every group of the run goes into one database call over the default connection
                // string.
                DBHelper.NewPromoteGroup(conn, groups);
                groups.Clear();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取关键词数据
        /// </summary>
        /// <param name="keyWordTypeList"></param>
        private void GetKeyWord(ref List<CpcService.CpcGrpCpc[]> keyWordTypeList)
        {
            try
            {
                using (CpcService.CpcServiceClient keyWordString = new CpcService.CpcServiceClient())
                {
                    CpcService.AuthHeader header = new CpcService.AuthHeader()
                    {
                        username = TokenItem.LoginName,
                        password = TokenItem.LoginPwd,
                        token = TokenItem.LoginToten
                    };
                    CpcService.CpcGrpCpc[] grpCpcResults = null;
                    // j first counts matching group ids, then serves as the write index into
                    // planIDs.
                    int j = 0; long[] planIDs;
                    foreach (CpcGrpService.CpcPlanGrpId planGrpId in m_groupIds ?? new CpcGrpService.CpcPlanGrpId[0])
                    {                       
                        j = 0;
                        // With no kept group IDs and no filter list, every group of each campaign is requested.
                        if (curGroupIds.Count != 0)
                        {
                            // Two passes build an exactly sized array: campaign groups [5,6,7]
                            // with curGroupIds {"5","7"} give j = 2, then planIDs = [5,7].
                            // Campaigns removed by the filter have no ids in curGroupIds and end
                            // up with an empty array.
                            if (planGrpId != null && planGrpId.cpcGrpIds != null)
                            {
                                for (int i = 0; i < planGrpId.cpcGrpIds.Length; i++)
                                {
                                    if (curGroupIds.Contains(planGrpId.cpcGrpIds[i].ToString()))
                                    {
                                        j++;
                                    }
                                }
                            }                            
                            if (j != 0)
                            {
                                planIDs = new long[j];
                                j = 0;
                                for (int i = 0; i < planGrpId.cpcGrpIds.Length; i++)
                                {
                                    if (curGroupIds.Contains(planGrpId.cpcGrpIds[i].ToString()))
                                    {
                                        planIDs[j++] = planGrpId.cpcGrpIds[i];
                                    }
                                }
                            }
                            else
                            {
                                planIDs = new long[0];
                            }
                        }
                        else
                        {
                            // When a filter list is set but no group id was kept, the array is
                            // empty, so the campaign is skipped.
                            planIDs = (SPlanIDList == null || SPlanIDList.Count == 0) && planGrpId != null && planGrpId.cpcGrpIds != null ? planGrpId.cpcGrpIds : new long[0];
                        }

                        // Campaigns with no selected group ids make no keyword request.
                        if (planIDs.Length != 0)
                        {
                            // One keyword request per campaign, covering only that campaign's
                            // selected group ids.
                            CpcService.ResHeader grpCpcResHeader = keyWordString.getCpcByCpcGrpId(header, planIDs, 0, out grpCpcResults);
                            DBHelper.UpdateAccountQuota(grpCpcResHeader.rquota, TokenItem.LoginName);
                            if (grpCpcResHeader.desc == SUCCESS_STRING)
                            {
                                keyWordTypeList.Add(grpCpcResults);
                            }
                            // The count is of response arrays, one per campaign, not of keywords;
                            // past 4000 of them they are saved and dropped, and each such save
                            // raises the "Words" event and a status message.
                            if (keyWordTypeList.Count > 4000)
                            {
                                this.SaveKeyWord(ref keyWordTypeList);
                                ///清除
                                keyWordTypeList.Clear();

                                GC.Collect();
                            }
                        }
                    }
                    // Cleared once every campaign is handled; SogouQueryFinishInterface also
                    // clears it afterwards.
                    m_groupIds = null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 保存关键词数据
        /// </summary>
        /// <param name="keyWordTypeList"></param>
        private void SaveKeyWord(ref List<CpcService.CpcGrpCpc[]> keyWordTypeList)
        {
            // Raised on entry, so every call, including batch flushes, signals "Words" before
            // anything is written.
            if (OnReadVisoryIsEnd != null)
            {
                OnReadVisoryIsEnd("Words");
            }
            try
            {
                string conn = CommonHelper.GetDefaultConnString();
                List<SG_Keywords> keyWords = new List<SG_Keywords>();
                int i = 0;
                foreach (CpcService.CpcGrpCpc[] keyWordResults in keyWordTypeList)
                {
                    foreach (CpcService.CpcGrpCpc grpCpc in keyWordResults)
                    {
                        // Groups whose reply carries no keyword array add no rows.
                        if (grpCpc.cpcTypes != null)
                        {
                            foreach (CpcService.CpcType cpcType in grpCpc.cpcTypes)
                            {
                                i++;
                                SG_Keywords keyWord = new SG_Keywords();
                                keyWord.Group_ID = cpcType.cpcGrpId;
                                keyWord.Words = cpcType.cpc;
                                keyWord.ID = cpcType.cpcId;
                                keyWord.MatchMode = cpcType.matchType;
                                keyWord.CanShow = cpcType.isShow;
                                keyWord.Status = cpcType.status;
                                keyWord.Quality = cpcType.cpcQuality;
                                keyWord.URL = cpcType.visitUrl;
                                keyWord.Price = cpcType.price;
                                keyWords.Add(keyWord);
                                // A chunk is written once the list passes 4000 rows: 9000 keywords
                                // are written as 4001, 4001, then the final 998.
                                if (keyWords.Count > 4000)
                                {
                                    DBHelper.NewKeywords(conn, ref keyWords);
                                    keyWords.Clear();
                                    GC.Collect();
                                }
                            }
                        }                       
                    }
                }
                // The remainder is written even when it is empty.
                DBHelper.NewKeywords(conn, ref keyWords);                
                keyWords.Clear();
                if (OnReadVisory != null)
                {
                    OnReadVisory("同步关键词数据成功！");
                }
            }
            catch (Exception ex)
            {
                // The failure text is sent before the exception goes back to the caller.
                if (OnReadVisory != null)
                {
                    OnReadVisory("同步关键词数据失败！");
                }
                throw ex;
            }
        }
    }
}
