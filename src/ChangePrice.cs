/*
 * Dialog that takes a new price for a set of selected keyword ids and sends it through one of two
 * request helpers, chosen by the login's IsXML flag. The constructor stores the ids, login, thread
 * pool and task index, which OK later hands to the helper. OK validates the text, joins the ids,
 * starts the request and then disables itself. The helper reports back, possibly off the UI
 * thread, through ReturnUpdateDataResult, which sets the static frm's DialogResult; FormClosed
 * then turns every outcome other than Yes into No. The non-XML path can also open a verification
 * dialog and relay a relogin notice to this form's subscribers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TelteTor.Business;
using TelteTor.Helper;
using SmartThreadPool;
using TelteTor.Login;

namespace TelteTor
{
    public partial class ChangePrice : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// frm is static and is read by the close and result handlers instead of this, so it must
        /// reference the shown instance; if it is null those handlers throw and the exception is
        /// only logged.
        /// </summary>
        public static ChangePrice frm;
        List<int> ids;
        public ChangePrice(List<int> _ids, LoginItem _loginitem, SmartThreadPool.SmartThreadPool _pool,string _taskIndex)
        {
            InitializeComponent();
            // Runs after InitializeComponent because it sets fonts on the controls that call
            // creates.
            SetAllControlsFont();
            ids = _ids;
            this.loginitem = _loginitem;
            this.pool = _pool;
            this.taskIndex = _taskIndex;
        }
        /// <summary>
        /// 重新登录事件
        /// </summary>
        public event ReloginSocketVisory OnReloginSocketVisory;
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // newprice only validates the text; the raw string key, not the parsed number, is
                // sent. TryParse follows the current culture, so "1.5" parses only where the dot
                // is the decimal separator.
                double newprice = 0;
                string key = this.memoEdit1.Text;
                if (key == "")
                {
                    XtraMessageBox.Show("输入不能为空");
                    return;
                }
                if (double.TryParse(key, out newprice) == false)
                {
                    XtraMessageBox.Show("请输入数字");
                    return;
                }

                // Joins ids with commas: [3, 7, 9] builds "3,7,9," and the trailing comma is cut
                // to give "3,7,9"; an empty list leaves "" and the request is still sent.
                string ref_ids = "";
                foreach (int _id in ids)
                {
                    ref_ids += _id.ToString() + ",";
                }
                if (ref_ids != "")
                {
                    ref_ids = ref_ids.Substring(0, ref_ids.Length - 1);
                }
                bool queued;
                // The XML path wires only the finish callback; the other path also wires a
                // verification-code retry and a relogin relay.
                if (loginitem.IsXML)
                {
                    ChangeKeyWordsInfo changekeyword = new ChangeKeyWordsInfo(loginitem, pool);
                    changekeyword.OnFinshedUpdateData += new ChangeKeyWordsInfo.FinshedUpdateData(ReturnUpdateDataResult);
                    queued = changekeyword.ChangeKeyPrice(ref_ids, key, taskIndex);
                }
                else
                {
                    ChangeKeyWordsInfoAjax changekeyword = new ChangeKeyWordsInfoAjax(loginitem, pool);
                    changekeyword.OnFinshedUpdateData += new ChangeKeyWordsInfoAjax.FinshedUpdateData(ReturnUpdateDataResult);
                    changekeyword.OnResetLossedCookie += new ChangeKeyWordsInfoAjax.ResetLossedCookie(ReturnResetLossedCookie);
                    changekeyword.OnReloginSocketVisory += new ChangeKeyWordsInfoAjax.ReloginSocketVisory(changekeyword_OnReloginSocketVisory);
                    queued = changekeyword.ChangeKeyPrice(ref_ids, key, taskIndex);
                }
                // A false return means the request was not started, so OK stays enabled for
                // another try.
                if (!queued)
                {
                    XtraMessageBox.Show("修改价格失败");
                    return;
                }
                // This is set as soon as the request is issued, before any result comes back.
                // OK stays disabled until the result closes the dialog, so it is sent once.
                cprice = key;
                this.btnOK.Enabled = false;

            }
            catch (Exception ex)
            {
                // Any exception is logged and swallowed, leaving OK enabled.
                LogHelper.Write("Exception", ex.ToString());
            }
        }

        private void ChangePrice_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Keeps Yes; any other result, including Cancel from a failed update or closing by
                // the title bar, becomes No, so callers only see Yes or No.
                if (ChangePrice.frm.DialogResult != DialogResult.Yes)
                {
                    ChangePrice.frm.DialogResult = DialogResult.No;
                }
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
                // The helper may call back from a worker thread; Invoke reruns this method on the
                // UI thread and blocks until it returns.
                if (this.InvokeRequired)
                {
                    FinshedUpdateData method = new FinshedUpdateData(ReturnUpdateDataResult);
                    this.Invoke(method, new object[] { obj });
                }
                else
                {
                    // obj must be a bool, else the cast throws and is logged. Setting DialogResult
                    // on a modal form closes it, which then runs FormClosed.
                    bool isOk = (bool)obj;
                    if (isOk)
                    {
                        ChangePrice.frm.DialogResult = DialogResult.Yes;
                    }
                    else
                    {
                        ChangePrice.frm.DialogResult = DialogResult.Cancel;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.Write("Exception", ex.ToString());
            }
        }
        //获取登录对象里面的详细信息类
        LoginItem loginitem;
        private SmartThreadPool.SmartThreadPool pool;

        private void ChangePrice_Load(object sender, EventArgs e)
        {
            try
            {
                this.memoEdit1.Focus();
                // An empty context menu removes the right-click menu, so pasting through it cannot
                // bypass the KeyPress filter.
                this.memoEdit1.ContextMenu = new ContextMenu();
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
                Common.SetControlFont.SetMemoEditFont(this.memoEdit1, fontName);
            }
            catch (Exception ex)
            {
                LogHelper.Write("Exception", ex.ToString());
            }
        }
        /// <summary>
        /// 重新登录
        /// </summary>
        public delegate bool ResetLossedCookie(string uptype, DataTable dtinfo);

        private bool isGet = false;//全局变量，保存验证码对话框的返回状态

        /// <summary>
        /// 重填验证码
        /// </summary>
        /// <returns></returns>
        private bool ReturnResetLossedCookie(string uptype,DataTable dtinfo)
        {
            // Invoke runs the dialog synchronously on the UI thread, which sets isGet there; the
            // worker branch ignores Invoke's return value and returns the field, which by then
            // holds that result.
            if (this.InvokeRequired)
            {
                ResetLossedCookie method = new ResetLossedCookie(ReturnResetLossedCookie);
                this.Invoke(method, new object[] { uptype,dtinfo });
            }
            else
            {
                Modecheckcode modecheckcode = new Modecheckcode(pool, loginitem);
                modecheckcode.uptype = uptype;
                modecheckcode.dt_info = dtinfo;
                modecheckcode.ShowDialog();
                if (modecheckcode.DialogResult != DialogResult.Yes)
                {
                    this.isGet = false;
                }
                else
                {
                    this.isGet = true;
                }
            }
            return this.isGet;
        }

        private void memoEdit1_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                    // Lets through digits, Enter (13), Backspace (8) and the dot; Char.IsNumber
                    // also accepts other Unicode numerals, which TryParse may reject later.
                    if (!Char.IsNumber(e.KeyChar) && e.KeyChar != 13 && e.KeyChar != 8 && '.' != e.KeyChar)
                    {
                        e.Handled = true;
                    }
                    // A dot is refused when the box is empty or already holds one: typing "."
                    // after "12" gives "12.", a second "." is dropped, and a "." typed first is
                    // dropped.
                    if (e.KeyChar == '.')
                    {
                        if (this.memoEdit1.EditValue == null || this.memoEdit1.EditValue.ToString() == ""
                             || this.memoEdit1.EditValue.ToString().Contains(e.KeyChar.ToString()))
                        {
                            e.Handled = true;
                        }
                    }
            }
            catch (Exception ex)
            {
                LogHelper.Write("Exception", ex.ToString());
            }
        }
        public string cprice = "";
        public delegate void ReloginSocketVisory();
        private void changekeyword_OnReloginSocketVisory()
        {
            // The null check is needed because the event may have no subscribers.
            if (OnReloginSocketVisory != null)
            {
                OnReloginSocketVisory();
            }
        }
        private string taskIndex="";
    }
}
