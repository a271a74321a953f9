/*
 * Declares three data-holding classes with no behaviour of their own. SG_MYFILE keeps its values
 * in private fields exposed through get/set properties. JsonPlan groups a string flag with lists
 * of messages, plan records and Ajaxpc items. Its data list holds PlanDataInfo objects, each
 * carrying one plan's values. Nothing here validates, converts or computes a value.
 */
using System;
using System.Collections.Generic;

namespace TelteTor.Entity
{
    /// <summary>
    /// Each property reads and writes one private field directly, with no checks; until set, the
    /// strings are null, Price is 0.0 and Layout is 0.
    /// </summary>
    public class SG_MYFILE
    {
         private string _words;
         /// <summary>
         /// The ID fields are strings rather than numbers, so whatever text a caller assigns is
         /// kept and compared as text.
         /// </summary>
         private string _wordsID;
         /// <summary>
         /// Price is a double, so a decimal amount such as 0.1 is stored as the nearest binary
         /// value and any rounding is left to callers.
         /// </summary>
         private double _price;
         private string _groupsID;
         private string _plans;
         private string _status;
         private string _groups;
         private string _plansID;
         private int _layout;
        public int Layout 
        { 
            get { return _layout; } 
            set { _layout = value; } 
        }
        public string Words
        {
            get { return _words; }
            set { _words = value; }
        }

        public double Price
        {
            get { return _price; }
            set { _price = value; }
        }

        public string WordsID
        {
            get { return _wordsID; }
            set { _wordsID = value; }
        }

        public string GroupsID
        {
            get { return _groupsID; }
            set { _groupsID = value; }
        }

        public string Plans
        {
            get { return _plans; }
            set { _plans = value; }
        }

        public string PlansID
        {
            get { return _plansID; }
            set { _plansID = value; }
        }

        public string Groups
        {
            get { return _groups; }
            set { _groups = value; }
        }

        public string Status
        {
            get { return _status; }
            set { _status = value; }
        }
    }
    /// <summary>
    /// The flag is a string rather than a bool, so success is whatever text was assigned; all three
    /// lists stay null until assigned.
    /// </summary>
    [Serializable]
    public class JsonPlan
    {
        /// <summary>
        /// 是否成功
        /// </summary>
        public string flag { get; set; }
        /// <summary>
        /// 消息
        /// </summary>
        public List<MsgInfo> msg { get; set; }
        /// <summary>
        /// 数据
        /// </summary>
        public List<PlanDataInfo> data { get; set; }

        /// <summary>
        /// Like msg and data, ajaxpc is null on a new instance, so code that iterates it needs a
        /// null check first.
        /// </summary>
        public List<Ajaxpc> ajaxpc { get; set; }
    }
    [Serializable]
    public class PlanDataInfo
    {
        /// <summary>
        /// Every property of PlanDataInfo is typed object, so a number, string or nested value is
        /// stored as given; reading code must cast or convert it, and a wrong cast throws
        /// InvalidCastException at run time.
        /// </summary>
        public object accountId
        {
            get;
            set;
        }
        public object adjustedNum
        {
            get;
            set;
        }

        public object budget
        {
            get;
            set;
        }

        public object budgetAdjustNum
        {
            get;
            set;
        }

        public object budgetShortLostClick
        {
            get;
            set;
        }

        public object budgetShortLostPv
        {
            get;
            set;
        }

        public object budgetShortOverClickDaysCount
        {
            get;
            set;
        }
        public object budgetShortOverClickTime
        {
            get;
            set;
        }

        public object cpcPlanId
        {
            get;
            set;
        }

        public object isBudgetShort
        {
            get;
            set;
        }

        public object isPause
        {
            get;
            set;
        }

        public object planName
        {
            get;
            set;
        }

        public object remainadjusttime
        {
            get;
            set;
        }

        public object saurl
        {
            get;
            set;
        }

        public object showbudget
        {
            get;
            set;
        }

        public object status
        {
            get;
            set;
        }

        public object avgclick
        {
            get;
            set;
        }

        public object breastTheTapeType
        {
            get;
            set;
        }

        public object click
        {
            get;
            set;
        }

        public object denykeynum
        {
            get;
            set;
        }

        public object isTimelyPost
        {
            get;
            set;
        }

        public object isunionshow
        {
            get;
            set;
        }

        public object isuseaccountregion
        {
            get;
            set;
        }

        public object mobilePriceRate
        {
            get;
            set;
        }

        public object pv
        {
            get;
            set;
        }

        public object region
        {
            get;
            set;
        }

        public object showPlantime
        {
            get;
            set;
        }

        public object showavgclick
        {
            get;
            set;
        }

        public object showavgprice
        {
            get;
            set;
        }

        /// <summary>
        /// Several values come in pairs, such as click and showclick or pv and showpv; the class
        /// stores each one independently and never derives one from the other.
        /// </summary>
        public object showclick
        {
            get;
            set;
        }

        public object showctr
        {
            get;
            set;
        }

        public object showisunionshow
        {
            get;
            set;
        }

        public object showpv
        {
            get;
            set;
        }

        public object showregion
        {
            get;
            set;
        }

        public object showspend
        {
            get;
            set;
        }

        public object showtrans
        {
            get;
            set;
        }

        public object spend
        {
            get;
            set;
        }

        public object trans
        {
            get;
            set;
        }

    }
}
