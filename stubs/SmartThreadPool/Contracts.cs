// Stand-in for the outside library SmartThreadPool (Amib.Threading, renamed to the namespace
// SmartThreadPool), written for TelteTor from its callers; it is not the original source. This file
// holds the delegates, the priority enum and the interfaces the callers use. The exception classes
// (src/SmartThreadPool/WorkItemException.cs) and EventWaitHandleFactory stay in src.
using System;

namespace SmartThreadPool
{
    /// <summary>
    /// A work item: runs on a pool thread with the state given to QueueWorkItem, and its return
    /// value becomes IWorkItemResult.Result.
    /// </summary>
    public delegate object WorkItemCallback(object state);

    /// <summary>
    /// Runs on the same pool thread right after its work item, even when the item threw.
    /// </summary>
    public delegate void PostExecuteWorkItemCallback(IWorkItemResult wir);

    /// <summary>
    /// A work item without state or result. It sits at namespace level because callers write
    /// <c>new SmartThreadPool.Action(...)</c>, where <c>SmartThreadPool</c> names this namespace.
    /// </summary>
    public delegate void Action();

    /// <summary>
    /// Raised by a work items group when its last item (waiting or running) is done.
    /// </summary>
    public delegate void WorkItemsGroupIdleHandler(IWorkItemsGroup workItemsGroup);

    /// <summary>
    /// Waiting items of a higher priority start before those of a lower one; equal priorities
    /// start in queue order. QueueWorkItem overloads without a priority use Normal.
    /// </summary>
    public enum WorkItemPriority
    {
        Lowest,
        BelowNormal,
        Normal,
        AboveNormal,
        Highest,
    }

    /// <summary>
    /// The outcome of a queued work item.
    /// </summary>
    public interface IWorkItemResult<TResult>
    {
        /// <summary>
        /// Waits until the item has run and returns what its callback returned (default when the
        /// callback threw; see Exception). Throws WorkItemResultException for a cancelled item.
        /// </summary>
        TResult GetResult();

        /// <summary>Same as GetResult().</summary>
        TResult Result { get; }

        /// <summary>
        /// The exception the callback threw, or null (also null while the item has not run yet).
        /// </summary>
        Exception Exception { get; }
    }

    /// <summary>
    /// The result handle passed to post-execute callbacks and returned by QueueWorkItem.
    /// </summary>
    public interface IWorkItemResult : IWorkItemResult<object>
    {
    }

    /// <summary>
    /// A queue on top of a pool that runs at most its concurrency of items at once.
    /// </summary>
    public interface IWorkItemsGroup
    {
        /// <summary>Free text for the caller; the group does not use it.</summary>
        string Name { get; set; }

        /// <summary>True when the group has no item waiting and none running.</summary>
        bool IsIdle { get; }

        /// <summary>Items queued in this group that have not started yet.</summary>
        int WaitingCallbacks { get; }

        /// <summary>
        /// Raised on a pool thread after the group's last item and its post-execute callback are
        /// done, or on the cancelling thread when Cancel leaves nothing running.
        /// </summary>
        event WorkItemsGroupIdleHandler OnIdle;

        IWorkItemResult QueueWorkItem(WorkItemCallback callback, object state, PostExecuteWorkItemCallback postExecuteWorkItemCallback);

        IWorkItemResult QueueWorkItem(WorkItemCallback callback, object state, PostExecuteWorkItemCallback postExecuteWorkItemCallback, WorkItemPriority workItemPriority);

        IWorkItemResult QueueWorkItem(Action action);

        /// <summary>
        /// Hands waiting items to the pool up to the concurrency. Groups dispatch on their own as
        /// items are queued and finish, so this only matters as a nudge; calling it again is harmless.
        /// </summary>
        void Start();

        /// <summary>
        /// Drops the items that have not started. They never run, their post-execute callbacks
        /// are not called, and their GetResult throws WorkItemResultException. Running items go on.
        /// </summary>
        void Cancel();
    }
}
