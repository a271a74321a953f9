/*
 * Checks an account against the remote account service and, when the check passes, saves the
 * returned account details to the local database. SogouQueryInterface runs as a thread-pool work
 * item. It builds an AuthHeader from the TokenItem credentials, calls getAccountInfo, keeps the
 * returned account info in m_accountInfoType and the quota in Quota, and returns a boxed bool.
 * SogouQueryFinishInterface takes that bool from the work item result and reads the same two
 * fields, so it has to run after the query on the same instance. It inserts or updates the stored
 * account, refreshes last-login data and TokenItem.WebLinkPath, reports progress text through
 * ThreadExecEvent and reports the outcome through OnReadEndLogin.
 */
using TelteTor.AccountService;
using System;
using TelteTor.Entity;
using TelteTor.Helper;
using TelteTor.DataAccess;
using System.Text;
using TelteTor.Login;

namespace TelteTor.Business
{
    class SogouQueryAccountInterface : AbstractSogouQueryInterface
    {
        /// <summary>
        /// Set through the out parameter of getAccountInfo during the query and read by the finish
        /// callback. It stays null until a query has run.
        /// </summary>
        AccountInfoType m_accountInfoType;
        /// <summary>
        /// Raised with false when the query result is false, and with true only after the account
        /// has been stored.
        /// </summary>
        public event ThreadExecEventHandler OnReadEndLogin;
        public event ThreadExecEventHandler ThreadExecEvent;
        /// <summary>
        /// Copied from rquota in the response header whether or not the call succeeded, then saved
        /// with a new row or passed to UpdateAccountQuota.
        /// </summary>
        private Int32 Quota; 

        /// <summary>
        /// The obj argument is not read, because credentials come from TokenItem. The returned
        /// object is a bool that SogouQueryFinishInterface casts back.
        /// </summary>
        public override object SogouQueryInterface(object obj) 
        {
            try
            {
                if (this.ThreadExecEvent != null)
                {
                    this.ThreadExecEvent("开始验证搜狗账号");
                }

                bool isSuccess = false;
                using (AccountServiceClient client = new AccountServiceClient())
                {
                    //获取账户信息
                    AuthHeader authHeader = new AuthHeader(){username = TokenItem.LoginName, password = TokenItem.LoginPwd, token= TokenItem.LoginToten};
                    // The account info is filled in through the out parameter before desc is
                    // checked, so the fields hold whatever the service returned even on failure.
                    ResHeader resInfo = client.getAccountInfo(authHeader, out m_accountInfoType);

                    //获取Quota使用量
                    Quota = resInfo.rquota;

                    // Success depends only on desc being equal to SUCCESS_STRING.
                    if (resInfo.desc == SUCCESS_STRING)
                    {
                        if (this.ThreadExecEvent != null)
                        {
                            this.ThreadExecEvent("验证搜狗账号成功");
                        }
                        isSuccess = true;
                    }
                    else
                    {
                        if (this.ThreadExecEvent != null)
                        {
                            // Only the message of the first entry in failures is shown.
                            this.ThreadExecEvent("搜狗验证失败，错误码：" + resInfo.failures[0].message);
                        }
                        isSuccess = false;
                    }
                }
                return isSuccess;
            }
            catch (Exception exp)
            {
                throw exp;
            }

        }
    

        public override void SogouQueryFinishInterface(SmartThreadPool.IWorkItemResult wir)
        {
            // The cast requires wir.Result to be the bool produced by SogouQueryInterface.
            bool result = (bool)wir.Result;
            if (!result)
            {
                if (this.OnReadEndLogin != null)
                {
                    this.OnReadEndLogin(false);
                }
                return;
            }

            //begin入库

            if (this.ThreadExecEvent != null)
            {
                this.ThreadExecEvent("开始入库");
            }
            string strsqlite = this.CONN_STRING;
            SG_ACCOUNT sgEntity = new SG_ACCOUNT();

            //存入搜狗API返回值
            if (this.m_accountInfoType == null)
            {
                // With no account info, nothing is stored and OnReadEndLogin is not raised.
                return;
            }
            sgEntity.AccountID = this.m_accountInfoType.accountid;
            sgEntity.Balance = this.m_accountInfoType.balance;
            sgEntity.Budget = this.m_accountInfoType.budget;
            // One builder is reused for domains, excludeIps and regions. Each array is joined with
            // trailing commas, the last comma is trimmed, and the builder is cleared. For example
            // {"a.com","b.com"} becomes "a.com,b.com,", then "a.com,b.com". A null or empty array
            // gives "".
            StringBuilder sb = new StringBuilder();
            if (this.m_accountInfoType.domains != null)
            {
                for (int i = 0; i < this.m_accountInfoType.domains.Length; i++)
                {
                    sb.Append(this.m_accountInfoType.domains[i]).Append(",");
                }
            }
            sgEntity.Domains = sb.ToString().TrimEnd(',');
            sb.Clear();
            if (this.m_accountInfoType.excludeIps != null)
            {
                for (int i = 0; i < this.m_accountInfoType.excludeIps.Length; i++)
                {
                    sb.Append(this.m_accountInfoType.excludeIps[i]).Append(",");
                }
            }
            sgEntity.ExcludeIps = sb.ToString().TrimEnd(',');
            sb.Clear();
            if (this.m_accountInfoType.regions != null)
            {
                for (int i = 0; i < this.m_accountInfoType.regions.Length; i++)
                {
                    sb.Append(this.m_accountInfoType.regions[i]).Append(",");
                }
            }
            sgEntity.Regions = sb.ToString().TrimEnd(',');
            sb.Clear();
            sgEntity.TotalCost = this.m_accountInfoType.totalCost;
            sgEntity.TotalPay = this.m_accountInfoType.totalPay;
            sgEntity.AccountType = this.m_accountInfoType.type;


            //存入帐户信息
            sgEntity.LoginName = TokenItem.LoginName;
            sgEntity.LoginPwd = TokenItem.LoginPwd;
            sgEntity.LoginCode = TokenItem.LoginCode;
            sgEntity.LoginToken = TokenItem.LoginToten;
            sgEntity.Quota = Quota;



            // A new login name is inserted with every field. For an existing name only the quota
            // is updated, so the other returned values are not written in that branch.
            if (!DBHelper.HasLoginName(sgEntity.LoginName, strsqlite))
            {
                //插入数据 
                DBHelper.NewAccount(strsqlite, sgEntity);
            }
            else
            {
                DBHelper.UpdateAccountQuota(Quota, sgEntity.LoginName);
            }

            // If recording the last login or looking up the domain fails, the error is only
            // logged, and the success events below still fire.
            try
            {
                //更新最后一次登陆的用户名及密码信息

                LoginFormOpt op = new LoginFormOpt();
                
                op.UpdateLastLoginInfo(TokenItem.LoginName.ToString(), TokenItem.LoginPwd.ToString(), sgEntity.AccountID, TokenItem.LoginToten);

                TokenItem.WebLinkPath = op.GetDomainsByLoginName(TokenItem.LoginName.ToString());
            }
            catch (Exception ex)
            {
                LogHelper.Write("Exception", ex.ToString());
            }
            


            if (this.ThreadExecEvent != null)
            {
                this.ThreadExecEvent("入库成功");
            }

            if (this.OnReadEndLogin != null)
            {
                this.OnReadEndLogin(true);
            }
        }
    }
}
