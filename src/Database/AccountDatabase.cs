/*
 * Creates an account database file with one SG_Account table, then fills it by querying the
 * account's data. Progress and login completion are reported to subscribers. The table SQL is set
 * in the constructor. Each Create overload creates the file before starting a
 * QueryAccountDataBusiness run on the shared pool, by the interface path or the HTTP path.
 */
using DevExpress.XtraEditors;
using TelteTor.Business;
using TelteTor.Business.Http;
using TelteTor.DataAccess;
using TelteTor.Entity;
using TelteTor.Login;
using SmartThreadPool;
using System;
using System.Collections.Generic;

namespace TelteTor.Database
{
    /// <summary>
    /// 用户数据库
    /// </summary>
    public class AccountDatabase : BaseDatabase
    {
        /// <summary>
        /// Thread pool handed to every QueryAccountDataBusiness instance this class creates.
        /// </summary>
        private SmartThreadPool.SmartThreadPool pool;
        #region 变量声明
        public delegate void ReadSocketLogproBar(object messageType);
       
        public event ReadSocketLogproBar OnReadLogproBar;
        public event ReadSocketLogproBar OnReadEndLogin;

        #endregion
        public AccountDatabase(SmartThreadPool.SmartThreadPool pool)
        {
            this.pool = pool;
            // The create statement list is filled here, so it is already in place when any Create
            // overload runs.
            SetCreateTableSql();
        }

        public void Create(string path, string file, string pwd, LoginItem logItem)
        {
            Create(path, file, pwd);
            // Filling starts only after the base Create has run, and the query receives
            // this.ConnString.
            InitDatabaseData(logItem);
        }
        public void CreateWithNotSouGou(string path, string file, string pwd, LoginItem logItem, PictureEdit _picControl, SyncSendLoginMessage SyncSendLoginInfo)
        {
            Create(path, file, pwd);
            // Same order as Create, but the data comes over HTTP. The picture control and login
            // message sender are passed through to the query unchanged.
            InitDatabaseDataHttp(SyncSendLoginInfo, logItem, _picControl);
        }

        /// <summary>
        /// 从搜狗接口获取数据
        /// </summary>
        private void InitDatabaseData(LoginItem logItem)
        {
            QueryAccountDataBusiness queryData = new QueryAccountDataBusiness(pool, logItem);
            queryData.OnReadLogproBar += new QueryAccountDataBusiness.ReadSocketLogproBar(ReturnMessage);
            queryData.OnReadEndLogin += new QueryAccountDataBusiness.ReadSocketLogproBar(ReturnLoginEndMessage);
            queryData.QuerySogouData(this.ConnString);
        }
        /// <summary>
        /// http同步
        /// </summary>
        private void InitDatabaseDataHttp(SyncSendLoginMessage SyncSendLoginInfo, LoginItem logItem, PictureEdit _picControl)
        {
            QueryAccountDataBusiness queryData = new QueryAccountDataBusiness(pool, logItem);
            queryData.OnReadLogproBar += new QueryAccountDataBusiness.ReadSocketLogproBar(ReturnMessage);
            queryData.OnReadEndLogin += new QueryAccountDataBusiness.ReadSocketLogproBar(ReturnLoginEndMessage);
            queryData.QuerySogouDataHttp(this.ConnString, _picControl, SyncSendLoginInfo);
        }
        /// <summary>
        /// 同步回调信息
        /// </summary>
        /// <param name="errmessage"></param>
        private void ReturnMessage(object errmessage)
        {
            // Progress relay; a notice with no subscriber is dropped.
            if (OnReadLogproBar != null)
            {
                OnReadLogproBar(errmessage);
            }
        }

        private void ReturnLoginEndMessage(object errmessage)
        {
            if (OnReadEndLogin != null)
            {
                OnReadEndLogin(errmessage);
            }
        }

        private void SetCreateTableSql()
        {
            InitTableSql = new List<string>();
            // AccountID is the integer primary key, so the table holds at most one row per account
            // ID.
            InitTableSql.Add("CREATE TABLE \"SG_Account\" (\"AccountID\" INTEGER PRIMARY KEY NOT NULL UNIQUE, \"Balance\" DOUBLE, \"TotalCost\" DOUBLE, \"TotalPay\" DOUBLE, \"Budget\" DOUBLE, \"Type\" SMALLINT, \"Regions\" TEXT, \"ExcludeIps\" TEXT, \"Domains\" TEXT,\"LoginName\" TEXT,\"LoginPwd\" TEXT, \"LoginCode\" TEXT, \"LoginToken\" TEXT,\"LastSuccessLogin\" SMALLINT,\"Quota\" INTEGER)");

        }
    }
}
