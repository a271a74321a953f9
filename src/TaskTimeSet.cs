/*
 * Edits a TaskTimeInfo schedule in a dialog. Load copies its 0/1 flags, times and counts into the
 * controls. The confirm button parses the entries, writes them back, saves through
 * TaskTimeInit.UpdateTaskTimeInfo and, on success, resets CurCount. One CheckedChanged handler
 * keeps the two task-type boxes mutually exclusive and, through SetTimType, enables either the
 * time-range controls or the count and interval boxes. Both buttons close the dialog through the
 * static frm, so frm must refer to the shown instance before either button is clicked.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TelteTor.Model;
using TelteTor.Helper;
using TelteTor.View;

namespace TelteTor
{
    /// <summary>
    /// 定时任务设置
    /// </summary>
    public partial class TaskTimeSet : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// 设置实体
        /// </summary>
        public TelteTor.Model.TaskTimeInfo m_tasktimeinfo;

        /// <summary>
        /// 设置窗体
        /// </summary>
        public static TaskTimeSet frm = null;

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="_m_tasktimeinfo"></param>
        public TaskTimeSet(TelteTor.Model.TaskTimeInfo _m_tasktimeinfo)
        {
            InitializeComponent();
            // The caller's object is kept by reference, so btnSure_Click writes straight into it.
            // A null argument is replaced by a new default instance that only this form holds.
            this.m_tasktimeinfo = _m_tasktimeinfo;
            if (this.m_tasktimeinfo == null)
            {
                this.m_tasktimeinfo = new TelteTor.Model.TaskTimeInfo();
            }
        }

        /// <summary>
        /// 窗体样式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TaskTimeSet_Load(object sender, EventArgs e)
        {
            this.txtSpaceTime.ContextMenu = new ContextMenu();
            this.txtTimes.ContextMenu = new ContextMenu();
            // The handlers are attached before the type boxes are set below, so setting them fires
            // the handler and applies SetTimType. For example, TimingTaskType 0 checks box 0,
            // which disables the count and interval boxes. A value other than 0 or 1 leaves both
            // boxes unchecked, no handler runs, and every control stays enabled.
            this.chkTimingTaskType0.CheckedChanged += new EventHandler(chkTimingTaskType_CheckedChanged);
            this.chkTimingTaskType1.CheckedChanged += new EventHandler(chkTimingTaskType_CheckedChanged);
            this.txtSpaceTime.Leave += new EventHandler(txt_Leave);
            this.txtTimes.Leave += new EventHandler(txt_Leave);
            //0是关闭1是打开
            //定时
            this.chkIsTiming.Checked = this.m_tasktimeinfo.IsTiming == 1 ? true : false;
            //在指定时间段内循环
            this.chkTimingTaskType0.Checked = this.m_tasktimeinfo.TimingTaskType == 0 ? true : false;
            //在指定循环调词次数，两个只能选一个
            this.chkTimingTaskType1.Checked = this.m_tasktimeinfo.TimingTaskType == 1 ? true : false;
            //今天有效
            this.chkIsTodayVaile.Checked = this.m_tasktimeinfo.IsTodayVaile == 1 ? true : false;
            //开始时间
            this.chkISAssignBeginTime.Checked = this.m_tasktimeinfo.ISAssignBeginTime == 1 ? true : false;
            // Only the time of day of this value is used when saving; btnSure_Click discards its
            // date part.
            this.timeBeginTime.EditValue = this.m_tasktimeinfo.BeginTime;
            //结束时间
            this.chkISAssignEndTime.Checked = this.m_tasktimeinfo.ISAssignEndTime == 1 ? true : false;
            this.timeEndTime.EditValue = this.m_tasktimeinfo.EndTime;
            //循环次数
            this.txtSpaceTime.Text = this.m_tasktimeinfo.SpaceTime.ToString();
            //间隔时间
            this.txtTimes.Text = this.m_tasktimeinfo.Times.ToString();
            //账户状态不正常时自动更新
            this.chkIsUpdateAuto.Checked = this.m_tasktimeinfo.IsUpdateAuto == 1 ? true : false;
        }

        /// <summary>
        /// 确定按扭单击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSure_Click(object sender, EventArgs e)
        {
            // Every entry is read and checked before anything is copied onto m_tasktimeinfo,
            // which is the caller's object, so a rejected entry leaves it unchanged.
            DateTime beginTime;
            DateTime endTime;
            int spaceTime;
            int times;
            try
            {
                // Today's date plus the editor's time of day, e.g. 08:30:00 becomes today at
                // 08:30. A null EditValue converts to DateTime.MinValue and gives midnight rather
                // than this message.
                beginTime = System.DateTime.Now.Date + Convert.ToDateTime(this.timeBeginTime.EditValue).TimeOfDay;
            }
            catch
            {
                XtraMessageBox.Show("请输入时间作为开始时间");
                return;
            }
            try
            {
                endTime = System.DateTime.Now.Date + Convert.ToDateTime(this.timeEndTime.EditValue).TimeOfDay;
            }
            catch
            {
                XtraMessageBox.Show("请输入时间作为结束时间");
                return;
            }
            try
            {
                // The KeyPress filter lets '.' through, but Convert.ToInt32 rejects "1.5" and ""
                // here and shows the message. Leaving the box first turns "" into "0".
                spaceTime = Convert.ToInt32(this.txtSpaceTime.Text);
            }
            catch
            {
                XtraMessageBox.Show("请输入数字作为循环次数");
                return;
            }
            try
            {
                times = Convert.ToInt32(this.txtTimes.Text);
            }
            catch
            {
                XtraMessageBox.Show("请输入数字作为间隔时间");
                return;
            }
            //执行任务
            this.m_tasktimeinfo.IsTiming = this.chkIsTiming.Checked ? 1 : 0;
            //定时任务类型
            this.m_tasktimeinfo.TimingTaskType = this.chkTimingTaskType0.Checked ? 0 : 1;
            // This second assignment overwrites the first, so TimingTaskType ends as 1 when box 1
            // is checked and 0 otherwise.
            this.m_tasktimeinfo.TimingTaskType = this.chkTimingTaskType1.Checked ? 1 : 0;
            //今天生效
            this.m_tasktimeinfo.IsTodayVaile = this.chkIsTodayVaile.Checked ? 1 : 0;
            //开始时间
            this.m_tasktimeinfo.ISAssignBeginTime = this.chkISAssignBeginTime.Checked ? 1 : 0;
            // Values typed into disabled controls are still parsed and saved, because nothing here
            // checks Enabled.
            this.m_tasktimeinfo.BeginTime = beginTime;
            //结束时间
            this.m_tasktimeinfo.ISAssignEndTime = this.chkISAssignEndTime.Checked ? 1 : 0;
            this.m_tasktimeinfo.EndTime = endTime;
            //循环次数
            this.m_tasktimeinfo.SpaceTime = spaceTime;
            //间隔时间
            this.m_tasktimeinfo.Times = times;
            //账户状态不正常时自动更新
            this.m_tasktimeinfo.IsUpdateAuto = this.chkIsUpdateAuto.Checked ? 1 : 0;

            // If the save fails, the dialog stays open, yet the fields above have already been
            // written to m_tasktimeinfo.
            if (TaskTimeInit.UpdateTaskTimeInfo(this.m_tasktimeinfo))
            {
                this.m_tasktimeinfo.CurCount = 0;
                // Setting DialogResult on a modal form closes it, and the caller sees Yes.
                TaskTimeSet.frm.DialogResult = DialogResult.Yes;
            }
            else
            {
                XtraMessageBox.Show("修改定时调价参数失败");
            }

        }

        /// <summary>
        /// 取消按扭单击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes the dialog with No. m_tasktimeinfo is untouched, because only btnSure_Click
            // writes to it.
            TaskTimeSet.frm.DialogResult = DialogResult.No;
        }

        /// <summary>
        /// 间隔时间输入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtSpaceTime_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Allowed keys are digits, Enter, backspace (code 8) and '.'. Setting Handled
                // drops every other key before it reaches the box.
                if (!char.IsNumber(e.KeyChar)
                    && e.KeyChar != '\r' && e.KeyChar != 8
                    && e.KeyChar != '.')
                {
                    e.Handled = true;
                }
                // A '.' is dropped when the box is empty or already holds one, so at most one
                // decimal point can be typed.
                if (e.KeyChar == '.')
                {
                    if (this.txtSpaceTime.EditValue == null || this.txtSpaceTime.EditValue.ToString() == ""
                        || this.txtSpaceTime.EditValue.ToString().Contains(e.KeyChar.ToString()))
                    {
                        e.Handled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }

        /// <summary>
        /// 循环次数输入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtTimes_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Same key rules as the other number box: digits, Enter, backspace and one '.'
                // that cannot come first.
                if (!char.IsNumber(e.KeyChar)
                    && e.KeyChar != '\r' && e.KeyChar != 8
                    && e.KeyChar != '.')
                {
                    e.Handled = true;
                }
                if (e.KeyChar == '.')
                {
                    if (this.txtTimes.EditValue == null || this.txtTimes.EditValue.ToString() == ""
                        || this.txtTimes.EditValue.ToString().Contains(e.KeyChar.ToString()))
                    {
                        e.Handled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }


        /// <summary>
        /// 定时任务单击处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void chkTimingTaskType_CheckedChanged(object sender, EventArgs e)
        {
            CheckEdit chk = (CheckEdit)sender;
            // Unchecking either box checks the other, so exactly one stays checked. The nested
            // Checked assignment re-enters this handler for the partner box. For example, checking
            // box 0 while box 1 is checked unchecks box 1, whose pass finds box 0 already checked
            // and calls SetTimType("0"); this call then repeats it.
            if (chk.Name == "chkTimingTaskType0")
            {
                if (chkTimingTaskType0.Checked)
                {
                    if (this.chkTimingTaskType1.Checked)
                    {
                        this.chkTimingTaskType1.Checked = false;
                    }
                    SetTimType("0");
                }
                else
                {
                    if (!this.chkTimingTaskType1.Checked)
                    {
                        this.chkTimingTaskType1.Checked = true;
                    }
                    SetTimType("1");
                }
            }
            else if (chk.Name == "chkTimingTaskType1")
            {
                if (this.chkTimingTaskType1.Checked)
                {
                    if (this.chkTimingTaskType0.Checked)
                    {
                        this.chkTimingTaskType0.Checked = false;
                    }
                    SetTimType("1");
                }
                else
                {
                    if (!this.chkTimingTaskType0.Checked)
                    {
                        this.chkTimingTaskType0.Checked = true;
                    }
                    SetTimType("0");
                }
            }

        }

        /// <summary>
        /// 输入框离开事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void txt_Leave(object sender, EventArgs e)
        {
            // An empty box becomes "0" on leaving, so btnSure_Click can parse it. Whitespace-only
            // text is kept as it is.
            TextEdit txt = (TextEdit)sender;
            if (txt.Text == "")
            {
                txt.Text = "0";
            }
        }

        /// <summary>
        /// 定时任务设置变更控件状态
        /// </summary>
        private void SetTimType(string type)
        {
            //在指定时间段内循环
            if (type == "0")
            {
                //是否今天有效
                this.chkIsTodayVaile.Enabled = true;
                //开始时间
                this.chkISAssignBeginTime.Enabled = true;
                // Type "0" enables the time-range controls and disables the count and interval
                // boxes. Type "1" does the reverse. Any other string changes nothing.
                this.timeBeginTime.Enabled = true;
                //结束时间
                this.chkISAssignEndTime.Enabled = true;
                this.timeEndTime.Enabled = true;
                //循环间隔时间
                this.txtSpaceTime.Enabled = false;
                //循环次数
                this.txtTimes.Enabled = false;
            }
            else if (type == "1")
            {
                //是否今天有效
                this.chkIsTodayVaile.Enabled = false;
                //开始时间
                this.chkISAssignBeginTime.Enabled = false;
                // Disabling only blocks editing; the checked states and times are still saved by
                // btnSure_Click.
                this.timeBeginTime.Enabled = false;
                //结束时间
                this.chkISAssignEndTime.Enabled = false;
                this.timeEndTime.Enabled = false;
                //循环间隔时间
                this.txtSpaceTime.Enabled = true;
                //循环次数
                this.txtTimes.Enabled = true;
            }
        }

    }
}
