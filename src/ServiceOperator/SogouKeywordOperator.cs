/*
 * Defines thread-pool work items that call the CpcService keyword service and write the results to
 * the database through DBHelper. Each operator builds an AuthHeader from TokenItem and runs the
 * service call in Working, which returns a boxed bool for success. The returned CpcType array is
 * then turned into SG_Keywords rows, either in WorkingCallback or in synchronous helpers.
 * UpdateKeywordOperator sends CpcTypeArray by ref and writes to the default connection string,
 * while GetKeywordOperator fetches by CpcIdArray, records ids the service reports as missing and
 * writes through CONN_STRING. Both pass SG_TABLE to DBHelper.UpdateKeywords, so it must be set
 * before the work runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using TelteTor.CpcService;
using TelteTor.DataAccess;
using TelteTor.Entity;
using TelteTor.Helper;
using TelteTor.Login;
namespace TelteTor.ServiceOperator
{
    #region 所有操作类基类
    /// <summary>
    /// Working is the pool's work callback and WorkingCallback its post-execute callback; TokenItem
    /// must be set first, since the service calls below read its name, password and token.
    /// </summary>
    public abstract class AbstractServiceOperator : IQueueable
    {
        public String CONN_STRING = string.Empty;
        /// <summary>
        /// Compared with ResHeader.desc to decide success; any other text counts as failure.
        /// </summary>
        public readonly String SUCCESS_STRING = "success";
        public LoginItem TokenItem { get; set; }
        public abstract object Working(object obj);
        public abstract void WorkingCallback(SmartThreadPool.IWorkItemResult wir);
    }
    #endregion

    #region 所有关键词操作类基类
    public class SogouKeywordOperator : AbstractServiceOperator
    {
        protected CpcService.Failure[] FailureInfo;
        public String LOG_PATH = string.Empty;
        public String SG_TABLE = string.Empty;
        /// <summary>
        /// The base implementations return null and do nothing, so a bare SogouKeywordOperator
        /// queued on the pool has no effect.
        /// </summary>
        public override object Working(object obj) { return null; }
        public override void WorkingCallback(SmartThreadPool.IWorkItemResult wir) { }
    }
    #endregion

    #region 同步计划任务（添加新关键词并上线，已经删除的下线，其他的不动）
    public class UpdateKeywordOperator : SogouKeywordOperator
    {
        public CpcService.CpcType[] CpcTypeArray;
        public int Quota;
        /// <summary>
        /// updateCpc takes CpcTypeArray by ref, so after the call the field holds what the service
        /// returned. Quota is set before the desc check, so it updates even on failure, and any
        /// exception, including one from a null TokenItem, is logged and yields false.
        /// </summary>
        public override object Working(object obj)
        {
            bool succ = false;
            try
            {
                using (CpcService.CpcServiceClient cpcClient = new CpcService.CpcServiceClient())
                {
                    CpcService.AuthHeader authHeader = new AuthHeader() { username = TokenItem.LoginName, password = TokenItem.LoginPwd, token = TokenItem.LoginToten };
                    CpcService.ResHeader resultHeader = cpcClient.updateCpc(authHeader, ref CpcTypeArray);
                    Quota = resultHeader.rquota;
                    if (resultHeader.desc == SUCCESS_STRING)
                    {
                        succ = true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.Write(GetType().ToString(), ex.ToString());
            }
            return succ;
        }

        public override void WorkingCallback(SmartThreadPool.IWorkItemResult wir)
        {
            List<SG_Keywords> retList = new List<SG_Keywords>();
            // Writes only when Working returned true and the array exists; a null result fails the
            // is-bool test.
            if (CpcTypeArray == null || !(wir.Result is bool) || !(bool)wir.Result)
            {
                return;
            }

            foreach (CpcType cpc in CpcTypeArray)
            {
                SG_Keywords sgKeyword = new SG_Keywords();
                sgKeyword.Group_ID = cpc.cpcGrpId;
                sgKeyword.Words = cpc.cpc;
                sgKeyword.ID = cpc.cpcId;
                sgKeyword.MatchMode = cpc.matchType;
                sgKeyword.CanShow = cpc.isShow;
                sgKeyword.Status = cpc.status;
                sgKeyword.Quality = cpc.cpcQuality;
                sgKeyword.URL = cpc.visitUrl;
                sgKeyword.Price = cpc.price;
                retList.Add(sgKeyword);
            }

            // Unlike GetKeywordOperator, this uses the default connection string, not CONN_STRING.
            string ConnString = Helper.CommonHelper.GetDefaultConnString();
            DBHelper.UpdateKeywords(ConnString, retList, SG_TABLE);
        }
        /// <summary>
        /// Writes the caller's list as given to the default connection string, without calling the
        /// service.
        /// </summary>
        public void UpdatePrice(List<SG_Keywords> list)
        {
            string ConnString = Helper.CommonHelper.GetDefaultConnString();
            DBHelper.UpdateKeywords(ConnString, list, SG_TABLE);
        }
    }
    #endregion

    #region 用关键词ID数组查询
    public class GetKeywordOperator : SogouKeywordOperator
    {
        public long[] CpcIdArray;
        private int GetTemp;
        public CpcService.CpcType[] CpcTypeArray;
        /// <summary>
        /// Working fills this with ids the service reported as nonexistent; nothing in this class
        /// clears it, so ids from earlier calls on the same instance stay excluded by updateDB.
        /// </summary>
        public List<long> FailureCpcID = new List<long>();
        public override object Working(object obj)
        {
            bool succ = false;
            using (CpcService.CpcServiceClient cpcClient = new CpcService.CpcServiceClient())
            {
                CpcService.AuthHeader authHeader = new AuthHeader() { username = TokenItem.LoginName, password = TokenItem.LoginPwd, token = TokenItem.LoginToten };
                // There is no try here, so service and database errors go to the caller, where
                // GetKeyword and UpdatePrice catch them; the remaining quota is stored for the
                // account before the success check.
                CpcService.ResHeader resultHeader = cpcClient.getCpcByCpcId(authHeader, CpcIdArray, GetTemp, out CpcTypeArray);

                TelteTor.DataAccess.DBHelper.UpdateAccountQuota(resultHeader.rquota, TokenItem.LoginName);
                if (resultHeader.desc == SUCCESS_STRING)
                {
                    succ = true;
                }
                else
                {
                    if (resultHeader.failures == null || resultHeader.failures.Length == 0)
                    {
                        return false;
                    }
                    else
                    {
                        StringBuilder strErr = new StringBuilder();
                        foreach (var failure in resultHeader.failures)
                        {
                            //这种情况是：关键词删除~所以会引起错误
                            if (failure != null)
                            {
                               
                                if (!string.IsNullOrEmpty(failure.position) && (failure.message== "The keyword id does not exist"))
                                {
                                  
                                   int start = 0;
                                   long index=0;
                                    // Takes the text between the first '[' and the first ']' as an
                                    // index into CpcIdArray: position "cpcIds[2]" gives start 7,
                                    // length 1 and TARGET "2", so CpcIdArray[2] is recorded.
                                    start = failure.position.IndexOf('[') +1;
                                    int length = failure.position.IndexOf(']') - start;

                                    string TARGET = failure.position.Substring(start, length);
                                    long.TryParse(TARGET, out index);
                                    FailureCpcID.Add(CpcIdArray[index]);
                                }
                                strErr.Append("\r\nmessage:" + failure.message).Append("\r\n");
                                strErr.Append("position:" + failure.position).Append("\r\n");
                            }
                        }
                        LogHelper.Write(GetType().ToString(), strErr.ToString());
                    }
                }
            }
            // Even when failures were recorded the method returns false, so GetKeyword skips the
            // write, while a queued run still writes through WorkingCallback.
            return succ;
        }

        /// <summary>
        /// Writes whatever CpcTypeArray holds, minus the ids in FailureCpcID, without looking at
        /// wir.Result.
        /// </summary>
        public override void WorkingCallback(SmartThreadPool.IWorkItemResult wir)
        {
            updateDB();
        }
        /// <summary>
        /// Runs the fetch on the calling thread and writes only on success; exceptions are logged
        /// and give false.
        /// </summary>
        public bool GetKeyword()
        {
            try
            {
                bool working = (bool)Working(null);
                if (working)
                {
                    updateDB();
                    return true;
                }
                else return false;
            }
            catch (Exception ex)
            {
                LogHelper.Write(GetType().ToString(), ex.ToString());
                return false;
            }
        }
        /// <summary>
        /// Returns id-to-price pairs for the fetched keywords and writes them to CONN_STRING. A
        /// failed fetch gives an empty dictionary and a null array gives null. A duplicate id makes
        /// Add throw; the error is logged, and the pairs added so far are returned without any
        /// database write.
        /// </summary>
        public Dictionary<long, double> UpdatePrice()
        {
            Dictionary<long, double> priceDic = new Dictionary<long, double>();
            try
            {
                bool working = (bool)Working(null);
                if (working)
                {
                    string ConnString = CONN_STRING;
                    List<SG_Keywords> list = new List<SG_Keywords>();
                    if (CpcTypeArray == null)
                    {
                        return null;
                    }
                    foreach (CpcType cpc in CpcTypeArray)
                    {
                        SG_Keywords sgKeyword = new SG_Keywords();
                        sgKeyword.Group_ID = cpc.cpcGrpId;
                        //不要少了这行代码
                        sgKeyword.Words = cpc.cpc;
                        sgKeyword.ID = cpc.cpcId;
                        sgKeyword.MatchMode = cpc.matchType;
                        sgKeyword.CanShow = cpc.isShow;
                        sgKeyword.Status = cpc.status;
                        sgKeyword.Quality = cpc.cpcQuality;
                        sgKeyword.URL = cpc.visitUrl;
                        sgKeyword.Price = cpc.price;
                        list.Add(sgKeyword);
                        priceDic.Add(sgKeyword.ID, sgKeyword.Price);
                    }
                    DBHelper.UpdateKeywords(ConnString, list, SG_TABLE);
                }
            }
            catch (Exception ex)
            {
                LogHelper.Write(GetType().ToString(), ex.ToString());
            }
            return priceDic;
        }

        private void updateDB()
        {
            // CONN_STRING starts empty, so the caller must assign it before this runs.
            string ConnString = CONN_STRING;
            List<SG_Keywords> list = new List<SG_Keywords>();
            if (CpcTypeArray == null)
            {
                return;
            }
            foreach (CpcType cpc in CpcTypeArray)
            {
                SG_Keywords sgKeyword = new SG_Keywords();
                sgKeyword.Group_ID = cpc.cpcGrpId;
                //不要少了这行代码
                sgKeyword.Words = cpc.cpc;
                sgKeyword.ID = cpc.cpcId;
                sgKeyword.MatchMode = cpc.matchType;
                sgKeyword.CanShow = cpc.isShow;
                sgKeyword.Status = cpc.status;
                sgKeyword.Quality = cpc.cpcQuality;
                sgKeyword.URL = cpc.visitUrl;
                sgKeyword.Price = cpc.price;
                // Count == 0 skips the list search in the common case; ids the service said do not
                // exist are left out, so they are not written back.
                if (FailureCpcID.Count == 0 || !FailureCpcID.Contains(sgKeyword.ID))
                {
                    list.Add(sgKeyword);
                }
               
            }
            DBHelper.UpdateKeywords(ConnString, list, SG_TABLE);
        }
    }
    #endregion
   
}
