// Stand-in for the outside library SmartThreadPool (Amib.Threading, renamed to the namespace
// SmartThreadPool), written for TelteTor from its callers; it is not the original source. This file
// holds the pool itself (callers write SmartThreadPool.SmartThreadPool) and STPStartInfo.
using System;
using System.Collections.Generic;
using System.Threading;
using SmartThreadPool.Internal;

namespace SmartThreadPool
{
    /// <summary>
    /// Sizes for a new pool. The values are checked when the pool is built, so they may be set in
    /// any order.
    /// </summary>
    public class STPStartInfo
    {
        private int _minWorkerThreads = SmartThreadPool.DefaultMinWorkerThreads;
        private int _maxWorkerThreads = SmartThreadPool.DefaultMaxWorkerThreads;

        /// <summary>Threads started with the pool and kept while idle. Default 0.</summary>
        public int MinWorkerThreads
        {
            get { return _minWorkerThreads; }
            set { _minWorkerThreads = value; }
        }

        /// <summary>Most threads the pool runs at once. Default 25.</summary>
        public int MaxWorkerThreads
        {
            get { return _maxWorkerThreads; }
            set { _maxWorkerThreads = value; }
        }
    }

    /// <summary>
    /// A pool of dedicated background threads. Queued items wait in one queue, highest priority
    /// first; a thread is added whenever items wait and no idle thread can take them, up to the
    /// maximum; threads above the minimum end after the idle timeout.
    /// </summary>
    public class SmartThreadPool
    {
        internal const int DefaultIdleTimeout = 60 * 1000;
        internal const int DefaultMaxWorkerThreads = 25;
        internal const int DefaultMinWorkerThreads = 0;

        private readonly object _sync = new object();
        private readonly PriorityQueue _queue = new PriorityQueue();
        private readonly HashSet<WorkItemsGroup> _busyGroups = new HashSet<WorkItemsGroup>();
        private readonly int _idleTimeout;
        private readonly int _minWorkerThreads;
        private readonly int _maxWorkerThreads;

        private int _threadCount;
        private int _idleThreads;
        private bool _shutdown;

        public SmartThreadPool()
            : this(DefaultIdleTimeout, DefaultMaxWorkerThreads, DefaultMinWorkerThreads)
        {
        }

        public SmartThreadPool(STPStartInfo stpStartInfo)
            : this(DefaultIdleTimeout,
                   CheckStartInfo(stpStartInfo).MaxWorkerThreads,
                   stpStartInfo.MinWorkerThreads)
        {
        }

        /// <param name="idleTimeout">Milliseconds an idle thread above the minimum waits before it ends (Timeout.Infinite: never).</param>
        /// <param name="maxWorkerThreads">Most threads at once (at least 1).</param>
        /// <param name="minWorkerThreads">Threads started now and kept while idle (0 to max).</param>
        public SmartThreadPool(int idleTimeout, int maxWorkerThreads, int minWorkerThreads)
        {
            if (idleTimeout < Timeout.Infinite)
                throw new ArgumentOutOfRangeException("idleTimeout");
            if (maxWorkerThreads < 1)
                throw new ArgumentOutOfRangeException("maxWorkerThreads", "The pool needs at least one thread.");
            if (minWorkerThreads < 0 || minWorkerThreads > maxWorkerThreads)
                throw new ArgumentOutOfRangeException("minWorkerThreads", "Must be between 0 and maxWorkerThreads.");

            _idleTimeout = idleTimeout;
            _maxWorkerThreads = maxWorkerThreads;
            _minWorkerThreads = minWorkerThreads;

            lock (_sync)
            {
                for (int i = 0; i < _minWorkerThreads; i++)
                    StartThreadLocked();
            }
        }

        private static STPStartInfo CheckStartInfo(STPStartInfo info)
        {
            if (info == null)
                throw new ArgumentNullException("stpStartInfo");
            return info;
        }

        public IWorkItemResult QueueWorkItem(WorkItemCallback callback, object state, PostExecuteWorkItemCallback postExecuteWorkItemCallback)
        {
            return QueueWorkItem(callback, state, postExecuteWorkItemCallback, WorkItemPriority.Normal);
        }

        public IWorkItemResult QueueWorkItem(WorkItemCallback callback, object state, PostExecuteWorkItemCallback postExecuteWorkItemCallback, WorkItemPriority workItemPriority)
        {
            WorkItem item = new WorkItem(callback, state, postExecuteWorkItemCallback, workItemPriority, null);
            lock (_sync)
            {
                ThrowIfShutdownLocked();
                EnqueueLocked(item);
            }
            return item;
        }

        public IWorkItemResult QueueWorkItem(Action action)
        {
            return QueueWorkItem(WrapAction(action), null, null, WorkItemPriority.Normal);
        }

        /// <summary>
        /// A group on this pool that runs at most <paramref name="concurrency"/> of its items at once.
        /// </summary>
        public IWorkItemsGroup CreateWorkItemsGroup(int concurrency)
        {
            if (concurrency < 1)
                throw new ArgumentOutOfRangeException("concurrency", "A group must run at least one item at a time.");
            lock (_sync)
            {
                ThrowIfShutdownLocked();
            }
            return new WorkItemsGroup(this, concurrency);
        }

        /// <summary>
        /// Stops the pool: items that have not started (in the pool or its groups) are dropped,
        /// idle threads end now and busy ones when their current item (and its post-execute
        /// callback) returns. Does not wait for them. Queueing afterwards throws
        /// InvalidOperationException. A second call does nothing.
        /// </summary>
        public void Shutdown()
        {
            List<WorkItem> dropped;
            lock (_sync)
            {
                if (_shutdown)
                    return;
                _shutdown = true;

                dropped = _queue.RemoveAll(null);
                foreach (WorkItem item in dropped)
                {
                    item.State = WorkItemState.Canceled;
                    if (item.Group != null)
                        item.Group.ForgetDispatchedLocked();
                }
                foreach (WorkItemsGroup group in _busyGroups)
                    dropped.AddRange(group.DropWaitingLocked());
                _busyGroups.Clear();

                Monitor.PulseAll(_sync);
            }
            foreach (WorkItem item in dropped)
                item.SignalCanceled();
        }

        internal static WorkItemCallback WrapAction(Action action)
        {
            if (action == null)
                throw new ArgumentNullException("action");
            return delegate(object ignored)
            {
                action();
                return null;
            };
        }

        #region Internals shared with WorkItemsGroup (all *Locked members need _sync held)

        internal object SyncRoot
        {
            get { return _sync; }
        }

        internal bool IsShutdownLocked
        {
            get { return _shutdown; }
        }

        internal void ThrowIfShutdownLocked()
        {
            if (_shutdown)
                throw new InvalidOperationException("The SmartThreadPool has been shut down.");
        }

        internal void EnqueueLocked(WorkItem item)
        {
            item.State = WorkItemState.Queued;
            _queue.Enqueue(item);
            // Idle threads that have not picked up an item yet each take one; start a thread for
            // the rest while below the maximum.
            if (_queue.Count > _idleThreads && _threadCount < _maxWorkerThreads)
                StartThreadLocked();
            Monitor.Pulse(_sync);
        }

        /// <summary>Takes the group's not-yet-started items out of the pool's queue.</summary>
        internal List<WorkItem> RemoveQueuedLocked(WorkItemsGroup group)
        {
            return _queue.RemoveAll(delegate(WorkItem item) { return item.Group == group; });
        }

        internal void SetGroupBusyLocked(WorkItemsGroup group, bool busy)
        {
            if (busy)
                _busyGroups.Add(group);
            else
                _busyGroups.Remove(group);
        }

        #endregion

        private void StartThreadLocked()
        {
            Thread thread = new Thread(WorkerLoop);
            thread.IsBackground = true;
            thread.Name = "SmartThreadPool worker";
            _threadCount++;
            try
            {
                thread.Start();
            }
            catch
            {
                _threadCount--;
                throw;
            }
        }

        private void WorkerLoop()
        {
            while (true)
            {
                WorkItem item;
                lock (_sync)
                {
                    while (_queue.Count == 0 && !_shutdown)
                    {
                        bool woken;
                        _idleThreads++;
                        try
                        {
                            woken = Monitor.Wait(_sync, _idleTimeout);
                        }
                        finally
                        {
                            _idleThreads--;
                        }
                        if (!woken && _queue.Count == 0 && _threadCount > _minWorkerThreads)
                        {
                            _threadCount--;
                            return;
                        }
                    }
                    if (_shutdown)
                    {
                        _threadCount--;
                        return;
                    }
                    item = _queue.Dequeue();
                    item.State = WorkItemState.Started;
                    if (item.Group != null)
                        item.Group.OnStartedLocked();
                }

                item.Execute();
                if (item.Group != null)
                    item.Group.OnFinished();
            }
        }
    }
}
