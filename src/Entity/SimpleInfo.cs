/*
 * Carries rank, word, task, price and neighbouring-info values as plain get/set properties with no
 * logic of their own; each property maps one-to-one onto a backing field, and nothing checks or
 * links the values.
 */
namespace TelteTor.Entity
{
    public class SimpleInfo
    {
        /// <summary>
        /// Numeric and bool fields start at their type defaults (0 and false) and string fields at
        /// null, except the fields given values in their declarations further down.
        /// </summary>
        private int _rank;
        private int _rowHandle;
        private long _wordId;
        private string _word;
        private string _rankInfo;
        private string _cite;
        private bool _IsSuccess;
        private int _taskId;
        private bool _isCurrent;
        private string _taskName;
        private bool _isViewRank;
        private string _betinTaskTime;
        /// <summary>
        /// The AdliveInfo reference starts as null, and the property hands it out as is, so callers
        /// share the same object.
        /// </summary>
        private AdliveInfo _adliveInfo;
        private int _curtaskkeyid;
        /// <summary>
        /// NextInfo and PreInfo start as empty strings, so they can be read and concatenated
        /// without a null check until something assigns null.
        /// </summary>
        public string NextInfo
        {
            get { return _nextInfo; }
            set { _nextInfo = value; }
        }
        public string PreInfo
        {
            get { return _preInfo; }
            set { _preInfo = value; }
        }
        public string BetinTaskTime
        {
            get { return _betinTaskTime; }
            set { _betinTaskTime = value; }
        }
        public bool IsViewRank
        {
            get { return _isViewRank; }
            set { _isViewRank = value; }
        }
        public string TaskName
        {
            get { return _taskName; }
            set { _taskName = value; }
        }
        /// <summary>
        /// Price starts at -1 rather than 0, so readers see -1 for an item whose price was never
        /// assigned.
        /// </summary>
        private double _price = -1;
        private string _preInfo = "";
        private string _nextInfo = "";
        public double Price
        {
            get { return _price; }
            set { _price = value; }
        }
        public AdliveInfo AdliveInfo
        {
            get { return _adliveInfo; }
            set { _adliveInfo = value; }
        }
        public bool IsCurrent
        {
            get { return _isCurrent; }
            set { _isCurrent = value; }
        }
        public int TaskId
        {
            get { return _taskId; }
            set { _taskId = value; }
        }
        public bool IsSuccess
        {
            get { return _IsSuccess; }
            set { _IsSuccess = value; }
        }
        public string Cite
        {
            get { return _cite; }
            set { _cite = value; }
        }
        public string RankInfo
        {
            get { return _rankInfo; }
            set { _rankInfo = value; }
        }
        public string Word
        {
            get { return _word; }
            set { _word = value; }
        }
        public long WordId
        {
            get { return _wordId; }
            set { _wordId = value; }
        }
        public int RowHandle
        {
            get { return _rowHandle; }
            set { _rowHandle = value; }
        }
        public int Rank
        {
            get { return _rank; }
            set { _rank = value; }
        }
        public int Curtaskkeyid
        {
            get { return _curtaskkeyid; }
            set { _curtaskkeyid = value; }
        }

    }
}
