using System;
using System.Text;
using TelteTor.Core;
using Xunit;

namespace TelteTor.Tests
{
    /// <summary>
    /// The bidding engine's rules, driven as SogouRankingInterface drives it: one AddChain per rank
    /// read, the next bid while IsParserContinue, then GetFinallyChain. The result page is simulated:
    /// the other advertisers bid 5.0, 3.2, 2.5 | 1.8, 1.2, 0.9 | 0.6; three ads stand on the left,
    /// three on the right, and an equal bid stays behind.
    /// </summary>
    public class BiddingRulesTests
    {
        private static readonly double[] Others = { 5.0, 3.2, 2.5, 1.8, 1.2, 0.9, 0.6 };

        private class Outcome
        {
            public float Bid;
            public Layout Side;
            public int Rank;
            public double HighestTried;
            public double LowestTried;
        }

        private static void Page(double bid, out Layout side, out int rank)
        {
            int place = 1;
            foreach (double other in Others)
            {
                if (other >= bid) { place++; }
            }
            if (place <= 3) { side = Layout.LEFT; rank = place; }
            else if (place <= 6) { side = Layout.RIGHT; rank = place - 3; }
            else { side = Layout.RETRY; rank = -1; }
        }

        /// <summary>
        /// Left target as the program sets it when IsRight is off; the right side asks for
        /// rightRank under 10.0.
        /// </summary>
        private static Outcome Run(double startBid, int leftRank, float ceiling, int afterOver, float floor, float tolerance, int rightRank = 1)
        {
            Rank_Set_S left = new Rank_Set_S { iRank = leftRank, iHighestBid = ceiling.ToString(), iLowestBid = floor.ToString(), iAfterOver = afterOver };
            Rank_Set_S right = new Rank_Set_S { iRank = rightRank, iHighestBid = "10", iLowestBid = floor.ToString(), iAfterOver = 0 };
            Single_Entity_Config_S config = new Single_Entity_Config_S { sLeftRankSet = left, sRightRankSet = right, sTopRankSet = left, fFaultTolerant = tolerance };

            ESA esa = new ESA();
            IntPtr parser = esa.GetTblParser();
            esa.SetConfig(parser, ref config);
            esa.SetSperSp(parser, () => floor);
            esa.SetIsBelowSp(parser, () => false);
            esa.SetSperInit(parser, () => true);

            Outcome outcome = new Outcome { HighestTried = startBid, LowestTried = startBid };
            double bid = startBid;
            for (int round = 0; round < ESA.MAX_ROUNDS + 1; round++)
            {
                Layout side;
                int rank;
                Page(bid, out side, out rank);
                IntPtr data = esa.GetPosi(side, rank, side);
                esa.AddChain((float)bid, data, data, "", 0, "", 0, "", 0);
                if (!esa.IsParserContinue())
                {
                    break;
                }
                bid = Math.Round(esa.GetNxtBid(parser), 2);
                outcome.HighestTried = Math.Max(outcome.HighestTried, bid);
                outcome.LowestTried = Math.Min(outcome.LowestTried, bid);
            }
            Assert.False(esa.IsParserContinue());

            IntPtr final = esa.GetPosi();
            IntPtr goal = esa.GetPosi();
            esa.GetFinallyChain(parser, out outcome.Bid, final, goal, new StringBuilder(), new StringBuilder(), new StringBuilder());
            outcome.Side = esa.GetPosiVType(final);
            outcome.Rank = esa.GetPosiV(final);
            return outcome;
        }

        [Fact]
        public void ReachedTargetSettlesAtTheLowestBidWithinTheTolerance()
        {
            // Left rank 2 needs more than 3.2; from 8.0 the bid comes down to within 0.5 of it.
            Outcome o = Run(8.0, 2, 15f, 0, 0.5f, 0.5f);
            Assert.Equal(Layout.LEFT, o.Side);
            Assert.Equal(2, o.Rank);
            Assert.InRange(o.Bid, 3.21f, 3.71f);
        }

        [Fact]
        public void TargetOutOfReachUnderTheLimitSetsTheLimitWhenSoRuled()
        {
            // Left rank 1 needs more than 5.0; the limit is 4.0 and the rule is 设为最高限价.
            Outcome o = Run(1.0, 1, 4f, 1, 0.5f, 0.5f);
            Assert.Equal(4.0f, o.Bid, 2);
            Assert.Equal(Layout.LEFT, o.Side);
            Assert.Equal(2, o.Rank);
            Assert.True(o.HighestTried <= 4.0);
        }

        [Fact]
        public void BidStopsAtTheStartPriceWhenThatReachesTheTarget()
        {
            // With the left ignored (忽略) the goal is right rank 3, which any bid above 0.9 gives;
            // the bid comes down from 3.0 to the start price 1.0 and no lower.
            Outcome o = Run(3.0, 0, 15f, 0, 1.0f, 0.1f, 3);
            Assert.Equal(1.0f, o.Bid, 2);
            Assert.Equal(Layout.RIGHT, o.Side);
            Assert.Equal(3, o.Rank);
            Assert.True(o.LowestTried >= 1.0);
        }

        [Fact]
        public void BidAboveTheLimitIsBroughtDownToTheLimit()
        {
            // 6.0 gives left rank 1 but is over the 5.5 limit; 5.5 still gives it.
            Outcome o = Run(6.0, 1, 5.5f, 1, 0.5f, 0.5f);
            Assert.Equal(5.5f, o.Bid, 2);
            Assert.Equal(1, o.Rank);
        }

        [Fact]
        public void AfterExceedingTheBestRankWithinTheLimitIsKeptAtItsLowestBid()
        {
            // Left rank 1 is out of reach under 4.0 (设为限价内最优排名): 4.0 gives left rank 2, which
            // any bid above 3.2 keeps.
            Outcome o = Run(1.0, 1, 4f, 0, 0.5f, 0.5f);
            Assert.Equal(Layout.LEFT, o.Side);
            Assert.Equal(2, o.Rank);
            Assert.InRange(o.Bid, 3.21f, 3.71f);
        }

        [Fact]
        public void AfterExceedingTheOriginalBidIsKeptWhenSoRuled()
        {
            // 保持关键词原价: the search climbs to the limit, then returns to the bid it started from.
            Outcome o = Run(1.0, 1, 4f, 3, 0.5f, 0.5f);
            Assert.Equal(1.0f, o.Bid, 2);
            Assert.Equal(Layout.RIGHT, o.Side);
            Assert.Equal(3, o.Rank);
            Assert.Equal(4.0, o.HighestTried, 2);
        }
    }
}
