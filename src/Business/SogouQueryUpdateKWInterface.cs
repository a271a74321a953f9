using System;
using System.Collections.Generic;
using System.Data;
using SmartThreadPool;
using TelteTor.CpcService;
using TelteTor.DataAccess;
using TelteTor.Entity;
using TelteTor.Helper;

namespace TelteTor.Business
{
    //修改关键词（API）
    /// <summary>
    /// API twin of SogouQueryUpdateKWAjaxInterface: sends the rows of Dt_info through
    /// CpcService.updateCpc, each row with its own value (uptype "price": Price; "status": Status,
    /// 32 pauses and anything else resumes; "matchtype": MatchMode), in batches of
    /// IXmlPriceKeyWordUpdateNumber, and on success writes the rows back to the local database.
    /// </summary>
    class SogouQueryUpdateKWInterface : AbstractSogouQueryInterface
    {
        #region 定义参数以及事件
        public event FinshedUpdateData OnFinshedUpdateData;
        public delegate void FinshedUpdateData(object obj);

        private DataTable dt_info;
        public DataTable Dt_info
        {
            get { return dt_info; }
            set { dt_info = value; }
        }
        public string uptype = "";
        public string taskIndex = "";
        #endregion

        public SogouQueryUpdateKWInterface()
        {
        }

        public override object SogouQueryInterface(object obj)
        {
            bool res_Falg = false;
            try
            {
                if (dt_info == null || dt_info.Rows.Count == 0)
                {
                    return false;
                }
                List<CpcType> cpcList = new List<CpcType>();
                for (int i = 0; i < dt_info.Rows.Count; i++)
                {
                    DataRow row = dt_info.Rows[i];
                    CpcType cpc = new CpcType();
                    cpc.cpcId = Convert.ToInt64(row["ID"]);
                    cpc.cpcIdSpecified = true;
                    cpc.cpc = row["Words"].ToString();
                    if (uptype == "price")
                    {
                        // Proportional changes give prices such as 1.2000000000000002; the cent
                        // value is what is sent and kept.
                        double price = Math.Round(Convert.ToDouble(row["Price"]), 2, MidpointRounding.AwayFromZero);
                        row["Price"] = price;
                        cpc.price = price;
                        cpc.priceSpecified = true;
                    }
                    else if (uptype == "status")
                    {
                        cpc.pause = Convert.ToInt32(row["Status"]) == (int)KeyWordStatus.StopSuccess;
                        cpc.pauseSpecified = true;
                    }
                    else if (uptype == "matchtype")
                    {
                        cpc.matchType = Convert.ToInt32(row["MatchMode"]);
                        cpc.matchTypeSpecified = true;
                    }
                    else
                    {
                        return false;
                    }
                    cpcList.Add(cpc);
                }

                int batch = XmlConfigHelper.GetInstance().IXmlPriceKeyWordUpdateNumber;
                if (batch <= 0)
                {
                    batch = cpcList.Count;
                }
                res_Falg = true;
                using (CpcServiceClient cpcClient = new CpcServiceClient())
                {
                    AuthHeader authHeader = new AuthHeader() { username = TokenItem.LoginName, password = TokenItem.LoginPwd, token = TokenItem.LoginToten };
                    for (int start = 0; start < cpcList.Count; start += batch)
                    {
                        CpcType[] cpcTypes = cpcList.GetRange(start, Math.Min(batch, cpcList.Count - start)).ToArray();
                        ResHeader resHeader = cpcClient.updateCpc(authHeader, ref cpcTypes);
                        DBHelper.UpdateAccountQuota(resHeader.rquota, TokenItem.LoginName);
                        if (resHeader.desc != SUCCESS_STRING)
                        {
                            res_Falg = false;
                            if (resHeader.failures != null)
                            {
                                foreach (Failure failure in resHeader.failures)
                                {
                                    if (failure != null)
                                    {
                                        LogHelper.Write(GetType().ToString(), string.Format("message:{0} position:{1}", failure.message, failure.position));
                                    }
                                }
                            }
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.Write(GetType().ToString(), ex.ToString());
                res_Falg = false;
            }
            return res_Falg;
        }

        public override void SogouQueryFinishInterface(IWorkItemResult wir)
        {
            bool FlagData = wir.Result is bool && (bool)wir.Result;

            // On failure, listeners are notified and nothing is written to the local database.
            if (!FlagData)
            {
                if (OnFinshedUpdateData != null)
                {
                    OnFinshedUpdateData(FlagData);
                }
                return;
            }
            //修改成功时回写本地数据库
            try
            {
                List<SG_Keywords> lskw = new List<SG_Keywords>();
                for (int i = 0; i < dt_info.Rows.Count; i++)
                {
                    SG_Keywords sgk = new SG_Keywords();
                    sgk.Group_ID = Convert.ToInt64(dt_info.Rows[i]["Group_ID"]);
                    sgk.Words = dt_info.Rows[i]["Words"].ToString();
                    sgk.ID = Convert.ToInt64(dt_info.Rows[i]["ID"]);
                    sgk.MatchMode = Convert.ToInt32(dt_info.Rows[i]["MatchMode"]);
                    sgk.CanShow = Convert.ToInt32(dt_info.Rows[i]["CanShow"]);
                    sgk.Status = Convert.ToInt32(dt_info.Rows[i]["Status"]);
                    sgk.Quality = Convert.ToDouble(dt_info.Rows[i]["Quality"]);
                    sgk.URL = dt_info.Rows[i]["URL"].ToString();
                    sgk.Price = Convert.ToDouble(dt_info.Rows[i]["Price"]);
                    lskw.Add(sgk);
                }
                string ConString = string.IsNullOrEmpty(CONN_STRING) ? CommonHelper.GetDefaultConnString() : CONN_STRING;
                DBHelper.UpdateChkKeyWords(lskw, ConString, taskIndex);
            }
            catch (Exception ex)
            {
                LogHelper.Write(GetType().ToString(), ex.ToString());
            }

            if (OnFinshedUpdateData != null)
            {
                OnFinshedUpdateData(FlagData);
            }
        }
    }
}
