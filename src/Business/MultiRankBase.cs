using SmartThreadPool;

namespace TelteTor.Business
{
    /// <summary>
    /// 多任务排名/调价业务基类：每个任务一个工作组，OptRanking 按任务名保存，用于取消和判断完成。
    /// </summary>
    public abstract class MultiRankBase
    {
        /// <summary>
        /// 该任务的工作组
        /// </summary>
        protected IWorkItemsGroup group;

        /// <summary>
        /// 工作组空闲且再无待处理的关键词
        /// </summary>
        public abstract bool IsComplete();

        /// <summary>
        /// 设置调度周期（毫秒）
        /// </summary>
        public abstract void SetPeriod(int p);

        public abstract void Cancel();
    }
}
