namespace TelteTor.Entity
{
    /// <summary>
    /// One keyword row of the SG_Keywords table. CanShow -1 means any value when it is used as a
    /// filter.
    /// </summary>
    public class SG_Keywords
    {
        public long ID { get; set; }
        public long Group_ID { get; set; }
        public double AvePrice { get; set; }
        public int CanShow { get; set; }
        public int ConTimes { get; set; }
        public int Hits { get; set; }
        public int MatchMode { get; set; }
        public double Price { get; set; }
        public double Quality { get; set; }
        public int Status { get; set; }
        public double TotalConsum { get; set; }
        public string URL { get; set; }
        public string Words { get; set; }
        /// <summary>
        /// 状态文字（网页模式）
        /// </summary>
        public string StatusName { get; set; }
        /// <summary>
        /// 调价后的当前出价
        /// </summary>
        public double CurrentPrice { get; set; }
    }
}
