using System.Collections.Generic;
using TelteTor.Entity;
using TelteTor.Interface;
using TelteTor.Login;
using TelteTor.Helper;

namespace TelteTor.Renew
{
    /// <summary>
    ///关键词更新函数抽象类。包括对关键词的修改，包括一个接口。
    /// </summary>
    abstract class UpdatedKeyWordAbstract:IUpgated
    {
        #region 成员变量
        /// <summary>
        /// 保存出价目标关键词ID，string类型
        /// </summary>
        protected string m_strKeyId = "";
        /// <summary>
        /// 保存出价目标关键词,string类型
        /// </summary>
        protected string m_strKeyWord = "";
        /// <summary>
        /// 保存用户信息。
        /// </summary>
        protected LoginItem m_tokenItem;
        /// <summary>
        /// 出价计划ID，long 类型，为网站操作计划的直接令牌/凭证，没有它，就无法操作。
        /// </summary>
        protected long[] m_cpcIdArray;
        /// <summary>
        /// 出价计划关键词类型
        /// </summary>
        protected CpcService.CpcType[] m_cpcTypeArray;
        /// <summary>
        /// 出价计划是否成功。
        /// </summary>
        protected bool m_bUpdateResult;
        /// <summary>
        /// 保存出价计划中推广的所有的关键词。Json类型结构，可以从网页中直接获取。
        /// </summary>
        protected JsonKeyword m_jsonKeyWord  ;
        /// <summary>
        /// 出价计划失败的CPCID列表
        /// </summary>
        protected List<long> m_failureCpcID;
        #endregion 

        #region 成员属性
       
        public List<long> FailureCpcID
        {
            get { return m_failureCpcID; }
            set { m_failureCpcID = value; }
        }

        /// <summary>
        /// 关键词更新传出时，使用的Json格式。
        /// </summary>
        public JsonKeyword JsonKeyWord
        {
            get { return m_jsonKeyWord; }
            set { m_jsonKeyWord=value; }
        }
        /// <summary>
        ///更新是否成功。
        /// </summary>
        public bool BUpdateResult
        {
            get { return m_bUpdateResult; }
            set { m_bUpdateResult=value; }
        }
        /// <summary>
        /// 关键词ID，监控调用，修改关键词出价时，搜狗后端设置的一个标志符，也是核心的一个标志符
        /// </summary>
        public string StrKeyId
        {
            get { return m_strKeyId; }
            set { m_strKeyId=value; }
        }
        /// <summary>
        /// 关键词，非关键词ID
        /// </summary>
        public string StrKeyWord
        {
            get { return m_strKeyWord; }
            set { m_strKeyWord=value; }
        }

        #region IUpdateMoveTask 成员


        /// <summary>
        /// 用户信息。
        /// </summary>
        public LoginItem TokenItem
        {
            get { return m_tokenItem; }
            set { m_tokenItem=value; }
        }
        /// <summary>
        /// 出价计划类型
        /// </summary>
        public CpcService.CpcType[] CpcTypeArray
        {
            get { return m_cpcTypeArray; }
            set { m_cpcTypeArray = value; }
        }
        /// <summary>
        /// 出价计划ID，用于唯一的计划标定 
        /// </summary>
        public long[] CpcIdArray
        {
            get { return m_cpcIdArray; }
            set { m_cpcIdArray = value; }
        }
        #endregion

        #endregion 成员属性
        #region 成员函数
        /// <summary>
        /// 关键词的修改，接口成员，传入传出参数全部封装到了实体类中。
        /// </summary>
        public abstract void UpgatedKeyWord();

        public abstract void BatchUpgatedKeyWord();

        #endregion 成员函数



    }
}
