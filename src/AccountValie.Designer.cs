namespace TelteTor
{
    partial class AccountValie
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AccountValie));
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.lablesTime = new DevExpress.XtraEditors.LabelControl();
            this.lableTime = new DevExpress.XtraEditors.LabelControl();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(56, 30);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(60, 14);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "注册时间：";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(32, 71);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(84, 14);
            this.labelControl2.TabIndex = 2;
            this.labelControl2.Text = "有效截止日期：";
            // 
            // lablesTime
            // 
            this.lablesTime.Location = new System.Drawing.Point(134, 30);
            this.lablesTime.Name = "lablesTime";
            this.lablesTime.Size = new System.Drawing.Size(70, 14);
            this.lablesTime.TabIndex = 3;
            this.lablesTime.Text = "labelControl3";
            // 
            // lableTime
            // 
            this.lableTime.Location = new System.Drawing.Point(134, 71);
            this.lableTime.Name = "lableTime";
            this.lableTime.Size = new System.Drawing.Size(70, 14);
            this.lableTime.TabIndex = 4;
            this.lableTime.Text = "labelControl4";
            // 
            // AccountValie
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(331, 126);
            this.Controls.Add(this.lableTime);
            this.Controls.Add(this.lablesTime);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "AccountValie";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "账户有效性";
            this.Load += new System.EventHandler(this.AccountValie_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl lablesTime;
        private DevExpress.XtraEditors.LabelControl lableTime;
    }
}
