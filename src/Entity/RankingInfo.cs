namespace TelteTor.Entity
{
    /// <summary>
    /// One ad read from a result page: its cite (the shown site address), its rank on its side
    /// (1-based) and the side.
    /// </summary>
    public class RankingInfo
    {
        public string Cite { get; set; }
        public int Ranking { get; set; }
        /// <summary>
        /// 是否右侧推广（移动页面为 false）
        /// </summary>
        public bool IsRight { get; set; }
    }
}
