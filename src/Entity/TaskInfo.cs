using System.Collections.Generic;
using DevExpress.XtraGrid.Views.Grid;

namespace TelteTor.Entity
{
    /// <summary>
    /// 内存中运行的一个任务：PoolControler 按任务名保存，Status 取 TaskStatus 的值。
    /// </summary>
    public class TaskInfo
    {
        public string TaskId { get; set; }
        public string TaskName { get; set; }
        /// <summary>
        /// 参与的关键词数（文本，直接显示在任务列表）
        /// </summary>
        public string WordCount { get; set; }
        public string BeginTime { get; set; }
        public int Status { get; set; }
        public int CompleteCount { get; set; }
        public int TaskKeyID { get; set; }
        /// <summary>
        /// 网页模式下该次运行的任务表格，键为"任务名&amp;任务号"
        /// </summary>
        public Dictionary<string, GridView> DicView { get; set; }
    }
}
