namespace TelteTor.Business
{
    /// <summary>
    /// 关键词匹配方式（SG_Keywords.MatchMode）
    /// </summary>
    public enum MatchMode
    {
        ExactMatch = 0,
        BroadMatch = 1,
        PhraseMatch = 2
    }

    /// <summary>
    /// 修改关键词状态时用到的状态值（SG_Keywords.Status）
    /// </summary>
    public enum KeyWordStatus
    {
        StopSuccess = 32,
        Normal = 35
    }
}
