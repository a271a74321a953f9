/*
 * Sends the CPC price changes held in m_cpcTypeArray to the remote updateCpc call, using the
 * stored login name, password and token. It then records whether the call succeeded and stores the
 * quota the server reports back.
 */
using System;
using System.ServiceModel;
using TelteTor.CpcService;
using TelteTor.DataAccess;
using TelteTor.Helper;
namespace TelteTor.Price
{
    class ApiUpdatePrice:UpdatePriceAbstract
    {
        public override void UpdatePrice()
        {
            ApiUpdateKeyWorldPrice();
        }
        /// <summary>
        /// The batch path makes exactly the same single call as UpdatePrice.
        /// </summary>
        public override void BatchUpdatePrice()
        {
            ApiUpdateKeyWorldPrice();
        }
        //搜狗API修改
        private void ApiUpdateKeyWorldPrice()
        {
            try
            {
                using (CpcServiceClient cpcClient = new CpcServiceClient())
                {
                    TelteTor.CpcService.AuthHeader authHeader = new TelteTor.CpcService.AuthHeader();
                    authHeader.username = TokenItem.LoginName;
                    authHeader.password = TokenItem.LoginPwd;
                    authHeader.token = TokenItem.LoginToten;
                    // The array is passed by ref and is replaced with the array from the response,
                    // so callers see the server's copy afterwards.
                    TelteTor.CpcService.ResHeader resHeader = cpcClient.updateCpc(authHeader, ref m_cpcTypeArray);
                    // This is an exact, case-sensitive compare, so any other desc text counts as
                    // failure.
                    if (resHeader.desc == "success")
                    {
                        this.m_bUpdateSuccess = true;
                    }
                    else
                    {
                        this.m_bUpdateSuccess = false;
                    }
                    // The quota is saved whether or not desc was "success".
                    DBHelper.UpdateAccountQuota(resHeader.rquota, this.m_tokenItem.LoginName);
                }
            }
            catch (Exception e)
            {
                // The exception is only logged. m_bUpdateSuccess is not written on this path, so
                // it keeps whatever value it had before.
                XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), e.ToString());
            }
        }
    }
}
