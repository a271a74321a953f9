/*
 * Holds the request URL templates, the step and target enums, and fixed strings shared across the
 * program. Placeholders in braces are filled in by callers. Several templates also carry a fixed
 * t=1 ahead of their placeholder t.
 */
using System.Data.SQLite;
using TelteTor.Entity;

namespace TelteTor.Common
{
    /// <summary>
    /// The const members are compiled into each caller. TELTETOR_VERSION is a static field and can
    /// be changed at runtime.
    /// </summary>
    public static class CommonString
    {
        #region 获取关键词数量
        /**
         * 【点击量-意向词优化】-获取关键词数量
         * 【关键词排名-关键词优化】异步加载-获取关键词数量
         **/
        public const string URL_KEYWORD_COUNT = "http://xuri.p4p.sogou.com/manage/getcountofkey.action?t=1&t={0}";
        #endregion

        #region 获取计划数量
        /// <summary>
        /// {0} is the t value; the template has no paging.
        /// </summary>
        public const string URL_PLAN_COUNT = "http://xuri.p4p.sogou.com/manage/getcountofplan.action?t=1&t={0}";
        #endregion

        #region 获取推广组数量
        public const string URL_GROUP_COUNT = "http://xuri.p4p.sogou.com/manage/getcountofgroup.action?t=1";
        #endregion

        #region 获取关键词列表
        /**
         * 【关键词排名-关键词】关键词列表
         **/
        public const string URL_KEYWORD_LIST = "http://xuri.p4p.sogou.com/manage/showkeylist.action?t={0}&pageSize=500&pageNo={1}";
        #endregion

        #region 获取计划列表
        /// <summary>
        /// Pages of 20 rows with {1} as the page number, where the keyword list uses 500.
        /// </summary>
        public const string URL_PLAN_LIST = "http://xuri.p4p.sogou.com/manage/showplanlist.action?t=1&t={0}&pageSize=20&pageNo={1}";
        #endregion

        #region 获取推广组列表
        public const string URL_GROUP_LIST = "http://xuri.p4p.sogou.com/manage/showgrouplist.action?t=1";
        /// <summary>
        /// Paged form of URL_GROUP_LIST: {0} is t and {1} the page number.
        /// </summary>
        public const string URL_GROUP_LIST1 = "http://xuri.p4p.sogou.com/manage/showgrouplist.action?t=1&t={0}&pageSize=20&pageNo={1}";
        #endregion

        #region 获取用户信息
        public const string URL_UserInfo_Accountid = "http://xuri.p4p.sogou.com/accountindex/initAccIndexPage.action?t={0}";
        public const string URL_UserInfo_List = "http://xuri.p4p.sogou.com/index/p4pAccountManage.action?http_request_head_menu_param=12";
        #endregion

        #region 关键词出价

        /// <summary>
        /// Arguments in order: t, the new max price, and the keyword ID list.
        /// </summary>
        public const string URL_KEYWORD_UPDATE_PRICE = "http://xuri.p4p.sogou.com/manage/modikeyprice.action?t=1&t={0}&cpcDto.isUseGprPrice=0&cpcDto.maxPrice={1}&keyIdArr={2}";

        /// <summary>
        /// 批量更新关键词出价
        /// </summary>
        public const string URL_KEYWORD_BATCH_UPDATE_PRICE = @"http://xuri.p4p.sogou.com/fstclz/updateFailKey.action?t={0}";
        #endregion

        #region 关键词搜索
        /// <summary>
        /// {1} is the search text; the status, match type and time filters are fixed.
        /// </summary>
        public const string URL_GET_KEYWORD_BYKEY = @"http://xuri.p4p.sogou.com/manage/showkeylist.action?t=1&t={0}&keyStatus=-1&keyMatchType=1&timeType=0&keySearchInfo={1}";

        public const string URL_GET_MOBILEPRICERATE = @"http://xuri.p4p.sogou.com/manage/showplanconfiglist.action?t=1&t={0}&planMatchType=1&planStatus=-1&planSearchInfo={1}";

        #endregion

        #region 获取定制模式左侧右侧豆腐块排名
        /// <summary>
        /// {0} is a path segment naming the action, {1} the key and {2} the province; city is
        /// always null.
        /// </summary>
        public const string URL_ADLIVE = @"http://xuri.p4p.sogou.com/tool/adlive/{0}.action?adKey={1}&page=1&province={2}&city=null";

        #endregion

        /// <summary>
        /// Numbered 0 to 6 in declaration order, so INIT is 0 and FINISHED is 6.
        /// </summary>
        public enum STEP
        {
            INIT,
            UPDATE_KEY_WORD,
            CHECK_RANK,
            SKIP_RANK,
            UPDATE_PRICE,
            ADJUST_PRICE,  
            FINISHED
        };

        /// <summary>
        /// Numbered 0 to 2 in declaration order.
        /// </summary>
        public enum TARGET
        {
            CHECK_RANK,
            ADJUST_PRICE,
            RECHECK_RANK
        };

        public static string TELTETOR_VERSION = "9.1.915";
        public const string URL_SOGOU_HOST = "";
        public const string SOGOU_CHEN_XING_URL = @"http://xuri.p4p.sogou.com/index/toChenxingUrl.action";

        /// <summary>
        /// Host name only, without a scheme.
        /// </summary>
        public const string URL_P4P_HOST = "xuri.p4p.sogou.com";

        /// <summary>
        /// Fixed text that callers can compare a response against.
        /// </summary>
        public const string SUCCESS_STRING = "success";
    }
}
