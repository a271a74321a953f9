namespace TelteTor
{
    partial class SysCloseSet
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SysCloseSet));
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.rdoMinimize = new System.Windows.Forms.RadioButton();
            this.rdoExit = new System.Windows.Forms.RadioButton();
            this.chkNoPrompt = new DevExpress.XtraEditors.CheckEdit();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.chkNoPrompt.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(24, 18);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(120, 14);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "关闭主窗口时：";
            // 
            // rdoMinimize
            // 
            this.rdoMinimize.Location = new System.Drawing.Point(40, 42);
            this.rdoMinimize.Name = "rdoMinimize";
            this.rdoMinimize.Size = new System.Drawing.Size(240, 20);
            this.rdoMinimize.TabIndex = 1;
            this.rdoMinimize.TabStop = true;
            this.rdoMinimize.Text = "最小化到系统托盘，不退出程序";
            this.rdoMinimize.UseVisualStyleBackColor = true;
            // 
            // rdoExit
            // 
            this.rdoExit.Location = new System.Drawing.Point(40, 68);
            this.rdoExit.Name = "rdoExit";
            this.rdoExit.Size = new System.Drawing.Size(240, 20);
            this.rdoExit.TabIndex = 2;
            this.rdoExit.Text = "退出程序";
            this.rdoExit.UseVisualStyleBackColor = true;
            // 
            // chkNoPrompt
            // 
            this.chkNoPrompt.Location = new System.Drawing.Point(38, 98);
            this.chkNoPrompt.Name = "chkNoPrompt";
            this.chkNoPrompt.Properties.Caption = "不再提示";
            this.chkNoPrompt.Size = new System.Drawing.Size(147, 19);
            this.chkNoPrompt.TabIndex = 3;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(70, 132);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(190, 132);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // SysCloseSet
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(334, 174);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.chkNoPrompt);
            this.Controls.Add(this.rdoExit);
            this.Controls.Add(this.rdoMinimize);
            this.Controls.Add(this.labelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SysCloseSet";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "关闭设置";
            ((System.ComponentModel.ISupportInitialize)(this.chkNoPrompt.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private System.Windows.Forms.RadioButton rdoMinimize;
        private System.Windows.Forms.RadioButton rdoExit;
        private DevExpress.XtraEditors.CheckEdit chkNoPrompt;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
    }
}
