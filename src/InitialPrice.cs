/*
 * Modal dialog that applies a ratio to the initial prices of the selected keyword ids. The typed
 * ratio r becomes the multiplier 1 + r, which goes with the joined ids and task index to an XML or
 * an Ajax keyword-change object, chosen by loginitem.IsXML and run on the supplied pool. The
 * change object reports back through ReturnUpdateDataResult, which reloads the current rows into
 * dtCurInfo on success and closes the dialog through the static frm. Only the Ajax path also wires
 * a lost-cookie callback that shows a check-code dialog and a relogin notice that is forwarded to
 * this form's own event.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TelteTor.Login;
using SmartThreadPool;
using TelteTor.Entity;
using TelteTor.Business;
using System.Data;
using TelteTor.Helper;
using TelteTor.Common;

namespace TelteTor
{
    public partial class InitialPrice : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Every handler sets DialogResult through this field instead of through this, so the
        /// caller must point it at the shown instance. If it is null, those handlers throw and the
        /// exception is only logged.
        /// </summary>
        public static InitialPrice frm = null;

        List<int> ids;

        //委托的事件定义   
        public delegate void FinshedUpdateData(object obj);

        //重新登录事件
        public delegate void ReloginSocketVisory();
        public event ReloginSocketVisory OnReloginSocketVisory;

        //重登录
        public delegate bool ResetLossedCookie(string uptype, DataTable dtinfo);

        LoginItem loginitem;

        SmartThreadPool.SmartThreadPool pool;

        String taskIndex = "";
        public double cproportion = 0;
        string strids = "";
        /// <summary>
        /// Fonts are applied right after InitializeComponent, once the controls exist; the other
        /// arguments are only stored for the OK handler and the callbacks.
        /// </summary>
        public InitialPrice(List<int> _ids,
                                        LoginItem _loginitem,
                                        SmartThreadPool.SmartThreadPool _pool, string _taskIndex)
        {
            InitializeComponent();
            SetAllControlsFont();
            ids = _ids;
            loginitem = _loginitem;
            pool = _pool;
            taskIndex = _taskIndex;
        }

        private void txtProportion_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        //确定
        private void btnSure_Click(object sender, EventArgs e)
        {
            // The checks run in order: blank text, non-numeric text, then a ratio of -1 or less,
            // which would give a multiplier of 0 or below. Example: 0.2 gives 1.2, -0.3 gives 0.7,
            // and -1 is rejected.
            try
            {
                double iProportion = 0;
                if (txtProportion.Text.Trim() == "")
                {
                    XtraMessageBox.Show("输入不能为空");
                    return;
                }
                if (!double.TryParse(txtProportion.Text.Trim(), out iProportion))
                {
                    XtraMessageBox.Show("请输入数字");
                    return;
                }
                Double proportion = Double.Parse(this.txtProportion.Text) + 1;
                if (iProportion <= -1)
                {
                    XtraMessageBox.Show("请输入大于-1的数字");
                    return;
                }
                // Builds a comma-joined id list, e.g. [3, 7, 9] becomes "3,7,9". An empty ids list
                // leaves strids as "". It is rebuilt on every click.
                strids = "";
                foreach (int id in ids)
                {
                    strids += id.ToString() + ",";
                }
                if (strids != "")
                {
                    strids = strids.Substring(0,strids.Length-1);
                }
               
                // Only the Ajax object gets the cookie-reset and relogin handlers. On a false
                // result the failure message is shown and OK stays enabled, so the user can try
                // again.
                bool queued;
                if(loginitem.IsXML == true)
                {
                    ChangeKeyWordsInfo changekeyword = new ChangeKeyWordsInfo(loginitem, pool);
                    changekeyword.OnFinshedUpdateData += new ChangeKeyWordsInfo.FinshedUpdateData(ReturnUpdateDataResult);
                    queued = changekeyword.ChangeKeyPriceProportion(strids, proportion, taskIndex);
                }
                else
                {
                    ChangeKeyWordsInfoAjax changekeyword = new ChangeKeyWordsInfoAjax(loginitem, pool);
                    changekeyword.OnFinshedUpdateData += new ChangeKeyWordsInfoAjax.FinshedUpdateData(ReturnUpdateDataResult);
                    changekeyword.OnResetLossedCookie += new ChangeKeyWordsInfoAjax.ResetLossedCookie(ReturnResetLossedCookie);
                    changekeyword.OnReloginSocketVisory += new ChangeKeyWordsInfoAjax.ReloginSocketVisory(changekeyword_OnReloginSocketVisory);
                    queued = changekeyword.ChangeKeyPriceInProportion(strids, proportion, taskIndex);
                }
                if (!queued)
                {
                    XtraMessageBox.Show("修改价格失败");
                    return;
                }
                // cproportion keeps the multiplier (input + 1), not the ratio the user typed.
                // OK stays disabled until the result closes the dialog, so it is sent once.
                cproportion = proportion;
                btnSure.Enabled = false;
            }
            catch (Exception ex)
            {
                LogHelper.Write("Exception", ex.ToString());
            }
        }

        /// <summary>
        /// 点击取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Setting DialogResult on a modal form closes it, and FormClosed then keeps No.
                frm.DialogResult = DialogResult.No;
            }
            catch (Exception ex)
            {
                LogHelper.Write("Exception", ex.ToString());
            }
        }

        /// <summary>
        /// 更新信息
        /// </summary>
        /// <param name="obj"></param>
        private void ReturnUpdateDataResult(object obj)
        {
            // Can be called from a pool thread, in which case Invoke re-runs this method
            // synchronously on the UI thread with the same argument. obj must be a bool. True
            // reloads the current rows for the same ids and task index into dtCurInfo before
            // answering Yes, so the caller can read them once the dialog returns. False answers
            // Cancel, which FormClosed turns into No.
            try
            {
                if (this.InvokeRequired)
                {
                    FinshedUpdateData FinshedUpdateData = new FinshedUpdateData(ReturnUpdateDataResult);
                    this.Invoke(FinshedUpdateData, new object[] { obj });
                }
                else
                {
                    bool falg = (bool)obj;
                    if (falg)
                    {
                        if (loginitem.IsXML == true)
                        {
                            ChangeKeyWordsInfo changekeyword = new ChangeKeyWordsInfo();
                            dtCurInfo = changekeyword.GetCurTableInfo(strids, taskIndex);
                        }
                        else
                        {
                            ChangeKeyWordsInfoAjax changekeyword = new ChangeKeyWordsInfoAjax();
                            dtCurInfo = changekeyword.GetCurTableInfo(strids, taskIndex);
                        }
                        frm.DialogResult = DialogResult.Yes;
                    }
                    else 
                    {
                        frm.DialogResult = DialogResult.Cancel;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.Write("Exception", ex.ToString());
            }
        }
        /// <summary>
        /// 重新登录
        /// </summary>
        /// <param name="uptype"></param>
        /// <param name="dtinfo"></param>
        /// <returns></returns>
        private bool ReturnResetLossedCookie(string uptype, DataTable dtinfo)
        {
            // Shows the check-code dialog on the UI thread and reports whether it ended with Yes.
            // From another thread, Invoke runs the inner call, which stores the answer in the
            // isGet field. The value Invoke returns is dropped, and the outer call returns the
            // answer through that same field.
            if (this.InvokeRequired)
            {
                ResetLossedCookie ResetLossedCookie = new ResetLossedCookie(ReturnResetLossedCookie);
                this.Invoke(ResetLossedCookie, new object[] { uptype ,dtinfo});
            }
            else
            {
                Modecheckcode frmcode = new Modecheckcode(pool, loginitem);
                frmcode.uptype = uptype;
                frmcode.dt_info = dtinfo;
                frmcode.ShowDialog();
                if (frmcode.DialogResult != DialogResult.Yes)
                {
                    isGet = false;
                }
                else
                {
                    isGet = true;
                }
            }
           
            return isGet;
        }
       
        /// <summary>
        /// Forwards the Ajax object's relogin notice to subscribers of this form's event; nothing
        /// happens when none are attached.
        /// </summary>
        private void changekeyword_OnReloginSocketVisory()
        {
            if (this.OnReloginSocketVisory != null)
            {
                this.OnReloginSocketVisory();
            }
        }

        private void InitialPrice_Load(object sender, EventArgs e)
        {
            try
            {
                txtProportion.Focus();
                txtProportion.ContextMenu = new ContextMenu();  //禁用文本框拷粘功能
            }
            catch (Exception ex)
            {
                LogHelper.Write("Exception", ex.ToString());
            }
        }

        //设置控件的字体
        private void SetAllControlsFont()
        {
            try
            {
                // The font is set on the form and then on each control one by one, so a control
                // added in the designer needs its own line here.
                string fontname = "微软雅黑";
                SetControlFont.SetXtraFormFont(this, fontname);
                SetControlFont.SetLabelControlFont(labelControl1, fontname);
                SetControlFont.SetLabelControlFont(labelControl2, fontname);
                SetControlFont.SetSimpleButtonFont(btnSure, fontname);
                SetControlFont.SetSimpleButtonFont(btnCancel, fontname);
                SetControlFont.SetTextEditFont(txtProportion, fontname);
            }
            catch (Exception ex)
            {
                LogHelper.Write("Exception", ex.ToString());
            }
        }

        /// <summary>
        /// Filled only when the update reports success, just before DialogResult becomes Yes;
        /// otherwise it stays null.
        /// </summary>
        public DataTable dtCurInfo;
        //是否重新登录
        bool isGet = false;

        /// <summary>
        /// 当关闭窗体时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InitialPrice_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Any result other than Yes is rewritten to No, including Cancel from a failed update
            // or closing the window with its close box, so the caller only has to tell Yes from
            // No.
            try
            {
                if (frm.DialogResult != DialogResult.Yes)
                {
                    frm.DialogResult = DialogResult.No;
                }
            }
            catch (Exception ex)
            {
                LogHelper.Write("Exception", ex.ToString());
            }
        }
    }
}
