namespace TelteTor
{
    partial class NewMyfile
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewMyfile));
            this.comboBoxEditMyfile = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.btnNewfile = new DevExpress.XtraEditors.SimpleButton();
            this.btnCover = new DevExpress.XtraEditors.SimpleButton();
            this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
            this.chkIsInsertStopWord = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditMyfile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsInsertStopWord.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // comboBoxEditMyfile
            // 
            this.comboBoxEditMyfile.Location = new System.Drawing.Point(101, 29);
            this.comboBoxEditMyfile.Name = "comboBoxEditMyfile";
            this.comboBoxEditMyfile.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditMyfile.Size = new System.Drawing.Size(98, 20);
            this.comboBoxEditMyfile.TabIndex = 0;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(32, 32);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(52, 14);
            this.labelControl1.TabIndex = 1;
            this.labelControl1.Text = "任务名称:";
            // 
            // btnNewfile
            // 
            this.btnNewfile.Location = new System.Drawing.Point(214, 28);
            this.btnNewfile.Name = "btnNewfile";
            this.btnNewfile.Size = new System.Drawing.Size(75, 23);
            this.btnNewfile.TabIndex = 2;
            this.btnNewfile.Text = "新建";
            this.btnNewfile.Click += new System.EventHandler(this.btnNewfile_Click);
            // 
            // btnCover
            // 
            this.btnCover.Location = new System.Drawing.Point(214, 82);
            this.btnCover.Name = "btnCover";
            this.btnCover.Size = new System.Drawing.Size(75, 23);
            this.btnCover.TabIndex = 3;
            this.btnCover.Text = "覆盖";
            this.btnCover.Click += new System.EventHandler(this.btnCover_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(47, 82);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 4;
            this.btnAdd.Text = "追加";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // chkIsInsertStopWord
            // 
            this.chkIsInsertStopWord.Location = new System.Drawing.Point(97, 57);
            this.chkIsInsertStopWord.Name = "chkIsInsertStopWord";
            this.chkIsInsertStopWord.Properties.Caption = "是否添加未展现关键词";
            this.chkIsInsertStopWord.Size = new System.Drawing.Size(147, 19);
            this.chkIsInsertStopWord.TabIndex = 5;
            this.chkIsInsertStopWord.CheckedChanged += new System.EventHandler(this.chkIsInsertStopWord_CheckedChanged);
            // 
            // NewMyfile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(334, 128);
            this.Controls.Add(this.chkIsInsertStopWord);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnCover);
            this.Controls.Add(this.btnNewfile);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.comboBoxEditMyfile);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "NewMyfile";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "保存任务列表";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.NewMyfile_FormClosed);
            this.Load += new System.EventHandler(this.NewMyfile_Load);
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditMyfile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsInsertStopWord.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditMyfile;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton btnNewfile;
        private DevExpress.XtraEditors.SimpleButton btnCover;
        private DevExpress.XtraEditors.SimpleButton btnAdd;
        private DevExpress.XtraEditors.CheckEdit chkIsInsertStopWord;
    }
}
