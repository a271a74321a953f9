namespace TelteTor
{
    partial class IxtaLinReLogin
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IxtaLinReLogin));
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.txtPassword = new DevExpress.XtraEditors.TextEdit();
            this.txtToken = new DevExpress.XtraEditors.TextEdit();
            this.btnLogin = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.txtUserID = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labMessage = new DevExpress.XtraEditors.LabelControl();
            this.proBarLogin = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            this.txtIdenCode = new DevExpress.XtraEditors.TextEdit();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.btnChangeIdenCode = new DevExpress.XtraEditors.SimpleButton();
            this.label4 = new DevExpress.XtraEditors.LabelControl();
            this.chkIsAPI = new DevExpress.XtraEditors.CheckEdit();
            this.panelWeb = new System.Windows.Forms.Panel();
            this.panelAPI = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtToken.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.proBarLogin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIdenCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsAPI.Properties)).BeginInit();
            this.panelWeb.SuspendLayout();
            this.panelAPI.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(48, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 14);
            this.label1.TabIndex = 5;
            this.label1.Text = "用户名：";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(48, 57);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(36, 14);
            this.label2.TabIndex = 6;
            this.label2.Text = "密码：";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(9, 6);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(23, 14);
            this.label3.TabIndex = 7;
            this.label3.Text = "API:";
            // 
            // txtPassword
            // 
            this.txtPassword.EditValue = "";
            this.txtPassword.Location = new System.Drawing.Point(131, 54);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.txtPassword.Properties.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(178, 20);
            this.txtPassword.TabIndex = 1;
            this.txtPassword.MouseClick += new System.Windows.Forms.MouseEventHandler(this.txtPassword_MouseClick);
            // 
            // txtToken
            // 
            this.txtToken.EditValue = "";
            this.txtToken.Location = new System.Drawing.Point(92, 3);
            this.txtToken.Name = "txtToken";
            this.txtToken.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.txtToken.Size = new System.Drawing.Size(178, 20);
            this.txtToken.TabIndex = 3;
            // 
            // btnLogin
            // 
            this.btnLogin.Location = new System.Drawing.Point(90, 147);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size(75, 23);
            this.btnLogin.TabIndex = 6;
            this.btnLogin.Text = "登录";
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            this.btnLogin.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.btnLogin_KeyPress);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(210, 147);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.btnCancel.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.btnCancel_KeyPress);
            // 
            // txtUserID
            // 
            this.txtUserID.EditValue = "";
            this.txtUserID.Location = new System.Drawing.Point(131, 23);
            this.txtUserID.Name = "txtUserID";
            this.txtUserID.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.txtUserID.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtUserID.Properties.ReadOnly = true;
            this.txtUserID.Size = new System.Drawing.Size(178, 20);
            this.txtUserID.TabIndex = 0;
            this.txtUserID.SelectedValueChanged += new System.EventHandler(this.txtUserID_SelectedValueChanged);
            // 
            // labMessage
            // 
            this.labMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labMessage.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labMessage.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labMessage.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labMessage.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.labMessage.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labMessage.Location = new System.Drawing.Point(0, 175);
            this.labMessage.Name = "labMessage";
            this.labMessage.Size = new System.Drawing.Size(395, 12);
            this.labMessage.TabIndex = 14;
            // 
            // proBarLogin
            // 
            this.proBarLogin.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.proBarLogin.EditValue = 0;
            this.proBarLogin.Location = new System.Drawing.Point(0, 192);
            this.proBarLogin.Name = "proBarLogin";
            this.proBarLogin.Size = new System.Drawing.Size(394, 8);
            this.proBarLogin.TabIndex = 15;
            this.proBarLogin.VisibleChanged += new System.EventHandler(this.proBarLogin_VisibleChanged);
            // 
            // txtIdenCode
            // 
            this.txtIdenCode.Location = new System.Drawing.Point(92, 3);
            this.txtIdenCode.Name = "txtIdenCode";
            this.txtIdenCode.Size = new System.Drawing.Size(100, 20);
            this.txtIdenCode.TabIndex = 3;
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.Location = new System.Drawing.Point(194, 0);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            this.pictureEdit1.Size = new System.Drawing.Size(77, 23);
            this.pictureEdit1.TabIndex = 16;
            // 
            // btnChangeIdenCode
            // 
            this.btnChangeIdenCode.Location = new System.Drawing.Point(274, 0);
            this.btnChangeIdenCode.Name = "btnChangeIdenCode";
            this.btnChangeIdenCode.Size = new System.Drawing.Size(53, 23);
            this.btnChangeIdenCode.TabIndex = 4;
            this.btnChangeIdenCode.Text = "换一张";
            this.btnChangeIdenCode.Click += new System.EventHandler(this.btnChangeIdenCode_Click);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(9, 6);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(48, 14);
            this.label4.TabIndex = 19;
            this.label4.Text = "验证码：";
            // 
            // chkIsAPI
            // 
            this.chkIsAPI.EditValue = true;
            this.chkIsAPI.Location = new System.Drawing.Point(129, 122);
            this.chkIsAPI.Name = "chkIsAPI";
            this.chkIsAPI.Properties.Caption = "是否启用API模式";
            this.chkIsAPI.Size = new System.Drawing.Size(225, 19);
            this.chkIsAPI.TabIndex = 5;
            this.chkIsAPI.CheckedChanged += new System.EventHandler(this.chkIsAPI_CheckedChanged);
            // 
            // panelWeb
            // 
            this.panelWeb.Controls.Add(this.label4);
            this.panelWeb.Controls.Add(this.txtIdenCode);
            this.panelWeb.Controls.Add(this.pictureEdit1);
            this.panelWeb.Controls.Add(this.btnChangeIdenCode);
            this.panelWeb.Location = new System.Drawing.Point(39, 84);
            this.panelWeb.Name = "panelWeb";
            this.panelWeb.Size = new System.Drawing.Size(335, 30);
            this.panelWeb.TabIndex = 2;
            // 
            // panelAPI
            // 
            this.panelAPI.Controls.Add(this.label3);
            this.panelAPI.Controls.Add(this.txtToken);
            this.panelAPI.Location = new System.Drawing.Point(39, 84);
            this.panelAPI.Name = "panelAPI";
            this.panelAPI.Size = new System.Drawing.Size(279, 28);
            this.panelAPI.TabIndex = 2;
            // 
            // IxtaLinReLogin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(394, 200);
            this.Controls.Add(this.panelAPI);
            this.Controls.Add(this.panelWeb);
            this.Controls.Add(this.chkIsAPI);
            this.Controls.Add(this.proBarLogin);
            this.Controls.Add(this.labMessage);
            this.Controls.Add(this.txtUserID);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnLogin);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "IxtaLinReLogin";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "登录";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.IxtaLinLogin_FormClosed);
            this.Load += new System.EventHandler(this.IxtaLinReLogin_Load);
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtToken.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserID.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.proBarLogin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIdenCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsAPI.Properties)).EndInit();
            this.panelWeb.ResumeLayout(false);
            this.panelWeb.PerformLayout();
            this.panelAPI.ResumeLayout(false);
            this.panelAPI.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.LabelControl label3;
        private DevExpress.XtraEditors.TextEdit txtPassword;
        private DevExpress.XtraEditors.TextEdit txtToken;
        private DevExpress.XtraEditors.SimpleButton btnLogin;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.ComboBoxEdit txtUserID;
        private DevExpress.XtraEditors.LabelControl labMessage;
        private DevExpress.XtraEditors.MarqueeProgressBarControl proBarLogin;
        private DevExpress.XtraEditors.TextEdit txtIdenCode;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private DevExpress.XtraEditors.SimpleButton btnChangeIdenCode;
        private DevExpress.XtraEditors.LabelControl label4;
        private System.Windows.Forms.Panel panelWeb;
        private System.Windows.Forms.Panel panelAPI;
        private DevExpress.XtraEditors.CheckEdit chkIsAPI;
    }
}
