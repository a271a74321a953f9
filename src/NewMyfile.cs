/*
 * Lets the user pick an existing saved task name from a list, or type a new one, and choose
 * whether to append to it or overwrite it. Results leave through static fields (sFilename, bAdd,
 * bCover), which keep their values after the dialog closes, and through the instance flag
 * IsInsertStopWord. The dialog closes with OK only when a non-empty name is given. Callers must
 * fill myfilemesCatalogue before the form loads, because Load reads it to build the list.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TelteTor.Helper;
namespace TelteTor
{
    public partial class NewMyfile : DevExpress.XtraEditors.XtraForm
    {

        /// <summary>
        /// Saved-task catalogue whose "Myfilename" column fills the list. It is static, so it must
        /// be assigned before the form is shown; if it is null, refresh throws, the error is logged
        /// and the list stays empty.
        /// </summary>
        public static DataTable myfilemesCatalogue;
        /// <summary>
        /// Cleaned task name from the last accepted Add or Cover click. It is static, so callers
        /// read it after the dialog returns.
        /// </summary>
        public static string sFilename;
        /// <summary>
        /// Set to false by Load while an instance is open and back to true by FormClosed.
        /// </summary>
        public static bool bFistload = true;
        /// <summary>
        /// bAdd and bCover are always set as a pair, true/false by Add and false/true by Cover; the
        /// defaults mean append.
        /// </summary>
        public static bool bAdd = true;
        public static bool bCover = false;
        public bool IsInsertStopWord;
        public NewMyfile()
        {
            InitializeComponent();
        }

        // 新建保存文件
        private void btnNewfile_Click(object sender, EventArgs e)
        {
            
            // Clears the selection and items and switches to a free-text editor so a new name can
            // be typed, undoing the select-only mode set by refresh.
            comboBoxEditMyfile.SelectedIndex = -1;
            comboBoxEditMyfile.Properties.Items.Clear();
            comboBoxEditMyfile.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
        }

        private void btnCover_Click(object sender, EventArgs e)
        {
            try
            {
                // The flags are set before validation, so they change even when the name is
                // rejected and the dialog stays open.
                bAdd = false; bCover = true;
                if (comboBoxEditMyfile.EditValue != null)
                {
                    sFilename = comboBoxEditMyfile.EditValue.ToString();
                    // Ampersands and all spaces are removed, e.g. "my task&1" becomes "mytask1"; a
                    // name made only of spaces or ampersands ends up empty and is rejected.
                    sFilename = sFilename.Replace("&", "");
                    sFilename = sFilename.Replace(" ", "");
                    if (sFilename == "")
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show("任务名不能为空");
                        return;
                    }
                    // Setting DialogResult closes a modally shown form and reports OK to the
                    // caller.
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                }
                else
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("任务名不能为空");
                    return;
                }
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // Same validation as btnCover_Click; only the flag values differ.
                bAdd = true; bCover = false;
                if (comboBoxEditMyfile.EditValue != null)
                {
                    sFilename = comboBoxEditMyfile.EditValue.ToString();
                    sFilename = sFilename.Replace("&", "");
                    sFilename = sFilename.Replace(" ", "");
                    if (sFilename == "")
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show("任务名不能为空");
                        return;
                    }
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                }
                else
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("任务名不能为空");
                    return;
                }
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }

        private void NewMyfile_Load(object sender, EventArgs e)
        {
                bFistload = false;
                // The form is marked as open before the list is filled from the catalogue.
                this.refresh();
        }

        /// <summary>
        /// 刷新已存任务列表
        /// </summary>
        private void refresh()
        {
            try
            {
                foreach (DataRow row in myfilemesCatalogue.Select())
               {
                   string filename = row["Myfilename"].ToString();
                   this.comboBoxEditMyfile.Properties.Items.Add(filename);
               }
               // Selects the first saved name and disables typing, so only catalogue names can be
               // chosen until the new-file button is clicked.
               this.comboBoxEditMyfile.SelectedIndex = 0;
               comboBoxEditMyfile.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }

        private void NewMyfile_FormClosed(object sender, FormClosedEventArgs e)
        {
            bFistload = true;
        }
        private void chkIsInsertStopWord_CheckedChanged(object sender, EventArgs e)
        {
            // Any state other than Checked gives false.
            if (chkIsInsertStopWord.CheckState == CheckState.Checked)
            {
                IsInsertStopWord = true;
            }
            else
            {
                IsInsertStopWord = false;
            }
        }
    }
}
