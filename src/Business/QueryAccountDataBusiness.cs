using DevExpress.XtraEditors;
using SmartThreadPool;
using TelteTor.Business.Http;
using TelteTor.Login;

namespace TelteTor.Business
{
    /// <summary>
    /// Checks the Sogou account of a login and stores it in the account database: through the API
    /// (SogouQueryAccountInterface) or through the web login (SyncSendLoginMessage). Progress and
    /// the end are passed on through its own events.
    /// </summary>
    internal class QueryAccountDataBusiness
    {
        /// <summary>
        /// 弹出报告进度信息
        /// </summary>
        public delegate void ReadSocketLogproBar(object messageType);

        /// <summary>
        /// 验证进度
        /// </summary>
        public event ReadSocketLogproBar OnReadLogproBar;

        /// <summary>
        /// 验证结束，参数为bool
        /// </summary>
        public event ReadSocketLogproBar OnReadEndLogin;

        private SmartThreadPool.SmartThreadPool m_threadPool;
        private LoginItem m_loginItem;

        public QueryAccountDataBusiness(SmartThreadPool.SmartThreadPool pool, LoginItem item)
        {
            this.m_threadPool = pool;
            this.m_loginItem = item;
        }

        /// <summary>
        /// API模式：getAccountInfo，然后入库
        /// </summary>
        public void QuerySogouData(string connString)
        {
            SogouQueryAccountInterface accountInterface = new SogouQueryAccountInterface();
            accountInterface.ThreadExecEvent += new AbstractSogouQueryInterface.ThreadExecEventHandler(ReturnMessage);
            accountInterface.OnReadEndLogin += new AbstractSogouQueryInterface.ThreadExecEventHandler(ReturnLoginEndMessage);
            accountInterface.CONN_STRING = connString;
            accountInterface.TokenItem = m_loginItem;
            m_threadPool.QueueWorkItem(new WorkItemCallback(accountInterface.SogouQueryInterface), null, new PostExecuteWorkItemCallback(accountInterface.SogouQueryFinishInterface));
        }

        /// <summary>
        /// 网页模式：登录搜狗网页，然后入库。The form itself listens to the events of sync, so
        /// they are not passed on here.
        /// </summary>
        public void QuerySogouDataHttp(string connString, PictureEdit picControl, SyncSendLoginMessage sync)
        {
            sync.logItem = m_loginItem;
            sync.ConString = connString;
            m_threadPool.QueueWorkItem(new WorkItemCallback(sync.GetLoginCookie), null, new PostExecuteWorkItemCallback(sync.InitDatabaseDataHttp));
        }

        private void ReturnMessage(object message)
        {
            if (OnReadLogproBar != null)
            {
                OnReadLogproBar(message);
            }
        }

        private void ReturnLoginEndMessage(object message)
        {
            if (OnReadEndLogin != null)
            {
                OnReadEndLogin(message);
            }
        }
    }
}
