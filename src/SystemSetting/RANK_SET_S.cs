using System.Windows.Forms;
using TelteTor.Common;
using TelteTor.Helper;

namespace TelteTor.SystemSetting
{
    #region 排名出价结构体
    struct RANK_SET_S
    {
        private int iRank;

        public int IRank
        {
            get { return iRank; }
            set { iRank = value; }
        }
        private string iLowestBid;

        public string ILowestBid
        {
            get { return iLowestBid; }
            set { iLowestBid = value; }
        }
        private string iHighestBid;

        public string IHighestBid
        {
            get { return iHighestBid; }
            set { iHighestBid = value; }
        }
        private int iAfterOver;

        public int IAfterOver
        {
            get { return iAfterOver; }
            set { iAfterOver = value; }
        }
        public RANK_SET_S(int _iRank, string _iHighestBid, int _iAfterOver, string _iLowestBid)
        {
            iRank = _iRank;
            iAfterOver = _iAfterOver;
            iLowestBid = _iLowestBid;
            iHighestBid = _iHighestBid;
        }
    }
    #endregion
}
