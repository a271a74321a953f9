using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TelteTor.Business;
using TelteTor.Helper;
using TelteTor.Login;

namespace TelteTor
{
    /// <summary>
    /// 开始或暂停选中关键词（正常、暂停）
    /// </summary>
    public partial class ChangeStatus : DevExpress.XtraEditors.XtraForm
    {
        public static ChangeStatus frm;
        List<int> ids;
        //获取登录对象里面的详细信息类
        LoginItem loginitem;
        private SmartThreadPool.SmartThreadPool pool;
        private string taskIndex = "";
        /// <summary>
        /// The chosen status, read by the caller after a Yes.
        /// </summary>
        public string cstatus = "";

        public ChangeStatus(List<int> _ids, LoginItem _loginitem, SmartThreadPool.SmartThreadPool _pool, string _taskIndex)
        {
            InitializeComponent();
            ids = _ids;
            this.loginitem = _loginitem;
            this.pool = _pool;
            this.taskIndex = _taskIndex;
            SetAllControlsFont();
        }

        /// <summary>
        /// 重新登录事件
        /// </summary>
        public delegate void ReloginSocketVisory();
        public event ReloginSocketVisory OnReloginSocketVisory;

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                string value = this.cmbStatus.Text;
                if (value == "")
                {
                    XtraMessageBox.Show("请选择状态");
                    return;
                }
                // The ids are joined with commas, so [3, 7, 9] gives "3,7,9".
                string ref_ids = "";
                foreach (int _id in ids)
                {
                    ref_ids += _id.ToString() + ",";
                }
                if (ref_ids != "")
                {
                    ref_ids = ref_ids.Substring(0, ref_ids.Length - 1);
                }
                // The dialog closes when the update reports back (ReturnUpdateDataResult).
                bool queued;
                if (loginitem.IsXML)
                {
                    ChangeKeyWordsInfo changekeyword = new ChangeKeyWordsInfo(loginitem, pool);
                    changekeyword.OnFinshedUpdateData += new ChangeKeyWordsInfo.FinshedUpdateData(ReturnUpdateDataResult);
                    queued = changekeyword.ChangeKeyStatus(ref_ids, value, taskIndex);
                }
                else
                {
                    ChangeKeyWordsInfoAjax changekeyword = new ChangeKeyWordsInfoAjax(loginitem, pool);
                    changekeyword.OnFinshedUpdateData += new ChangeKeyWordsInfoAjax.FinshedUpdateData(ReturnUpdateDataResult);
                    changekeyword.OnReloginSocketVisory += new ChangeKeyWordsInfoAjax.ReloginSocketVisory(changekeyword_OnReloginSocketVisory);
                    queued = changekeyword.ChangeKeyStatus(ref_ids, value, taskIndex);
                }
                if (!queued)
                {
                    XtraMessageBox.Show("修改关键词状态失败");
                    return;
                }
                cstatus = value;
                this.btnOK.Enabled = false;
            }
            catch (Exception ex)
            {
                LogHelper.Write("Exception", ex.ToString());
            }
        }

        public delegate void FinshedUpdateData(object obj);

        private void ReturnUpdateDataResult(object obj)
        {
            try
            {
                // Update results arrive on a pool thread, so this re-enters itself on the UI
                // thread before touching DialogResult.
                if (this.InvokeRequired)
                {
                    FinshedUpdateData method = new FinshedUpdateData(ReturnUpdateDataResult);
                    this.Invoke(method, new object[] { obj });
                }
                else
                {
                    // Setting DialogResult on the modal dialog also closes it.
                    if ((bool)obj)
                    {
                        ChangeStatus.frm.DialogResult = DialogResult.Yes;
                    }
                    else
                    {
                        XtraMessageBox.Show("修改关键词状态失败");
                        ChangeStatus.frm.DialogResult = DialogResult.Cancel;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.Write("Exception", ex.ToString());
            }
        }

        private void changekeyword_OnReloginSocketVisory()
        {
            if (OnReloginSocketVisory != null)
            {
                OnReloginSocketVisory();
            }
        }

        private void ChangeStatus_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Any close that has not set Yes turns into No.
                if (ChangeStatus.frm.DialogResult != DialogResult.Yes)
                {
                    ChangeStatus.frm.DialogResult = DialogResult.No;
                }
            }
            catch (Exception ex)
            {
                LogHelper.Write("Exception", ex.ToString());
            }
        }

        private void SetAllControlsFont()
        {
            try
            {
                string fontName = "微软雅黑";
                Common.SetControlFont.SetXtraFormFont(this, fontName);
                Common.SetControlFont.SetLabelControlFont(this.labelControl1, fontName);
                Common.SetControlFont.SetSimpleButtonFont(this.btnOK, fontName);
                Common.SetControlFont.SetComboBoxEditFont(this.cmbStatus, fontName);
            }
            catch (Exception ex)
            {
                LogHelper.Write("Exception", ex.ToString());
            }
        }
    }
}
