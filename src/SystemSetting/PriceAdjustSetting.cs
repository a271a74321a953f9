/*
 * Holds the settings of one price-adjustment task as plain properties, with defaults given in the
 * field initializers, so a new instance already has usable values. Other code reads and writes
 * these values directly, and Clone gives a separate copy that can be changed without affecting the
 * instance it came from.
 */
namespace TelteTor.SystemSetting
{
    /// <summary>
    /// 调价设置
    /// </summary>
    public class PriceAdjustSetting
    {
        #region 定义变量

        /// <summary>
        /// Speed starts at 0, and every bool except IsLocal starts false.
        /// </summary>
        private int _speed;
        private bool _check;
        /// <summary>
        /// These settings are stored as text rather than enums, so any code comparing them must
        /// match the exact strings; the defaults read current region, computer and disabled.
        /// </summary>
        private string _region="当前地域";
        private bool _skipSetting;
        private bool _useFloorPrice;
        private string _promotion="计算机";
        private bool _cacheException;
        /// <summary>
        /// The only flag that starts true.
        /// </summary>
        private bool _isLocal=true;
        private bool _isRight;
        private string _skipRankSetting="禁用";
        /// <summary>
        /// InflatedValue and FloorPrice both start at 0.5.
        /// </summary>
        private float _inflatedValue=0.5f;
        private float _floorPrice=0.5f;
        /// <summary>
        /// Left and right settings come in matching sets of rank, highest bid and IAfterOver; both
        /// ranks start at 1 and both IAfterOver values at 0.
        /// </summary>
        private int iRank_L=1;
        /// <summary>
        /// Highest bids are kept as strings, so callers must parse them before use; the left
        /// default is 15.0 and the right is 10.0.
        /// </summary>
        private string iHighestBid_L="15.0";
        private int iAfterOver_L;
        private int iRank_R=1;
        private string iHighestBid_R="10.0";
        private int iAfterOver_R;
        /// <summary>
        /// TaskIndex and TaskName stay null until set, unlike the other strings, which all have
        /// defaults.
        /// </summary>
        private string _TaskIndex;
        private string _TaskName;
        /// <summary>
        /// Search matching defaults to the fuzzy-match text, with an empty search value.
        /// </summary>
        private string _searchType="模糊匹配";
        private string _searchValue="";
        #endregion

        #region getter/setter
        /// <summary>
        /// 是否本地采集
        /// </summary>
        public bool IsLocal
        {
            get { return _isLocal; }
            set { _isLocal = value; }
        }

        /// <summary>
        ///促销期
        /// </summary>
        public string Promotion
        {
            get { return _promotion; }
            set { _promotion = value; }
        }

        /// <summary>
        /// 价格体系设置开关
        /// </summary>
        public bool Check
        {
            get { return _check; }
            set { _check = value; }
        }

        /// <summary>
        /// 速度
        /// </summary>
        public int Speed
        {
            get { return _speed; }
            set { _speed = value; }
        }

        /// <summary>
        /// 地域
        /// </summary>
        public string Region
        {
            get { return _region; }
            set { _region = value; }
        }

        public bool IsRight
        {
            get { return _isRight; }
            set { _isRight = value; }
        }

        public bool CacheException
        {
            get { return _cacheException; }
            set { _cacheException = value; }
        }

        /// <summary>
        /// 底价
        /// </summary>
        public float FloorPrice
        {
            get { return _floorPrice; }
            set { _floorPrice = value; }
        }

        /// <summary>
        /// 启用底价
        /// </summary>
        public bool UseFloorPrice
        {
            get { return _useFloorPrice; }
            set { _useFloorPrice = value; }
        }

        /// <summary>
        /// 降价比
        /// </summary>
        public float InflatedValue { get { return _inflatedValue; } set { _inflatedValue = value; } }

        /// <summary>
        /// 是否跳过左右7位排名
        /// </summary>
        public bool SkipSetting
        {
            get { return _skipSetting; }
            set { _skipSetting = value; }
        }
        /// <summary>
        /// 跳过排名操作
        /// </summary>
        public string SkipRankSetting { get { return _skipRankSetting; } set { _skipRankSetting = value; } }
        /// <summary>
        /// 左名
        /// </summary>
        public int IRank_L { get { return iRank_L; } set { iRank_L = value; } }
        /// <summary>
        /// 左价
        /// </summary>
        public string IHighestBid_L { get { return iHighestBid_L; } set { iHighestBid_L = value; } }
        /// <summary>
        /// 左依
        /// </summary>
        public int IAfterOver_L { get { return iAfterOver_L; } set { iAfterOver_L = value; } }
        /// <summary>
        /// 右名
        /// </summary>
        public int IRank_R { get { return iRank_R; } set { iRank_R = value; } }
        /// <summary>
        /// 右价
        /// </summary>
        public string IHighestBid_R { get { return iHighestBid_R; } set { iHighestBid_R = value; } }
        /// <summary>
        /// 右依
        /// </summary>
        public int IAfterOver_R { get { return iAfterOver_R; } set { iAfterOver_R = value; } }
        /// <summary>
        /// 任务号
        /// </summary>
        public string TaskIndex { get { return _TaskIndex; } set { _TaskIndex = value; } }
        /// <summary>
        /// 任务名称
        /// </summary>
        public string TaskName { get { return _TaskName; } set { _TaskName = value; } }
        /// <summary>
        /// 搜索方式
        /// </summary>
        public string SearchType { get { return _searchType; } set { _searchType = value; } }
        /// <summary>
        /// 搜索值
        /// </summary>
        public string SearchValue { get { return _searchValue; } set { _searchValue = value; } }
        #endregion

        /// <summary>
        /// 逐个关键词使用的副本：调价时按关键词改写 IsRight，不影响同任务的其他关键词
        /// </summary>
        public PriceAdjustSetting Clone()
        {
            // MemberwiseClone copies each field, and all of them are ints, bools, floats or
            // immutable strings. Setting a property on the copy therefore never changes the
            // original, and the reverse also holds.
            return (PriceAdjustSetting)MemberwiseClone();
        }
    }
}
