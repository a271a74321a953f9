/*
 * Plain settings record pairing a string list with a task index, a name and an on/off flag;
 * NoWordsSetList collects these records.
 */
using System.Collections.Generic;

namespace TelteTor.SystemSetting
{
    public class NoWordsSetting
    {
        /// <summary>
        /// Defaults to true, so a newly created record has the setting switched on.
        /// </summary>
        private bool _isAppNWSet = true;
        private List<string> _noWordsList = new List<string>();
        /// <summary>
        /// Index and name start as empty strings rather than null, and nothing here checks their
        /// format.
        /// </summary>
        private string _taskIndex = "";
        private string _taskname="";

        /// <summary>
        /// 是否设置无效词
        /// </summary>
        public bool IsAppNWSet
        {
            get { return _isAppNWSet; }
            set { _isAppNWSet = value; }
        }

        /// <summary>
        /// 无效词列表
        /// </summary>
        public List<string> NoWordsList
        {
            get { return _noWordsList; }
            set { _noWordsList = value; }
        }

        /// <summary>
        /// 任务索引
        /// </summary>
        public string TaskIndex
        {
            get { return _taskIndex; }
            set { _taskIndex = value; }
        }

        /// <summary>
        /// 账号名
        /// </summary>
        public string Taskname
        {
            get { return _taskname; }
            set { _taskname = value; }
        }

        
    }
}
