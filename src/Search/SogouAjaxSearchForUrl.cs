using TelteTor.Helper;

namespace TelteTor.Search
{
    /// <summary>
    /// 网页模式（本地模式）查排名用的搜狗搜索；与 SogouSearchForUrl 是同一个请求。
    /// </summary>
    class SogouAjaxSearchForUrl : SogouSearchForUrl
    {
        public HttpResult SendRankHttpReq(SogouSearchUrlParam param)
        {
            return Search(param);
        }
    }
}
