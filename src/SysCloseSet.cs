using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TelteTor.Model;

namespace TelteTor
{
    /// <summary>
    /// What closing the main window does: hide it to the tray (ExitType 0) or exit (1), and
    /// whether to ask again next time (IsPrompt 0 asks every time, 1 does not).
    /// </summary>
    public partial class SysCloseSet : XtraForm
    {
        public static SysCloseSet frm;

        /// <summary>
        /// The chosen settings; set when the dialog returns Yes.
        /// </summary>
        public SysCloseSetInfo cur_SysCloseSetInfo;

        public SysCloseSet(SysCloseSetInfo info)
        {
            InitializeComponent();
            rdoMinimize.Checked = info.ExitType == 0;
            rdoExit.Checked = info.ExitType != 0;
            chkNoPrompt.Checked = info.IsPrompt != 0;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            cur_SysCloseSetInfo = new SysCloseSetInfo();
            cur_SysCloseSetInfo.ExitType = rdoMinimize.Checked ? 0 : 1;
            cur_SysCloseSetInfo.IsPrompt = chkNoPrompt.Checked ? 1 : 0;
            this.DialogResult = DialogResult.Yes;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
