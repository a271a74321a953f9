using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using TelteTor.Properties;
using System.Drawing;
using System.Windows.Forms;

namespace TelteTor.UserControl
{
    /// <summary>
    /// Designer
    /// </summary>
    public partial class UCGrid
    {
        #region 私有成员

        /// <summary>
        /// 容器
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 任务选项卡面板
        /// </summary>
        public XtraTabControl xtraTabControl1;
        /// <summary>
        /// 默认界面  不可编辑
        /// </summary>
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        /// <summary>
        /// 任务界面  可编辑
        /// </summary>
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;

        /// <summary>
        /// barcontrol栏目
        /// </summary>
        private BarManager barManager;
        private PanelControl panControl;

        private Bar bar_Select;

        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private StandaloneBarDockControl standaloneBarDockControl1;

        private BarSubItem barSubItem2;
        private BarButtonItem btnItem_SelectAll;
        private BarButtonItem btnItem_RevSelect;
        private BarSubItem barSubItem1;
        private BarSubItem barSubItem3;
        private BarSubItem barSubItem4;
        private BarLargeButtonItem barLargeButtonItem1;
        private BarEditItem barEditItem1;
        private RepositoryItemImageEdit repositoryItemImageEdit1;
        private BarButtonItem btnItem_RemoveAll;
        private BarButtonItem btnItem_RemoveSelected;
        private BarButtonItem btnItem_DownTemplet;
        private BarButtonItem btnItem_Import;
        private BarButtonItem btnItem_Excel;
        private BarButtonItem btnItem_PDF;
        private BarButtonItem btnItem_RTF;
        private BarButtonItem btnItem_Html;
        private BarSubItem barSubItem5;
        private BarButtonItem barNoWordSet;
        private BarSubItem barSubItem6;
        private BarButtonItem barButtonItem2;
        private BarButtonItem barItemCheck_Excel;
        private BarButtonItem barButtonItem1;
        private BarSubItem barSubItem7;
        private BarButtonItem bSearch;
        private BarSubItem barSubItem8;
        private BarButtonItem barButtonItem3;
        private GridColumn Words;
        private GridColumn Price;
        private GridColumn CurrentPrice;
        private GridColumn Rank;
        private GridColumn CurrentRank;
        private GridColumn Last;
        private GridColumn Next;
        private GridColumn StatusName;
        private GridColumn Hits;
        private GridColumn QualityBitmap;
        private GridColumn MatchMode;
        private GridColumn PromotUnit;
        private GridColumn PromotPlan;
        private GridColumn PromotEquipment;
        private GridColumn PromotArea;

        #endregion

        #region Designer生成的代码


        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition1 = new DevExpress.XtraGrid.StyleFormatCondition();
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition2 = new DevExpress.XtraGrid.StyleFormatCondition();
            this.CurrentPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.bar_Select = new DevExpress.XtraBars.Bar();
            this.comboSearchType = new DevExpress.XtraBars.BarEditItem();
            this.comboSearchType1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.txtSearchValue = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.btnItem_RemoveAll = new DevExpress.XtraBars.BarButtonItem();
            this.btnItem_RemoveSelected = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem_RemoveSame = new DevExpress.XtraBars.BarSubItem();
            this.btnBar_RemoveByQuality = new DevExpress.XtraBars.BarButtonItem();
            this.btnBar_RemoveByHigh = new DevExpress.XtraBars.BarButtonItem();
            this.btnBar_RemoveByLow = new DevExpress.XtraBars.BarButtonItem();

            this.barSubItem3 = new DevExpress.XtraBars.BarSubItem();
            this.btnItem_DownTemplet = new DevExpress.XtraBars.BarButtonItem();
            this.btnItem_Import = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem4 = new DevExpress.XtraBars.BarSubItem();
            this.btnItem_Excel = new DevExpress.XtraBars.BarButtonItem();
            this.barItemCheck_Excel = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem5 = new DevExpress.XtraBars.BarSubItem();
            this.barNoWordSet = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem6 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem7 = new DevExpress.XtraBars.BarSubItem();
            this.bSearch = new DevExpress.XtraBars.BarButtonItem();
            barKWsManage = new DevExpress.XtraBars.BarSubItem();
            barUpdateChkKWsPrice = new DevExpress.XtraBars.BarButtonItem();
            barUpdateChkKWsMode = new DevExpress.XtraBars.BarButtonItem();
            barStartKWs = new DevExpress.XtraBars.BarButtonItem();
            barSelKWResetPrice1 = new BarSubItem();
            barInParportion1 = new BarSubItem();
            barInitialPrice1 = new BarButtonItem();
            barSubItem10 = new DevExpress.XtraBars.BarSubItem();
            barAutoPriceTimer = new DevExpress.XtraBars.BarButtonItem();
            this.standaloneBarDockControl1 = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
            this.btnItem_SelectAll = new DevExpress.XtraBars.BarButtonItem();
            this.btnItem_RevSelect = new DevExpress.XtraBars.BarButtonItem();
            this.barLargeButtonItem1 = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barEditItem1 = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemImageEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageEdit();
            this.btnItem_PDF = new DevExpress.XtraBars.BarButtonItem();
            this.btnItem_RTF = new DevExpress.XtraBars.BarButtonItem();
            this.btnItem_Html = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem8 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonViewRank = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonRefresh = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonClear = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonChangePrice = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonCopy = new DevExpress.XtraBars.BarButtonItem();
            this.btnCopy = new DevExpress.XtraBars.BarButtonItem();
            this.btnPast = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem9 = new DevExpress.XtraBars.BarSubItem();
            this.btnRemoveall = new DevExpress.XtraBars.BarButtonItem();
            this.btnRemoveselect = new DevExpress.XtraBars.BarButtonItem();

            this.barSubItem11 = new DevExpress.XtraBars.BarSubItem();
            this.btnBar_RemoveByQuality1 = new DevExpress.XtraBars.BarButtonItem();
            this.btnBar_RemoveByHigh1 = new DevExpress.XtraBars.BarButtonItem();
            this.btnBar_RemoveByLow1 = new DevExpress.XtraBars.BarButtonItem();

            this.btnCopyKeyword = new DevExpress.XtraBars.BarButtonItem();
            this.btnRemoveSame = new DevExpress.XtraBars.BarButtonItem();
            this.barSelKWResetPrice = new BarSubItem();
            this.barInParportion = new BarSubItem();
            this.barInitialPrice = new BarButtonItem();

            this.gridControlUC = new DevExpress.XtraGrid.GridControl();
            this.gridViewUC = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.Words = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Price = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Rank = new DevExpress.XtraGrid.Columns.GridColumn();
            this.CurrentRank = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Last = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Next = new DevExpress.XtraGrid.Columns.GridColumn();
            this.StatusName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Hits = new DevExpress.XtraGrid.Columns.GridColumn();
            this.QualityBitmap = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.MatchMode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PromotUnit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PromotPlan = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PromotEquipment = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PromotArea = new DevExpress.XtraGrid.Columns.GridColumn();
            this.MobilePriceRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.MobilePrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit7 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemRadioGroup1 = new DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup();
            this.tempgridControl = new DevExpress.XtraGrid.GridControl();
            this.tempgridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.ColumnWords = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColumnPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColumnCurrentPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColumnRank = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColumnCurrentRank = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColumnLast = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColumnNext = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColumnStatusName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColumnHits = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColumnQualityBitmap = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColumnMatchMode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColumnPromotUnit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColumnPromotPlan = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColumnPromotEquipment = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColumnPromotArea = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColumnMobilePriceRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColumnMobilePrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.tempPanel = new System.Windows.Forms.Panel();
            this.nullMenu = new DevExpress.XtraBars.Ribbon.ApplicationMenu(this.components);
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panControl = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboSearchType1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlUC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewUC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tempgridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tempgridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            this.tempPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nullMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panControl)).BeginInit();
            this.panControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // CurrentPrice
            // 
            this.CurrentPrice.AppearanceCell.Options.UseTextOptions = true;
            this.CurrentPrice.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.CurrentPrice.Caption = "现价";
            this.CurrentPrice.DisplayFormat.FormatString = "F2";
            this.CurrentPrice.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.CurrentPrice.FieldName = "CurrentPrice";
            this.CurrentPrice.Name = "CurrentPrice";
            this.CurrentPrice.OptionsColumn.AllowEdit = false;
            this.CurrentPrice.OptionsColumn.ReadOnly = true;
            this.CurrentPrice.Visible = true;
            this.CurrentPrice.VisibleIndex = 2;
            this.CurrentPrice.Width = 50;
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
            this.barSubItem2,
            this.btnItem_SelectAll,
            this.btnItem_RevSelect,
            this.barSubItem1,
            this.barSubItem3,
            this.barSubItem4,
            this.barLargeButtonItem1,
            this.barEditItem1,
            this.btnItem_RemoveAll,
            this.btnItem_RemoveSelected,
            this.btnItem_DownTemplet,
            this.btnItem_Import,
            this.btnItem_Excel,
            this.btnItem_PDF,
            this.btnItem_RTF,
            this.btnItem_Html,
            this.barSubItem5,
            this.barNoWordSet,
            this.barSubItem6,
            this.barButtonItem2,
            this.barItemCheck_Excel,
            this.barButtonItem1,
            this.barSubItem7,
            this.bSearch,
            this.barSubItem8,
            this.barButtonItem3,
            this.barKWsManage,
            this.barUpdateChkKWsPrice,
            this.barUpdateChkKWsMode,
            this.barStartKWs,
            this.barButtonViewRank,
            this.barButtonRefresh,
            this.barButtonClear,
            this.barButtonChangePrice,
            this.barButtonCopy,
            this.btnCopy,
            this.btnPast,
            this.barSubItem9,
            this.btnRemoveall,
            this.btnRemoveselect,
            this.barSubItem10,
            this.barAutoPriceTimer,
            this.btnCopyKeyword,
            this.btnRemoveSame,
            this.barSubItem_RemoveSame,
            this.btnBar_RemoveByQuality,
            this.btnBar_RemoveByHigh,
            this.btnBar_RemoveByLow,
            this.barSubItem11,
            this.btnBar_RemoveByQuality1,
            this.btnBar_RemoveByHigh1,
            this.btnBar_RemoveByLow1,
            this.barSelKWResetPrice,
            this.barInParportion,
            this.barInitialPrice,
            this.barSelKWResetPrice1,
            this.barInParportion1,
            this.barInitialPrice1,
            this.comboSearchType,
            this.txtSearchValue
                         });
            this.barManager.MaxItemId = 76;
            this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemImageEdit1,
            this.comboSearchType1,
            this.repositoryItemTextEdit1});
            // 
            // bar_Select
            // 
            this.bar_Select.BarName = "Tools";
            this.bar_Select.DockCol = 0;
            this.bar_Select.DockRow = 0;
            this.bar_Select.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.bar_Select.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.comboSearchType),
            new DevExpress.XtraBars.LinkPersistInfo(this.txtSearchValue),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem3),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem4),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Caption, this.barSubItem5, "禁止词"),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem6),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem7),
            new DevExpress.XtraBars.LinkPersistInfo(this.barKWsManage),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem10)
            });
            this.bar_Select.OptionsBar.DisableClose = true;
            this.bar_Select.OptionsBar.DrawBorder = false;
            this.bar_Select.OptionsBar.UseWholeRow = true;
            this.bar_Select.StandaloneBarDockControl = this.standaloneBarDockControl1;
            this.bar_Select.Text = "Tools";
            // 
            // comboSearchType
            // 
            this.comboSearchType.Edit = this.comboSearchType1;
            this.comboSearchType.EditValue = "模糊匹配";
            this.comboSearchType.Glyph = Properties.Resources.ImgSearch;
            this.comboSearchType.Id = 73;
            this.comboSearchType.Name = "comboSearchType";
            this.comboSearchType.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.comboSearchType.Width = 75;
            // 
            // comboSearchType1
            // 
            this.comboSearchType1.AutoHeight = false;
            this.comboSearchType1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboSearchType1.Items.AddRange(new object[] {
            "模糊匹配",
            "全字匹配"});
            this.comboSearchType1.Name = "comboSearchType1";
            this.comboSearchType1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboSearchType1.SelectedIndexChanged += new System.EventHandler(this.comboSearchType1_SelectedIndexChanged);
            // 
            // txtSearchValue
            // 
            this.txtSearchValue.Edit = this.repositoryItemTextEdit1;
            this.txtSearchValue.EditValue = "";
            this.txtSearchValue.Id = 74;
            this.txtSearchValue.Name = "txtSearchValue";
            this.txtSearchValue.Width = 75;
            this.txtSearchValue.ItemClick += new ItemClickEventHandler(txtSearchValue1_ItemClick);
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // barSubItem1
            // 
            this.barSubItem1.Caption = "移除关键词";
            this.barSubItem1.Glyph = Properties.Resources.ImgRemoveKWs;
            this.barSubItem1.Id = 10;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnItem_RemoveAll, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnItem_RemoveSelected, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new LinkPersistInfo(barSubItem_RemoveSame)});

            this.barSubItem1.Name = "barSubItem1";
            this.barSubItem1.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // btnItem_RemoveAll
            // 
            this.btnItem_RemoveAll.Caption = "移除全部";
            this.btnItem_RemoveAll.Id = 15;
            this.btnItem_RemoveAll.Name = "btnItem_RemoveAll";
            this.btnItem_RemoveAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnItem_RemoveAll_ItemClick);
            // 
            // btnItem_RemoveSelected
            // 
            this.btnItem_RemoveSelected.Caption = "移除选中";
            this.btnItem_RemoveSelected.Id = 16;
            this.btnItem_RemoveSelected.Name = "btnItem_RemoveSelected";
            this.btnItem_RemoveSelected.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnItem_RemoveSelected_ItemClick);

            //移除重复词
            this.barSubItem_RemoveSame.Caption = "移除重复关键词";
            this.barSubItem_RemoveSame.Id = 59;
            this.barSubItem_RemoveSame.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnBar_RemoveByQuality),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnBar_RemoveByHigh),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnBar_RemoveByLow)});
            this.barSubItem_RemoveSame.Name = "barSubItem_RemoveSame";

            this.btnBar_RemoveByQuality.Caption = "按质量度";
            this.btnBar_RemoveByQuality.Id = 60;
            this.btnBar_RemoveByQuality.Name = "btnBar_RemoveByQuality";
            this.btnBar_RemoveByQuality.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnBar_RemoveByQuality_ItemClick);

            this.btnBar_RemoveByHigh.Caption = "按初始价格较高";
            this.btnBar_RemoveByHigh.Id = 61;
            this.btnBar_RemoveByHigh.Name = "btnBar_RemoveByHigh";
            this.btnBar_RemoveByHigh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnBar_RemoveByHigh_ItemClick);

            this.btnBar_RemoveByLow.Caption = "按初始价格较低";
            this.btnBar_RemoveByLow.Id = 62;
            this.btnBar_RemoveByLow.Name = "btnBar_RemoveByLow";
            this.btnBar_RemoveByLow.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnBar_RemoveByLow_ItemClick);

            // 
            // barSubItem3
            // 
            this.barSubItem3.Caption = "导入关键词";
            this.barSubItem3.Glyph = Properties.Resources.ImgImportKWs;
            this.barSubItem3.Id = 11;
            this.barSubItem3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnItem_DownTemplet),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnItem_Import)});
            this.barSubItem3.Name = "barSubItem3";
            this.barSubItem3.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // btnItem_DownTemplet
            // 
            this.btnItem_DownTemplet.Caption = "下载模板";
            this.btnItem_DownTemplet.Id = 17;
            this.btnItem_DownTemplet.Name = "btnItem_DownTemplet";
            this.btnItem_DownTemplet.Visibility = BarItemVisibility.Never;
            this.btnItem_DownTemplet.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnItem_DownTemplet_ItemClick);
            // 
            // btnItem_Import
            // 
            this.btnItem_Import.Caption = "导入";
            this.btnItem_Import.Id = 18;
            this.btnItem_Import.Name = "btnItem_Import";
            this.btnItem_Import.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnItem_Import_ItemClick);
            // 
            // barSubItem4
            // 
            this.barSubItem4.Caption = "导出关键词";
            this.barSubItem4.Glyph = Properties.Resources.ImgExportKWs;
            this.barSubItem4.Id = 12;
            this.barSubItem4.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnItem_Excel),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemCheck_Excel)});
            this.barSubItem4.Name = "barSubItem4";
            this.barSubItem4.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // btnItem_Excel
            // 
            this.btnItem_Excel.Caption = "导出全部关键词";
            this.btnItem_Excel.Id = 19;
            this.btnItem_Excel.Name = "btnItem_Excel";
            this.btnItem_Excel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnItem_Excel_ItemClick);
            // 
            // barItemCheck_Excel
            // 
            this.barItemCheck_Excel.Caption = "导出选中关键词";
            this.barItemCheck_Excel.Id = 29;
            this.barItemCheck_Excel.Name = "barItemCheck_Excel";
            this.barItemCheck_Excel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemCheck_Excel_ItemClick);
            // 
            // barSubItem5
            // 
            this.barSubItem5.Caption = "禁止词";
            this.barSubItem5.Glyph = Properties.Resources.ImgNoWords;
            this.barSubItem5.Id = 23;
            this.barSubItem5.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barNoWordSet)});
            this.barSubItem5.Name = "barSubItem5";
            this.barSubItem5.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // barNoWordSet
            // 
            this.barNoWordSet.Caption = "禁止词";
            this.barNoWordSet.Id = 25;
            this.barNoWordSet.Name = "barNoWordSet";
            this.barNoWordSet.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barNoWordSet_ItemClick);
            // 
            // barSubItem6
            // 
            this.barSubItem6.Caption = "调整列";
            this.barSubItem6.Glyph = Properties.Resources.ImgResetCol;
            this.barSubItem6.Id = 26;
            this.barSubItem6.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem2)});
            this.barSubItem6.Name = "barSubItem6";
            this.barSubItem6.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Caption = "调整列";
            this.barButtonItem2.Id = 28;
            this.barButtonItem2.Name = "barButtonItem2";
            this.barButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem2_ItemClick);
            // 
            // barSubItem7
            // 
            this.barSubItem7.Caption = "搜索";
            this.barSubItem7.Glyph = Properties.Resources.ImgSearch;
            this.barSubItem7.Id = 33;
            this.barSubItem7.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bSearch)});
            this.barSubItem7.Name = "barSubItem7";
            this.barSubItem7.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // bSearch
            // 
            this.bSearch.Caption = "搜索";
            this.bSearch.Id = 34;
            this.bSearch.Name = "bSearch";
            this.bSearch.ItemClick += new ItemClickEventHandler(bSearch_ItemClick);
            // 
            // barKWsManage
            // 
            this.barKWsManage.Caption = "关键词管理";
            this.barKWsManage.Glyph = global::TelteTor.Properties.Resources.ImgKWsManage;
            this.barKWsManage.Id = 40;
            this.barKWsManage.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barUpdateChkKWsPrice),
            new DevExpress.XtraBars.LinkPersistInfo(this.barUpdateChkKWsMode),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStartKWs),
            new LinkPersistInfo(barSelKWResetPrice1),
            });
            this.barKWsManage.Name = "barKWsManage";
            this.barKWsManage.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // barUpdateChkKWsPrice
            // 
            this.barUpdateChkKWsPrice.Caption = "修改选中词价格";
            this.barUpdateChkKWsPrice.Id = 41;
            this.barUpdateChkKWsPrice.Name = "barUpdateChkKWsPrice";
            this.barUpdateChkKWsPrice.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barUpdateChkKWsPrice_ItemClick);
            // 
            // barUpdateChkKWsMode
            // 
            this.barUpdateChkKWsMode.Caption = "修改选中词匹配模式";
            this.barUpdateChkKWsMode.Id = 42;
            this.barUpdateChkKWsMode.Name = "barUpdateChkKWsMode";
            this.barUpdateChkKWsMode.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barUpdateChkKWsMode_ItemClick);
            // 
            // barStartKWs
            // 
            this.barStartKWs.Caption = "开始|暂停关键词";
            this.barStartKWs.Id = 43;
            this.barStartKWs.Name = "barStartKWs";
            this.barStartKWs.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barStartKWs_ItemClick);
            // 
            // barSelKWResetPrice1
            // 
            this.barSelKWResetPrice1.Caption = "选中词降价(升价)";
            this.barSelKWResetPrice1.Id = 70;
            this.barSelKWResetPrice1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new LinkPersistInfo(barInParportion1)
            });
            this.barSelKWResetPrice1.Name = "barSelKWResetPrice1";

            this.barInParportion1.Caption = "按比例";
            this.barInParportion1.Id = 71;
            this.barInParportion1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new LinkPersistInfo(barInitialPrice1)
            });
            this.barInParportion1.Name = "barInParportion1";

            this.barInitialPrice1.Caption = "初始出价";
            this.barInitialPrice1.Id = 72;
            this.barInitialPrice1.Name = "barInitialPrice1";
            this.barInitialPrice1.ItemClick += new ItemClickEventHandler(barInitialPrice_ItemClick);
            // 
            // barSubItem10
            // 
            this.barSubItem10.Caption = "定时调价";
            this.barSubItem10.Glyph = Properties.Resources.ImgTaskTimer;
            this.barSubItem10.Id = 54;
            this.barSubItem10.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barAutoPriceTimer)});
            this.barSubItem10.Name = "barSubItem10";
            this.barSubItem10.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // barAutoPriceTimer
            // 
            this.barAutoPriceTimer.Caption = "定时调价";
            this.barAutoPriceTimer.Id = 56;
            this.barAutoPriceTimer.Name = "barAutoPriceTimer";
            this.barAutoPriceTimer.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barAutoPriceTimer.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barAutoPriceTimer_ItemClick);
            // 
            // standaloneBarDockControl1
            // 
            this.standaloneBarDockControl1.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(221)))), ((int)(((byte)(238)))));
            this.standaloneBarDockControl1.Appearance.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(221)))), ((int)(((byte)(238)))));
            this.standaloneBarDockControl1.Appearance.Options.UseBackColor = true;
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
            // barSubItem2
            // 
            this.barSubItem2.Caption = "barSubItem2";
            this.barSubItem2.Id = 1;
            this.barSubItem2.Name = "barSubItem2";
            // 
            // btnItem_SelectAll
            // 
            this.btnItem_SelectAll.Caption = "全选";
            this.btnItem_SelectAll.Id = 2;
            this.btnItem_SelectAll.Name = "btnItem_SelectAll";
            this.btnItem_SelectAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnItem_SelectAll_ItemClick);
            // 
            // btnItem_RevSelect
            // 
            this.btnItem_RevSelect.Caption = "反选";
            this.btnItem_RevSelect.Id = 3;
            this.btnItem_RevSelect.Name = "btnItem_RevSelect";
            this.btnItem_RevSelect.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnItem_RevSelect_ItemClick);
            // 
            // barLargeButtonItem1
            // 
            this.barLargeButtonItem1.Caption = "barLargeButtonItem1";
            this.barLargeButtonItem1.Id = 13;
            this.barLargeButtonItem1.Name = "barLargeButtonItem1";
            // 
            // barEditItem1
            // 
            this.barEditItem1.Caption = "barEditItem1";
            this.barEditItem1.Edit = this.repositoryItemImageEdit1;
            this.barEditItem1.Id = 14;
            this.barEditItem1.Name = "barEditItem1";
            // 
            // repositoryItemImageEdit1
            // 
            this.repositoryItemImageEdit1.AutoHeight = false;
            this.repositoryItemImageEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageEdit1.Name = "repositoryItemImageEdit1";
            // 
            // btnItem_PDF
            // 
            this.btnItem_PDF.Caption = "导出PDF文件";
            this.btnItem_PDF.Id = 20;
            this.btnItem_PDF.Name = "btnItem_PDF";
            this.btnItem_PDF.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnItem_PDF_ItemClick);
            // 
            // btnItem_RTF
            // 
            this.btnItem_RTF.Caption = "导出RTF文件";
            this.btnItem_RTF.Id = 21;
            this.btnItem_RTF.Name = "btnItem_RTF";
            this.btnItem_RTF.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnItem_RTF_ItemClick);
            // 
            // btnItem_Html
            // 
            this.btnItem_Html.Caption = "导出HTML文件";
            this.btnItem_Html.Id = 22;
            this.btnItem_Html.Name = "btnItem_Html";
            this.btnItem_Html.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnItem_Html_ItemClick);
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "搜索";
            this.barButtonItem1.Id = 32;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // barSubItem8
            // 
            this.barSubItem8.Caption = "barSubItem8";
            this.barSubItem8.Glyph = Properties.Resources.ImgDS;
            this.barSubItem8.Id = 35;
            this.barSubItem8.LargeGlyph = Properties.Resources.ImgContinue;
            this.barSubItem8.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem3)});
            this.barSubItem8.MenuAppearance.AppearanceMenu.Disabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.barSubItem8.MenuAppearance.AppearanceMenu.Disabled.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.barSubItem8.MenuAppearance.AppearanceMenu.Disabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.barSubItem8.MenuAppearance.AppearanceMenu.Disabled.Options.UseBackColor = true;
            this.barSubItem8.MenuAppearance.AppearanceMenu.Disabled.Options.UseBorderColor = true;
            this.barSubItem8.MenuAppearance.AppearanceMenu.Hovered.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.barSubItem8.MenuAppearance.AppearanceMenu.Hovered.BackColor2 = System.Drawing.Color.Lime;
            this.barSubItem8.MenuAppearance.AppearanceMenu.Hovered.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.barSubItem8.MenuAppearance.AppearanceMenu.Hovered.Options.UseBackColor = true;
            this.barSubItem8.MenuAppearance.AppearanceMenu.Hovered.Options.UseBorderColor = true;
            this.barSubItem8.MenuAppearance.AppearanceMenu.Normal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.barSubItem8.MenuAppearance.AppearanceMenu.Normal.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.barSubItem8.MenuAppearance.AppearanceMenu.Normal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.barSubItem8.MenuAppearance.AppearanceMenu.Normal.Options.UseBackColor = true;
            this.barSubItem8.MenuAppearance.AppearanceMenu.Normal.Options.UseBorderColor = true;
            this.barSubItem8.MenuAppearance.AppearanceMenu.Pressed.BackColor = System.Drawing.Color.Red;
            this.barSubItem8.MenuAppearance.AppearanceMenu.Pressed.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.barSubItem8.MenuAppearance.AppearanceMenu.Pressed.BorderColor = System.Drawing.Color.Lime;
            this.barSubItem8.MenuAppearance.AppearanceMenu.Pressed.Options.UseBackColor = true;
            this.barSubItem8.MenuAppearance.AppearanceMenu.Pressed.Options.UseBorderColor = true;
            this.barSubItem8.Name = "barSubItem8";
            // 
            // barButtonItem3
            // 
            this.barButtonItem3.Caption = "barButtonItem3";
            this.barButtonItem3.Glyph = Properties.Resources.ImgContinue;
            this.barButtonItem3.Id = 36;
            this.barButtonItem3.Name = "barButtonItem3";
            // 
            // barButtonViewRank
            // 
            this.barButtonViewRank.Caption = "查看当前排名";
            this.barButtonViewRank.Id = 44;
            this.barButtonViewRank.Name = "barButtonViewRank";
            this.barButtonViewRank.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonViewRank_ItemClick);
            // 
            // barButtonRefresh
            // 
            this.barButtonRefresh.Caption = "刷新";
            this.barButtonRefresh.Id = 45;
            this.barButtonRefresh.Name = "barButtonRefresh";
            this.barButtonRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonRefresh_ItemClick);
            // 
            // barButtonClear
            // 
            this.barButtonClear.Caption = "清空";
            this.barButtonClear.Id = 46;
            this.barButtonClear.Name = "barButtonClear";
            this.barButtonClear.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonClear_ItemClick);
            // 
            // barButtonChangePrice
            // 
            this.barButtonChangePrice.Caption = "更改价格";
            this.barButtonChangePrice.Id = 47;
            this.barButtonChangePrice.Name = "barButtonChangePrice";
            this.barButtonChangePrice.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonChangePrice_ItemClick);
            // 
            // barButtonCopy
            // 
            this.barButtonCopy.Caption = "复制";
            this.barButtonCopy.Id = 48;
            this.barButtonCopy.Name = "barButtonCopy";
            this.barButtonCopy.Visibility = BarItemVisibility.Never;
            this.barButtonCopy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonCopy_ItemClick);
            // 
            // btnCopy
            // 
            this.btnCopy.Caption = "复制";
            this.btnCopy.Id = 49;
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCopy_ItemClick);
            // 
            // btnPast
            // 
            this.btnPast.Caption = "粘贴";
            this.btnPast.Id = 50;
            this.btnPast.Name = "btnPast";
            this.btnPast.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnPast_ItemClick);
            // 
            // barSubItem9
            // 
            this.barSubItem9.Caption = "移除关键词";
            this.barSubItem9.Id = 51;
            this.barSubItem9.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnRemoveall),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnRemoveselect),
            new LinkPersistInfo(barSubItem11),
            });
            this.barSubItem9.Name = "barSubItem9";
            // 
            // btnRemoveall
            // 
            this.btnRemoveall.Caption = "移除全部";
            this.btnRemoveall.Id = 52;
            this.btnRemoveall.Name = "btnRemoveall";
            this.btnRemoveall.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRemoveall_ItemClick);
            // 
            // btnRemoveselect
            // 
            this.btnRemoveselect.Caption = "移除选中";
            this.btnRemoveselect.Id = 53;
            this.btnRemoveselect.Name = "btnRemoveselect";
            this.btnRemoveselect.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRemoveselect_ItemClick);
            //移除重复词
            this.barSubItem11.Caption = "移除重复关键词";
            this.barSubItem11.Id = 63;
            this.barSubItem11.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnBar_RemoveByQuality1),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnBar_RemoveByHigh1),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnBar_RemoveByLow1)});
            this.barSubItem11.Name = "barSubItem11";

            this.btnBar_RemoveByQuality1.Caption = "按质量度";
            this.btnBar_RemoveByQuality1.Id = 64;
            this.btnBar_RemoveByQuality1.Name = "btnBar_RemoveByQuality1";
            this.btnBar_RemoveByQuality1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnBar_RemoveByQuality_ItemClick);

            this.btnBar_RemoveByHigh1.Caption = "按初始价格较高";
            this.btnBar_RemoveByHigh1.Id = 65;
            this.btnBar_RemoveByHigh1.Name = "btnBar_RemoveByHigh1";
            this.btnBar_RemoveByHigh1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnBar_RemoveByHigh_ItemClick);

            this.btnBar_RemoveByLow1.Caption = "按初始价格较低";
            this.btnBar_RemoveByLow1.Id = 66;
            this.btnBar_RemoveByLow1.Name = "btnBar_RemoveByLow1";
            this.btnBar_RemoveByLow1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnBar_RemoveByLow_ItemClick);

            // 
            // btnCopyKeyword
            // 
            this.btnCopyKeyword.Caption = "复制关键词";
            this.btnCopyKeyword.Id = 57;
            this.btnCopyKeyword.Name = "btnCopyKeyword";
            this.btnCopyKeyword.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCopyKeyword_ItemClick);
            // 
            // btnRemoveSame
            // 
            this.btnRemoveSame.Caption = "移除重复词";
            this.btnRemoveSame.Id = 58;
            this.btnRemoveSame.ItemAppearance.Disabled.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnRemoveSame.ItemAppearance.Disabled.Options.UseFont = true;
            this.btnRemoveSame.ItemAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnRemoveSame.ItemAppearance.Hovered.Options.UseFont = true;
            this.btnRemoveSame.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnRemoveSame.ItemAppearance.Normal.Options.UseFont = true;
            this.btnRemoveSame.ItemAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnRemoveSame.ItemAppearance.Pressed.Options.UseFont = true;
            this.btnRemoveSame.ItemInMenuAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnRemoveSame.ItemInMenuAppearance.Hovered.Options.UseFont = true;
            this.btnRemoveSame.ItemInMenuAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnRemoveSame.ItemInMenuAppearance.Normal.Options.UseFont = true;
            this.btnRemoveSame.ItemInMenuAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnRemoveSame.ItemInMenuAppearance.Pressed.Options.UseFont = true;
            this.btnRemoveSame.Name = "btnRemoveSame";

            this.barSelKWResetPrice.Caption = "选中词降价(升价)";
            this.barSelKWResetPrice.Id = 67;
            this.barSelKWResetPrice.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new LinkPersistInfo(barInParportion)
            });
            this.barSelKWResetPrice.Name = "barSelKWResetPrice";

            this.barInParportion.Caption = "按比例";
            this.barInParportion.Id = 68;
            this.barInParportion.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new LinkPersistInfo(barInitialPrice)
            });
            this.barInParportion.Name = "barInParportion";

            this.barInitialPrice.Caption = "初始出价";
            this.barInitialPrice.Id = 69;
            this.barInitialPrice.Name = "barInitialPrice";
            this.barInitialPrice.ItemClick += new ItemClickEventHandler(barInitialPrice_ItemClick);
            // 
            // gridControlUC
            // 
            this.gridControlUC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlUC.Location = new System.Drawing.Point(0, 0);
            this.gridControlUC.MainView = this.gridViewUC;
            this.gridControlUC.Name = "gridControlUC";
            this.gridControlUC.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit7,
            this.repositoryItemRadioGroup1,
            this.repositoryItemPictureEdit1});
            this.gridControlUC.Size = new System.Drawing.Size(786, 302);
            this.gridControlUC.TabIndex = 9;
            this.gridControlUC.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewUC});
            this.gridControlUC.MouseClick += new System.Windows.Forms.MouseEventHandler(this.gridControl_MouseClick);
            // 
            // gridViewUC
            // 
            this.gridViewUC.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.Words,
            this.Price,
            this.CurrentPrice,
            this.Rank,
            this.CurrentRank,
            this.Last,
            this.Next,
            this.StatusName,
            this.Hits,
            this.QualityBitmap,
            this.MatchMode,
            this.PromotUnit,
            this.PromotPlan,
            this.PromotEquipment,
            this.PromotArea,
            this.MobilePriceRate,
            this.MobilePrice,
            });
            styleFormatCondition1.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            styleFormatCondition1.Appearance.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            styleFormatCondition1.Appearance.ForeColor = System.Drawing.Color.White;
            styleFormatCondition1.Appearance.Options.UseBackColor = true;
            styleFormatCondition1.Appearance.Options.UseFont = true;
            styleFormatCondition1.Appearance.Options.UseForeColor = true;
            styleFormatCondition1.Column = this.CurrentPrice;
            styleFormatCondition1.Condition = DevExpress.XtraGrid.FormatConditionEnum.Expression;
            styleFormatCondition1.Expression = "ToFloat([CurrentPrice]) >ToFloat([Price])";
            styleFormatCondition2.Appearance.BackColor = System.Drawing.Color.LightGreen;
            styleFormatCondition2.Appearance.ForeColor = System.Drawing.Color.Black;
            styleFormatCondition2.Appearance.Options.UseBackColor = true;
            styleFormatCondition2.Appearance.Options.UseForeColor = true;
            styleFormatCondition2.Column = this.CurrentPrice;
            styleFormatCondition2.Condition = DevExpress.XtraGrid.FormatConditionEnum.Expression;
            styleFormatCondition2.Expression = "(Not IsNullOrEmpty([CurrentPrice])) And (ToFloat([CurrentPrice]) <ToFloat([Price]))";
            styleFormatCondition2.Value1 = "<Null>";
            this.gridViewUC.FormatConditions.AddRange(new DevExpress.XtraGrid.StyleFormatCondition[] {
            styleFormatCondition1,
            styleFormatCondition2});
            this.gridViewUC.GridControl = this.gridControlUC;
            this.gridViewUC.IndicatorWidth = 50;
            this.gridViewUC.Name = "gridViewUC";
            this.gridViewUC.OptionsCustomization.AllowFilter = false;
            this.gridViewUC.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridViewUC.OptionsMenu.EnableColumnMenu = false;
            this.gridViewUC.OptionsView.ColumnAutoWidth = false;
            this.gridViewUC.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridViewUC.OptionsView.ShowGroupPanel = false;
            this.gridViewUC.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.gridView_RowCellClick);
            this.gridViewUC.CustomDrawRowIndicator += new DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventHandler(this.gridView_CustomDrawRowIndicator);
            this.gridViewUC.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.gridView1_PopupMenuShowing);
            this.gridViewUC.EndSorting += new System.EventHandler(this.gridView_EndSorting);
            // 
            // Words
            // 
            this.Words.AppearanceCell.Options.UseTextOptions = true;
            this.Words.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.Words.Caption = "关键词";
            this.Words.FieldName = "Words";
            this.Words.Name = "Words";
            this.Words.OptionsColumn.AllowEdit = false;
            this.Words.OptionsColumn.ReadOnly = true;
            this.Words.OptionsFilter.AllowAutoFilter = false;
            this.Words.Visible = true;
            this.Words.VisibleIndex = 0;
            this.Words.Width = 125;
            // 
            // Price
            // 
            this.Price.AppearanceCell.Options.UseTextOptions = true;
            this.Price.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.Price.Caption = "原价";
            this.Price.DisplayFormat.FormatString = "F2";
            this.Price.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.Price.FieldName = "Price";
            this.Price.Name = "Price";
            this.Price.OptionsColumn.AllowEdit = false;
            this.Price.OptionsColumn.ReadOnly = true;
            this.Price.OptionsFilter.AllowAutoFilter = false;
            this.Price.Visible = true;
            this.Price.VisibleIndex = 1;
            this.Price.Width = 50;
            // 
            // Rank
            // 
            this.Rank.AppearanceCell.Options.UseTextOptions = true;
            this.Rank.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.Rank.Caption = "原排名";
            this.Rank.FieldName = "Rank";
            this.Rank.Name = "Rank";
            this.Rank.OptionsColumn.AllowEdit = false;
            this.Rank.OptionsColumn.ReadOnly = true;
            this.Rank.Visible = true;
            this.Rank.VisibleIndex = 3;
            // 
            // CurrentRank
            // 
            this.CurrentRank.AppearanceCell.Options.UseTextOptions = true;
            this.CurrentRank.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.CurrentRank.Caption = "当前排名";
            this.CurrentRank.FieldName = "CurrentRank";
            this.CurrentRank.Name = "CurrentRank";
            this.CurrentRank.OptionsColumn.AllowEdit = false;
            this.CurrentRank.OptionsColumn.ReadOnly = true;
            this.CurrentRank.Visible = true;
            this.CurrentRank.VisibleIndex = 4;
            // 
            // Last
            // 
            this.Last.AppearanceCell.Options.UseTextOptions = true;
            this.Last.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.Last.Caption = "上一名";
            this.Last.FieldName = "Last";
            this.Last.Name = "Last";
            this.Last.OptionsColumn.AllowEdit = false;
            this.Last.OptionsColumn.ReadOnly = true;
            this.Last.Visible = true;
            this.Last.VisibleIndex = 5;
            // 
            // Next
            // 
            this.Next.AppearanceCell.Options.UseTextOptions = true;
            this.Next.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.Next.Caption = "下一名";
            this.Next.FieldName = "Next";
            this.Next.Name = "Next";
            this.Next.OptionsColumn.AllowEdit = false;
            this.Next.OptionsColumn.ReadOnly = true;
            this.Next.Visible = true;
            this.Next.VisibleIndex = 6;
            // 
            // StatusName
            // 
            this.StatusName.AppearanceCell.Options.UseTextOptions = true;
            this.StatusName.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.StatusName.Caption = "状态";
            this.StatusName.FieldName = "StatusName";
            this.StatusName.Name = "StatusName";
            this.StatusName.OptionsColumn.AllowEdit = false;
            this.StatusName.OptionsColumn.ReadOnly = true;
            this.StatusName.Visible = true;
            this.StatusName.VisibleIndex = 7;
            // 
            // Hits
            // 
            this.Hits.Caption = "点击次数";
            this.Hits.FieldName = "Hits";
            this.Hits.Name = "Hits";
            this.Hits.OptionsColumn.AllowEdit = false;
            this.Hits.OptionsColumn.ReadOnly = true;
            this.Hits.Visible = true;
            this.Hits.VisibleIndex = 8;
            // 
            // QualityBitmap
            // 
            this.QualityBitmap.AppearanceCell.Options.UseTextOptions = true;
            this.QualityBitmap.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.QualityBitmap.Caption = "质量度";
            this.QualityBitmap.ColumnEdit = this.repositoryItemPictureEdit1;
            this.QualityBitmap.FieldName = "QualityBitmap";
            this.QualityBitmap.Name = "QualityBitmap";
            this.QualityBitmap.OptionsColumn.AllowEdit = false;
            this.QualityBitmap.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.QualityBitmap.OptionsColumn.ReadOnly = true;
            this.QualityBitmap.FieldNameSortGroup = "QualityDegree";
            this.QualityBitmap.Visible = true;
            this.QualityBitmap.VisibleIndex = 9;
            // 
            // repositoryItemPictureEdit1
            // 
            this.repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";
            // 
            // MatchMode
            // 
            this.MatchMode.AppearanceCell.Options.UseTextOptions = true;
            this.MatchMode.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.MatchMode.Caption = "匹配模式";
            this.MatchMode.FieldName = "MatchMode";
            this.MatchMode.Name = "MatchMode";
            this.MatchMode.OptionsColumn.AllowEdit = false;
            this.MatchMode.OptionsColumn.ReadOnly = true;
            this.MatchMode.Visible = true;
            this.MatchMode.VisibleIndex = 10;
            // 
            // PromotUnit
            // 
            this.PromotUnit.AppearanceCell.Options.UseTextOptions = true;
            this.PromotUnit.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.PromotUnit.Caption = "推广组";
            this.PromotUnit.FieldName = "PromotUnit";
            this.PromotUnit.Name = "PromotUnit";
            this.PromotUnit.OptionsColumn.AllowEdit = false;
            this.PromotUnit.OptionsColumn.ReadOnly = true;
            this.PromotUnit.Visible = true;
            this.PromotUnit.VisibleIndex = 11;
            this.PromotUnit.Width = 74;
            // 
            // PromotPlan
            // 
            this.PromotPlan.AppearanceCell.Options.UseTextOptions = true;
            this.PromotPlan.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.PromotPlan.Caption = "推广计划";
            this.PromotPlan.FieldName = "PromotPlan";
            this.PromotPlan.Name = "PromotPlan";
            this.PromotPlan.OptionsColumn.AllowEdit = false;
            this.PromotPlan.OptionsColumn.ReadOnly = true;
            this.PromotPlan.Visible = true;
            this.PromotPlan.VisibleIndex = 12;
            this.PromotPlan.Width = 125;
            // 
            // PromotEquipment
            // 
            this.PromotEquipment.AppearanceCell.Options.UseTextOptions = true;
            this.PromotEquipment.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.PromotEquipment.Caption = "推广设备";
            this.PromotEquipment.FieldName = "PromotEquipment";
            this.PromotEquipment.Name = "PromotEquipment";
            this.PromotEquipment.OptionsColumn.AllowEdit = false;
            this.PromotEquipment.OptionsColumn.ReadOnly = true;
            this.PromotEquipment.Visible = true;
            this.PromotEquipment.VisibleIndex = 13;
            // 
            // PromotArea
            // 
            this.PromotArea.AppearanceCell.Options.UseTextOptions = true;
            this.PromotArea.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.PromotArea.Caption = "推广区域";
            this.PromotArea.FieldName = "PromotArea";
            this.PromotArea.Name = "PromotArea";
            this.PromotArea.OptionsColumn.AllowEdit = false;
            this.PromotArea.OptionsColumn.ReadOnly = true;
            this.PromotArea.Visible = true;
            this.PromotArea.VisibleIndex = 14;
            // 
            // MobilePriceRate
            // 
            this.MobilePriceRate.Caption = "移动设备价格比";
            this.MobilePriceRate.DisplayFormat.FormatString = "F2";
            this.MobilePriceRate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.MobilePriceRate.FieldName = "MobilePriceRate";
            this.MobilePriceRate.Name = "MobilePriceRate";
            this.MobilePriceRate.OptionsColumn.AllowEdit = false;
            this.MobilePriceRate.OptionsColumn.ReadOnly = true;
            this.MobilePriceRate.Visible = true;
            this.MobilePriceRate.VisibleIndex = 15;
            // 
            // MobilePrice
            // 
            this.MobilePrice.Caption = "移动出价";
            this.MobilePrice.DisplayFormat.FormatString = "F2";
            this.MobilePrice.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.MobilePrice.FieldName = "MobilePrice";
            this.MobilePrice.Name = "MobilePrice";
            this.MobilePrice.OptionsColumn.AllowEdit = false;
            this.MobilePrice.OptionsColumn.ReadOnly = true;
            this.MobilePrice.Visible = true;
            this.MobilePrice.VisibleIndex = 16;
            // 
            // repositoryItemCheckEdit7
            // 
            this.repositoryItemCheckEdit7.AutoHeight = false;
            this.repositoryItemCheckEdit7.Name = "repositoryItemCheckEdit7";
            // 
            // repositoryItemRadioGroup1
            // 
            this.repositoryItemRadioGroup1.Name = "repositoryItemRadioGroup1";
            // 
            // tempgridControl
            // 
            this.tempgridControl.Location = new System.Drawing.Point(0, 0);
            this.tempgridControl.MainView = this.tempgridView;
            this.tempgridControl.Name = "tempgridControl";
            this.tempgridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.tempgridControl.Size = new System.Drawing.Size(1200, 1);
            this.tempgridControl.TabIndex = 14;
            this.tempgridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.tempgridView});
            this.tempgridControl.Visible = false;
            // 
            // tempgridView
            // 
            this.tempgridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.ColumnWords,
            this.ColumnPrice,
            this.ColumnCurrentPrice,
            this.ColumnRank,
            this.ColumnCurrentRank,
            this.ColumnLast,
            this.ColumnNext,
            this.ColumnStatusName,
            this.ColumnHits,
            this.ColumnQualityBitmap,
            this.ColumnMatchMode,
            this.ColumnPromotUnit,
            this.ColumnPromotPlan,
            this.ColumnPromotEquipment,
            this.ColumnPromotArea,
            this.ColumnMobilePriceRate,
            this.ColumnMobilePrice,});
            this.tempgridView.GridControl = this.tempgridControl;
            this.tempgridView.Name = "tempgridView";
            //设置筛选状态显示
            this.tempgridView.OptionsCustomization.AllowFilter = false;
            this.tempgridView.OptionsView.ColumnAutoWidth = false;
            this.tempgridView.OptionsView.ShowGroupPanel = false;
            // 
            // ColumnWords
            // 
            this.ColumnWords.AppearanceCell.Options.UseTextOptions = true;
            this.ColumnWords.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ColumnWords.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.ColumnWords.AppearanceHeader.Options.UseTextOptions = true;
            this.ColumnWords.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ColumnWords.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.ColumnWords.Caption = "关键词";
            this.ColumnWords.FieldName = "Words";
            this.ColumnWords.Name = "ColumnWords";
            this.ColumnWords.OptionsColumn.ReadOnly = true;
            this.ColumnWords.OptionsFilter.AllowAutoFilter = false;
            this.ColumnWords.Visible = true;
            this.ColumnWords.VisibleIndex = 0;
            this.ColumnWords.Width = 130;
            // 
            // ColumnPrice
            // 
            this.ColumnPrice.AppearanceCell.Options.UseTextOptions = true;
            this.ColumnPrice.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ColumnPrice.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.ColumnPrice.AppearanceHeader.Options.UseTextOptions = true;
            this.ColumnPrice.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ColumnPrice.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.ColumnPrice.Caption = "原价";
            this.ColumnPrice.FieldName = "Price";
            this.ColumnPrice.Name = "ColumnPrice";
            this.ColumnPrice.Visible = true;
            this.ColumnPrice.VisibleIndex = 1;
            this.ColumnPrice.Width = 100;
            // 
            // ColumnCurrentPrice
            // 
            this.ColumnCurrentPrice.AppearanceCell.Options.UseTextOptions = true;
            this.ColumnCurrentPrice.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ColumnCurrentPrice.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.ColumnCurrentPrice.AppearanceHeader.Options.UseTextOptions = true;
            this.ColumnCurrentPrice.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ColumnCurrentPrice.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.ColumnCurrentPrice.Caption = "现价";
            this.ColumnCurrentPrice.FieldName = "CurrentPrice";
            this.ColumnCurrentPrice.Name = "ColumnCurrentPrice";
            this.ColumnCurrentPrice.Visible = true;
            this.ColumnCurrentPrice.VisibleIndex = 2;
            this.ColumnCurrentPrice.Width = 100;
            // 
            // ColumnRank
            // 
            this.ColumnRank.AppearanceCell.Options.UseTextOptions = true;
            this.ColumnRank.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ColumnRank.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.ColumnRank.AppearanceHeader.Options.UseTextOptions = true;
            this.ColumnRank.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ColumnRank.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.ColumnRank.Caption = "原排名";
            this.ColumnRank.FieldName = "Rank";
            this.ColumnRank.Name = "ColumnRank";
            this.ColumnRank.Visible = true;
            this.ColumnRank.VisibleIndex = 3;
            this.ColumnRank.Width = 130;
            // 
            // ColumnCurrentRank
            // 
            this.ColumnCurrentRank.AppearanceCell.Options.UseTextOptions = true;
            this.ColumnCurrentRank.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ColumnCurrentRank.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.ColumnCurrentRank.AppearanceHeader.Options.UseTextOptions = true;
            this.ColumnCurrentRank.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ColumnCurrentRank.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.ColumnCurrentRank.Caption = "当前排名";
            this.ColumnCurrentRank.FieldName = "CurrentRank";
            this.ColumnCurrentRank.Name = "ColumnCurrentRank";
            this.ColumnCurrentRank.Visible = true;
            this.ColumnCurrentRank.VisibleIndex = 4;
            this.ColumnCurrentRank.Width = 130;
            // 
            // ColumnLast
            // 
            this.ColumnLast.AppearanceCell.Options.UseTextOptions = true;
            this.ColumnLast.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ColumnLast.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.ColumnLast.AppearanceHeader.Options.UseTextOptions = true;
            this.ColumnLast.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ColumnLast.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.ColumnLast.Caption = "上一名";
            this.ColumnLast.FieldName = "Last";
            this.ColumnLast.Name = "ColumnLast";
            this.ColumnLast.Visible = true;
            this.ColumnLast.VisibleIndex = 5;
            this.ColumnLast.Width = 120;
            // 
            // ColumnNext
            // 
            this.ColumnNext.AppearanceCell.Options.UseTextOptions = true;
            this.ColumnNext.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ColumnNext.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.ColumnNext.AppearanceHeader.Options.UseTextOptions = true;
            this.ColumnNext.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ColumnNext.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.ColumnNext.Caption = "下一名";
            this.ColumnNext.FieldName = "Next";
            this.ColumnNext.Name = "ColumnNext";
            this.ColumnNext.Visible = true;
            this.ColumnNext.VisibleIndex = 6;
            this.ColumnNext.Width = 120;
            // 
            // ColumnStatusName
            // 
            this.ColumnStatusName.AppearanceCell.Options.UseTextOptions = true;
            this.ColumnStatusName.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ColumnStatusName.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.ColumnStatusName.AppearanceHeader.Options.UseTextOptions = true;
            this.ColumnStatusName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ColumnStatusName.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.ColumnStatusName.Caption = "状态";
            this.ColumnStatusName.FieldName = "StatusName";
            this.ColumnStatusName.Name = "ColumnStatusName";
            this.ColumnStatusName.Visible = true;
            this.ColumnStatusName.VisibleIndex = 7;
            this.ColumnStatusName.Width = 150;
            // 
            // ColumnHits
            // 
            this.ColumnHits.Caption = "点击次数";
            this.ColumnHits.FieldName = "Hits";
            this.ColumnHits.Name = "ColumnHits";
            this.ColumnHits.Visible = true;
            this.ColumnHits.VisibleIndex = 8;
            // 
            // ColumnQualityBitmap
            // 
            this.ColumnQualityBitmap.AppearanceCell.Options.UseTextOptions = true;
            this.ColumnQualityBitmap.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ColumnQualityBitmap.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.ColumnQualityBitmap.AppearanceHeader.Options.UseTextOptions = true;
            this.ColumnQualityBitmap.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ColumnQualityBitmap.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.ColumnQualityBitmap.Caption = "质量度";
            this.ColumnQualityBitmap.FieldName = "QualityDegree";
            this.ColumnQualityBitmap.Name = "ColumnQualityBitmap";
            this.ColumnQualityBitmap.Visible = true;
            this.ColumnQualityBitmap.VisibleIndex = 9;
            this.ColumnQualityBitmap.Width = 120;
            // 
            // ColumnMatchMode
            // 
            this.ColumnMatchMode.AppearanceCell.Options.UseTextOptions = true;
            this.ColumnMatchMode.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ColumnMatchMode.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.ColumnMatchMode.AppearanceHeader.Options.UseTextOptions = true;
            this.ColumnMatchMode.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ColumnMatchMode.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.ColumnMatchMode.Caption = "匹配模式";
            this.ColumnMatchMode.FieldName = "MatchMode";
            this.ColumnMatchMode.Name = "ColumnMatchMode";
            this.ColumnMatchMode.Visible = true;
            this.ColumnMatchMode.VisibleIndex = 10;
            this.ColumnMatchMode.Width = 120;
            // 
            // ColumnPromotUnit
            // 
            this.ColumnPromotUnit.AppearanceCell.Options.UseTextOptions = true;
            this.ColumnPromotUnit.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ColumnPromotUnit.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.ColumnPromotUnit.AppearanceHeader.Options.UseTextOptions = true;
            this.ColumnPromotUnit.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ColumnPromotUnit.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.ColumnPromotUnit.Caption = "推广组";
            this.ColumnPromotUnit.FieldName = "PromotUnit";
            this.ColumnPromotUnit.Name = "ColumnPromotUnit";
            this.ColumnPromotUnit.Visible = true;
            this.ColumnPromotUnit.VisibleIndex = 11;
            this.ColumnPromotUnit.Width = 130;
            // 
            // ColumnPromotPlan
            // 
            this.ColumnPromotPlan.AppearanceCell.Options.UseTextOptions = true;
            this.ColumnPromotPlan.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ColumnPromotPlan.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.ColumnPromotPlan.AppearanceHeader.Options.UseTextOptions = true;
            this.ColumnPromotPlan.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ColumnPromotPlan.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.ColumnPromotPlan.Caption = "推广计划";
            this.ColumnPromotPlan.FieldName = "PromotPlan";
            this.ColumnPromotPlan.Name = "ColumnPromotPlan";
            this.ColumnPromotPlan.Visible = true;
            this.ColumnPromotPlan.VisibleIndex = 12;
            this.ColumnPromotPlan.Width = 150;
            // 
            // ColumnPromotEquipment
            // 
            this.ColumnPromotEquipment.AppearanceCell.Options.UseTextOptions = true;
            this.ColumnPromotEquipment.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ColumnPromotEquipment.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.ColumnPromotEquipment.AppearanceHeader.Options.UseTextOptions = true;
            this.ColumnPromotEquipment.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ColumnPromotEquipment.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.ColumnPromotEquipment.Caption = "推广设备";
            this.ColumnPromotEquipment.FieldName = "PromotEquipment";
            this.ColumnPromotEquipment.Name = "ColumnPromotEquipment";
            this.ColumnPromotEquipment.Visible = true;
            this.ColumnPromotEquipment.VisibleIndex = 13;
            this.ColumnPromotEquipment.Width = 150;
            // 
            // ColumnPromotArea
            // 
            this.ColumnPromotArea.AppearanceCell.Options.UseTextOptions = true;
            this.ColumnPromotArea.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ColumnPromotArea.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.ColumnPromotArea.AppearanceHeader.Options.UseTextOptions = true;
            this.ColumnPromotArea.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ColumnPromotArea.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.ColumnPromotArea.Caption = "推广区域";
            this.ColumnPromotArea.FieldName = "PromotArea";
            this.ColumnPromotArea.Name = "ColumnPromotArea";
            this.ColumnPromotArea.Visible = true;
            this.ColumnPromotArea.VisibleIndex = 14;
            this.ColumnPromotArea.Width = 150;
            // 
            // ColumnMobilePriceRate
            // 
            this.ColumnMobilePriceRate.Caption = "移动出价比";
            this.ColumnMobilePriceRate.DisplayFormat.FormatString = "F2";
            this.ColumnMobilePriceRate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.ColumnMobilePriceRate.FieldName = "MobilePriceRate";
            this.ColumnMobilePriceRate.Name = "ColumnMobilePriceRate";
            this.ColumnMobilePriceRate.Visible = true;
            this.ColumnMobilePriceRate.VisibleIndex = 15;
            // 
            // ColumnMobilePrice
            // 
            this.ColumnMobilePrice.Caption = "移动出价";
            this.ColumnMobilePrice.DisplayFormat.FormatString = "F2";
            this.ColumnMobilePrice.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.ColumnMobilePrice.FieldName = "MobilePrice";
            this.ColumnMobilePrice.Name = "ColumnMobilePrice";
            this.ColumnMobilePrice.Visible = true;
            this.ColumnMobilePrice.VisibleIndex = 16;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // tempPanel
            // 
            this.tempPanel.AutoScroll = true;
            this.tempPanel.Controls.Add(this.tempgridControl);
            this.tempPanel.Location = new System.Drawing.Point(0, 0);
            this.tempPanel.Name = "tempPanel";
            this.tempPanel.Size = new System.Drawing.Size(1, 1);
            this.tempPanel.TabIndex = 19;
            this.tempPanel.Visible = false;
            // 
            // nullMenu
            // 
            this.nullMenu.Manager = this.barManager;
            this.nullMenu.Name = "nullMenu";
            // 
            // popupMenu1
            // 
            this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonViewRank),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonRefresh),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonChangePrice),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonCopy),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnCopy),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnPast),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem9),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnCopyKeyword),
            new LinkPersistInfo(barSelKWResetPrice),
            });
            this.popupMenu1.Manager = this.barManager;
            this.popupMenu1.Name = "popupMenu1";
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(221)))), ((int)(((byte)(238)))));
            this.xtraTabControl1.Appearance.Options.UseBackColor = true;
            this.xtraTabControl1.ClosePageButtonShowMode = DevExpress.XtraTab.ClosePageButtonShowMode.InAllTabPageHeaders;
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.Location = new System.Drawing.Point(0, 0);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.Size = new System.Drawing.Size(792, 331);
            this.xtraTabControl1.TabIndex = 24;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1});
            this.xtraTabControl1.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.xtraTabControl1_SelectedPageChanged);
            this.xtraTabControl1.SelectedPageChanging += new DevExpress.XtraTab.TabPageChangingEventHandler(this.xtraTabControl1_SelectedPageChanging);
            this.xtraTabControl1.CloseButtonClick += new System.EventHandler(this.xtraTabControl1_CloseButtonClick);
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.gridControlUC);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(786, 302);
            this.xtraTabPage1.Tag = "1";
            this.xtraTabPage1.Text = "默认任务";
            // 
            // panControl
            // 
            this.panControl.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(221)))), ((int)(((byte)(238)))));
            this.panControl.Appearance.Options.UseBackColor = true;
            this.panControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panControl.Controls.Add(this.xtraTabControl1);
            this.panControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panControl.Location = new System.Drawing.Point(0, 28);
            this.panControl.Name = "panControl";
            this.panControl.Size = new System.Drawing.Size(792, 331);
            this.panControl.TabIndex = 34;
            // 
            // UCGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panControl);
            this.Controls.Add(this.standaloneBarDockControl1);
            this.Controls.Add(this.tempPanel);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "UCGrid";
            this.Size = new System.Drawing.Size(792, 359);
            this.Load += new System.EventHandler(this.UCGrid_Load);
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboSearchType1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlUC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewUC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tempgridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tempgridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            this.tempPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nullMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panControl)).EndInit();
            this.panControl.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
