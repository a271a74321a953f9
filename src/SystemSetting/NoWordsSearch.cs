using System;

namespace TelteTor.SystemSetting
{
    /// <summary>
    /// 禁止词检查：UCGrid 读取各任务的禁止词设置后放在 nowordssetlist，调价和查排名前逐词检查。
    /// </summary>
    public static class NoWordsSearch
    {
        private static readonly object _lock = new object();
        private static NoWordsSetList _nowordssetlist = new NoWordsSetList();

        /// <summary>
        /// 各任务的禁止词设置
        /// </summary>
        public static NoWordsSetList nowordssetlist
        {
            get { lock (_lock) { return _nowordssetlist; } }
            set { lock (_lock) { _nowordssetlist = value ?? new NoWordsSetList(); } }
        }

        /// <summary>
        /// True when the keyword may be used: the task (found by its index, else by its name) has
        /// no setting, its setting is switched off, or the keyword contains none of its banned
        /// words (case-insensitive; empty entries are ignored).
        /// </summary>
        public static bool SearchNoWords(string taskIndex, string taskName, string word)
        {
            if (string.IsNullOrEmpty(word))
            {
                return true;
            }
            NoWordsSetting setting = Find(taskIndex, taskName);
            if (setting == null || !setting.IsAppNWSet || setting.NoWordsList == null)
            {
                return true;
            }
            string[] banned;
            lock (_lock)
            {
                banned = setting.NoWordsList.ToArray();
            }
            foreach (string noword in banned)
            {
                if (string.IsNullOrEmpty(noword) || noword.Trim().Length == 0)
                {
                    continue;
                }
                if (word.IndexOf(noword.Trim(), StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    return false;
                }
            }
            return true;
        }

        private static NoWordsSetting Find(string taskIndex, string taskName)
        {
            NoWordsSetList list = nowordssetlist;
            if (list.NoWordssetlist == null)
            {
                return null;
            }
            lock (_lock)
            {
                foreach (NoWordsSetting setting in list.NoWordssetlist)
                {
                    if (setting != null && !string.IsNullOrEmpty(taskIndex) && setting.TaskIndex == taskIndex)
                    {
                        return setting;
                    }
                }
                foreach (NoWordsSetting setting in list.NoWordssetlist)
                {
                    if (setting != null && string.IsNullOrEmpty(setting.TaskIndex) && !string.IsNullOrEmpty(taskName) && setting.Taskname == taskName)
                    {
                        return setting;
                    }
                }
            }
            return null;
        }
    }
}
