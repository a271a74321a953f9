namespace TelteTor
{
    namespace UserControl
    {
        partial class UCGridSougou
        {
            /// <summary>
            /// 必需的设计器变量。
            /// </summary>
            private System.ComponentModel.IContainer components = null;

            /// <summary>
            /// 清理所有正在使用的资源。
            /// </summary>
            /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
            protected override void Dispose(bool disposing)
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }

            #region 组件设计器生成的代码

            private void InitializeComponent()
            {
                this.components = new System.ComponentModel.Container();
                this.barManager = new DevExpress.XtraBars.BarManager(this.components);
                this.bar_Select = new DevExpress.XtraBars.Bar();
                this.barButtonItem5 = new DevExpress.XtraBars.BarButtonItem();
                this.barButtonItem10 = new DevExpress.XtraBars.BarButtonItem();
                this.barButtonItem11 = new DevExpress.XtraBars.BarButtonItem();
                this.barButtonItem12 = new DevExpress.XtraBars.BarButtonItem();
                this.btnCopy = new DevExpress.XtraBars.BarButtonItem();
                this.standaloneBarDockControl1 = new DevExpress.XtraBars.StandaloneBarDockControl();
                this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
                this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
                this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
                this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
                this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
                this.gridControlUSG = new DevExpress.XtraGrid.GridControl();
                this.gridViewUSG = new DevExpress.XtraGrid.Views.Grid.GridView();
                this.ColumnWords = new DevExpress.XtraGrid.Columns.GridColumn();
                this.ColumnGroups = new DevExpress.XtraGrid.Columns.GridColumn();
                this.ColumnCanShowName = new DevExpress.XtraGrid.Columns.GridColumn();
                this.ColumnMatchModeName = new DevExpress.XtraGrid.Columns.GridColumn();
                this.ColumnPrice = new DevExpress.XtraGrid.Columns.GridColumn();
                this.ColumnQualityBitmap = new DevExpress.XtraGrid.Columns.GridColumn();
                this.repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
                this.ColumnStatusName = new DevExpress.XtraGrid.Columns.GridColumn();
                this.ColumnHits = new DevExpress.XtraGrid.Columns.GridColumn();
                this.ColumnURL = new DevExpress.XtraGrid.Columns.GridColumn();
                ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(this.gridControlUSG)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(this.gridViewUSG)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).BeginInit();
                this.SuspendLayout();
                // 
                // barManager
                // 
                this.barManager.AllowQuickCustomization = false;
                this.barManager.AllowShowToolbarsPopup = false;
                this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
                this.bar_Select});
                this.barManager.DockControls.Add(this.barDockControlTop);
                this.barManager.DockControls.Add(this.barDockControlBottom);
                this.barManager.DockControls.Add(this.barDockControlLeft);
                this.barManager.DockControls.Add(this.barDockControlRight);
                this.barManager.DockControls.Add(this.standaloneBarDockControl1);
                this.barManager.Form = this;
                this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
                this.barButtonItem5,
                this.barButtonItem10,
                this.barButtonItem11,
                this.barButtonItem12,
                this.btnCopy});
                this.barManager.MaxItemId = 13;
                this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
                this.repositoryItemPictureEdit1});
                // 
                // bar_Select
                // 
                this.bar_Select.BarName = "Tools";
                this.bar_Select.DockCol = 0;
                this.bar_Select.DockRow = 0;
                this.bar_Select.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
                this.bar_Select.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem5),
                new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem10),
                new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem11),
                new DevExpress.XtraBars.LinkPersistInfo(this.btnCopy)});
                this.bar_Select.OptionsBar.DisableClose = true;
                this.bar_Select.OptionsBar.DrawBorder = false;
                this.bar_Select.OptionsBar.UseWholeRow = true;
                this.bar_Select.StandaloneBarDockControl = this.standaloneBarDockControl1;
                this.bar_Select.Text = "Tools";
                // 
                // barButtonItem5
                // 
                this.barButtonItem5.Caption = "添加到任务列表";
                this.barButtonItem5.Id = 5;
                this.barButtonItem5.Name = "barButtonItem5";
                // 
                // barButtonItem10
                // 
                this.barButtonItem10.Caption = "全选";
                this.barButtonItem10.Id = 10;
                this.barButtonItem10.Name = "barButtonItem10";
                // 
                // barButtonItem11
                // 
                this.barButtonItem11.Caption = "反选";
                this.barButtonItem11.Id = 11;
                this.barButtonItem11.Name = "barButtonItem11";
                // 
                // barButtonItem12
                // 
                this.barButtonItem12.Caption = "添加到任务列表";
                this.barButtonItem12.Id = 12;
                this.barButtonItem12.Name = "barButtonItem12";
                // 
                // btnCopy
                // 
                this.btnCopy.Caption = "复制";
                this.btnCopy.Id = 6;
                this.btnCopy.Name = "btnCopy";
                // 
                // standaloneBarDockControl1
                // 
                this.standaloneBarDockControl1.CausesValidation = false;
                this.standaloneBarDockControl1.Dock = System.Windows.Forms.DockStyle.Top;
                this.standaloneBarDockControl1.Location = new System.Drawing.Point(0, 0);
                this.standaloneBarDockControl1.Name = "standaloneBarDockControl1";
                this.standaloneBarDockControl1.Size = new System.Drawing.Size(792, 28);
                this.standaloneBarDockControl1.Text = "standaloneBarDockControl1";
                // 
                // barDockControlTop
                // 
                this.barDockControlTop.CausesValidation = false;
                this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
                this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
                this.barDockControlTop.Size = new System.Drawing.Size(792, 0);
                // 
                // barDockControlBottom
                // 
                this.barDockControlBottom.CausesValidation = false;
                this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
                this.barDockControlBottom.Location = new System.Drawing.Point(0, 359);
                this.barDockControlBottom.Size = new System.Drawing.Size(792, 0);
                // 
                // barDockControlLeft
                // 
                this.barDockControlLeft.CausesValidation = false;
                this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
                this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
                this.barDockControlLeft.Size = new System.Drawing.Size(0, 359);
                // 
                // barDockControlRight
                // 
                this.barDockControlRight.CausesValidation = false;
                this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
                this.barDockControlRight.Location = new System.Drawing.Point(792, 0);
                this.barDockControlRight.Size = new System.Drawing.Size(0, 359);
                // 
                // popupMenu1
                // 
                this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem12),
                new DevExpress.XtraBars.LinkPersistInfo(this.btnCopy),
                new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem10),
                new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem11)});
                this.popupMenu1.Manager = this.barManager;
                this.popupMenu1.Name = "popupMenu1";
                // 
                // gridControlUSG
                // 
                this.gridControlUSG.Dock = System.Windows.Forms.DockStyle.Fill;
                this.gridControlUSG.Location = new System.Drawing.Point(0, 28);
                this.gridControlUSG.MainView = this.gridViewUSG;
                this.gridControlUSG.Name = "gridControlUSG";
                this.gridControlUSG.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
                this.repositoryItemPictureEdit1});
                this.gridControlUSG.Size = new System.Drawing.Size(792, 331);
                this.gridControlUSG.TabIndex = 5;
                this.gridControlUSG.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
                this.gridViewUSG});
                // 
                // gridViewUSG
                // 
                this.gridViewUSG.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
                this.ColumnWords,
                this.ColumnGroups,
                this.ColumnCanShowName,
                this.ColumnMatchModeName,
                this.ColumnPrice,
                this.ColumnQualityBitmap,
                this.ColumnStatusName,
                this.ColumnHits,
                this.ColumnURL});
                this.gridViewUSG.GridControl = this.gridControlUSG;
                this.gridViewUSG.Name = "gridViewUSG";
                this.gridViewUSG.OptionsCustomization.AllowFilter = false;
                this.gridViewUSG.OptionsCustomization.AllowQuickHideColumns = false;
                this.gridViewUSG.OptionsMenu.EnableColumnMenu = false;
                this.gridViewUSG.OptionsSelection.MultiSelect = true;
                this.gridViewUSG.OptionsView.ColumnAutoWidth = false;
                this.gridViewUSG.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
                this.gridViewUSG.OptionsView.ShowGroupPanel = false;
                // 
                // ColumnWords
                // 
                this.ColumnWords.Caption = "关键词";
                this.ColumnWords.FieldName = "Words";
                this.ColumnWords.Name = "ColumnWords";
                this.ColumnWords.OptionsColumn.AllowEdit = false;
                this.ColumnWords.OptionsColumn.ReadOnly = true;
                this.ColumnWords.Visible = true;
                this.ColumnWords.VisibleIndex = 0;
                this.ColumnWords.Width = 125;
                // 
                // ColumnGroups
                // 
                this.ColumnGroups.Caption = "推广组";
                this.ColumnGroups.FieldName = "Groups";
                this.ColumnGroups.Name = "ColumnGroups";
                this.ColumnGroups.OptionsColumn.AllowEdit = false;
                this.ColumnGroups.OptionsColumn.ReadOnly = true;
                this.ColumnGroups.Visible = true;
                this.ColumnGroups.VisibleIndex = 1;
                this.ColumnGroups.Width = 100;
                // 
                // ColumnCanShowName
                // 
                this.ColumnCanShowName.AppearanceCell.Options.UseTextOptions = true;
                this.ColumnCanShowName.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                this.ColumnCanShowName.Caption = "是否展现";
                this.ColumnCanShowName.FieldName = "CanShowName";
                this.ColumnCanShowName.Name = "ColumnCanShowName";
                this.ColumnCanShowName.OptionsColumn.AllowEdit = false;
                this.ColumnCanShowName.OptionsColumn.ReadOnly = true;
                this.ColumnCanShowName.Visible = true;
                this.ColumnCanShowName.VisibleIndex = 2;
                this.ColumnCanShowName.Width = 60;
                // 
                // ColumnMatchModeName
                // 
                this.ColumnMatchModeName.AppearanceCell.Options.UseTextOptions = true;
                this.ColumnMatchModeName.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                this.ColumnMatchModeName.Caption = "匹配模式";
                this.ColumnMatchModeName.FieldName = "MatchModeName";
                this.ColumnMatchModeName.Name = "ColumnMatchModeName";
                this.ColumnMatchModeName.OptionsColumn.AllowEdit = false;
                this.ColumnMatchModeName.OptionsColumn.ReadOnly = true;
                this.ColumnMatchModeName.Visible = true;
                this.ColumnMatchModeName.VisibleIndex = 3;
                this.ColumnMatchModeName.Width = 60;
                // 
                // ColumnPrice
                // 
                this.ColumnPrice.AppearanceCell.Options.UseTextOptions = true;
                this.ColumnPrice.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                this.ColumnPrice.Caption = "出价";
                this.ColumnPrice.DisplayFormat.FormatString = "F2";
                this.ColumnPrice.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                this.ColumnPrice.FieldName = "Price";
                this.ColumnPrice.Name = "ColumnPrice";
                this.ColumnPrice.OptionsColumn.AllowEdit = false;
                this.ColumnPrice.OptionsColumn.ReadOnly = true;
                this.ColumnPrice.Visible = true;
                this.ColumnPrice.VisibleIndex = 4;
                this.ColumnPrice.Width = 50;
                // 
                // ColumnQualityBitmap
                // 
                this.ColumnQualityBitmap.Caption = "质量度";
                this.ColumnQualityBitmap.ColumnEdit = this.repositoryItemPictureEdit1;
                this.ColumnQualityBitmap.FieldName = "QualityBitmap";
                this.ColumnQualityBitmap.FieldNameSortGroup = "Quality";
                this.ColumnQualityBitmap.Name = "ColumnQualityBitmap";
                this.ColumnQualityBitmap.OptionsColumn.AllowEdit = false;
                this.ColumnQualityBitmap.OptionsColumn.ReadOnly = true;
                this.ColumnQualityBitmap.Visible = true;
                this.ColumnQualityBitmap.VisibleIndex = 5;
                this.ColumnQualityBitmap.Width = 80;
                // 
                // repositoryItemPictureEdit1
                // 
                this.repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";
                // 
                // ColumnStatusName
                // 
                this.ColumnStatusName.AppearanceCell.Options.UseTextOptions = true;
                this.ColumnStatusName.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                this.ColumnStatusName.Caption = "状态";
                this.ColumnStatusName.FieldName = "StatusName";
                this.ColumnStatusName.Name = "ColumnStatusName";
                this.ColumnStatusName.OptionsColumn.AllowEdit = false;
                this.ColumnStatusName.OptionsColumn.ReadOnly = true;
                this.ColumnStatusName.Visible = true;
                this.ColumnStatusName.VisibleIndex = 6;
                this.ColumnStatusName.Width = 90;
                // 
                // ColumnHits
                // 
                this.ColumnHits.AppearanceCell.Options.UseTextOptions = true;
                this.ColumnHits.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                this.ColumnHits.Caption = "点击";
                this.ColumnHits.FieldName = "Hits";
                this.ColumnHits.Name = "ColumnHits";
                this.ColumnHits.OptionsColumn.AllowEdit = false;
                this.ColumnHits.OptionsColumn.ReadOnly = true;
                this.ColumnHits.Visible = true;
                this.ColumnHits.VisibleIndex = 7;
                this.ColumnHits.Width = 50;
                // 
                // ColumnURL
                // 
                this.ColumnURL.Caption = "访问URL";
                this.ColumnURL.FieldName = "URL";
                this.ColumnURL.Name = "ColumnURL";
                this.ColumnURL.OptionsColumn.AllowEdit = false;
                this.ColumnURL.OptionsColumn.ReadOnly = true;
                this.ColumnURL.Visible = true;
                this.ColumnURL.VisibleIndex = 8;
                this.ColumnURL.Width = 220;
                // 
                // UCGridSougou
                // 
                this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.Controls.Add(this.gridControlUSG);
                this.Controls.Add(this.standaloneBarDockControl1);
                this.Controls.Add(this.barDockControlLeft);
                this.Controls.Add(this.barDockControlRight);
                this.Controls.Add(this.barDockControlBottom);
                this.Controls.Add(this.barDockControlTop);
                this.Name = "UCGridSougou";
                this.Size = new System.Drawing.Size(792, 359);
                ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(this.gridControlUSG)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(this.gridViewUSG)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).EndInit();
                this.ResumeLayout(false);

            }

            #endregion

            private DevExpress.XtraBars.BarManager barManager;
            private DevExpress.XtraBars.Bar bar_Select;
            private DevExpress.XtraBars.StandaloneBarDockControl standaloneBarDockControl1;
            private DevExpress.XtraBars.BarDockControl barDockControlTop;
            private DevExpress.XtraBars.BarDockControl barDockControlBottom;
            private DevExpress.XtraBars.BarDockControl barDockControlLeft;
            private DevExpress.XtraBars.BarDockControl barDockControlRight;
            public DevExpress.XtraBars.BarButtonItem barButtonItem5;
            public DevExpress.XtraBars.BarButtonItem barButtonItem10;
            public DevExpress.XtraBars.BarButtonItem barButtonItem11;
            public DevExpress.XtraBars.BarButtonItem barButtonItem12;
            public DevExpress.XtraBars.BarButtonItem btnCopy;
            public DevExpress.XtraBars.PopupMenu popupMenu1;
            public DevExpress.XtraGrid.GridControl gridControlUSG;
            private DevExpress.XtraGrid.Views.Grid.GridView gridViewUSG;
            private DevExpress.XtraGrid.Columns.GridColumn ColumnWords;
            private DevExpress.XtraGrid.Columns.GridColumn ColumnGroups;
            private DevExpress.XtraGrid.Columns.GridColumn ColumnCanShowName;
            private DevExpress.XtraGrid.Columns.GridColumn ColumnMatchModeName;
            private DevExpress.XtraGrid.Columns.GridColumn ColumnPrice;
            private DevExpress.XtraGrid.Columns.GridColumn ColumnQualityBitmap;
            private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;
            private DevExpress.XtraGrid.Columns.GridColumn ColumnStatusName;
            private DevExpress.XtraGrid.Columns.GridColumn ColumnHits;
            private DevExpress.XtraGrid.Columns.GridColumn ColumnURL;
        }
    }
}
