/*
 * Value-type bundle of per-entity ranking settings: separate rank settings for the left and right
 * sides and a float fault-tolerance value. Because it is a struct, assignment copies it, so edits
 * to a copy don't reach the stored original.
 */
namespace TelteTor.SystemSetting
{
    struct SingleEntityConfigs
    {
        #region Member vars
        RANK_SET_S sLeftRankSet;
        RANK_SET_S sRightRankSet;
        float fFaultTolerant;
        #endregion
        #region Pro
        internal RANK_SET_S SLeftRankSet
        {
            get { return sLeftRankSet; }
            set { sLeftRankSet = value; }
        }
        internal RANK_SET_S SRightRankSet
        {
            get { return sRightRankSet; }
            set { sRightRankSet = value; }
        }
        internal float FFaultTolerant
        {
            get { return fFaultTolerant; }
            set { fFaultTolerant = value; }
        }
        #endregion
    }
}
