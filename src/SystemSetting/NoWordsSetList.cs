/*
 * Wraps a list of NoWordsSetting entries; it starts empty, and the setter replaces the whole list,
 * null included.
 */
using System.Collections.Generic;

namespace TelteTor.SystemSetting
{
    public class NoWordsSetList
    {
        private List<NoWordsSetting> _noWordssetlist = new List<NoWordsSetting>();

        /// <summary>
        /// 任务设置
        /// </summary>
        public List<NoWordsSetting> NoWordssetlist
        {
            get { return _noWordssetlist; }
            set { _noWordssetlist = value; }
        }
    
    }
}
