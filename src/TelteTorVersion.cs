/*
 * Shows a fixed-size, centred about box with contact labels and the running version. Clicking the
 * link label opens the company address in Internet Explorer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TelteTor.Common;

namespace TelteTor
{
    public class TelteTorVersion : XtraForm
    {
        private IContainer components;
        private LabelControl lbl_company;
        private LabelControl labelVersion;
        private LabelControl labelControl2;
        private LabelControl labelControl3;
        private LabelControl lcURL;

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelteTorVersion));
            this.lbl_company = new DevExpress.XtraEditors.LabelControl();
            this.labelVersion = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.lcURL = new DevExpress.XtraEditors.LabelControl();
            this.SuspendLayout();
            // 
            // lbl_company
            // 
            this.lbl_company.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_company.Location = new System.Drawing.Point(17, 155);
            this.lbl_company.Name = "lbl_company";
            this.lbl_company.Size = new System.Drawing.Size(261, 17);
            this.lbl_company.TabIndex = 0;
            this.lbl_company.Text = "2009-2013 版权所有 示例软件公司";
            // 
            // labelVersion
            // 
            this.labelVersion.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelVersion.Location = new System.Drawing.Point(77, 37);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(60, 17);
            this.labelVersion.TabIndex = 0;
            this.labelVersion.Text = "当前版本：";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl2.Location = new System.Drawing.Point(77, 109);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(64, 17);
            this.labelControl2.TabIndex = 0;
            this.labelControl2.Text = "公司网址： ";
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl3.Location = new System.Drawing.Point(77, 73);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(140, 17);
            this.labelControl3.TabIndex = 0;
            this.labelControl3.Text = "咨询电话：000-000-0000";
            // 
            // lcURL
            // 
            this.lcURL.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Underline);
            this.lcURL.Location = new System.Drawing.Point(137, 110);
			this.lcURL.Name = "lcURL";
			this.lcURL.Size = new System.Drawing.Size(80, 14);
			this.lcURL.TabIndex = 1;
			this.lcURL.Text = "www.vendor.example";
			this.lcURL.Click += new System.EventHandler(this.lcURL_Click);
			// 
			// TelteTorVersion
			// 
			this.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Appearance.Options.UseFont = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(294, 208);
			this.Controls.Add(this.lcURL);
			this.Controls.Add(this.lbl_company);
			this.Controls.Add(this.labelControl3);
			this.Controls.Add(this.labelControl2);
			this.Controls.Add(this.labelVersion);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
			this.MinimizeBox = false;
            this.Name = "TelteTorVersion";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "软件版本";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public TelteTorVersion()
        {
            InitializeComponent();
            // Replaces the designer's placeholder label text with the version constant from
            // CommonString.
            this.labelVersion.Text = string.Format("当前版本：{0}", CommonString.TELTETOR_VERSION);
        }

        private void lcURL_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("IEXPLORE.EXE", "www.vendor.example");
        }
    }
}
