namespace TelteTor.Entity
{
    /// <summary>
    /// One account row of the SG_Account table; AccountType is the column Type.
    /// </summary>
    public class SG_ACCOUNT
    {
        public long AccountID { get; set; }
        public double Balance { get; set; }
        public double TotalCost { get; set; }
        public double TotalPay { get; set; }
        public double Budget { get; set; }
        public int AccountType { get; set; }
        public string Regions { get; set; }
        public string ExcludeIps { get; set; }
        public string Domains { get; set; }
        public string LoginName { get; set; }
        public string LoginPwd { get; set; }
        public string LoginCode { get; set; }
        public string LoginToken { get; set; }
        public int Quota { get; set; }
    }
}
