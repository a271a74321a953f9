/*
 * Holds one row of the SG_PLAN table in memory, with one get/set property per column. It has no
 * validation or logic, so any value is accepted. Property names match the column names in the
 * SG_PLAN create script.
 */
namespace TelteTor.Entity
{
    public class SG_PLAN
    {
        /// <summary>
        /// Declared as long to match the 64-bit INTEGER PRIMARY KEY column ID.
        /// </summary>
        private long _id;
        private string _name;
        private string _negativeWords;
        private string _exactNegativeWords;
        private string _schedule;
        /// <summary>
        /// Status and ShowProb are ints here, while the SG_PLAN script declares those columns
        /// VARCHAR. Hits is a double against an INTEGER column. Any code that moves rows between
        /// the table and this class must convert between these types.
        /// </summary>
        private int _status;
        /// <summary>
        /// Corresponds to the SMALLINT JoinUnion column, whose values fit within int.
        /// </summary>
        private int _joinUnion;
        private double _budget;
        private double _hits;
        private double _unionPrice;
        private int _showProb;
        /// <summary>
        /// Regions, Schedule, NegativeWords and ExactNegativeWords map to TEXT columns and are
        /// stored as single strings, with no splitting done here.
        /// </summary>
        private string _regions;

        public string Regions
        {
            get
            {
                return this._regions;
            }
            set
            {
                this._regions = value;
            }
        }

        public int ShowProb
        {
            get
            {
                return this._showProb;
            }
            set
            {
                this._showProb = value;
            }
        }

        public double UnionPrice
        {
            get
            {
                return this._unionPrice;
            }
            set
            {
                this._unionPrice = value;
            }
        }

        public string Schedule
        {
            get
            {
                return this._schedule;
            }
            set
            {
                this._schedule = value;
            }
        }

        public double Hits
        {
            get
            {
                return this._hits;
            }
            set
            {
                this._hits = value;
            }
        }

        public string ExactNegativeWords
        {
            get
            {
                return this._exactNegativeWords;
            }
            set
            {
                this._exactNegativeWords = value;
            }
        }

        /// <summary>
        /// This is the only auto-property. It maps to the MobilePriceRate DOUBLE column, which is
        /// the last column in the SG_PLAN script, and it defaults to 0 when unset.
        /// </summary>
        public double MobilePriceRate { get; set; }

        /// <summary>
        /// Budget and UnionPrice correspond to DOUBLE columns, so fractional amounts are kept as
        /// they are.
        /// </summary>
        public double Budget
        {
            get
            {
                return this._budget;
            }
            set
            {
                this._budget = value;
            }
        }

        public int JoinUnion
        {
            get
            {
                return this._joinUnion;
            }
            set
            {
                this._joinUnion = value;
            }
        }

        public int Status
        {
            get
            {
                return this._status;
            }
            set
            {
                this._status = value;
            }
        }

        public string NegativeWords
        {
            get
            {
                return this._negativeWords;
            }
            set
            {
                this._negativeWords = value;
            }
        }

        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }

        public long ID
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id = value;
            }
        }
    }
}
