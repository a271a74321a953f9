namespace TelteTor.Business
{
    /// <summary>
    /// Carries the notices of a Sogou task (progress, results, exceptions) to whoever listens.
    /// Every Invoke is safe without a listener, and runs the listeners on the calling thread (a
    /// pool or timer thread), so UI listeners marshal to their control themselves.
    /// </summary>
    public class SogouNotifier
    {
        #region 委托

        /// <summary>
        /// 关键词结果或进度：SG_Keywords（IsCurrent 为 true 时是最终结果）或 SimpleInfo（每轮排名）。
        /// The listener's return value goes back to the raiser (AdliveRankingAjax reads a bool).
        /// </summary>
        public delegate object Notify(object obj);
        /// <summary>
        /// 日志文字（string）
        /// </summary>
        public delegate void CauseException(object obj);
        /// <summary>
        /// 跳过排名的关键词（SG_Keywords）
        /// </summary>
        public delegate void SkipRanking(object obj);
        /// <summary>
        /// 关键词当前排名（SG_Keywords，IsCurrent 为 false）
        /// </summary>
        public delegate void NotifyCurrentRank(object obj);
        /// <summary>
        /// 查排名结果：SimpleInfo、SG_Keywords、提示文字，或 null 表示一批结束
        /// </summary>
        public delegate void Callback(object obj);
        /// <summary>
        /// 出现验证码；参数为触发的对象
        /// </summary>
        public delegate void CheckCodeCallback(object obj);
        public delegate bool CheckIsCancel();
        public delegate void IsDone(object obj);
        public delegate void RefreshData(object obj);
        public delegate void Unlock(object obj);
        public delegate void NoneQueue();
        public delegate void Completed();

        #endregion

        #region 事件

        public event Notify Notifier;
        public event CauseException CauseExceptionEvent;
        public event SkipRanking SkipRankingEvent;
        public event NotifyCurrentRank EventCurrentRank;
        public event Callback CallbackEvent;
        public event CheckCodeCallback CheckCodeEvent;
        public event CheckIsCancel CheckIsCancelEvent;
        /// <summary>
        /// 关键词调价完成（SG_Keywords）
        /// </summary>
        public event IsDone IsDoneEvent;
        /// <summary>
        /// 关键词一轮调价后的新状态（SG_Keywords）
        /// </summary>
        public event RefreshData RefreshDataEvent;
        /// <summary>
        /// 关键词一轮结束，可再次调度（关键词ID）
        /// </summary>
        public event Unlock UnlockEvent;
        /// <summary>
        /// 调价任务的队列已空
        /// </summary>
        public event NoneQueue NoneQueueEvent;
        /// <summary>
        /// 查排名全部完成
        /// </summary>
        public event Completed CompletedEvent;

        #endregion

        #region 触发

        public object Invoke(object obj)
        {
            Notify handler = Notifier;
            return handler == null ? null : handler(obj);
        }

        public void InvokeException(string message)
        {
            CauseException handler = CauseExceptionEvent;
            if (handler != null) { handler(message); }
        }

        public void InvokeSkipRanking(object obj)
        {
            SkipRanking handler = SkipRankingEvent;
            if (handler != null) { handler(obj); }
        }

        public void InvokeCurrentRank(object obj)
        {
            NotifyCurrentRank handler = EventCurrentRank;
            if (handler != null) { handler(obj); }
        }

        public void InvokeCallback(object obj)
        {
            Callback handler = CallbackEvent;
            if (handler != null) { handler(obj); }
        }

        public void InvokeCheckCode(object obj)
        {
            CheckCodeCallback handler = CheckCodeEvent;
            if (handler != null) { handler(obj); }
        }

        /// <summary>
        /// False when nobody listens.
        /// </summary>
        public bool InvokeIsCancel()
        {
            CheckIsCancel handler = CheckIsCancelEvent;
            return handler != null && handler();
        }

        public void InvokeIsDone(object obj)
        {
            IsDone handler = IsDoneEvent;
            if (handler != null) { handler(obj); }
        }

        public void InvokeRefreshData(object obj)
        {
            RefreshData handler = RefreshDataEvent;
            if (handler != null) { handler(obj); }
        }

        public void InvokeUnlock(object id)
        {
            Unlock handler = UnlockEvent;
            if (handler != null) { handler(id); }
        }

        public void InvokeNoneQueue()
        {
            NoneQueue handler = NoneQueueEvent;
            if (handler != null) { handler(); }
        }

        public void InvokeCompleted()
        {
            Completed handler = CompletedEvent;
            if (handler != null) { handler(); }
        }

        #endregion
    }
}
