/*
 * Starts a data sync for a logged-in account and passes the workers' progress, completion and
 * re-login notices on to its own subscribers. QuerySogouData picks the XML or JSON path from the
 * login item. Both paths first clear stored rows for the given plan IDs. They then hand the work
 * to sync objects that share the pool and login item given to the constructor. On the JSON path
 * the plan sync starts before the keyword sync, and the keyword sync asks back through a callback
 * whether a "Plan" end notice has arrived.
 */
using TelteTor.Common;
using TelteTor.DataAccess;
using TelteTor.Helper;
using SmartThreadPool;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TelteTor.Login;
using TelteTor.Business.Http;

namespace TelteTor.Business
{
    internal class QuerySogouDataBusiness
    {
        /// <summary>
        /// Every read and write of isPlanOK goes through this lock. The end callback sets the flag
        /// and the keyword sync's check reads it under the same lock.
        /// </summary>
        private readonly object _lock = new object();
        #region 变量
        /// <summary>
        /// 是否计划获取成功
        /// </summary>
        private bool isPlanOK;

        #endregion

        #region 属性
        
        /// <summary>
        /// 是否计划获取成功eg:创意
        /// </summary>
        private bool IsPlanOK
        {
            get
            {
                lock (_lock)
                {
                    return isPlanOK;
                }
            }
            set
            {
                lock (_lock)
                {
                    isPlanOK = value;
                }
            }
        }
        #endregion

        /// <summary>
        /// 弹出报告进度信息
        /// </summary>
        public delegate void ReadSocketVisory(object messageType);

        /// <summary>
        ///  弹出重新登录对话框
        /// </summary>
        public delegate void ReloginSocketVisory();

        /// <summary>
        /// 同步进度
        /// </summary>
        public event ReadSocketVisory OnReadVisory;

        /// <summary>
        /// 同步结束
        /// </summary>
        public event ReadSocketVisory OnReadVisoryIsEnd;

        /// <summary>
        /// 重新登录
        /// </summary>
        public event ReloginSocketVisory OnReloginSocketVisory;

        /// <summary>
        /// The pool and login item are shared with each worker object this class creates. The pool
        /// runs the XML work items and is handed to the JSON sync objects.
        /// </summary>
        private SmartThreadPool.SmartThreadPool m_threadPool;
        private LoginItem m_loginItem;

        public QuerySogouDataBusiness(SmartThreadPool.SmartThreadPool pool, LoginItem item)
        {
            this.m_threadPool = pool;
            this.m_loginItem = item;
            // The flag starts false, so the keyword sync's check reports the plan as not done
            // until a "Plan" end notice arrives. Nothing in this class sets it back to false.
            isPlanOK = false;
        }

        /// <summary>
        /// 根据sogou账号登录获取数据
        /// </summary>
        /// <param name="connString"></param>
        /// <param name="SPlanIDList"></param>
        public void QuerySogouData(string connString, List<String> SPlanIDList)
        {
            // The login item decides the protocol. connString is passed only to the XML path; the
            // JSON path clears rows through the default connection string.
            if (m_loginItem.IsXML)
            {
                QueryDataByXML(connString, SPlanIDList);
            }
            else
            {
                QueryDataByJson(connString, SPlanIDList);
            }
        }
        /// <summary>
        /// Xml接口模式
        /// </summary>
        /// <param name="connString"></param>
        private void QueryDataByXML(string connString, List<string> SPlanIDList)
        {
            //初始化时，清空这些数据
            DBHelper.ClearByPlanID(connString, SPlanIDList);

            //执行查询添加TASK
            SogouQueryGroupInterface groupInterface = new SogouQueryGroupInterface();
            groupInterface.OnReadVisory += new SogouQueryGroupInterface.ReadSocketVisory(ReturnVisoryMessage);
            groupInterface.OnReadVisoryIsEnd += new SogouQueryGroupInterface.ReadSocketVisory(ReturnVisoryMessageIsEnd);
            groupInterface.CONN_STRING = connString;
            groupInterface.TokenItem = m_loginItem;
            groupInterface.SPlanIDList = SPlanIDList;

            // The work is queued, not run inline, so this method returns at once. The group query
            // and the plan query each run on the pool, followed by their finish callback. Their
            // relative order is left to the pool.
            m_threadPool.QueueWorkItem(new WorkItemCallback(groupInterface.SogouQueryInterface), null, new PostExecuteWorkItemCallback(groupInterface.SogouQueryFinishInterface));

            //执行查询添加TASK
            SougoQueryPlanInterface plabInterface = new SougoQueryPlanInterface();
            plabInterface.OnReadVisory += new SougoQueryPlanInterface.ReadSocketVisory(ReturnVisoryMessage);
            plabInterface.OnReadVisoryIsEnd += new SougoQueryPlanInterface.ReadSocketVisory(ReturnVisoryMessageIsEnd);
            plabInterface.CONN_STRING = connString;
            plabInterface.TokenItem = m_loginItem;
            plabInterface.SPlanIDList = SPlanIDList;

            m_threadPool.QueueWorkItem(new WorkItemCallback(plabInterface.SogouQueryInterface), null, new PostExecuteWorkItemCallback(plabInterface.SogouQueryFinishInterface));
        }
        /// <summary>
        /// Json接口
        /// </summary>
        /// <param name="connString"></param>
        /// <param name="SPlanIDList"></param>
        private void QueryDataByJson(string connString, List<String> SPlanIDList)
        {
            //初始化时，清空这些数据
            string defaultConn = CommonHelper.GetDefaultConnString();
            DBHelper.ClearByPlanID(defaultConn, SPlanIDList);
            
            //同步计划数据
            SyncPlanDataAjax syncDataAjax = new SyncPlanDataAjax(m_threadPool, m_loginItem);
            syncDataAjax.OnReadVisory += new SyncPlanDataAjax.ReadSocketVisory(ReturnVisoryMessage);
            syncDataAjax.OnReadVisoryIsEnd += new SyncPlanDataAjax.ReadSocketVisory(ReturnVisoryMessageIsEnd);
            syncDataAjax.OnReloginSocketVisory += new SyncPlanDataAjax.ReloginSocketVisory(ReturnReloginSocketVisory);
            syncDataAjax.SPlanIDList = SPlanIDList;
            // The plan sync is started before the keyword sync object is even built.
            syncDataAjax.SyncData();
            SyncKeywordDataAjax syncKeyDataAjax = new SyncKeywordDataAjax(m_threadPool, m_loginItem);
            syncKeyDataAjax.OnReadVisory += new SyncKeywordDataAjax.ReadSocketVisory(ReturnVisoryMessage);
            syncKeyDataAjax.OnReadVisoryIsEnd += new SyncKeywordDataAjax.ReadSocketVisory(ReturnVisoryMessageIsEnd);
            syncKeyDataAjax.OnReloginSocketVisory += new SyncKeywordDataAjax.ReloginSocketVisory(ReturnReloginSocketVisory);
            // Lets the keyword sync poll IsPlanOK, which turns true once an end notice of "Plan"
            // comes through ReturnVisoryMessageIsEnd.
            syncKeyDataAjax.CheckIsPlanOKEvent += new SyncKeywordDataAjax.CheckIsPlanOK(syncDataAjax_CheckIsPlanOKEvent);
            syncKeyDataAjax.SPlanIDList = SPlanIDList;
            syncKeyDataAjax.SyncData();
        }

        public bool syncDataAjax_CheckIsPlanOKEvent()
        {
            return IsPlanOK;
        }

        /// <summary>
        /// 同步回调信息
        /// </summary>
        /// <param name="supermessage"></param>
        private void ReturnVisoryMessage(object supermessage)
        {
            // Progress is forwarded only when someone has subscribed; otherwise the message is
            // dropped.
            if (OnReadVisory != null)
            {
                OnReadVisory(supermessage);
            }
        }
        /// <summary>
        /// 同步结束回调信息
        /// </summary>
        /// <param name="supermessage"></param>
        private void ReturnVisoryMessageIsEnd(object supermessage)
        {
            // Subscribers hear the end notice before the flag is set. A handler that calls the
            // check during a "Plan" notice still sees false.
            if (OnReadVisoryIsEnd != null)
            {
                OnReadVisoryIsEnd(supermessage);
            }
            
            //用于判断逻辑创意同步完成之后是否可以同步逻辑关键词这块
            if (supermessage.Equals("Plan"))
            {
                IsPlanOK = true;
            }
        }

        /// <summary>
        /// 返回重新登录信息
        /// </summary>
        private void ReturnReloginSocketVisory()
        {
            // Relays a re-login request from either JSON sync object. With no subscriber the
            // request is ignored.
            if (OnReloginSocketVisory != null)
            {
                OnReloginSocketVisory();
            }
        }
    }
}
