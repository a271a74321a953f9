namespace TelteTor
{
    partial class IxtaLinSearch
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IxtaLinSearch));
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.txtKeyword = new DevExpress.XtraEditors.TextEdit();
            this.cmbMatchType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
            this.chkInsertStopWord = new DevExpress.XtraEditors.CheckEdit();
            this.gridControlResult = new DevExpress.XtraGrid.GridControl();
            this.gridViewResult = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colWords = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPlans = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colGroups = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStatusName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.lblCount = new DevExpress.XtraEditors.LabelControl();
            this.chkIsCover = new DevExpress.XtraEditors.CheckEdit();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.txtKeyword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbMatchType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkInsertStopWord.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlResult)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewResult)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsCover.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(14, 17);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(48, 14);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "关键词：";
            // 
            // txtKeyword
            // 
            this.txtKeyword.Location = new System.Drawing.Point(66, 14);
            this.txtKeyword.Name = "txtKeyword";
            this.txtKeyword.Size = new System.Drawing.Size(200, 20);
            this.txtKeyword.TabIndex = 1;
            this.txtKeyword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtKeyword_KeyDown);
            // 
            // cmbMatchType
            // 
            this.cmbMatchType.EditValue = "模糊匹配";
            this.cmbMatchType.Location = new System.Drawing.Point(274, 14);
            this.cmbMatchType.Name = "cmbMatchType";
            this.cmbMatchType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbMatchType.Properties.Items.AddRange(new object[] {
            "模糊匹配",
            "全字匹配"});
            this.cmbMatchType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbMatchType.Size = new System.Drawing.Size(90, 20);
            this.cmbMatchType.TabIndex = 2;
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(374, 12);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 3;
            this.btnSearch.Text = "搜索";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // chkInsertStopWord
            // 
            this.chkInsertStopWord.Location = new System.Drawing.Point(12, 42);
            this.chkInsertStopWord.Name = "chkInsertStopWord";
            this.chkInsertStopWord.Properties.Caption = "包含未展现关键词";
            this.chkInsertStopWord.Size = new System.Drawing.Size(180, 19);
            this.chkInsertStopWord.TabIndex = 4;
            // 
            // gridControlResult
            // 
            this.gridControlResult.Location = new System.Drawing.Point(14, 68);
            this.gridControlResult.MainView = this.gridViewResult;
            this.gridControlResult.Name = "gridControlResult";
            this.gridControlResult.Size = new System.Drawing.Size(512, 280);
            this.gridControlResult.TabIndex = 5;
            this.gridControlResult.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewResult});
            // 
            // gridViewResult
            // 
            this.gridViewResult.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colWords,
            this.colPlans,
            this.colGroups,
            this.colPrice,
            this.colStatusName});
            this.gridViewResult.GridControl = this.gridControlResult;
            this.gridViewResult.Name = "gridViewResult";
            this.gridViewResult.OptionsSelection.MultiSelect = true;
            this.gridViewResult.OptionsView.ShowGroupPanel = false;
            // 
            // colWords
            // 
            this.colWords.Caption = "关键词";
            this.colWords.FieldName = "Words";
            this.colWords.Name = "colWords";
            this.colWords.OptionsColumn.AllowEdit = false;
            this.colWords.Visible = true;
            this.colWords.VisibleIndex = 0;
            this.colWords.Width = 140;
            // 
            // colPlans
            // 
            this.colPlans.Caption = "推广计划";
            this.colPlans.FieldName = "Plans";
            this.colPlans.Name = "colPlans";
            this.colPlans.OptionsColumn.AllowEdit = false;
            this.colPlans.Visible = true;
            this.colPlans.VisibleIndex = 1;
            this.colPlans.Width = 100;
            // 
            // colGroups
            // 
            this.colGroups.Caption = "推广组";
            this.colGroups.FieldName = "Groups";
            this.colGroups.Name = "colGroups";
            this.colGroups.OptionsColumn.AllowEdit = false;
            this.colGroups.Visible = true;
            this.colGroups.VisibleIndex = 2;
            this.colGroups.Width = 100;
            // 
            // colPrice
            // 
            this.colPrice.Caption = "出价";
            this.colPrice.FieldName = "Price";
            this.colPrice.Name = "colPrice";
            this.colPrice.OptionsColumn.AllowEdit = false;
            this.colPrice.Visible = true;
            this.colPrice.VisibleIndex = 3;
            this.colPrice.Width = 60;
            // 
            // colStatusName
            // 
            this.colStatusName.Caption = "状态";
            this.colStatusName.FieldName = "StatusName";
            this.colStatusName.Name = "colStatusName";
            this.colStatusName.OptionsColumn.AllowEdit = false;
            this.colStatusName.Visible = true;
            this.colStatusName.VisibleIndex = 4;
            this.colStatusName.Width = 80;
            // 
            // lblCount
            // 
            this.lblCount.Location = new System.Drawing.Point(14, 358);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(200, 14);
            this.lblCount.TabIndex = 6;
            this.lblCount.Text = "";
            // 
            // chkIsCover
            // 
            this.chkIsCover.Location = new System.Drawing.Point(12, 380);
            this.chkIsCover.Name = "chkIsCover";
            this.chkIsCover.Properties.Caption = "覆盖任务中原有关键词";
            this.chkIsCover.Size = new System.Drawing.Size(180, 19);
            this.chkIsCover.TabIndex = 7;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(330, 378);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(90, 23);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "添加到任务";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(436, 378);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 23);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // IxtaLinSearch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(540, 416);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.chkIsCover);
            this.Controls.Add(this.lblCount);
            this.Controls.Add(this.gridControlResult);
            this.Controls.Add(this.chkInsertStopWord);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.cmbMatchType);
            this.Controls.Add(this.txtKeyword);
            this.Controls.Add(this.labelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IxtaLinSearch";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "搜索关键词";
            ((System.ComponentModel.ISupportInitialize)(this.txtKeyword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbMatchType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkInsertStopWord.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlResult)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewResult)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsCover.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit txtKeyword;
        private DevExpress.XtraEditors.ComboBoxEdit cmbMatchType;
        private DevExpress.XtraEditors.SimpleButton btnSearch;
        private DevExpress.XtraEditors.CheckEdit chkInsertStopWord;
        private DevExpress.XtraGrid.GridControl gridControlResult;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewResult;
        private DevExpress.XtraGrid.Columns.GridColumn colWords;
        private DevExpress.XtraGrid.Columns.GridColumn colPlans;
        private DevExpress.XtraGrid.Columns.GridColumn colGroups;
        private DevExpress.XtraGrid.Columns.GridColumn colPrice;
        private DevExpress.XtraGrid.Columns.GridColumn colStatusName;
        private DevExpress.XtraEditors.LabelControl lblCount;
        private DevExpress.XtraEditors.CheckEdit chkIsCover;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
    }
}
