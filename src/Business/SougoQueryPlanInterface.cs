using System;
using System.Collections.Generic;
using System.Linq;

using TelteTor.DataAccess;
using TelteTor.Entity;
using TelteTor.Helper;

namespace TelteTor.Business
{
    /// <summary>
    /// Loads the campaigns (plans) of the account and saves them into SG_PLAN; the twin of
    /// SogouQueryGroupInterface for plans.
    /// </summary>
    class SougoQueryPlanInterface : AbstractSogouQueryInterface
    {
        public delegate void ReadSocketVisory(object messageType);

        public event ReadSocketVisory OnReadVisory;

        public event ReadSocketVisory OnReadVisoryIsEnd;

        /// <summary>
        /// A null or empty list means every campaign is synced.
        /// </summary>
        public List<string> SPlanIDList;

        /// <summary>
        /// 推广计划获取调用接口
        /// </summary>
        public override object SogouQueryInterface(object obj)
        {
            using (CpcPlanService.CpcPlanServiceClient client = new CpcPlanService.CpcPlanServiceClient())
            {
                CpcPlanService.AuthHeader header = new CpcPlanService.AuthHeader()
                {
                    username = TokenItem.LoginName,
                    password = TokenItem.LoginPwd,
                    token = TokenItem.LoginToten
                };
                CpcPlanService.CpcPlanType[] planTypes = null;
                CpcPlanService.ResHeader resHeader;
                if (SPlanIDList == null || SPlanIDList.Count == 0)
                {
                    resHeader = client.getAllCpcPlan(header, out planTypes);
                }
                else
                {
                    resHeader = client.getCpcPlanByCpcPlanId(header, SPlanIDList.Select(long.Parse).ToArray(), out planTypes);
                }
                DBHelper.UpdateAccountQuota(resHeader.rquota, TokenItem.LoginName);
                if (resHeader.desc != SUCCESS_STRING)
                {
                    if (OnReadVisory != null)
                    {
                        OnReadVisory("同步推广计划数据失败！");
                    }
                    return false;
                }
                SavePlan(planTypes);
                if (OnReadVisory != null)
                {
                    OnReadVisory("同步推广计划数据成功！");
                }
                return true;
            }
        }

        /// <summary>
        /// 推广计划获取完成调用接口
        /// </summary>
        public override void SogouQueryFinishInterface(SmartThreadPool.IWorkItemResult wir)
        {
            if (wir.Exception != null)
            {
                LogHelper.Write("Exception", wir.Exception.ToString());
                if (OnReadVisory != null)
                {
                    OnReadVisory("同步推广计划数据失败！");
                }
            }
            if (OnReadVisoryIsEnd != null)
            {
                OnReadVisoryIsEnd("Plan");
            }
        }

        private void SavePlan(CpcPlanService.CpcPlanType[] planTypes)
        {
            List<SG_PLAN> plans = new List<SG_PLAN>();
            foreach (CpcPlanService.CpcPlanType planType in planTypes ?? new CpcPlanService.CpcPlanType[0])
            {
                SG_PLAN plan = new SG_PLAN();
                plan.ID = planType.cpcPlanId;
                plan.Name = planType.cpcPlanName;
                plan.Budget = planType.budget;
                plan.Regions = Join(planType.regions);
                plan.NegativeWords = Join(planType.negativeWords);
                plan.ExactNegativeWords = Join(planType.exactNegativeWords);
                plan.Schedule = Join(planType.schedule == null ? null : planType.schedule.Select(s => s.weekDay + ":" + s.startHour + "-" + s.endHour));
                plan.ShowProb = planType.showProb;
                plan.JoinUnion = planType.joinUnion ? 1 : 0;
                plan.UnionPrice = planType.unionPrice;
                plan.MobilePriceRate = planType.mobilePriceRate;
                plan.Status = planType.status;
                plans.Add(plan);
            }
            DBHelper.NewPlan(CommonHelper.GetDefaultConnString(), plans);
        }

        private static string Join<T>(IEnumerable<T> values)
        {
            return values == null ? "" : string.Join(",", values);
        }
    }
}
