/*
 * Lazily creates one shared instance that holds fixed thread-count settings and derives
 * thread-pool sizes from them. GetInstance fills the three static speed values (8, 10 and 12) only
 * when it first creates the instance, so they read as 0 until it has been called once. The min and
 * max pool-size getters combine a speed value with the task count, the price-thread count and the
 * UI-thread count.
 */
using System.Management;

namespace TelteTor.Common
{
    class ThreadAlloc
    {
        //线程池
        const int THREAD_NUMBER = 8;
        const int TASK_NUMBER = 10;
        static int m_speedNormal;
        static int m_speedStandard;    //标准速度
        static int m_speedQuick;      //高速速度



        //标价线程数目
        int PRICE_UPDATE_THREAD_NUMBER = 2;
        int PRICE_START_PAUSE_THREAD_NUMBER = 2;
        int PRICE_MATCH_PATTERN_THREAD_NUMBER = 2;

        //UI界面刷新
        int UI_UPDATE_THREAD_NUMBER = 1;

        static object obj = new object();

        static ThreadAlloc m_threadAlloc = null;

        ThreadAlloc()
        {

        }
        /// <summary>
        /// Double-checked locking: the outer test skips the lock once the instance exists, and the
        /// inner test stops two racing callers from both creating it and resetting the speeds.
        /// </summary>
        public static ThreadAlloc GetInstance()
        {
            if (m_threadAlloc == null)
            {
                lock (obj)
                {
                    if (m_threadAlloc == null)
                    {
                        m_threadAlloc = new ThreadAlloc();
                        m_speedNormal = ThreadAlloc.THREAD_NUMBER;
                        m_speedStandard = ThreadAlloc.TASK_NUMBER;
                        m_speedQuick = 12;
                    }
                }
            }
            return m_threadAlloc;
        }


        private static int GetProcessNumber()
        {
            ManagementClass mc = new ManagementClass("Win32_Processor");
            ManagementObjectCollection moc = mc.GetInstances();
            return moc.Count;
        }

        /// <summary>
        /// With the values set in GetInstance this gives 12 * 10 + 2 * 3 + 1 = 127, and the minimum
        /// below gives 8 * 10 + 6 + 1 = 87.
        /// </summary>
        public int GetThreadPoolMaxSize()
        {
            return m_speedQuick * TASK_NUMBER + PRICE_UPDATE_THREAD_NUMBER * 3 + UI_UPDATE_THREAD_NUMBER;
        }
        public int GetThreadPoolMinSize()
        {
            return m_speedNormal * TASK_NUMBER + PRICE_UPDATE_THREAD_NUMBER * 3 + UI_UPDATE_THREAD_NUMBER;
        }

        public int GetSpeedNormal()
        {
            return m_speedNormal;
        }

        public int GetSpeedStandard()
        {
            return m_speedStandard;
        }

        public int GetSpeedQuick()
        {
            return m_speedQuick;
        }

        public int GetPriceThreadNumber()
        {
            return PRICE_UPDATE_THREAD_NUMBER;
        }

        public int GetPauseThreadNumber()
        {
            return PRICE_START_PAUSE_THREAD_NUMBER;
        }

        public int GetPatternThreadNumber()
        {
            return PRICE_MATCH_PATTERN_THREAD_NUMBER;
        }

        public int GetUIThreadNumber()
        {
            return UI_UPDATE_THREAD_NUMBER;
        }

    }
}
