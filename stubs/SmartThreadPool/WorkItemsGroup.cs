// Stand-in for the outside library SmartThreadPool (Amib.Threading, renamed to the namespace
// SmartThreadPool), written for TelteTor from its callers; it is not the original source. This file
// holds the work items group returned by SmartThreadPool.CreateWorkItemsGroup.
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace SmartThreadPool.Internal
{
    /// <summary>
    /// Keeps its own priority queue and hands at most Concurrency items to the pool at a time;
    /// each finished item (after its post-execute callback) lets the next one through. All state
    /// is guarded by the pool's lock; events are raised outside it.
    /// </summary>
    internal sealed class WorkItemsGroup : IWorkItemsGroup
    {
        private readonly SmartThreadPool _pool;
        private readonly int _concurrency;
        private readonly PriorityQueue _waiting = new PriorityQueue();

        /// <summary>Items handed to the pool and not finished yet (queued there or running).</summary>
        private int _dispatched;

        /// <summary>Of those, the ones still in the pool's queue.</summary>
        private int _dispatchedNotStarted;

        private string _name;

        public event WorkItemsGroupIdleHandler OnIdle;

        internal WorkItemsGroup(SmartThreadPool pool, int concurrency)
        {
            _pool = pool;
            _concurrency = concurrency;
        }

        public string Name
        {
            get { lock (_pool.SyncRoot) { return _name; } }
            set { lock (_pool.SyncRoot) { _name = value; } }
        }

        public bool IsIdle
        {
            get { lock (_pool.SyncRoot) { return IsIdleLocked; } }
        }

        public int WaitingCallbacks
        {
            get { lock (_pool.SyncRoot) { return _waiting.Count + _dispatchedNotStarted; } }
        }

        private bool IsIdleLocked
        {
            get { return _dispatched == 0 && _waiting.Count == 0; }
        }

        public IWorkItemResult QueueWorkItem(WorkItemCallback callback, object state, PostExecuteWorkItemCallback postExecuteWorkItemCallback)
        {
            return QueueWorkItem(callback, state, postExecuteWorkItemCallback, WorkItemPriority.Normal);
        }

        public IWorkItemResult QueueWorkItem(WorkItemCallback callback, object state, PostExecuteWorkItemCallback postExecuteWorkItemCallback, WorkItemPriority workItemPriority)
        {
            WorkItem item = new WorkItem(callback, state, postExecuteWorkItemCallback, workItemPriority, this);
            lock (_pool.SyncRoot)
            {
                _pool.ThrowIfShutdownLocked();
                _pool.SetGroupBusyLocked(this, true);
                _waiting.Enqueue(item);
                DispatchLocked();
            }
            return item;
        }

        public IWorkItemResult QueueWorkItem(Action action)
        {
            return QueueWorkItem(SmartThreadPool.WrapAction(action), null, null, WorkItemPriority.Normal);
        }

        public void Start()
        {
            lock (_pool.SyncRoot)
            {
                DispatchLocked();
            }
        }

        public void Cancel()
        {
            List<WorkItem> dropped;
            bool becameIdle;
            lock (_pool.SyncRoot)
            {
                bool wasIdle = IsIdleLocked;
                dropped = _pool.RemoveQueuedLocked(this);
                foreach (WorkItem item in dropped)
                {
                    item.State = WorkItemState.Canceled;
                    ForgetDispatchedLocked();
                }
                dropped.AddRange(DropWaitingLocked());
                becameIdle = !wasIdle && IsIdleLocked && !_pool.IsShutdownLocked;
                if (IsIdleLocked)
                    _pool.SetGroupBusyLocked(this, false);
            }
            foreach (WorkItem item in dropped)
                item.SignalCanceled();
            if (becameIdle)
                RaiseIdle();
        }

        /// <summary>A worker took one of this group's items from the pool's queue.</summary>
        internal void OnStartedLocked()
        {
            _dispatchedNotStarted--;
        }

        /// <summary>One of this group's items and its post-execute callback are done.</summary>
        internal void OnFinished()
        {
            bool becameIdle = false;
            lock (_pool.SyncRoot)
            {
                _dispatched--;
                if (!_pool.IsShutdownLocked)
                    DispatchLocked();
                if (IsIdleLocked)
                {
                    _pool.SetGroupBusyLocked(this, false);
                    becameIdle = !_pool.IsShutdownLocked;
                }
            }
            if (becameIdle)
                RaiseIdle();
        }

        /// <summary>One of this group's items was removed from the pool's queue before it started.</summary>
        internal void ForgetDispatchedLocked()
        {
            _dispatched--;
            _dispatchedNotStarted--;
        }

        /// <summary>Empties the group's own queue, marking the items cancelled.</summary>
        internal List<WorkItem> DropWaitingLocked()
        {
            List<WorkItem> dropped = _waiting.RemoveAll(null);
            foreach (WorkItem item in dropped)
                item.State = WorkItemState.Canceled;
            return dropped;
        }

        private void DispatchLocked()
        {
            while (_dispatched < _concurrency && _waiting.Count > 0)
            {
                WorkItem next = _waiting.Dequeue();
                _dispatched++;
                _dispatchedNotStarted++;
                _pool.EnqueueLocked(next);
            }
        }

        private void RaiseIdle()
        {
            WorkItemsGroupIdleHandler handler = OnIdle;
            if (handler == null)
                return;
            foreach (WorkItemsGroupIdleHandler single in handler.GetInvocationList())
            {
                try
                {
                    single(this);
                }
                catch (Exception e)
                {
                    Trace.TraceError("SmartThreadPool: OnIdle handler threw: {0}", e);
                }
            }
        }
    }
}
