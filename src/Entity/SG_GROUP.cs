namespace TelteTor.Entity
{
    /// <summary>
    /// One group row of the SG_GROUP table. Status is kept as text ("21" 正常, "22" 暂停,
    /// "23" 计划暂停), and an empty Status means any status when it is used as a filter.
    /// </summary>
    public class SG_GROUP
    {
        public long ID { get; set; }
        public long Plan_ID { get; set; }
        public string Name { get; set; }
        public string Status { get; set; }
        public double Price { get; set; }
        public double UnionPrice { get; set; }
        public double HitPrice { get; set; }
        public double Hits { get; set; }
    }
}
