/*
 * Declares small enums and two sequentially laid-out structs whose strings marshal as LPStr, so
 * field order and types define the native layout.
 */
using System.Runtime.InteropServices;


namespace TelteTor.Core
{
    public enum Pvs
    {
        EQ = 0,
        LO = 1,
        HI = 2
    };

    public enum Layout
    {
        TOP = 0,
        LEFT = 1,
        RIGHT = 2,
        NONE = 3,
        /// <summary>
        /// The ad was not found on the page read this round.
        /// </summary>
        RETRY = 4
    };

    [StructLayout(LayoutKind.Sequential)]
    public struct Rank_Set_S
    {
        public int iRank;
        [MarshalAs(UnmanagedType.LPStr)]
        public string iLowestBid;
        [MarshalAs(UnmanagedType.LPStr)]
        public string iHighestBid;
        public int iAfterOver;
    };

	[StructLayout(LayoutKind.Sequential)] 	
	public struct Single_Entity_Config_S
    {
        /// <summary>
        /// The three rank sets are embedded by value in left, right, top order, which differs from
        /// the Layout enum's order.
        /// </summary>
        public Rank_Set_S sLeftRankSet;
        public Rank_Set_S sRightRankSet;
        public Rank_Set_S sTopRankSet;
        public float fFaultTolerant;
    }
}
