/*
 * Keeps a process-wide, lock-guarded registry of tasks keyed by string, so worker code can poll a
 * task's status while control code pauses, resumes, cancels or completes it. Each operation takes
 * the single static lock, and status changes are written onto the shared TaskInfo objects stored
 * in the dictionary. Aggregate queries scan every entry and treat both Run and Stop as still in
 * progress. The Pause property is a global switch that flips all in-progress tasks between Stop
 * and Run together. Clear empties the registry but leaves the id counter and the pause flag as
 * they are.
 */
using System.Collections.Generic;
using TelteTor.Entity;

namespace TelteTor.Business
{
    /// <summary>
    /// 内存中任务的管理类
    /// </summary>
    public static class PoolControler
    {
        /// <summary>
        /// CheckTask 的返回值中队列业务要处理的两个：暂停和终止
        /// </summary>
        public static class PoolStatus
        {
            /// <summary>
            /// Aliases for the TaskStatus values that CheckTask returns, so queue code can compare
            /// against them without casting.
            /// </summary>
            public const int Pause = (int)TaskStatus.Stop;
            public const int Abort = (int)TaskStatus.Cancel;
        }

        /// <summary>
        /// Single monitor shared by every member, including the id counter, so one lock orders all
        /// reads and writes of the registry.
        /// </summary>
        static object _lock = new object();
        static bool _pause = false;
        /// <summary>
        /// key不能重复
        /// </summary>
        static Dictionary<string, TaskInfo> _dic = new Dictionary<string, TaskInfo>();
        /// <summary>
        /// Only ever incremented, and Clear does not reset it, so ids stay unique for the life of
        /// the process.
        /// </summary>
        static int _uinId = 0;
        public static void Clear()
        {
            lock (_lock)
            {
                _dic.Clear();
            }
        }
        /// <summary>
        /// Each read increments the counter and returns the new value, so the first read gives 1
        /// and the next gives 2; reading it twice consumes two ids.
        /// </summary>
        public static int UinId
        {
            get
            {
                int r = 0;
                lock (_lock)
                {
                    _uinId++;
                    r = _uinId;
                }
                return r;
            }
        }
        /// <summary>
        /// 添加任务 存在就修改状态
        /// </summary>
        /// <param name="key"></param>
        /// <param name="info"></param>
        public static void AddTask(string key, TaskInfo info)
        {
            lock (_lock)
            {
                // On a duplicate key the passed TaskInfo is discarded and the stored one keeps its
                // fields; only its Status is overwritten with the raw value 1.
                if (!_dic.ContainsKey(key))
                {
                    _dic.Add(key, info);
                }
                else
                {
                    _dic[key].Status = 1;
                }
            }
        }
        /// <summary>
        /// 检查任务状态
        /// </summary>
        public static int CheckTask(string key)
        {
            lock (_lock)
            {
                // Returns 0 for an unknown key, so callers cannot tell a missing task from a task
                // whose status is 0.
                TaskInfo si = new TaskInfo();
                if (_dic.ContainsKey(key))
                {
                    _dic.TryGetValue(key, out si);
                }
                else
                {
                    return 0;
                }
                return si.Status;
            }
        }
        /// <summary>
        /// 停止任务
        /// </summary>
        public static void StopTask(string key)
        {
            lock (_lock)
            {
                if (_dic.ContainsKey(key))
                {
                    _dic[key].Status = (int)TaskStatus.Cancel;
                }
            }
        }
        /// <summary>
        /// 暂停任务
        /// </summary>
        public static void PauseTask(string key)
        {
            lock (_lock)
            {
                if (_dic.ContainsKey(key))
                {
                    _dic[key].Status = (int)TaskStatus.Stop;
                }
            }
        }
        /// <summary>
        /// 继续任务
        /// </summary>
        public static void ContinueTask(string key)
        {
            lock (_lock)
            {
                if (_dic.ContainsKey(key))
                {
                    _dic[key].Status = (int)TaskStatus.Run;
                }
            }
        }
        /// <summary>
        /// 完成任务
        /// </summary>
        public static void CompleteTask(string key)
        {
            lock (_lock)
            {
                if (_dic.ContainsKey(key))
                {
                    _dic[key].Status = (int)TaskStatus.Completed;
                }
            }
        }
        /// <summary>
        /// 获取任务开始时间
        /// </summary>
        public static string GetTaskBeginTime(string key)
        {
            lock (_lock)
            {
                // For an unknown key the result is the BeginTime of a freshly constructed
                // TaskInfo, not an error.
                TaskInfo ti = new TaskInfo();
                if (_dic.ContainsKey(key))
                {
                    _dic.TryGetValue(key, out ti);
                }
                return ti.BeginTime;
            }
        }
        // 是执行完
        public static bool CheckFinished()
        {
            lock (_lock)
            {
                // An empty registry counts as finished.
                if (_dic == null || _dic.Count == 0)
                {
                    return true;
                }
                else
                {
                    bool tag = true;
                    foreach (KeyValuePair<string, TaskInfo> kvp in _dic)
                    {
                        // A paused task is still unfinished; only statuses other than Stop and
                        // Run, such as Completed or Cancel, let this return true.
                        if (kvp.Value.Status == (int)TaskStatus.Stop || kvp.Value.Status == (int)TaskStatus.Run)
                        {
                            tag = false;
                            return tag;
                        }
                    }
                    return tag;
                }
            }
        }

        public static int GetRunCount()
        {
            lock (_lock)
            {
                if (_dic == null || _dic.Count == 0)
                {
                    return 0;
                }
                else
                {
                    int tag = 0;
                    foreach (KeyValuePair<string, TaskInfo> kvp in _dic)
                    {
                        // Counts paused tasks as running: with tasks in Run, Stop and Completed
                        // the result is 2.
                        if (kvp.Value.Status == (int)TaskStatus.Stop || kvp.Value.Status == (int)TaskStatus.Run)
                        {
                            tag++;
                        }
                    }
                    return tag;
                }
            }
        }


        //是否暂停
        public static bool CheckAllPause()
        {
            lock (_lock)
            {
                if (_dic == null || _dic.Count == 0)
                {
                    return true;
                }
                else
                {
                    bool tag = true;
                    foreach (KeyValuePair<string, TaskInfo> kvp in _dic)
                    {
                        // True as long as no task is in Run; an empty registry or one holding only
                        // completed tasks also reports true.
                        if (kvp.Value.Status == (int)TaskStatus.Run)
                        {
                            tag = false;
                            return tag;
                        }
                    }
                    return tag;
                }
            }
        }

        //是否全部运行
        public static bool CheckAllRun()
        {
            lock (_lock)
            {
                if (_dic == null || _dic.Count == 0)
                {
                    return true;
                }
                else
                {
                    bool tag = true;
                    foreach (KeyValuePair<string, TaskInfo> kvp in _dic)
                    {
                        // Only a task in Stop makes this false, so completed and cancelled tasks
                        // do not block it.
                        if (kvp.Value.Status == (int)TaskStatus.Stop)
                        {
                            tag = false;
                            return tag;
                        }
                    }
                    return tag;
                }
            }
        }

        // 停止所有任务
        public static void Cancel()
        {
            lock (_lock)
            {
                if (_dic == null || _dic.Count == 0)
                {
                    return;
                }
                else
                {
                    foreach (KeyValuePair<string, TaskInfo> kvp in _dic)
                    {
                        // Overwrites every entry, including tasks already marked Completed.
                        kvp.Value.Status = (int)TaskStatus.Cancel;
                    }
                }
            }
        }
        /// <summary>
        /// The getter reads the flag under the lock, and the setter stores it and moves every
        /// in-progress task to match.
        /// </summary>
        public static bool Pause
        {
            get
            {
                bool r = false;
                lock (_lock)
                {
                    r = _pause;
                }
                return r;
            }
            set
            {
                lock (_lock)
                {
                    _pause = value;
                    if (_dic != null && _dic.Count > 0)
                    {
                        foreach (KeyValuePair<string, TaskInfo> kvp in _dic)
                        {
                            // Only Stop and Run tasks are switched; Completed and Cancel entries
                            // keep their status, so a cancelled task is not revived by setting
                            // this to false.
                            if (kvp.Value.Status == (int)TaskStatus.Stop || kvp.Value.Status == (int)TaskStatus.Run)
                            {
                                kvp.Value.Status = value ? (int)TaskStatus.Stop : (int)TaskStatus.Run;
                            }
                        }
                    }
                }
            }
        }
    }
}
