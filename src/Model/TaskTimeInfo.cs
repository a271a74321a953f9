/*
 * Holds one timed task. It keeps the task's settings: ID, index, name, begin and end times,
 * SpaceTime, Times and several int flags. It also keeps run-time state that is changed while the
 * task runs: a timer, a busy flag, the last run time and a run count. TaskTimeInfoList only wraps
 * a list of these objects.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TelteTor.Model
{
    public class TaskTimeInfoList
    {
        /// <summary>
        /// Starts as an empty list, but the public setter can replace it with another list or with
        /// null.
        /// </summary>
        List<TelteTor.Model.TaskTimeInfo> _tasktimeIntoList = new List<TelteTor.Model.TaskTimeInfo>();

        public List<TelteTor.Model.TaskTimeInfo> TasktimeIntoList
        {
            get { return _tasktimeIntoList; }
            set { _tasktimeIntoList = value; }
        }
    }
    public class TaskTimeInfo
    {
        private int _TaskID;
        private string _TaskIndex;
        private string _TaskName;
        private int _IsTiming;
        private int _IsTodayVaile;
        private int _TimingTaskType;
        private int _ISAssignBeginTime;
        private int _ISAssignEndTime;
        /// <summary>
        /// DateTime.Today is read when the object is built, so an object kept past midnight still
        /// holds the earlier day unless BeginTime is set again.
        /// </summary>
        private DateTime _BeginTime = DateTime.Today;//开始时间
        /// <summary>
        /// Today plus one day minus one second gives the last second of the same day, 23:59:59, so
        /// the default window covers the whole day the object was built.
        /// </summary>
        private DateTime _EndTime = DateTime.Today.AddDays(1).AddSeconds(-1);
        private int _SpaceTime;
        private int _Times;
        private int _IsUpdateAuto;
        /// <summary>
        /// This is the Windows Forms timer, whose Tick is raised on the UI thread through the
        /// message loop, not on a pool thread.
        /// </summary>
        private Timer _currTimer;
        /// <summary>
        /// The run-time fields start as not running, a LastTime of DateTime.MinValue and a count of
        /// 0. No setting property touches them.
        /// </summary>
        private bool isDoing = false;
        private DateTime _lastTime;
        private int _curCount = 0;

        public int TaskID
        {
            get { return _TaskID; }
            set { _TaskID = value; }
        }

        public string TaskIndex
        {
            get { return _TaskIndex; }
            set { _TaskIndex = value; }
        }

        public string TaskName
        {
            get { return _TaskName; }
            set { _TaskName = value; }
        }

        public int IsTiming
        {
            get { return _IsTiming; }
            set { _IsTiming = value; }
        }

        public int IsTodayVaile
        {
            get { return _IsTodayVaile; }
            set { _IsTodayVaile = value; }
        }

        public int TimingTaskType
        {
            get { return _TimingTaskType; }
            set { _TimingTaskType = value; }
        }

        public int ISAssignBeginTime
        {
            get { return _ISAssignBeginTime; }
            set { _ISAssignBeginTime = value; }
        }

        public int ISAssignEndTime
        {
            get { return _ISAssignEndTime; }
            set { _ISAssignEndTime = value; }
        }

        public DateTime BeginTime
        {
            get { return _BeginTime; }
            set { _BeginTime = value; }
        }

        public DateTime EndTime
        {
            get { return _EndTime; }
            set { _EndTime = value; }
        }

        public int SpaceTime
        {
            get { return _SpaceTime; }
            set { _SpaceTime = value; }
        }

        public int Times
        {
            get { return _Times; }
            set { _Times = value; }
        }

        public int IsUpdateAuto
        {
            get { return _IsUpdateAuto; }
            set { _IsUpdateAuto = value; }
        }

        public Timer CurrTimer
        {
            get { return _currTimer; }
            set { _currTimer = value; }
        }

        public bool IsDoing
        {
            get { return isDoing; }
            set { isDoing = value; }
        }

        public DateTime LastTime
        {
            get { return _lastTime; }
            set { _lastTime = value; }
        }

        public int CurCount
        {
            get { return _curCount; }
            set { _curCount = value; }
        }
    }
}
