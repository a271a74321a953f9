/*
 * Fetches keywords for promotion groups from the CpcService web service and stores them in the
 * local database. SogouQueryInterface must run first. It sends one getCpcByCpcGrpId request per
 * group-id batch in GroupIds, records the remaining quota, collects each successful result in
 * m_keyWordTypeList, and reports the outcome through OnReadVisory. SogouQueryFinishInterface then
 * turns the collected arrays into SG_Keywords rows and writes them with DBHelper.NewKeywords.
 */
using System;
using System.Collections.Generic;
using TelteTor.ServiceOperator;
using TelteTor.Entity;
using TelteTor.DataAccess;
using TelteTor.Helper;
using TelteTor.Login;
using TelteTor.CpcService;
using SmartThreadPool;

namespace TelteTor.Business
{
    class SogouQueryKeyWordInterface:AbstractSogouQueryInterface
    {
        //返回的结果声明
        public delegate void ReadSocketVisory(object messageType);
        private ReadSocketVisory _readVisory;

        #region 属性区域

        //关键字二维数组
        private List<CpcGrpCpc[]> m_keyWordTypeList = new List<CpcGrpCpc[]>();
        /// <summary>
        /// Subscription is lock-free: each add or remove builds a new delegate from the current one
        /// and swaps it in with CompareExchange. It retries when another thread changed the field
        /// between the read and the swap.
        /// </summary>
        public event ReadSocketVisory OnReadVisory
        {
            add
            {
                ReadSocketVisory current = _readVisory;
                ReadSocketVisory expected;
                do
                {
                    expected = current;
                    ReadSocketVisory changed = (ReadSocketVisory)Delegate.Combine(expected, value);
                    current = System.Threading.Interlocked.CompareExchange(ref _readVisory, changed, expected);
                }
                while (current != expected);

            }
            remove
            {
                ReadSocketVisory current = _readVisory;
                ReadSocketVisory expected;
                do
                {
                    expected = current;
                    ReadSocketVisory changed = (ReadSocketVisory)Delegate.Remove(expected, value);
                    current = System.Threading.Interlocked.CompareExchange(ref _readVisory, changed, expected);
                }
                while (current != expected);
            }
        }
        #region 账户iCafe新相关

        /// <summary>
        /// Set through the write-only GroupIds property; each element carries the array of group
        /// ids sent in one request.
        /// </summary>
        private CpcGrpService.CpcPlanGrpId[] m_groupIds;

        public CpcGrpService.CpcPlanGrpId[] GroupIds
        {
            set { m_groupIds = value; }
        }

        #endregion

        #endregion 属性区域

        public override object SogouQueryInterface(object obj)
        {
            bool flag = false;
            try
            {
                CpcServiceClient cpcServiceClient = null;
                try
                {
                    using (cpcServiceClient = new CpcServiceClient())
                    {
                        AuthHeader authHeader = new AuthHeader();
                        authHeader.username = TokenItem.LoginName;
                        authHeader.password = TokenItem.LoginPwd;
                        authHeader.token = TokenItem.LoginToten;
                        // One web request per element; the client and auth header are reused for
                        // all of them.
                        foreach (var item in m_groupIds)
                        {
                            long[] groupIds = item.cpcGrpIds;
                            CpcGrpCpc[] cpcGrpCpcArr = null;
                            /* 调用web服务函数查询关键词*/
                            ResHeader head = cpcServiceClient.getCpcByCpcGrpId(authHeader, groupIds, 0, out cpcGrpCpcArr);
                            // Quota is recorded after every request, whether or not it succeeded.
                            DBHelper.UpdateAccountQuota(head.rquota, TokenItem.LoginName);
                            /* 查询成功则将返回的关键词信息加入关键词类型集合中*/
                            if (head.desc == SUCCESS_STRING)
                            {
                                m_keyWordTypeList.Add(cpcGrpCpcArr);
                                // flag becomes true when any batch succeeds, e.g. two of three
                                // batches succeeding still gives true.
                                flag = true;
                            }
                        }
                    }
                }
                catch
                {
                    // Any exception, including one from a null GroupIds, makes the result false,
                    // though arrays already added stay in the list.
                    flag = false;
                }
                

                if (flag)
                {
                    // _readVisory is invoked directly, so at least one OnReadVisory subscriber is
                    // required. With none, a NullReferenceException reaches the outer catch and is
                    // rethrown.
                    _readVisory("根据指定的推广组id获取关键词成功！");
                }
                else
                {
                    _readVisory("根据指定的推广组id获取关键词失败！");
                }

                return flag;
            }
            catch (Exception e)
            {

                throw (e);
            }
        }
        public override void SogouQueryFinishInterface(IWorkItemResult wir)
        {
            try
            {
                string connString = CommonHelper.GetDefaultConnString();
                List<SG_Keywords> list = new List<SG_Keywords>();
                // Nothing in this class clears m_keyWordTypeList, so arrays from repeated queries
                // are all processed here.
                foreach (var arr in m_keyWordTypeList)
                {
                    foreach (var groupCpc in arr)
                    {
                        // Groups whose cpcTypes is null add nothing and skip the save.
                        if (groupCpc.cpcTypes != null)
                        {
                            foreach (var cptype in groupCpc.cpcTypes)
                            {
                                var entity = new SG_Keywords();
                                entity.Group_ID = cptype.cpcGrpId;
                                entity.Words = cptype.cpc;
                                entity.ID = cptype.cpcId;
                                entity.MatchMode = cptype.matchType;
                                entity.CanShow = cptype.isShow;
                                entity.Status = cptype.status;
                                entity.Quality = cptype.cpcQuality;
                                entity.URL = cptype.visitUrl;
                                entity.Price = cptype.price;
                                list.Add(entity);
                            }
                            // The same list, never cleared here, is passed after each group, so
                            // each call gets every keyword gathered so far. Passing it by ref lets
                            // NewKeywords replace it.
                            DBHelper.NewKeywords(connString, ref list);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw(e);
            }
        }

    }
}
