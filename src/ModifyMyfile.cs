using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TelteTor.Helper;

namespace TelteTor
{
    /// <summary>
    /// Asks for a new name of a task. The owner checks the name through OnModifyname (false: the
    /// name is taken) before the dialog returns OK.
    /// </summary>
    public partial class ModifyMyfile : XtraForm
    {
        public delegate bool Modifyname(object newname);
        public event Modifyname OnModifyname;

        public ModifyMyfile()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // '&' and spaces are stripped as when a task is first named (NewMyfile).
                string sFilename = txtFilename.Text.Replace("&", "").Replace(" ", "");
                if (sFilename == "")
                {
                    XtraMessageBox.Show("任务名不能为空");
                    return;
                }
                if (OnModifyname != null && !OnModifyname(sFilename))
                {
                    XtraMessageBox.Show("任务名已存在");
                    return;
                }
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
