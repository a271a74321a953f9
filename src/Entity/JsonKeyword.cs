using System;
using System.Collections.Generic;

namespace TelteTor.Entity
{
    [Serializable]
    public class JsonKeyword
    {
        public string flag { get; set; }

        public List<MsgInfo> msg { get; set; }

        public List<DataInfo> data { get; set; }

        public List<Ajaxpc> ajaxpc { set; get; }
    }

    [Serializable]
    public class JsonKeyCount
    {
        public string flag { get; set; }
        
        public List<MsgInfo> msg { get; set; }

        public List<int> data { get; set; }
    }

    [Serializable]
    public class Ajaxpc
    {
        public string method { get; set; }

        public int pageNo { get; set; }

        public int pageSize { get; set; }

        public int recordCount { get; set; }

        public string url { get; set; }

        public List<string> param { get; set; }
    }

    [Serializable]
    public class DataInfo
    {
        public long accountid { get; set; }

        public float baseprice { get; set; }

        public float basepriceForOld { get; set; }

        public int businessCoreKeyType { get; set; }

        public int checkStatus { get; set; }

        public int clickall { get; set; }

        public int clickday { get; set; }

        public long cpcPlanId { get; set; }

        public long cpcgrpid { get; set; }

        public long cpcid { get; set; }

        public string denykey { get; set; }

        public float fstClzFailKeyPrice { get; set; }

        public int fstClzKeyStatus { get; set; }

        public goldenSeizeStatus goldenSeizeStatus { get; set; }

        public string grpname { get; set; }

        public bool isDeleting { get; set; }

        public int isUseGprPrice { get; set; }

        public int isdenykey { get; set; }

        public int ismonitored { get; set; }

        public int isonline { get; set; }

        public int ispause { get; set; }

        public string key { get; set; }

        public string keyurl { get; set; }

        public int matchType { get; set; }

        public float maxPrice { get; set; }

        public string mobileKeyUrl { get; set; }

        public string mobileUrl { get; set; }

        public int mobileUrlCheckStatus { get; set; }

        public int offlinereasoncode { get; set; }

        public int oldkeyStatus { get; set; }

        public int partnercheckstatus { get; set; }

        public string partnerrefusereason { get; set; }

        public string planname { get; set; }
        public int qualityDegree { set; get; }
        public string refusereason { get; set; }

        public string saurl { get; set; }

        public int searchinvalid { get; set; }

        public int showMobileType { get; set; }

        public string showMobileUrlReason { get; set; }

        public string showmatch { get; set; }

        public string showofflinereason { get; set; }

        public string showonlinestatus { get; set; }

        public string showpartnerstatus { get; set; }

        public string showprice { get; set; }

        public string showstatus { get; set; }

        public string showstatusreason { get; set; }

        public string showurlstatus { get; set; }

        public string showurlstatusreason { get; set; }

        public string starType { get; set; }

        public string url { get; set; }

        public string urlrefusereason { get; set; }

        public int urlstatus { get; set; }

        public float capPrice { set; get; }
        #region 报表
        public int click { get; set; }
        public bool mobileLowQuality { get; set; }
        public float pv { get; set; }
        public int qualityType { get; set; }
        public string showavgprice { get; set; }
        public string showclick { get; set; }
        public string showctr { get; set; }
        public string showpv { get; set; }
        public string showspend { get; set; }
        public string showtrans { get; set; }
        public double spend { get; set; }
        public int trans { get; set; }
        #endregion
    }

    [Serializable]
    public class MsgInfo
    {
        public string msg { get; set; }
    }

    [Serializable]

    public class goldenSeizeStatus
    {
        public int status { get; set; }
        public string updateTime { set; get; }
    }
}
