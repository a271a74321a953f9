namespace TelteTor.Entity
{
    /// <summary>
    /// Where a rank is looked up: the local search page or the preview tool of a province, on a
    /// computer or a mobile device.
    /// </summary>
    public class AdliveInfo
    {
        public bool IsLocalMode { get; set; }
        public bool IsMobile { get; set; }
        public string Province { get; set; }
        public string ProvinceCode { get; set; }
        public string IP { get; set; }
    }
}
