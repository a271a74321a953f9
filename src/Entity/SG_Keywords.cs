using System;
using System.Text;
using TelteTor.Core;
using TelteTor.SystemSetting;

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

        #region 显示文字（由库中的值得出）

        /// <summary>
        /// 是否展现：1 展现，0、2、3 否（与 DBHelper 中 CanShowName 的对应相同）
        /// </summary>
        public string CanShowName
        {
            get
            {
                switch (CanShow)
                {
                    case 1: return "展现";
                    case 0:
                    case 2:
                    case 3: return "否";
                    default: return "";
                }
            }
        }

        /// <summary>
        /// 匹配模式：1 广泛，2 词组，0 精确（与 DBHelper 中 MatchModeName 的对应相同）
        /// </summary>
        public string MatchModeName
        {
            get
            {
                switch (MatchMode)
                {
                    case 1: return "广泛";
                    case 2: return "词组";
                    case 0: return "精确";
                    default: return "";
                }
            }
        }

        /// <summary>
        /// 质量度图片（CommonHelper.GetMap）
        /// </summary>
        public System.Drawing.Image QualityBitmap
        {
            get { return TelteTor.Helper.CommonHelper.GetMap((int)Quality); }
        }

        #endregion

        #region 调价运行时信息（不入库）

        private double _originalPrice = -1;
        private StringBuilder _sbLeftInfo = new StringBuilder();
        private StringBuilder _sbRightInfo = new StringBuilder();

        /// <summary>
        /// 调价前的出价；-1 表示尚未取得
        /// </summary>
        public double OriginalPrice { get { return _originalPrice; } set { _originalPrice = value; } }
        public float MobileRate { get; set; }
        public string PlanName { get; set; }
        /// <summary>
        /// 账户推广网址，多个以逗号分隔
        /// </summary>
        public string Cite { get; set; }
        /// <summary>
        /// 任务表：SG_MyFile 或 SG_MyFile_{任务号}
        /// </summary>
        public string SgTable { get; set; }
        public string TaskName { get; set; }
        public string TaskId { get; set; }
        public string BeginTaskTime { get; set; }
        public int Curtaskkeyid { get; set; }
        public int RowHandle { get; set; }
        /// <summary>
        /// 目标：0 查排名，1 调价，2 调价后复查排名（CommonString.TARGET）
        /// </summary>
        public int Target { get; set; }
        /// <summary>
        /// 所处步骤（CommonString.STEP）
        /// </summary>
        public int Step { get; set; }
        /// <summary>
        /// 排名文字，如"左侧排名第3"、"没有排名"
        /// </summary>
        public string RankInfo { get; set; }
        /// <summary>
        /// 本轮读到的排名（所在侧的名次），-1 为没有排名
        /// </summary>
        public int Ranking { get; set; }
        /// <summary>
        /// 网页模式每轮读到的排名，-1 为没有排名
        /// </summary>
        public int LoopRank { get; set; }
        /// <summary>
        /// 调价结束时的排名
        /// </summary>
        public int CurrentRanking { get; set; }
        public string PreInfo { get; set; }
        public string NextInfo { get; set; }
        public string PreRankingInfo { get; set; }
        public string NextRankingInfo { get; set; }
        public int GetRankTimes { get; set; }
        /// <summary>
        /// 更新关键词失败的次数
        /// </summary>
        public int UpdateNumber { get; set; }
        /// <summary>
        /// 读取排名失败的次数
        /// </summary>
        public int RankFailedNumber { get; set; }
        /// <summary>
        /// 调价目标所在侧：0 左侧，1 右侧
        /// </summary>
        public int Layout { get; set; }
        /// <summary>
        /// 最近一次调用 API 后的剩余配额
        /// </summary>
        public int Quato { get; set; }
        public bool IsCurrent { get; set; }
        public bool Lock { get; set; }
        public bool IsDone { get; set; }
        public bool HasRun { get; set; }
        public DateTime Timestamp { get; set; }
        public PriceAdjustSetting AdjustSetting { get; set; }
        public AdliveInfo AdliveInfo { get; set; }
        /// <summary>
        /// 该关键词的竞价引擎及其解析器句柄
        /// </summary>
        public ESA EsaCore { get; set; }
        public IntPtr Ptr { get; set; }
        /// <summary>
        /// 最近一次读到的左侧、右侧推广网址链，以"|*|*|*|"分隔
        /// </summary>
        public StringBuilder SbLeftInfo { get { return _sbLeftInfo; } set { _sbLeftInfo = value; } }
        public StringBuilder SbRightInfo { get { return _sbRightInfo; } set { _sbRightInfo = value; } }

        #endregion
    }
}
