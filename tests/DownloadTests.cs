using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TelteTor.Business;
using TelteTor.Database;
using TelteTor.DataAccess;
using TelteTor.Helper;
using TelteTor.Login;
using TelteTor.Stubs.Sogou;
using Xunit;
using static TelteTor.Tests.FormDriver;

namespace TelteTor.Tests
{
    [Collection("stand-ins")]
    public class DownloadTests
    {
        private readonly StandIns standIns;

        public DownloadTests(StandIns standIns)
        {
            this.standIns = standIns;
            standIns.ClearAccounts();
        }

        private static int Count(string table)
        {
            return Convert.ToInt32(SQLiteHelper.ExecuteScalar(CommonHelper.GetDefaultConnString(), "select count(*) from " + table, CommandType.Text));
        }

        /// <summary>
        /// After a token login (its account database made as the login makes it), the account is
        /// downloaded into the account's own database.
        /// </summary>
        [Fact]
        public void DownloadFillsPlansGroupsAndKeywords()
        {
            LoginItem login = new LoginItem { LoginName = "demo@example.com", LoginPwd = "secret", LoginToten = "demotoken", IsXML = true };
            CommonHelper.loginItem = login;
            SmartThreadPool.SmartThreadPool pool = new SmartThreadPool.SmartThreadPool();
            List<object> ends = new List<object>();
            AccountDatabase account = new AccountDatabase(pool);
            account.OnReadEndLogin += m => { lock (ends) ends.Add(m); };
            account.Create("Account", "KEAccount.sqlite", "", login);
            Assert.True(WaitUntil(() => { lock (ends) return ends.Contains(true); }));

            InitializeDatabase database = new InitializeDatabase();
            database.OnReadVisoryIsEnd += m => { lock (ends) ends.Add(m); };
            database.InitDatabase(login, pool);
            Assert.True(WaitUntil(() => { lock (ends) return ends.Contains("Group") && ends.Contains("Plan"); }));

            List<SogouPlan> plans = standIns.Sogou.Store.Data.Account.Plans;
            Assert.Equal(plans.Count, Count("SG_PLAN"));
            Assert.Equal(plans.Sum(p => p.Groups.Count), Count("SG_GROUP"));
            Assert.Equal(standIns.Sogou.Store.GetKeywords().Count, Count("SG_Keywords"));
            DataTable keyword = SQLiteHelper.ExecuteDataSet(CommonHelper.GetDefaultConnString(), "select * from SG_Keywords where ID = 90000102", CommandType.Text).Tables[0];
            Assert.Equal("鲜花快递", keyword.Rows[0]["Words"]);
            Assert.Equal(1.8, Convert.ToDouble(keyword.Rows[0]["Price"]));
            Assert.Equal(4200101L, Convert.ToInt64(keyword.Rows[0]["Group_ID"]));
            pool.Shutdown();
        }
    }
}
