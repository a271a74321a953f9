/*
 * Runs a login form with two modes chosen by chkIsAPI: an API mode that needs a token, and a web
 * mode that needs the code typed into txtIdenCode, for which SyncSendLoginInfo is given
 * pictureEdit1 and asked for the code page. IxtaLinReLogin_Load fills the fields from the
 * LoginItem given to the constructor and prepares SyncSendLoginInfo. btnLogin_Click checks the
 * input, copies it into loginItem and calls SougouLogin, which hands the work to an
 * AccountDatabase. Progress text and the final result come back through ReturnMessage and
 * ReturnLoginEndMessage, run on the UI thread. The visibility of proBarLogin serves as the busy
 * state that locks the inputs, and b_isExisLoginFalse decides whether closing the form ends the
 * application.
 */
using System;
using System.Windows.Forms;
using System.Net;
using TelteTor.Common;
using TelteTor.Helper;
using TelteTor.Business.Http;
using TelteTor.Database;
using TelteTor.Login;
using DevExpress.XtraEditors;

namespace TelteTor
{
    public partial class IxtaLinReLogin : DevExpress.XtraEditors.XtraForm
    {
        #region 全局变量 

        /// <summary>
        /// Collects every progress message from ReturnMessage, each followed by a comma;
        /// btnLogin_Click empties it before each attempt.
        /// </summary>
        private string strSogouMessage = "";//搜狗返回的信息
        public static IxtaLinReLogin frm_login;
        /// <summary>
        /// Handed to AccountDatabase for each login, and shut down in IxtaLinLogin_FormClosed when
        /// the form closes after a failure.
        /// </summary>
        private SmartThreadPool.SmartThreadPool m_threadPool = null;//声明线程池，方便调用
        private LoginItem loginItem=null;//用户信息

        private SyncSendLoginMessage SyncSendLoginInfo = null;
        /// <summary>
        /// While true, closing the form shuts down the thread pool and exits the application; each
        /// failed check or failed login sets it, and each new login attempt clears it.
        /// </summary>
        private bool b_isExisLoginFalse = false;//退出当前窗体成功，为false
        #endregion

        #region 构造方法
       
        public IxtaLinReLogin(SmartThreadPool.SmartThreadPool _m_threadPool, LoginItem _loginitem)
        {
            // Must run first so that the controls exist before any field or handler touches them.
            InitializeComponent();
            m_threadPool = _m_threadPool;
            loginItem = _loginitem;
        }
        #endregion

        #region 委托和公共属性

        /// <summary>
        /// 委托读取登陆信息
        /// </summary>
        /// <param name="messagetype"></param>
        public delegate void ReadHttpSocketLogproBar(Object messagetype);
        /// <summary>
        /// Used by ReturnMessage and ReturnLoginEndMessage to call themselves again on the UI
        /// thread.
        /// </summary>
        public delegate void ReadSocketLogproBar(Object messageType);
        public LoginItem LoginItem
        {
            get { return this.loginItem; }
            set { this.loginItem = value; }
        }
        #endregion

        #region 方法

        /// <summary>
        /// 该方法用来登录搜狗账号
        /// </summary>
        private void SougouLogin()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    // When called from a worker thread, the method re-enters itself through Invoke
                    // so that AccountDatabase is created and its events are wired on the UI
                    // thread; Invoke blocks the caller until that finishes.
                    returnresult_delegate returnresultdelegate = new returnresult_delegate(SougouLogin);
                    this.Invoke(returnresultdelegate);
                }
                else
                {
                    AccountDatabase aDb = new AccountDatabase(m_threadPool);
                    if (loginItem.IsXML)
                    {
                        // Both events are wired before Create or CreateWithNotSouGou runs, so
                        // messages raised during the call reach the form.
                        aDb.OnReadLogproBar += new AccountDatabase.ReadSocketLogproBar(ReturnMessage);
                        aDb.OnReadEndLogin += new AccountDatabase.ReadSocketLogproBar(ReturnLoginEndMessage);
                        aDb.Create("Account", "KEAccount.sqlite", "", loginItem);
                    }
                    else
                    {
                        aDb.OnReadLogproBar += new AccountDatabase.ReadSocketLogproBar(ReturnMessage);
                        aDb.OnReadEndLogin += new AccountDatabase.ReadSocketLogproBar(ReturnLoginEndMessage);
                        // The web-mode path also needs pictureEdit1 and SyncSendLoginInfo, so it
                        // depends on IxtaLinReLogin_Load having created SyncSendLoginInfo.
                        aDb.CreateWithNotSouGou("Account", "KEAccount.sqlite", "", loginItem, pictureEdit1, SyncSendLoginInfo);
                    }
                }

            }
            catch (Exception ex)
            {
                LogHelper.Write("Exception", ex.ToString());
                // The progress bar is hidden only when on the UI thread; hiding it re-enables the
                // inputs through proBarLogin_VisibleChanged.
                if (!this.InvokeRequired)
                {
                    this.proBarLogin.Visible = false;
                }
                return;
            }

        }
        delegate void returnresult_delegate();

        #endregion

        #region 窗体事件
        /// <summary>
        /// 窗体载入事件
        /// 对web页面上获取登陆所需要的COOKIE值
        /// 将用户名加载到列表的名称里
        /// 将其他值赋到相应的属性中
        /// </summary>
        private void IxtaLinReLogin_Load(object sender, EventArgs e)//窗体载入事件
        {
            try
            {
                // The saved name and password are shown as given, with no check here; txtUserID is
                // read-only, so the name cannot be typed over.
                txtUserID.Text = loginItem.LoginName;
                txtPassword.Text = loginItem.LoginPwd;

                if (loginItem.IsXML)
                {
                    // chkIsAPI starts checked, so setting it to true raises no change event; the
                    // explicit chkIsAPIChanged call below makes sure the right panel is shown
                    // either way.
                    chkIsAPI.Checked = true;
                    txtToken.Text = loginItem.LoginToten;
                }
                else 
                {
                    chkIsAPI.Checked = false;
                    txtToken.Text = "";

                }
                proBarLogin.Visible = false;
                txtPassword.Focus();
                // Each text box gets a new, empty ContextMenu in place of the one it would
                // otherwise use.
                txtUserID.ContextMenu = new ContextMenu();
                txtPassword.ContextMenu = new ContextMenu();
                txtToken.ContextMenu = new ContextMenu();
                // Created here because btnChangeIdenCode_Click and the web-mode login both use it;
                // if an earlier line throws, it stays null and those paths fail into their catch
                // blocks.
                SyncSendLoginInfo = new SyncSendLoginMessage(pictureEdit1);
                SyncSendLoginInfo.OnReadHttpLogproBar += new SyncSendLoginMessage.ReadHttpSocketLogproBar(ReturnMessage);
                SyncSendLoginInfo.OnReadEndLogin += new SyncSendLoginMessage.ReadHttpSocketLogproBar(ReturnLoginEndMessage);
                // The login page is requested before the first code page.
                SyncSendLoginInfo.GetSogouLoginPage();
              
                SyncSendLoginInfo.GetCodePage(null);
                chkIsAPIChanged();
                // The Enter handler is attached to the inputs and the form itself only after
                // setup, so pressing Enter cannot start a login before SyncSendLoginInfo exists.
                this.txtUserID.KeyPress += new KeyPressEventHandler(Control_KeyPress);
                this.txtPassword.KeyPress += new KeyPressEventHandler(Control_KeyPress);
                this.txtToken.KeyPress += new KeyPressEventHandler(Control_KeyPress);
                this.btnChangeIdenCode.KeyPress += new KeyPressEventHandler(Control_KeyPress);
                this.txtIdenCode.KeyPress += new KeyPressEventHandler(Control_KeyPress);
                this.KeyPress += new KeyPressEventHandler(Control_KeyPress);
            }
            catch (Exception ex)
            {
                LogHelper.Write("Exception", ex.ToString());
            }
            
        }
        /// <summary>
        /// 登录按钮事件
        /// 返回成功先进行创建用户数据库，当数据库创建成功时再返回数据成功
        /// </summary>
        private void btnLogin_Click(object sender, EventArgs e)
        {
            try
            {
                // Clears the message log and the exit flag from any earlier attempt, then shows
                // the progress bar, which disables every input until it is hidden again.
                strSogouMessage = "";
                this.b_isExisLoginFalse = false;
                this.proBarLogin.Visible = true;
                // The mode is taken from the check box at click time, so toggling it between
                // attempts switches which field is required.
                this.LoginItem.IsXML = chkIsAPI.Checked;
                // Each failed check shows its message, sets the exit flag and hides the bar to
                // unlock the inputs. For example, a blank token in API mode stops here, and
                // closing the form afterwards exits the application.
                if (txtUserID.Text.Trim() == "")
                {
                    labMessage.Text = "用户名不能为空！";
                    this.b_isExisLoginFalse = true;
                    this.proBarLogin.Visible = false;
                    return;
                }
                if (txtPassword.Text.Trim() == "")
                {
                    labMessage.Text = "密码不能为空！";
                    this.b_isExisLoginFalse = true;
                    this.proBarLogin.Visible = false;
                    return;
                }
                if (LoginItem.IsXML)
                {
                    if (txtToken.Text.Trim() == "")
                    {
                        labMessage.Text = "Token不能为空！";
                        this.b_isExisLoginFalse = true;
                        this.proBarLogin.Visible = false;
                        return;
                    }
                }
                else
                {
                    if (txtIdenCode.Text.Trim() == "")
                    {
                        labMessage.Text = "验证码不能为空！";
                        this.b_isExisLoginFalse = true;
                        this.proBarLogin.Visible = false;
                        return;
                    }
                }

                LoginFormOpt obj = new LoginFormOpt();
                loginItem.LoginName = txtUserID.Text.Trim();
                loginItem.LoginPwd = txtPassword.Text.Trim();
                loginItem.LoginToten = txtToken.Text.Trim();
                LoginItem.IdentyCode = txtIdenCode.Text.Trim();
                // The MAC address is stored with colons changed to hyphens, so "00:1A:2B" becomes
                // "00-1A-2B".
                loginItem.LoginMacloc = obj.GetMACAddress().Replace(":", "-");

                if (!LoginItem.IsXML)
                {

                    // In web mode the token is set to "0" and the code is used; in API mode the
                    // cookie fields are emptied before the new attempt.
                    LoginItem.LoginToten = "0";
                }
                else
                {
                    loginItem.Cookie = "";
                    loginItem.OriCookie = "";
                    loginItem.Castgc = "";
                }

                // The result is not known when this returns; it arrives later through
                // ReturnLoginEndMessage.
                SougouLogin();//先创建用户数据库，当数据库创建成功时再返回数据成功
            }
            catch (Exception ex)
            {
                LogHelper.Write("Exception", ex.ToString());
            }

        }
        /// <summary>
        /// 取消按钮事件
        /// 修改状态关闭窗口
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Sets the result on the static frm_login, not on this, so it has effect only when
                // frm_login holds this form; any exception is logged and the form stays open.
                frm_login.DialogResult = DialogResult.No;
            }
            catch (Exception ex)
            {
                LogHelper.Write("Exception", ex.ToString());
            }

        }
        /// <summary>
        /// 账号选择事件
        /// 当账号改变时，清空密码和token值
        /// </summary>
        private void txtUserID_SelectedValueChanged(object sender, EventArgs e)
        {
            // Picking another account clears the password and token so the values of the previous
            // account are not reused.
            txtPassword.Text = "";
            txtToken.Text = "";
        }
       
        /// <summary>
        /// 窗体关闭事件
        /// </summary>
        private void IxtaLinLogin_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Closing after cancel or success leaves the flag false, so only a form closed
                // after a failed check or login stops the thread pool and exits.
                if (b_isExisLoginFalse)
                {
                    if (m_threadPool != null)
                    {
                        m_threadPool.Shutdown();
                    }
                    Application.Exit();
                }
            }
            catch (Exception ex)
            {
                LogHelper.Write("Exception", ex.ToString());
            }
        }

        #endregion

        #region

        private void ReturnMessage(Object errmessage)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    ReadSocketLogproBar readhandle = new ReadSocketLogproBar(ReturnMessage);
                    // Invoke is synchronous, so the worker that raised the message waits until the
                    // label is updated.
                    this.Invoke(readhandle, new Object[] { errmessage });
                }
                else
                {
                    // Messages build up as "a,b," after two calls, while the label shows only the
                    // latest one.
                    strSogouMessage += errmessage as String + ",";//返回信息
                    labMessage.Text = errmessage as String;

                }
            }
            catch (Exception ex)
            {
                LogHelper.Write("Exception", ex.ToString());
            }
        }
        private void ReturnLoginEndMessage(Object _isloginsuccess)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    // Same re-entry on the UI thread as ReturnMessage.
                    ReadSocketLogproBar readhandle = new ReadSocketLogproBar(ReturnLoginEndMessage);
                    this.Invoke(readhandle, new Object[] { _isloginsuccess });
                }
                else
                {
                    // The argument must be a boxed bool; anything else throws here and is only
                    // logged, which leaves the progress bar visible.
                    bool isloginsuccess = (bool)_isloginsuccess;
                    this.proBarLogin.Visible = false;
                    // On failure the inputs unlock and the flag is set, so the user can retry or
                    // close, and closing ends the application.
                    if (!isloginsuccess)
                    {
                        this.b_isExisLoginFalse = true;
                    }
                    else
                    {
                        labMessage.Text = "搜狗账号验证成功";
                        // On success the result goes to the static frm_login, and loginItem is
                        // published through CommonHelper.loginItem.
                        frm_login.DialogResult = DialogResult.Yes;
                        CommonHelper.loginItem = loginItem;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }

        #endregion

        private void SetAllControlsFont()
        {
            try
            {
                string fontname = "微软雅黑";
                SetControlFont.SetXtraFormFont(this, fontname);
                SetControlFont.SetLabelControlFont(label1, fontname);
                SetControlFont.SetLabelControlFont(label2, fontname);
                SetControlFont.SetLabelControlFont(label3, fontname);
                SetControlFont.SetLabelControlFont(labMessage, fontname);
                SetControlFont.SetTextEditFont(txtPassword, fontname);
                SetControlFont.SetTextEditFont(txtToken, fontname);
                SetControlFont.SetSimpleButtonFont(btnLogin, fontname);
                SetControlFont.SetSimpleButtonFont(btnCancel, fontname);
                SetControlFont.SetComboBoxEditFont(txtUserID, fontname);
                SetControlFont.SetMarqueeProgressBarControlFont(proBarLogin, fontname);
            }
            catch (Exception ex)
            {
                LogHelper.Write("Exception", ex.ToString());
            }
        }

        private void txtPassword_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                LogHelper.Write("Exception", ex.ToString());
            }
        }

        private void btnChangeIdenCode_Click(object sender, EventArgs e)
        {
            try
            {
                SyncSendLoginInfo.GetCodePage(null);
            }
            catch (Exception ex)
            {
                LogHelper.Write("Exception", ex.ToString());
            }
        }

        private void chkIsAPI_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                chkIsAPIChanged();
            }
            catch (Exception ex)
            {
                LogHelper.Write("Exception", ex.ToString());
            }
        }
        /// <summary>
        /// The two panels share one location on the form, so showing one and hiding the other swaps
        /// the mode-specific field in place.
        /// </summary>
        private void chkIsAPIChanged() 
        {
            try
            {
                if (chkIsAPI.Checked)
                {
                    panelWeb.Visible = false;
                    panelAPI.Visible = true;
                }
                else
                {
                    panelWeb.Visible = true;
                    panelAPI.Visible = false;
                }
            }
            catch (Exception ex)
            {
                LogHelper.Write("Exception", ex.ToString());
            }
        }

        /// <summary>
        /// The bar's visibility is the single switch for busy state: shown disables every input and
        /// button, including Cancel; hidden enables them and moves focus to txtUserID.
        /// </summary>
        private void proBarLogin_VisibleChanged(object sender, EventArgs e)
        {
            if (!proBarLogin.Visible)
            {
                this.txtUserID.Enabled = true;
                this.txtPassword.Enabled = true;
                this.txtToken.Enabled = true;
                this.txtIdenCode.Enabled = true;
                this.btnLogin.Enabled = true;
                this.btnCancel.Enabled = true;
                this.btnChangeIdenCode.Enabled = true;
                this.chkIsAPI.Enabled = true;
                txtUserID.Focus();
            }
            else
            {
                this.txtUserID.Enabled = false;
                this.txtPassword.Enabled = false;
                this.txtToken.Enabled = false;
                this.txtIdenCode.Enabled = false;
                this.btnLogin.Enabled = false;
                this.btnCancel.Enabled = false;
                this.btnChangeIdenCode.Enabled = false;
                this.chkIsAPI.Enabled = false;
            
            }

        }

        private void Control_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter in any field or on the form runs the same path as the Login button; the
            // handler passes nulls because btnLogin_Click ignores its arguments.
            if (e.KeyChar == 13)
            {
                btnLogin_Click(null, null);
            }
        }

        private void btnLogin_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 46)
            {
                btnLogin_Click(null, null);
            }
        }

        private void btnCancel_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 46)
            {
                btnCancel_Click(null, null);
            }
        }
    }

}
