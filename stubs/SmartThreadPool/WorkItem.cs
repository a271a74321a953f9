// Stand-in for the outside library SmartThreadPool (Amib.Threading, renamed to the namespace
// SmartThreadPool), written for TelteTor from its callers; it is not the original source. This file
// holds the internal work item (which is also its own IWorkItemResult) and the priority queue.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace SmartThreadPool.Internal
{
    internal enum WorkItemState
    {
        /// <summary>Waiting in the pool's queue or in its group's queue.</summary>
        Queued,
        /// <summary>Taken by a worker (running or already done).</summary>
        Started,
        /// <summary>Dropped by Cancel or Shutdown before it started.</summary>
        Canceled,
    }

    internal sealed class WorkItem : IWorkItemResult
    {
        private readonly WorkItemCallback _callback;
        private readonly object _state;
        private readonly PostExecuteWorkItemCallback _postExecute;
        private readonly object _waitLock = new object();

        private bool _finished;
        private object _result;
        private Exception _exception;

        internal readonly WorkItemPriority Priority;

        /// <summary>The group the item was queued on, or null for the pool itself.</summary>
        internal readonly WorkItemsGroup Group;

        /// <summary>Guarded by the owning pool's lock.</summary>
        internal WorkItemState State;

        /// <summary>The item's node in whichever PriorityQueue holds it (pool or group); guarded by the pool's lock.</summary>
        internal LinkedListNode<WorkItem> Node;

        internal WorkItem(WorkItemCallback callback, object state, PostExecuteWorkItemCallback postExecute,
            WorkItemPriority priority, WorkItemsGroup group)
        {
            if (callback == null)
                throw new ArgumentNullException("callback");
            if (priority < WorkItemPriority.Lowest || priority > WorkItemPriority.Highest)
                throw new ArgumentOutOfRangeException("priority");
            _callback = callback;
            _state = state;
            _postExecute = postExecute;
            Priority = priority;
            Group = group;
            State = WorkItemState.Queued;
        }

        /// <summary>
        /// Runs the callback, publishes its outcome, then runs the post-execute callback. Nothing
        /// thrown by either escapes, so the worker thread survives.
        /// </summary>
        internal void Execute()
        {
            object result = null;
            Exception error = null;
            try
            {
                result = _callback(_state);
            }
            catch (Exception e)
            {
                error = e;
            }

            // Published before the post-execute callback, so GetResult() inside it returns at once.
            lock (_waitLock)
            {
                _result = result;
                _exception = error;
                _finished = true;
                Monitor.PulseAll(_waitLock);
            }

            if (_postExecute != null)
            {
                try
                {
                    _postExecute(this);
                }
                catch (Exception e)
                {
                    Trace.TraceError("SmartThreadPool: post-execute callback threw: {0}", e);
                }
            }
        }

        /// <summary>Wakes GetResult waiters of an item that was dropped before it ran.</summary>
        internal void SignalCanceled()
        {
            lock (_waitLock)
            {
                _finished = true;
                Monitor.PulseAll(_waitLock);
            }
        }

        public object GetResult()
        {
            lock (_waitLock)
            {
                while (!_finished)
                    Monitor.Wait(_waitLock);
            }
            // State is written to Canceled under the pool's lock before SignalCanceled runs, and
            // the wait above orders this read after it.
            if (State == WorkItemState.Canceled)
                throw new WorkItemResultException("The work item was cancelled before it ran.", new WorkItemCancelException());
            return _result;
        }

        public object Result
        {
            get { return GetResult(); }
        }

        public Exception Exception
        {
            get
            {
                lock (_waitLock)
                {
                    return _exception;
                }
            }
        }
    }

    /// <summary>
    /// Work items by priority, first in first out within a priority. Not thread-safe: the pool's
    /// lock guards every instance.
    /// </summary>
    internal sealed class PriorityQueue
    {
        private readonly LinkedList<WorkItem>[] _lists;
        private int _count;

        internal PriorityQueue()
        {
            int levels = (int)WorkItemPriority.Highest + 1;
            _lists = new LinkedList<WorkItem>[levels];
            for (int i = 0; i < levels; i++)
                _lists[i] = new LinkedList<WorkItem>();
        }

        internal int Count
        {
            get { return _count; }
        }

        internal void Enqueue(WorkItem item)
        {
            item.Node = _lists[(int)item.Priority].AddLast(item);
            _count++;
        }

        /// <summary>Removes and returns the oldest item of the highest priority present, or null.</summary>
        internal WorkItem Dequeue()
        {
            for (int p = _lists.Length - 1; p >= 0; p--)
            {
                LinkedList<WorkItem> list = _lists[p];
                if (list.Count > 0)
                {
                    WorkItem item = list.First.Value;
                    list.RemoveFirst();
                    item.Node = null;
                    _count--;
                    return item;
                }
            }
            return null;
        }

        /// <summary>Removes every item that matches (all when match is null), in priority order.</summary>
        internal List<WorkItem> RemoveAll(Predicate<WorkItem> match)
        {
            List<WorkItem> removed = new List<WorkItem>();
            for (int p = _lists.Length - 1; p >= 0; p--)
            {
                LinkedListNode<WorkItem> node = _lists[p].First;
                while (node != null)
                {
                    LinkedListNode<WorkItem> next = node.Next;
                    if (match == null || match(node.Value))
                    {
                        _lists[p].Remove(node);
                        node.Value.Node = null;
                        _count--;
                        removed.Add(node.Value);
                    }
                    node = next;
                }
            }
            return removed;
        }
    }
}
