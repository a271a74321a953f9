using TelteTor.Business.Http;
using TelteTor.Helper;

namespace TelteTor.Price
{
    /// <summary>
    /// 网页方式修改出价：KeyIdArray 中的关键词都改为 KeyPrice（modikeyprice.action）。
    /// </summary>
    class HttpUpdatePrice : UpdatePriceAbstract
    {
        public override void UpdatePrice()
        {
            HttpUpdateKeyWordPrice();
        }

        public override void BatchUpdatePrice()
        {
            HttpUpdateKeyWordPrice();
        }

        private void HttpUpdateKeyWordPrice()
        {
            try
            {
                UpdateKeywordAjax ajax = new UpdateKeywordAjax(m_tokenItem);
                m_bUpdateSuccess = ajax.UpdatePrice(m_strKeyIdArray, m_strKeyPrice);
            }
            catch (System.Exception e)
            {
                m_bUpdateSuccess = false;
                XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), e.ToString());
            }
        }
    }
}
