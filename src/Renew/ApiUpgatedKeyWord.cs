using System;
using System.Collections.Generic;
using TelteTor.Helper;
using TelteTor.ServiceOperator;

namespace TelteTor.Renew
{
    /// <summary>
    /// API 方式更新关键词：按 CpcIdArray 调 CpcService.getCpcByCpcId，结果在 CpcTypeArray；
    /// 已删除的关键词ID在 FailureCpcID。不写本地库。
    /// </summary>
    class ApiUpgatedKeyWord : UpdatedKeyWordAbstract
    {
        public override void UpgatedKeyWord()
        {
            ApiUpdateKeyWord();
        }

        public override void BatchUpgatedKeyWord()
        {
            ApiUpdateKeyWord();
        }

        private void ApiUpdateKeyWord()
        {
            GetKeywordOperator getOperator = new GetKeywordOperator();
            getOperator.TokenItem = m_tokenItem;
            getOperator.CpcIdArray = m_cpcIdArray ?? new long[0];
            try
            {
                object result = getOperator.Working(null);
                m_bUpdateResult = result is bool && (bool)result;
            }
            catch (Exception e)
            {
                m_bUpdateResult = false;
                XmlConfigHelper.GetInstance().WriteLog(this.GetType().ToString(), e.ToString());
            }
            // The callers walk the array on failure as well, so it is never left null.
            m_cpcTypeArray = getOperator.CpcTypeArray ?? new CpcService.CpcType[0];
            m_failureCpcID = getOperator.FailureCpcID ?? new List<long>();
        }
    }
}
