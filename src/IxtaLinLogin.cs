/*
 * Runs a login dialog that checks the entered account against a verification server reached over
 * TCP, then completes a second login step either with an API token or through a web page that
 * needs a verification code. Load prepares the inputs and starts the page requests. A login click
 * validates the fields, fills loginItem, connects SyrerexServerLogin and queues its query on the
 * SmartThreadPool. Replies flow through MessageRecvHandler and ReturnResult, which on success hand
 * loginItem to AccountDatabase, whose progress and end events feed ReturnMessage and
 * ReturnLoginEndMessage. The visibility of proBarLogin acts as the busy state: showing it disables
 * the inputs and hiding it re-enables them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SmartThreadPool;
using TelteTor.Login;
using TelteTor.Helper;
using TelteTor.Business.Http;

namespace TelteTor
{
    public partial class IxtaLinLogin : DevExpress.XtraEditors.XtraForm
    {
        public IxtaLinLogin()
        {
            InitializeComponent();
            // The pool is built here, before Load or any click, because btnLogin_Click and
            // ReturnLoginEndMessage queue work on it and ReturnResult passes it to
            // AccountDatabase.
            m_threadPool = new SmartThreadPool.SmartThreadPool();
        }
        /// <summary>
        /// Collects every progress message passed to ReturnMessage, each followed by a comma;
        /// btnLogin_Click resets it to empty at the start of each attempt.
        /// </summary>
        private string strSogouMessage = "";

        /// <summary>
        /// Used to marshal ReturnMessage and ReturnLoginEndMessage back onto the UI thread through
        /// Invoke.
        /// </summary>
        public delegate void ReadHttpSocketLogproBar(Object messagetype);

        public delegate void ReadSocketLogproBar(Object messageType);
        /// <summary>
        /// 是否激活强行退出
        /// </summary>
        public Boolean IsCompulsoryExit = true;
        /// <summary>
        /// 搜狗采集窗口
        /// </summary>
        public static IxtaLinLogin frm_login = null;
        /// <summary>
        /// 登录结果
        /// </summary>
        bool b_mLoginResult = false;
        /// <summary>
        /// Replaced by a new connection on every login attempt; MessageRecvHandler, ReturnResult
        /// and ReturnLoginEndMessage all act on whichever instance the latest attempt created.
        /// </summary>
        private SyrerexServerLogin dotcpClient = null;
        /// <summary>
        /// Shared by the login query work items and by the AccountDatabase created after the server
        /// check passes.
        /// </summary>
        private SmartThreadPool.SmartThreadPool m_threadPool = null;
        /// <summary>
        /// Replaced at the start of each attempt, so a failed attempt leaves no stale name,
        /// password or token behind; on success ReturnLoginEndMessage publishes this same object to
        /// CommonHelper.loginItem.
        /// </summary>
        private LoginItem loginItem = null;
        /// <summary>
        /// Created once in Load and reused by the verification-code refresh button and by the
        /// web-mode database step in ReturnResult.
        /// </summary>
        SyncSendLoginMessage SyncSendLoginInfo = null;
        /// <summary>
        /// Set by every failed field check, by a rejected server reply and by a failed end event,
        /// and cleared at each new click; together with b_mLoginResult it decides the DialogResult
        /// in IxtaLinLogin_FormClosed.
        /// </summary>
        bool b_isExisLoginFalse = false;
        /// <summary>
        /// 登录信息
        /// </summary>        
        public LoginItem LoginItem
        {
            get { return loginItem; }
            set { loginItem = value; }
        }
        private void IxtaLinLogin_Load(object sender, EventArgs e)
        {
            try
            {
                TelteTor.Login.LoginFormOpt lfo = new Login.LoginFormOpt();
                //用户下拉列表初始化
                lfo.UserDevDrop(this.txtUserID, txtPassword, this.txtToken);
                //初始化进度条隐藏
                proBarLogin.Visible = false;

                // Gives LoginItem a non-null value before any login click, since btnLogin_Click is
                // the only other place that assigns it.
                loginItem = new LoginItem();

                this.txtPassword.Focus();
                //清空右键菜单
                txtUserID.ContextMenu = new ContextMenu();
                // Replacing the context menus with empty ones leaves right-click in these boxes
                // with no menu items, so paste or copy has to go through the keyboard.
                txtPassword.ContextMenu = new ContextMenu();
                txtToken.ContextMenu = new ContextMenu();

                // The picture editor beside the verification-code box is handed to this helper;
                // the two handlers are attached before the page requests start, so events raised
                // by those requests reach this form.
                SyncSendLoginInfo = new SyncSendLoginMessage(pictureEdit1);
                //登录进度条显示
                SyncSendLoginInfo.OnReadHttpLogproBar += new SyncSendLoginMessage.ReadHttpSocketLogproBar(this.ReturnMessage);
                //登录成功事件
                SyncSendLoginInfo.OnReadEndLogin += new SyncSendLoginMessage.ReadHttpSocketLogproBar(this.ReturnLoginEndMessage);
                //模拟登录
                SyncSendLoginInfo.GetSogouLoginPage();
                // Passing null requests a verification code immediately, the same call the
                // change-code button repeats later.
                SyncSendLoginInfo.GetCodePage(null);
                // Called explicitly because the designer sets chkIsAPI checked, and setting an
                // initial value does not raise CheckedChanged; without this call both panels,
                // which share one location, would stay visible.
                chkIsAPIChanged();
                // Enter in any of these inputs, or on the form itself, starts a login through
                // Control_KeyPress.
                this.txtUserID.KeyPress += Control_KeyPress;
                this.txtPassword.KeyPress += Control_KeyPress;
                this.txtToken.KeyPress += Control_KeyPress;
                this.btnChangeIdenCode.KeyPress += Control_KeyPress;
                this.txtIdenCode.KeyPress += Control_KeyPress;
                this.KeyPress += Control_KeyPress;
            }
            catch (Exception ex)
            {
                // Any failure during setup is only logged; the dialog still opens, possibly with
                // some inputs or handlers left unprepared.
                LogHelper.Write("Exception", ex.ToString());
            }
        }
        /// <summary>
        /// 向服务器发送登录信息
        /// </summary>
        private void btnLogin_Click(object sender, EventArgs e)
        {
            try
            {
                strSogouMessage = "";
                b_isExisLoginFalse = false;
                // Showing the bar disables every input through proBarLogin_VisibleChanged, and
                // each early return below hides it again so the form becomes usable.
                proBarLogin.Visible = true;
                loginItem = new LoginItem();
                loginItem.IsXML = chkIsAPI.Checked;

                // Checks run in a fixed order: user name, password, then the token in API mode or
                // the verification code in web mode. Trim makes whitespace-only input count as
                // empty; for example, API mode with a token of "  " stops here with "Token不能为空！".
                if (this.txtUserID.Text.ToString().Trim() == "")
                {
                    labMessage.Text = "用户名不能为空！";
                    b_isExisLoginFalse = true;
                    proBarLogin.Visible = false;
                    return;
                }
                if (this.txtPassword.Text.ToString().Trim() == "")
                {
                    labMessage.Text = "密码不能为空！";
                    b_isExisLoginFalse = true;
                    proBarLogin.Visible = false;
                    return;
                }
                if (loginItem.IsXML)
                {
                    if (this.txtToken.Text.ToString().Trim() == "")
                    {
                        labMessage.Text = "Token不能为空！";
                        b_isExisLoginFalse = true;
                        proBarLogin.Visible = false;
                        return;
                    }
                }
                else
                {
                    if (this.txtIdenCode.Text.ToString().Trim() == "")
                    {
                        labMessage.Text = "验证码不能为空！";
                        b_isExisLoginFalse = true;
                        proBarLogin.Visible = false;
                        return;
                    }
                }
                TelteTor.Login.LoginFormOpt lfo = new Login.LoginFormOpt();
                loginItem.LoginName = this.txtUserID.Text.ToString().Trim();
                loginItem.LoginPwd = this.txtPassword.Text.ToString().Trim();
                loginItem.LoginToten = this.txtToken.Text.ToString().Trim();
                // Writes through the LoginItem property, which returns the same loginItem object
                // filled by the lines around it.
                this.LoginItem.IdentyCode = this.txtIdenCode.Text.ToString().Trim();
                // Colons in the MAC address become hyphens, so "00:1A:2B:3C:4D:5E" is stored as
                // "00-1A-2B-3C-4D-5E".
                loginItem.LoginMacloc = lfo.GetMACAddress().Replace(":", "-");
                if (!LoginItem.IsXML)
                {
                    // Web mode sends "0" as the token whatever the hidden token box holds.
                    LoginItem.LoginToten = "0";
                }

                dotcpClient = null;
                dotcpClient = new SyrerexServerLogin(loginItem);
                this.labMessage.Text = "正在连接验证服务器...";
                // Connects to the host and port held in MessageType before anything is sent on the
                // new client.
                this.dotcpClient.LinkToServer(MessageType.IP_ADDRESS, MessageType.TCP_PORT);

                this.dotcpClient.SendLoginMessage("1");
                this.dotcpClient.OnReadDataFinished += new SyrerexServerLogin.ReadSocketDataFinished(this.MessageRecvHandler);
                // The query runs on a pool thread at highest priority, with
                // SogouQueryFinishInterface as its post-execute callback; replies may therefore
                // reach MessageRecvHandler off the UI thread, which is why ReturnResult checks
                // InvokeRequired.
                m_threadPool.QueueWorkItem(new WorkItemCallback(this.dotcpClient.SogouQueryInterface), null,
                                                new PostExecuteWorkItemCallback(this.dotcpClient.SogouQueryFinishInterface),
                                                WorkItemPriority.Highest);
            }
            catch (Exception ex)
            {
                LogHelper.Write("Exception", ex.ToString());
                // Hiding the bar re-enables the inputs so the user can retry after a failed
                // connect or send.
                proBarLogin.Visible = false;
            }
        }
        /// <summary>
        /// 取消按钮
        /// </summary>        
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Setting DialogResult closes a modally shown form, which then runs
                // IxtaLinLogin_FormClosed.
                DialogResult = DialogResult.No;
            }
            catch (Exception ex)
            {
                LogHelper.Write("Exception", ex.ToString());
            }
        }
        /// <summary>
        /// 用户下拉选项变化事件
        /// </summary>        
        private void txtUserID_SelectedValueChanged(object sender, EventArgs e)
        {
            // Choosing another user clears the password and token so the previous user's
            // credentials are not sent under the new name.
            this.txtPassword.Text = "";
            this.txtToken.Text = "";
        }
        /// <summary> 
        /// 窗体关闭，如果用户未点确定，那么退出系统，将登录结果赋否
        /// </summary>        
        private void IxtaLinLogin_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Any close without a completed server check, or after a recorded failure, reports
                // No to the caller, even when the window is closed through its title-bar button.
                if (b_mLoginResult == false || b_isExisLoginFalse)
                {
                    DialogResult = DialogResult.No;
                }
            }
            catch (Exception ex)
            {
                LogHelper.Write("Exception", ex.ToString());
            }
        }
        /// <summary>
        /// 返回登录结果
        /// </summary>
        /// <param name="messageType"></param>
        /// <param name="deque"></param>
        private void MessageRecvHandler(string messageType, Queue<string> deque)
        {
            try
            {
                // Reply type "9" carries only a success flag; on "successed" the connection is
                // closed, and no result reaches the form either way.
                if (messageType == "9")
                {
                    string issueccess9 = deque.Dequeue();
                    if (issueccess9 == "successed")
                    {
                        dotcpClient.DoClose();
                    }
                    return;
                }
                // For other replies the first queue item is the success flag and, on failure, the
                // second is an error code. For example, a queue of "failed" then "2" shows
                // "帐户已过期". A code outside 1 to 6 leaves the message empty, and an empty queue
                // makes Dequeue throw, so the catch logs it and ReturnResult is not called.
                string issuccess = deque.Dequeue();
                bool isloginsuccess = issuccess == "successed" ? true : false;
                string err_message = "";
                if (isloginsuccess == false)
                {
                    string errtype = deque.Dequeue().ToString();
                    switch (errtype)
                    {
                        case "1":
                            err_message = "帐户不存在";
                            break;
                        case "2":
                            err_message = "帐户已过期";
                            break;
                        case "3":
                            err_message = "帐户已失效";
                            break;
                        case "4":
                            err_message = "服务器错误";
                            break;
                        case "5":
                            err_message = "机器物理地址错误";
                            break;
                        case "6":
                            err_message = "版本错误";
                            break;
                    }
                }
                ReturnResult(isloginsuccess, err_message);
            }
            catch (Exception ex)
            {
                LogHelper.Write("Exception", ex.ToString());
            }
        }
        /// <summary>
        /// 验证登录结果，如果成功进入系统，否则友好提示
        /// </summary>
        /// <param name="isloginsuccess"></param>
        /// <param name="err_message"></param>
        private delegate void returnresult_delegate(bool issuccess, string err_message);
        private void ReturnResult(bool isloginsuccess, string err_message)
        {
            try
            {
                // Invoke blocks the calling worker thread until this same method has run again on
                // the UI thread with the same arguments.
                if (this.InvokeRequired)
                {
                    returnresult_delegate d = new returnresult_delegate(ReturnResult);
                    this.Invoke(d, new object[] { isloginsuccess, err_message });
                }
                else
                {
                    if (isloginsuccess)
                    {
                        b_mLoginResult = isloginsuccess;
                        this.labMessage.Text = "";
                        this.labMessage.Text = "验证服务器验证通过";
                        // Built on the form's own pool, with its progress and end events routed to
                        // the same handlers as the web helper, so both phases report through one
                        // label and one end path.
                        TelteTor.Database.AccountDatabase db = new TelteTor.Database.AccountDatabase(m_threadPool);
                        //登录进度条显示
                        db.OnReadLogproBar += new TelteTor.Database.AccountDatabase.ReadSocketLogproBar(this.ReturnMessage);
                        //登录成功事件
                        db.OnReadEndLogin += new TelteTor.Database.AccountDatabase.ReadSocketLogproBar(this.ReturnLoginEndMessage);
                        // API mode creates the account store directly; web mode also passes the
                        // picture editor and the shared web helper so that step can use the
                        // verification-code page.
                        if (loginItem.IsXML)
                            db.Create("Account", "KEAccount.sqlite", "", loginItem);
                        else
                            db.CreateWithNotSouGou("Account", "KEAccount.sqlite", "", loginItem, this.pictureEdit1, SyncSendLoginInfo);
                    }
                    else
                    {
                        // A rejected login closes the connection, shows the mapped message, marks
                        // the failure for FormClosed and hides the bar so the inputs work again.
                        dotcpClient.DoClose();
                        this.labMessage.Text = err_message;
                        b_isExisLoginFalse = true;
                        proBarLogin.Visible = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.Write("Exception", ex.ToString());
                // Controls may only be touched on the UI thread, so the bar is hidden only when
                // the exception was raised there.
                if (!this.InvokeRequired)
                {
                    proBarLogin.Visible = false;
                }
            }
        }
        /// <summary>
        /// 登陆信息
        /// </summary>
        /// <param name="errmessage"></param>
        private void ReturnMessage(Object errmessage)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    ReadHttpSocketLogproBar d = new ReadHttpSocketLogproBar(this.ReturnMessage);
                    this.Invoke(d, new object[] { errmessage });
                }
                else
                {
                    // Reads the argument as a string, so a non-string argument adds only a comma
                    // and clears the label.
                    strSogouMessage += (errmessage as string) + ",";
                    this.labMessage.Text = errmessage as string;
                }
            }
            catch (Exception ex)
            {
                LogHelper.Write("Exception", ex.ToString());
            }
        }

        private void ReturnLoginEndMessage(Object errmessage)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    ReadHttpSocketLogproBar d = new ReadHttpSocketLogproBar(this.ReturnLoginEndMessage);
                    this.Invoke(d, new object[] { errmessage });
                }
                else
                {
                    // The argument must be a boxed bool; anything else throws, and the outer catch
                    // logs it under this form's type name.
                    bool bl_errmessage = (bool)errmessage;
                    //登录进度条显示
                    proBarLogin.Visible = false;
                    if (bl_errmessage == false)
                    {
                        b_isExisLoginFalse = true;
                    }
                    else
                    {
                        this.labMessage.Text = "搜狗账号验证成功";

                        // The send has its own try so a failure here is logged but still lets the
                        // query be queued and the dialog result be set.
                        try
                        {
                            this.dotcpClient.SendLoginMessage("3");
                        }
                        catch (Exception ex)
                        {
                            LogHelper.Write("Exception", ex.ToString());
                        }
                        m_threadPool.QueueWorkItem(new WorkItemCallback(this.dotcpClient.SogouQueryInterface), null,
                                new PostExecuteWorkItemCallback(this.dotcpClient.SogouQueryFinishInterface),
                                WorkItemPriority.Highest);
                        // Relies on the static frm_login already pointing at the shown dialog,
                        // since this class never assigns it; setting Yes closes that dialog, and
                        // the next line publishes loginItem for the rest of the program.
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
        /// <summary>
        /// 设置所有控件样式
        /// </summary>
        private void SetAllControlsFont()
        {
            try
            {
                string fontfamliyname = "微软雅黑";

                TelteTor.Common.SetControlFont.SetXtraFormFont(this, fontfamliyname);
                //窗体控件样式
                TelteTor.Common.SetControlFont.SetLabelControlFont(label1, fontfamliyname);
                TelteTor.Common.SetControlFont.SetLabelControlFont(label2, fontfamliyname);
                TelteTor.Common.SetControlFont.SetLabelControlFont(this.label3, fontfamliyname);
                TelteTor.Common.SetControlFont.SetLabelControlFont(labMessage, fontfamliyname);
                TelteTor.Common.SetControlFont.SetTextEditFont(txtPassword, fontfamliyname);
                TelteTor.Common.SetControlFont.SetTextEditFont(txtToken, fontfamliyname);
                TelteTor.Common.SetControlFont.SetSimpleButtonFont(btnLogin, fontfamliyname);
                TelteTor.Common.SetControlFont.SetSimpleButtonFont(btnCancel, fontfamliyname);
                TelteTor.Common.SetControlFont.SetComboBoxEditFont(txtUserID, fontfamliyname);
                TelteTor.Common.SetControlFont.SetMarqueeProgressBarControlFont(proBarLogin, fontfamliyname);
            }
            catch (Exception ex)
            {
                LogHelper.Write("Exception", ex.ToString());
            }
        }
        /// <summary>
        /// 密码框右键菜单
        /// </summary>        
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
        /// <summary>
        /// 请求服务器获取验证码
        /// </summary>        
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
        /// <summary>
        /// 选择API或Web登录方式
        /// </summary>        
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
        /// 选择API或Web登录方式
        /// </summary>
        private void chkIsAPIChanged()
        {
            try
            {
                // Both panels sit at the same position, so exactly one is visible: the token panel
                // when API mode is checked, otherwise the verification-code panel.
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
        private void proBarLogin_VisibleChanged(object sender, EventArgs e)
        {
            // Every path that ends an attempt hides the bar, so this branch is what returns the
            // form to its editable state and puts focus back on the user name.
            if (proBarLogin.Visible == false)
            {
                txtUserID.Enabled = true;
                txtPassword.Enabled = true;
                txtToken.Enabled = true;
                txtIdenCode.Enabled = true;
                btnLogin.Enabled = true;
                btnCancel.Enabled = true;
                btnChangeIdenCode.Enabled = true;
                chkIsAPI.Enabled = true;
                txtUserID.Focus();
            }
            else
            {
                txtUserID.Enabled = false;
                txtPassword.Enabled = false;
                txtToken.Enabled = false;
                txtIdenCode.Enabled = false;
                btnLogin.Enabled = false;
                btnCancel.Enabled = false;
                btnChangeIdenCode.Enabled = false;
                chkIsAPI.Enabled = false;
            }
        }
        /// <summary>
        /// 回车登录
        /// </summary>
        private void Control_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                // Passing null for both arguments is accepted because btnLogin_Click reads
                // neither.
                btnLogin_Click(null, null);
            }
        }
        /// <summary>
        /// 按“.”键登录
        /// </summary>
        private void btnLogin_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '.')
            {
                btnLogin_Click(null, null);
            }
        }
        /// <summary>
        /// 按“.”键取消
        /// </summary>
        private void btnCancel_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 46 is '.', the same key btnLogin_KeyPress checks.
            if (e.KeyChar == ((char)46))
            {
                btnCancel_Click(null, null);
            }
        }
    }
}
