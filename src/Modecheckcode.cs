using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TelteTor.Business;
using TelteTor.Business.Http;
using TelteTor.Helper;
using TelteTor.Login;

namespace TelteTor
{
    /// <summary>
    /// 输入验证码：when Sogou asks for a code while saving a bid (a lost session), the user enters
    /// the login captcha, the web login is repeated to get a new cookie, and the update
    /// (uptype, dt_info) is sent again. Yes means both succeeded.
    /// </summary>
    public partial class Modecheckcode : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// The update to send again: "price", "status" or "matchtype".
        /// </summary>
        public string uptype = "";

        /// <summary>
        /// The keyword rows of the update, with their new values.
        /// </summary>
        public DataTable dt_info;

        private SmartThreadPool.SmartThreadPool pool;
        private LoginItem loginitem;
        private SyncSendLoginMessage loginMessage;
        private delegate void ShowResult(bool sent);

        public Modecheckcode(SmartThreadPool.SmartThreadPool _pool, LoginItem _loginitem)
        {
            InitializeComponent();
            pool = _pool;
            loginitem = _loginitem;
        }

        private void Modecheckcode_Load(object sender, EventArgs e)
        {
            try
            {
                this.txtCode.Focus();
                loginMessage = new SyncSendLoginMessage(this.picCode);
                LoadCode();
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }

        /// <summary>
        /// The login page gives the session cookie and the server time the captcha is made from.
        /// GetCodePage puts the picture into picCode through Invoke, so it runs on the pool.
        /// </summary>
        private void LoadCode()
        {
            pool.QueueWorkItem(() =>
            {
                try
                {
                    loginMessage.GetSogouLoginPage();
                    loginMessage.GetCodePage(null);
                }
                catch (Exception ex)
                {
                    LogHelper.Write(this.GetType().ToString(), ex.ToString());
                }
            });
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            LoadCode();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                string code = this.txtCode.Text.Trim();
                if (code == "")
                {
                    XtraMessageBox.Show("请输入验证码");
                    return;
                }
                this.btnOK.Enabled = false;
                // GetLoginCookie escapes the password in the LoginItem it is given, so it works
                // on a copy; only the new cookies go back into the shared login.
                LoginItem relogin = new LoginItem();
                relogin.LoginName = loginitem.LoginName;
                relogin.LoginPwd = loginitem.LoginPwd;
                relogin.IsXML = loginitem.IsXML;
                relogin.IdentyCode = code;
                loginMessage.logItem = relogin;
                pool.QueueWorkItem(() =>
                {
                    bool sent = false;
                    try
                    {
                        if ((bool)loginMessage.GetLoginCookie(null))
                        {
                            loginitem.Cookie = relogin.Cookie;
                            loginitem.OriCookie = relogin.OriCookie;
                            loginitem.Castgc = relogin.Castgc;
                            SogouQueryUpdateKWAjaxInterface update = new SogouQueryUpdateKWAjaxInterface(pool);
                            update.CONN_STRING = CommonHelper.GetDefaultConnString();
                            update.TokenItem = loginitem;
                            update.Dt_info = dt_info;
                            update.uptype = uptype;
                            sent = (bool)update.SogouQueryInterface(null);
                        }
                    }
                    catch (Exception ex)
                    {
                        LogHelper.Write(this.GetType().ToString(), ex.ToString());
                    }
                    this.Invoke(new ShowResult(EndSend), new object[] { sent });
                });
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }

        private void EndSend(bool sent)
        {
            if (sent)
            {
                this.DialogResult = DialogResult.Yes;
                return;
            }
            // A failed login has already fetched a new captcha.
            XtraMessageBox.Show("验证码错误或提交失败，请重新输入");
            this.txtCode.Text = "";
            this.btnOK.Enabled = true;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.No;
        }
    }
}
