namespace TelteTor
{
    partial class IxtaLinNoWordsSet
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IxtaLinNoWordsSet));
            this.chkIsAppNWSet = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.memoWords = new DevExpress.XtraEditors.MemoEdit();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsAppNWSet.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoWords.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // chkIsAppNWSet
            // 
            this.chkIsAppNWSet.Location = new System.Drawing.Point(20, 14);
            this.chkIsAppNWSet.Name = "chkIsAppNWSet";
            this.chkIsAppNWSet.Properties.Caption = "启用禁止词";
            this.chkIsAppNWSet.Size = new System.Drawing.Size(150, 19);
            this.chkIsAppNWSet.TabIndex = 0;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(22, 42);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(300, 14);
            this.labelControl1.TabIndex = 1;
            this.labelControl1.Text = "每行一个禁止词，包含禁止词的关键词不参与调价：";
            // 
            // memoWords
            // 
            this.memoWords.Location = new System.Drawing.Point(22, 64);
            this.memoWords.Name = "memoWords";
            this.memoWords.Size = new System.Drawing.Size(336, 220);
            this.memoWords.TabIndex = 2;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(92, 300);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(212, 300);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // IxtaLinNoWordsSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(380, 340);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.memoWords);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.chkIsAppNWSet);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IxtaLinNoWordsSet";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "禁止词设置";
            this.Load += new System.EventHandler(this.IxtaLinNoWordsSet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.chkIsAppNWSet.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoWords.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.CheckEdit chkIsAppNWSet;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.MemoEdit memoWords;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
    }
}
