using TelteTor.Interface;
using TelteTor.Login;

namespace TelteTor.Price
{
    /// <summary>
    /// 关键词出价修改抽象类。API 方式用 CpcTypeArray，网页方式用 KeyIdArray 和 KeyPrice；结果在 BUpdateSuccess。
    /// </summary>
    abstract class UpdatePriceAbstract : IPrice
    {
        #region 成员变量
        /// <summary>
        /// 用户信息
        /// </summary>
        protected LoginItem m_tokenItem;
        /// <summary>
        /// 要修改的关键词（API）；调用后为接口返回的关键词
        /// </summary>
        protected CpcService.CpcType[] m_cpcTypeArray;
        /// <summary>
        /// 修改是否成功
        /// </summary>
        protected bool m_bUpdateSuccess;
        /// <summary>
        /// 要修改的关键词ID，多个以逗号分隔（网页）
        /// </summary>
        protected string m_strKeyIdArray = "";
        /// <summary>
        /// 新出价（网页）
        /// </summary>
        protected string m_strKeyPrice = "";
        #endregion

        #region 成员属性
        public LoginItem TokenItem
        {
            get { return m_tokenItem; }
            set { m_tokenItem = value; }
        }

        public CpcService.CpcType[] CpcTypeArray
        {
            get { return m_cpcTypeArray; }
            set { m_cpcTypeArray = value; }
        }

        public bool BUpdateSuccess
        {
            get { return m_bUpdateSuccess; }
            set { m_bUpdateSuccess = value; }
        }

        public string KeyIdArray
        {
            get { return m_strKeyIdArray; }
            set { m_strKeyIdArray = value; }
        }

        public string KeyPrice
        {
            get { return m_strKeyPrice; }
            set { m_strKeyPrice = value; }
        }
        #endregion

        #region 成员函数
        public abstract void UpdatePrice();

        public abstract void BatchUpdatePrice();
        #endregion
    }
}
