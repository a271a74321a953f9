using System;
using System.Collections.Generic;
using System.Text;

namespace TelteTor.Core
{
    /// <summary>
    /// 竞价引擎：由每轮读到的排名和出价，给出下一轮出价，收敛后给出最终出价、排名和位置。
    /// Positions count best first: the top area, then the left side (rank 1, 2, ...), then the
    /// right side (rank 1, 2, ...); an ad that was not found (RETRY, NONE or a rank below 1) is
    /// worse than any shown position. A higher bid never gives a worse position, so the engine
    /// searches for the lowest bid that reaches the goal:
    /// <list type="bullet">
    /// <item>The goal is the rank set the caller put on top (sTopRankSet), on its side (the left when
    /// both sides hold the same settings); a side whose rank is 0 (忽略) hands the goal to the other
    /// side, and with both ignored the bid is kept.</item>
    /// <item>Bids stay between the floor (the start price from FUNC_GET_SP, or iLowestBid when
    /// FUNC_IS_BELOW_SP allows bids under it) and the goal side's ceiling (iHighestBid).</item>
    /// <item>Below the goal the bid climbs, above it the bid falls, by fFaultTolerant and then
    /// doubling steps; once the goal lies between two bids, the gap is halved until it is no wider
    /// than fFaultTolerant, and the lower bid that reaches the goal is the final one.</item>
    /// <item>When the goal is out of reach at the ceiling, iAfterOver decides: 0 the best rank the
    /// ceiling gives, at the lowest bid found to give it; 1 the ceiling; 2 the start price; 3 the
    /// keyword's original bid.</item>
    /// <item>A final bid that was never read is read once more before the engine settles, so the
    /// final rank is one seen on the page.</item>
    /// </list>
    /// Handles (parsers and positions) are plain ids into this instance, so an engine and all it
    /// holds go with the keyword that keeps it.
    /// </summary>
    public class ESA
    {
        public delegate float FUNC_GET_SP();
        public delegate bool FUNC_IS_BELOW_SP();
        public delegate bool FUNC_GET_INIT();

        /// <summary>
        /// 每个关键词最多调价轮数；到达后按已知结果收敛
        /// </summary>
        public const int MAX_ROUNDS = 30;

        private const float CENT = 0.01f;
        private const int NOT_SHOWN = int.MaxValue;

        private static readonly object s_lock = new object();
        private static long s_nextHandle = 0;

        private readonly Dictionary<IntPtr, object> m_handles = new Dictionary<IntPtr, object>();
        private Parser m_current;

        #region 句柄

        private IntPtr NewHandle(object obj)
        {
            IntPtr handle;
            lock (s_lock)
            {
                s_nextHandle++;
                handle = new IntPtr(s_nextHandle);
            }
            lock (m_handles)
            {
                m_handles.Add(handle, obj);
            }
            return handle;
        }

        private T Resolve<T>(IntPtr handle) where T : class
        {
            lock (m_handles)
            {
                object obj;
                if (handle != IntPtr.Zero && m_handles.TryGetValue(handle, out obj))
                {
                    return obj as T;
                }
                return null;
            }
        }

        private void Release(IntPtr handle)
        {
            lock (m_handles)
            {
                m_handles.Remove(handle);
            }
        }

        #endregion

        #region 解析器

        /// <summary>
        /// Creates a parser and makes it the one AddChain and IsParserContinue work on.
        /// </summary>
        public IntPtr GetTblParser()
        {
            Parser parser = new Parser();
            m_current = parser;
            return NewHandle(parser);
        }

        public void SetConfig(IntPtr parser, ref Single_Entity_Config_S config)
        {
            Parser p = Resolve<Parser>(parser);
            if (p != null)
            {
                p.Config = config;
                p.HasConfig = true;
            }
        }

        public void SetSperSp(IntPtr parser, FUNC_GET_SP func)
        {
            Parser p = Resolve<Parser>(parser);
            if (p != null) { p.GetSp = func; }
        }

        public void SetIsBelowSp(IntPtr parser, FUNC_IS_BELOW_SP func)
        {
            Parser p = Resolve<Parser>(parser);
            if (p != null) { p.IsBelowSp = func; }
        }

        public void SetSperInit(IntPtr parser, FUNC_GET_INIT func)
        {
            Parser p = Resolve<Parser>(parser);
            if (p != null) { p.GetInit = func; }
        }

        public void DestoryTblParse(IntPtr parser)
        {
            Parser p = Resolve<Parser>(parser);
            if (p != null && p == m_current)
            {
                m_current = null;
            }
            Release(parser);
        }

        #endregion

        #region 位置

        /// <summary>
        /// An empty position, to be filled by GetFinallyChain.
        /// </summary>
        public IntPtr GetPosi()
        {
            return NewHandle(new Posi(Layout.NONE, -1, Layout.NONE));
        }

        /// <summary>
        /// ptype is the area the ad was read in, v its rank there, vtype the side the rank counts
        /// on.
        /// </summary>
        public IntPtr GetPosi(Layout ptype, int v, Layout vtype)
        {
            return NewHandle(new Posi(ptype, v, vtype));
        }

        public Layout GetPosiPType(IntPtr posi)
        {
            Posi p = Resolve<Posi>(posi);
            return p == null ? Layout.NONE : p.PType;
        }

        public int GetPosiV(IntPtr posi)
        {
            Posi p = Resolve<Posi>(posi);
            return p == null ? -1 : p.V;
        }

        public Layout GetPosiVType(IntPtr posi)
        {
            Posi p = Resolve<Posi>(posi);
            return p == null ? Layout.NONE : p.VType;
        }

        public void DestoryPosi(IntPtr posi)
        {
            Release(posi);
        }

        #endregion

        #region 调价

        /// <summary>
        /// Adds one round to the current parser: the bid in force when the page was read, where
        /// the ad stood (data; parserData is the same position as the parser should count it and
        /// wins when given) and the cites of the ads on each side, joined by "|*|*|*|". The
        /// lengths are UTF-16 byte counts of the strings.
        /// </summary>
        public void AddChain(float price, IntPtr data, IntPtr parserData, string top, int topLen, string left, int leftLen, string right, int rightLen)
        {
            Parser p = m_current;
            if (p == null || p.Settled)
            {
                return;
            }
            Posi pos = Resolve<Posi>(parserData) ?? Resolve<Posi>(data) ?? new Posi(Layout.RETRY, -1, Layout.RETRY);

            Observation obs = new Observation();
            obs.Price = Round(price);
            obs.Area = pos.VType;
            obs.Rank = pos.V;
            obs.Top = Cut(top, topLen);
            obs.Left = Cut(left, leftLen);
            obs.Right = Cut(right, rightLen);

            p.Add(obs);
            p.Decide();
        }

        /// <summary>
        /// True while the current parser wants another round at GetNxtBid.
        /// </summary>
        public bool IsParserContinue()
        {
            Parser p = m_current;
            return p != null && !p.Settled;
        }

        public float GetNxtBid(IntPtr parser)
        {
            Parser p = Resolve<Parser>(parser);
            return p == null ? 0f : p.Next;
        }

        /// <summary>
        /// The final bid; data gets the position read at that bid, parserData the goal, and the
        /// builders the cites read at that bid.
        /// </summary>
        public void GetFinallyChain(IntPtr parser, out float bid, IntPtr data, IntPtr parserData, StringBuilder top, StringBuilder left, StringBuilder right)
        {
            bid = 0f;
            Parser p = Resolve<Parser>(parser);
            if (p == null)
            {
                return;
            }
            if (!p.Settled)
            {
                p.SettleWithBest();
            }
            bid = p.Final;

            Observation obs = p.FinalObservation();
            Posi d = Resolve<Posi>(data);
            if (d != null)
            {
                if (obs != null && obs.Order() != NOT_SHOWN)
                {
                    d.PType = obs.Area;
                    d.V = obs.Rank;
                    d.VType = obs.Area;
                }
                else
                {
                    d.PType = Layout.NONE;
                    d.V = -1;
                    d.VType = Layout.NONE;
                }
            }
            Posi g = Resolve<Posi>(parserData);
            if (g != null && p.GoalSide != Layout.NONE)
            {
                g.PType = p.GoalSide;
                g.V = p.GoalRank;
                g.VType = p.GoalSide;
            }
            if (obs != null)
            {
                if (top != null) { top.Append(obs.Top); }
                if (left != null) { left.Append(obs.Left); }
                if (right != null) { right.Append(obs.Right); }
            }
        }

        #endregion

        #region 内部

        private static float Round(double value)
        {
            return (float)Math.Round(value, 2, MidpointRounding.AwayFromZero);
        }

        private static bool Same(float a, float b)
        {
            return Math.Abs(a - b) < CENT / 2;
        }

        private static float ParseBid(string text)
        {
            float value;
            if (!string.IsNullOrEmpty(text) && float.TryParse(text.Trim(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value))
            {
                return value;
            }
            if (!string.IsNullOrEmpty(text) && float.TryParse(text.Trim(), out value))
            {
                return value;
            }
            return 0f;
        }

        private static string Cut(string text, int byteLen)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }
            int chars = byteLen / 2;
            return (chars >= 0 && chars < text.Length) ? text.Substring(0, chars) : text;
        }

        private class Posi
        {
            public Layout PType;
            public int V;
            public Layout VType;

            public Posi(Layout ptype, int v, Layout vtype)
            {
                PType = ptype;
                V = v;
                VType = vtype;
            }
        }

        private class Observation
        {
            public float Price;
            public Layout Area;
            public int Rank;
            public string Top;
            public string Left;
            public string Right;

            /// <summary>
            /// Smaller is better: top, then left, then right; not found is worst.
            /// </summary>
            public int Order()
            {
                return OrderOf(Area, Rank);
            }
        }

        private static int OrderOf(Layout area, int rank)
        {
            if (rank < 1)
            {
                return NOT_SHOWN;
            }
            switch (area)
            {
                case Layout.TOP: return rank;
                case Layout.LEFT: return 1000 + rank;
                case Layout.RIGHT: return 2000 + rank;
                default: return NOT_SHOWN;
            }
        }

        private static bool SameSet(Rank_Set_S a, Rank_Set_S b)
        {
            return a.iRank == b.iRank && a.iAfterOver == b.iAfterOver
                && Same(ParseBid(a.iHighestBid), ParseBid(b.iHighestBid))
                && Same(ParseBid(a.iLowestBid), ParseBid(b.iLowestBid));
        }

        private class Parser
        {
            public Single_Entity_Config_S Config;
            public bool HasConfig;
            public FUNC_GET_SP GetSp;
            public FUNC_IS_BELOW_SP IsBelowSp;
            public FUNC_GET_INIT GetInit;

            public bool Settled;
            public float Next;
            public float Final;

            public Layout GoalSide = Layout.NONE;
            public int GoalRank;
            private int goalOrder = NOT_SHOWN;
            private float floor;
            private float ceiling;
            private float tolerance;
            private int afterOver;
            private bool fromInit = true;
            private bool retargeted;

            private float original;
            private int rounds;
            private int climb;
            private int descend;
            private bool verifying;

            private readonly List<Observation> observations = new List<Observation>();

            public void Add(Observation obs)
            {
                rounds++;
                if (observations.Count == 0)
                {
                    original = obs.Price;
                    Setup();
                }
                if (goalOrder != NOT_SHOWN)
                {
                    // The page may have changed since an earlier round; the newest reading wins
                    // over any older one it contradicts.
                    bool reached = obs.Order() <= goalOrder;
                    observations.RemoveAll(o => reached ? (o.Order() > goalOrder && o.Price >= obs.Price) : (o.Order() <= goalOrder && o.Price <= obs.Price));
                }
                observations.Add(obs);
            }

            private void Setup()
            {
                Rank_Set_S left = Config.sLeftRankSet;
                Rank_Set_S right = Config.sRightRankSet;
                Rank_Set_S top = Config.sTopRankSet;

                // The side of the top set is the side whose set it equals; when both sides hold
                // the same settings it is taken as the left, the caller's default.
                bool isRight = SameSet(top, right) && !SameSet(top, left);

                Rank_Set_S goal = top;
                if (goal.iRank <= 0)
                {
                    isRight = !isRight;
                    goal = isRight ? right : left;
                }
                if (goal.iRank <= 0)
                {
                    GoalSide = Layout.NONE;
                    return;
                }
                GoalSide = isRight ? Layout.RIGHT : Layout.LEFT;
                GoalRank = goal.iRank;
                goalOrder = OrderOf(GoalSide, GoalRank);
                afterOver = goal.iAfterOver;

                float lowest = ParseBid(goal.iLowestBid);
                float sp = GetSp != null ? GetSp() : lowest;
                bool belowSp = IsBelowSp != null && IsBelowSp();
                floor = Round(Math.Max(CENT, belowSp ? lowest : Math.Max(lowest, sp)));
                ceiling = Round(Math.Max(floor, ParseBid(goal.iHighestBid)));
                tolerance = Math.Max(CENT, HasConfig ? Config.fFaultTolerant : 0.1f);
                fromInit = GetInit == null || GetInit();
            }

            public void Decide()
            {
                Observation last = observations[observations.Count - 1];
                if (goalOrder == NOT_SHOWN)
                {
                    SettleAt(last.Price);
                    return;
                }
                if (verifying && Same(last.Price, Final))
                {
                    Settled = true;
                    return;
                }
                if (rounds >= MAX_ROUNDS)
                {
                    SettleWithBest();
                    return;
                }
                if (!fromInit && observations.Count == 1 && !Same(last.Price, floor))
                {
                    // The search starts from the start price rather than the keyword's bid.
                    GoTo(floor);
                    return;
                }

                float hi = float.NaN;
                float lo = float.NaN;
                foreach (Observation o in observations)
                {
                    if (o.Order() <= goalOrder)
                    {
                        if (float.IsNaN(hi) || o.Price < hi) { hi = o.Price; }
                    }
                    else
                    {
                        if (float.IsNaN(lo) || o.Price > lo) { lo = o.Price; }
                    }
                }

                if (!float.IsNaN(hi) && hi <= ceiling + CENT / 2)
                {
                    climb = 0;
                    // The lowest bid known to reach the goal; the lowest allowed bid reaches it
                    // too when that one does.
                    if (hi <= floor + CENT / 2)
                    {
                        SettleAt(floor);
                        return;
                    }
                    float below = (!float.IsNaN(lo) && lo >= floor) ? lo : floor;
                    if (hi - below <= tolerance + CENT / 2)
                    {
                        SettleAt(hi);
                        return;
                    }
                    float next;
                    if (!float.IsNaN(lo) && lo >= floor)
                    {
                        next = Round((lo + hi) / 2);
                        if (next <= lo || next >= hi)
                        {
                            SettleAt(hi);
                            return;
                        }
                    }
                    else
                    {
                        next = Round(Math.Max(floor, hi - tolerance * (1 << Math.Min(descend, 16))));
                        descend++;
                    }
                    GoTo(next);
                    return;
                }

                descend = 0;
                if (!float.IsNaN(lo) && lo >= ceiling - CENT / 2)
                {
                    OutOfReach();
                    return;
                }
                if (!float.IsNaN(hi))
                {
                    // Reached only above the ceiling: the ceiling is the highest bid to try.
                    GoTo(ceiling);
                    return;
                }
                if (float.IsNaN(lo) || lo < floor)
                {
                    GoTo(floor);
                    return;
                }
                GoTo(Round(Math.Min(ceiling, lo + tolerance * (1 << Math.Min(climb, 16)))));
                climb++;
            }

            /// <summary>
            /// The goal cannot be had within the ceiling: iAfterOver picks the final bid.
            /// </summary>
            private void OutOfReach()
            {
                switch (afterOver)
                {
                    case 0:
                        Observation atCeiling = BestWithin();
                        if (atCeiling == null || atCeiling.Order() == NOT_SHOWN)
                        {
                            SettleAt(ceiling);
                        }
                        else if (!retargeted && atCeiling.Order() < NOT_SHOWN)
                        {
                            // The best rank the ceiling gives becomes the goal, and the search
                            // goes on for the lowest bid that still gives it.
                            retargeted = true;
                            goalOrder = atCeiling.Order();
                            Decide();
                        }
                        else
                        {
                            SettleAt(atCeiling.Price);
                        }
                        break;
                    case 1:
                        SettleAt(ceiling);
                        break;
                    case 2:
                        SettleAt(floor);
                        break;
                    default:
                        SettleAt(original);
                        break;
                }
            }

            /// <summary>
            /// The best position read at a bid within the limits, at the lowest such bid.
            /// </summary>
            private Observation BestWithin()
            {
                Observation best = null;
                foreach (Observation o in observations)
                {
                    if (o.Price < floor - CENT / 2 || o.Price > ceiling + CENT / 2)
                    {
                        continue;
                    }
                    if (best == null || o.Order() < best.Order() || (o.Order() == best.Order() && o.Price < best.Price))
                    {
                        best = o;
                    }
                }
                return best;
            }

            private void GoTo(float bid)
            {
                Next = Round(bid);
                Settled = false;
            }

            /// <summary>
            /// Settles at once when the bid was read, otherwise asks for that bid once more.
            /// </summary>
            private void SettleAt(float bid)
            {
                Final = Round(bid);
                if (Find(Final) != null || goalOrder == NOT_SHOWN)
                {
                    Settled = true;
                    return;
                }
                verifying = true;
                GoTo(Final);
            }

            /// <summary>
            /// Ends the search with what is known: the lowest bid within the limits that reached
            /// the goal, else the rule for a goal out of reach.
            /// </summary>
            public void SettleWithBest()
            {
                float hi = float.NaN;
                foreach (Observation o in observations)
                {
                    if (o.Order() <= goalOrder && o.Price <= ceiling + CENT / 2 && (float.IsNaN(hi) || o.Price < hi))
                    {
                        hi = o.Price;
                    }
                }
                if (observations.Count == 0)
                {
                    Final = 0f;
                }
                else if (goalOrder == NOT_SHOWN)
                {
                    Final = observations[observations.Count - 1].Price;
                }
                else if (!float.IsNaN(hi))
                {
                    Final = Round(Math.Max(floor, hi));
                }
                else
                {
                    retargeted = true;
                    verifying = false;
                    OutOfReach();
                }
                Settled = true;
            }

            private Observation Find(float price)
            {
                for (int i = observations.Count - 1; i >= 0; i--)
                {
                    if (Same(observations[i].Price, price))
                    {
                        return observations[i];
                    }
                }
                return null;
            }

            /// <summary>
            /// The reading at the final bid, else the one at the highest bid below it (the final
            /// bid stands at least as well as that).
            /// </summary>
            public Observation FinalObservation()
            {
                Observation exact = Find(Final);
                if (exact != null)
                {
                    return exact;
                }
                Observation below = null;
                foreach (Observation o in observations)
                {
                    if (o.Price < Final && (below == null || o.Price > below.Price))
                    {
                        below = o;
                    }
                }
                return below;
            }
        }

        #endregion
    }
}
