namespace TelteTor
{
    partial class IxtaLinMain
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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IxtaLinMain));
            this.ribbonControl = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.nullMenu = new DevExpress.XtraBars.Ribbon.ApplicationMenu(this.components);
            this.homeRibbonPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.webribbonPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.fileRibbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroupBaseconfig = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroupRankconfig = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroupHighconfig = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroupSavaconfig = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroupweb = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.skinsRibbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroupHelp = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonStatusBar = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.btnTaskStart = new DevExpress.XtraBars.BarSubItem();
            this.btnSynchronizeData = new DevExpress.XtraBars.BarButtonItem();
            this.btnTaskViewRank = new DevExpress.XtraBars.BarButtonItem();
            this.btnTaskAdjustPrice = new DevExpress.XtraBars.BarButtonItem();
            this.btnTaskPause = new DevExpress.XtraBars.BarButtonItem();
            this.btnTaskContinue = new DevExpress.XtraBars.BarButtonItem();
            this.btnTaskStop = new DevExpress.XtraBars.BarButtonItem();
            this.btnSaveconfig = new DevExpress.XtraBars.BarButtonItem();
            this.btnWebscan = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnUpdateWeb = new DevExpress.XtraBars.BarButtonItem();
            this.btnAccountValid = new DevExpress.XtraBars.BarButtonItem();
            this.btn_Version = new DevExpress.XtraBars.BarButtonItem();
            this.btn_CustomerService = new DevExpress.XtraBars.BarButtonItem();
            this.btnRTaskStart = new DevExpress.XtraBars.BarButtonItem();
            this.btnRTaskPause = new DevExpress.XtraBars.BarButtonItem();
            this.btnRTaskContinue = new DevExpress.XtraBars.BarButtonItem();
            this.btnRTaskStop = new DevExpress.XtraBars.BarButtonItem();
            this.btnModyfytask = new DevExpress.XtraBars.BarButtonItem();
            this.btnDeletetask = new DevExpress.XtraBars.BarButtonItem();
            this.iNew = new DevExpress.XtraBars.BarButtonItem();
            this.iOpen = new DevExpress.XtraBars.BarButtonItem();
            this.iSave = new DevExpress.XtraBars.BarButtonItem();
            this.iSaveAs = new DevExpress.XtraBars.BarButtonItem();
            this.iFind = new DevExpress.XtraBars.BarButtonItem();
            this.iHelp = new DevExpress.XtraBars.BarButtonItem();
            this.iAbout = new DevExpress.XtraBars.BarButtonItem();
            this.iBoldFontStyle = new DevExpress.XtraBars.BarButtonItem();
            this.iItalicFontStyle = new DevExpress.XtraBars.BarButtonItem();
            this.iUnderlinedFontStyle = new DevExpress.XtraBars.BarButtonItem();
            this.iLeftTextAlign = new DevExpress.XtraBars.BarButtonItem();
            this.iCenterTextAlign = new DevExpress.XtraBars.BarButtonItem();
            this.iRightTextAlign = new DevExpress.XtraBars.BarButtonItem();
            this.fontStyleButtonGroup = new DevExpress.XtraBars.BarButtonGroup();
            this.labelCite = new DevExpress.XtraBars.BarStaticItem();
            this.labelPeiEr = new DevExpress.XtraBars.BarStaticItem();
            this.barMarqueeProgressBar = new DevExpress.XtraBars.BarEditItem();
            this.eitemLocalMode = new DevExpress.XtraBars.BarEditItem();
            this.eitemArea = new DevExpress.XtraBars.BarEditItem();
            this.eitemProEqui = new DevExpress.XtraBars.BarEditItem();
            this.eitemSpeed = new DevExpress.XtraBars.BarEditItem();
            this.eitemReview = new DevExpress.XtraBars.BarEditItem();
            this.eitemLeft = new DevExpress.XtraBars.BarEditItem();
            this.eitemLeftExceed = new DevExpress.XtraBars.BarEditItem();
            this.eitemRight = new DevExpress.XtraBars.BarEditItem();
            this.eitemRightExceed = new DevExpress.XtraBars.BarEditItem();
            this.chLeastLimprice = new DevExpress.XtraBars.BarEditItem();
            this.eitemSkipSort = new DevExpress.XtraBars.BarEditItem();
            this.eitemLeftSort = new DevExpress.XtraBars.BarEditItem();
            this.eitemRightSort = new DevExpress.XtraBars.BarEditItem();
            this.eitemLeftLprice = new DevExpress.XtraBars.BarEditItem();
            this.eitemRightLprice = new DevExpress.XtraBars.BarEditItem();
            this.eitemVitrualValue1 = new DevExpress.XtraBars.BarEditItem();
            this.eitemLeastLimprice = new DevExpress.XtraBars.BarEditItem();
            this.eitemHeightPrice = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemComboBox2 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemComboBox3 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemComboBox4 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemComboBox5 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemComboBox6 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemComboBox7 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemComboBox8 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemComboBox9 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemComboBox10 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemComboBox11 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemComboBox12 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemComboBox13 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemComboBox14 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemComboBox15 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemTextEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemTextEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemTextEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemTextEdit5 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemTextEdit6 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit5 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit6 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckedComboBoxEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit();
            this.repositoryItemImageEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageEdit();
            this.repositoryItemMarqueeProgressBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemMarqueeProgressBar();
            this.repositoryItemRadioGroup1 = new DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup();
            this.repositoryItemSearchLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemSearchLookUpEdit();
            this.repositoryItemSearchLookUpEdit1View = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.popupControlContainer2 = new DevExpress.XtraBars.PopupControlContainer();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.popupMenuRightclick = new DevExpress.XtraBars.PopupMenu(this.components);
            this.splitContainerControl = new DevExpress.XtraEditors.SplitContainerControl();
            this.navBarControl1 = new DevExpress.XtraNavBar.NavBarControl();
            this.navBarGroup1 = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarGroupControlContainer1 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.navBarGroup2 = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarItem1 = new DevExpress.XtraNavBar.NavBarItem();
            this.mailGroup = new DevExpress.XtraNavBar.NavBarGroup();
            this.treeList = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.ucGridSougou = new TelteTor.UserControl.UCGridSougou();
            this.ucGrid1 = new TelteTor.UserControl.UCGrid();
            this.memoEdit1 = new DevExpress.XtraEditors.MemoEdit();
            this.gridControlTaskInfo = new DevExpress.XtraGrid.GridControl();
            this.gridView_TaskInfo = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colTaskName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colWordCount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCompleteCount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProgress = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAvgSeconds = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrentStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBeginTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEndTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurTaskKeyid = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ProgressBar_Words = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.webBrowser = new System.Windows.Forms.WebBrowser();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.显示程序ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.关闭设置ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.退出程序ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nullMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckedComboBoxEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMarqueeProgressBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSearchLookUpEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSearchLookUpEdit1View)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuRightclick)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.navBarControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlTaskInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_TaskInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProgressBar_Words)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ribbonControl
            // 
            this.ribbonControl.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnSynchronizeData,
            this.btnTaskStart,
            this.btnTaskViewRank,
            this.btnTaskAdjustPrice,
            this.btnTaskPause,
            this.btnTaskContinue,
            this.btnTaskStop,
            this.btnSaveconfig,
            this.btnWebscan,
            this.barBtnUpdateWeb,
            this.btnAccountValid,
            this.btn_Version,
            this.btn_CustomerService,
            this.btnRTaskStart,
            this.btnRTaskPause,
            this.btnRTaskContinue,
            this.btnRTaskStop,
            this.btnModyfytask,
            this.btnDeletetask,
            this.eitemLocalMode,
            this.eitemArea,
            this.eitemProEqui,
            this.eitemSpeed,
            this.eitemReview,
            this.eitemLeft,
            this.eitemLeftExceed,
            this.eitemRight,
            this.eitemRightExceed,
            this.chLeastLimprice,
            this.eitemSkipSort,
            this.eitemLeftSort,
            this.eitemRightSort,
            this.eitemLeftLprice,
            this.eitemRightLprice,
            this.eitemVitrualValue1,
            this.eitemLeastLimprice,
            this.eitemHeightPrice,
            this.labelCite,
            this.labelPeiEr,
            this.barMarqueeProgressBar,
            this.iNew,
            this.iOpen,
            this.iSave,
            this.iSaveAs,
            this.iFind,
            this.iHelp,
            this.iAbout,
            this.iBoldFontStyle,
            this.iItalicFontStyle,
            this.iUnderlinedFontStyle,
            this.iLeftTextAlign,
            this.iCenterTextAlign,
            this.iRightTextAlign,
            this.fontStyleButtonGroup});
            this.ribbonControl.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl.Name = "ribbonControl";
            this.ribbonControl.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.homeRibbonPage,
            this.webribbonPage,
            this.ribbonPage1});
            this.ribbonControl.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl.Size = new System.Drawing.Size(1200, 118);
            this.ribbonControl.SelectedPageChanged += new System.EventHandler(this.ribbonControl_SelectedPageChanged);
            this.ribbonControl.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ribbonControl_MouseClick);
            // 
            // nullMenu
            // 
            this.nullMenu.Name = "nullMenu";
            // 
            // btnSynchronizeData
            // 
            this.btnSynchronizeData.Caption = "同步数据";
            this.btnSynchronizeData.Id = 1;
            this.btnSynchronizeData.Name = "btnSynchronizeData";
            this.btnSynchronizeData.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSynchronizeData_ItemClick);
            // 
            // btnTaskStart
            // 
            this.btnTaskStart.Caption = "开始";
            this.btnTaskStart.Id = 2;
            this.btnTaskStart.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnTaskViewRank),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnTaskAdjustPrice)});
            this.btnTaskStart.Name = "btnTaskStart";
            // 
            // btnTaskViewRank
            // 
            this.btnTaskViewRank.Caption = "查排名";
            this.btnTaskViewRank.Id = 3;
            this.btnTaskViewRank.Name = "btnTaskViewRank";
            this.btnTaskViewRank.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnTaskViewRank_ItemClick);
            // 
            // btnTaskAdjustPrice
            // 
            this.btnTaskAdjustPrice.Caption = "调价";
            this.btnTaskAdjustPrice.Id = 4;
            this.btnTaskAdjustPrice.Name = "btnTaskAdjustPrice";
            this.btnTaskAdjustPrice.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnTaskAdjustPrice_ItemClick);
            // 
            // btnTaskPause
            // 
            this.btnTaskPause.Caption = "暂停";
            this.btnTaskPause.Id = 5;
            this.btnTaskPause.Name = "btnTaskPause";
            this.btnTaskPause.Enabled = false;
            this.btnTaskPause.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnTaskPause_ItemClick);
            // 
            // btnTaskContinue
            // 
            this.btnTaskContinue.Caption = "继续";
            this.btnTaskContinue.Id = 6;
            this.btnTaskContinue.Name = "btnTaskContinue";
            this.btnTaskContinue.Enabled = false;
            this.btnTaskContinue.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnTaskContinue_ItemClick);
            // 
            // btnTaskStop
            // 
            this.btnTaskStop.Caption = "停止";
            this.btnTaskStop.Id = 7;
            this.btnTaskStop.Name = "btnTaskStop";
            this.btnTaskStop.Enabled = false;
            this.btnTaskStop.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnTaskStop_ItemClick);
            // 
            // btnSaveconfig
            // 
            this.btnSaveconfig.Caption = "保存设置";
            this.btnSaveconfig.Id = 8;
            this.btnSaveconfig.Name = "btnSaveconfig";
            this.btnSaveconfig.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSaveconfig_ItemClick);
            // 
            // btnWebscan
            // 
            this.btnWebscan.Caption = "推广后台";
            this.btnWebscan.Id = 9;
            this.btnWebscan.Name = "btnWebscan";
            this.btnWebscan.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnWebscan_ItemClick);
            // 
            // barBtnUpdateWeb
            // 
            this.barBtnUpdateWeb.Caption = "修改网址";
            this.barBtnUpdateWeb.Id = 10;
            this.barBtnUpdateWeb.Name = "barBtnUpdateWeb";
            this.barBtnUpdateWeb.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnUpdateWeb_ItemClick);
            // 
            // btnAccountValid
            // 
            this.btnAccountValid.Caption = "账户有效期";
            this.btnAccountValid.Id = 11;
            this.btnAccountValid.Name = "btnAccountValid";
            this.btnAccountValid.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAccountValid_ItemClick);
            // 
            // btn_Version
            // 
            this.btn_Version.Caption = "版本信息";
            this.btn_Version.Id = 12;
            this.btn_Version.Name = "btn_Version";
            this.btn_Version.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btn_Version_ItemClick);
            // 
            // btn_CustomerService
            // 
            this.btn_CustomerService.Caption = "客户服务";
            this.btn_CustomerService.Id = 13;
            this.btn_CustomerService.Name = "btn_CustomerService";
            this.btn_CustomerService.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btn_CustomerService_ItemClick);
            // 
            // btnRTaskStart
            // 
            this.btnRTaskStart.Caption = "开始任务";
            this.btnRTaskStart.Id = 14;
            this.btnRTaskStart.Name = "btnRTaskStart";
            this.btnRTaskStart.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRTaskStart_ItemClick);
            // 
            // btnRTaskPause
            // 
            this.btnRTaskPause.Caption = "暂停任务";
            this.btnRTaskPause.Id = 15;
            this.btnRTaskPause.Name = "btnRTaskPause";
            this.btnRTaskPause.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRTaskPause_ItemClick);
            // 
            // btnRTaskContinue
            // 
            this.btnRTaskContinue.Caption = "继续任务";
            this.btnRTaskContinue.Id = 16;
            this.btnRTaskContinue.Name = "btnRTaskContinue";
            this.btnRTaskContinue.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRTaskContinue_ItemClick);
            // 
            // btnRTaskStop
            // 
            this.btnRTaskStop.Caption = "停止任务";
            this.btnRTaskStop.Id = 17;
            this.btnRTaskStop.Name = "btnRTaskStop";
            this.btnRTaskStop.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRTaskStop_ItemClick);
            // 
            // btnModyfytask
            // 
            this.btnModyfytask.Caption = "修改任务";
            this.btnModyfytask.Id = 18;
            this.btnModyfytask.Name = "btnModyfytask";
            this.btnModyfytask.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnModyfytask_ItemClick);
            // 
            // btnDeletetask
            // 
            this.btnDeletetask.Caption = "删除任务";
            this.btnDeletetask.Id = 19;
            this.btnDeletetask.Name = "btnDeletetask";
            this.btnDeletetask.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDeletetask_ItemClick);
            // 
            // iNew
            // 
            this.iNew.Caption = "New";
            this.iNew.Id = 20;
            this.iNew.Name = "iNew";
            // 
            // iOpen
            // 
            this.iOpen.Caption = "Open";
            this.iOpen.Id = 21;
            this.iOpen.Name = "iOpen";
            // 
            // iSave
            // 
            this.iSave.Caption = "Save";
            this.iSave.Id = 22;
            this.iSave.Name = "iSave";
            // 
            // iSaveAs
            // 
            this.iSaveAs.Caption = "Save As";
            this.iSaveAs.Id = 23;
            this.iSaveAs.Name = "iSaveAs";
            // 
            // iFind
            // 
            this.iFind.Caption = "Find";
            this.iFind.Id = 24;
            this.iFind.Name = "iFind";
            // 
            // iHelp
            // 
            this.iHelp.Caption = "Help";
            this.iHelp.Id = 25;
            this.iHelp.Name = "iHelp";
            // 
            // iAbout
            // 
            this.iAbout.Caption = "About";
            this.iAbout.Id = 26;
            this.iAbout.Name = "iAbout";
            // 
            // iBoldFontStyle
            // 
            this.iBoldFontStyle.Caption = "Bold";
            this.iBoldFontStyle.Id = 27;
            this.iBoldFontStyle.Name = "iBoldFontStyle";
            // 
            // iItalicFontStyle
            // 
            this.iItalicFontStyle.Caption = "Italic";
            this.iItalicFontStyle.Id = 28;
            this.iItalicFontStyle.Name = "iItalicFontStyle";
            // 
            // iUnderlinedFontStyle
            // 
            this.iUnderlinedFontStyle.Caption = "Underlined";
            this.iUnderlinedFontStyle.Id = 29;
            this.iUnderlinedFontStyle.Name = "iUnderlinedFontStyle";
            // 
            // iLeftTextAlign
            // 
            this.iLeftTextAlign.Caption = "Left";
            this.iLeftTextAlign.Id = 30;
            this.iLeftTextAlign.Name = "iLeftTextAlign";
            // 
            // iCenterTextAlign
            // 
            this.iCenterTextAlign.Caption = "Center";
            this.iCenterTextAlign.Id = 31;
            this.iCenterTextAlign.Name = "iCenterTextAlign";
            // 
            // iRightTextAlign
            // 
            this.iRightTextAlign.Caption = "Right";
            this.iRightTextAlign.Id = 32;
            this.iRightTextAlign.Name = "iRightTextAlign";
            // 
            // fontStyleButtonGroup
            // 
            this.fontStyleButtonGroup.Id = 33;
            this.fontStyleButtonGroup.Name = "fontStyleButtonGroup";
            // 
            // eitemLocalMode
            // 
            this.eitemLocalMode.Caption = "本地模式";
            this.eitemLocalMode.Edit = this.repositoryItemComboBox1;
            this.eitemLocalMode.EditValue = "启用";
            this.eitemLocalMode.Id = 34;
            this.eitemLocalMode.Name = "eitemLocalMode";
            this.eitemLocalMode.Width = 90;
            this.eitemLocalMode.EditValueChanged += new System.EventHandler(this.eitemLocalMode_EditValueChanged);
            // 
            // eitemArea
            // 
            this.eitemArea.Caption = "地域";
            this.eitemArea.Edit = this.repositoryItemComboBox2;
            this.eitemArea.EditValue = "当前地域";
            this.eitemArea.Id = 35;
            this.eitemArea.Name = "eitemArea";
            this.eitemArea.Width = 90;
            this.eitemArea.EditValueChanged += new System.EventHandler(this.eitemArea_EditValueChanged);
            // 
            // eitemProEqui
            // 
            this.eitemProEqui.Caption = "推广设备";
            this.eitemProEqui.Edit = this.repositoryItemComboBox3;
            this.eitemProEqui.EditValue = "计算机";
            this.eitemProEqui.Id = 36;
            this.eitemProEqui.Name = "eitemProEqui";
            this.eitemProEqui.Width = 90;
            this.eitemProEqui.EditValueChanged += new System.EventHandler(this.eitemProEqui_EditValueChanged);
            // 
            // eitemSpeed
            // 
            this.eitemSpeed.Caption = "速度";
            this.eitemSpeed.Edit = this.repositoryItemComboBox4;
            this.eitemSpeed.EditValue = "普通";
            this.eitemSpeed.Id = 37;
            this.eitemSpeed.Name = "eitemSpeed";
            this.eitemSpeed.Width = 90;
            // 
            // eitemReview
            // 
            this.eitemReview.Caption = "复查";
            this.eitemReview.Edit = this.repositoryItemComboBox5;
            this.eitemReview.EditValue = "禁用";
            this.eitemReview.Id = 38;
            this.eitemReview.Name = "eitemReview";
            this.eitemReview.Width = 90;
            // 
            // eitemLeft
            // 
            this.eitemLeft.Caption = "左侧";
            this.eitemLeft.Edit = this.repositoryItemComboBox6;
            this.eitemLeft.EditValue = "第一";
            this.eitemLeft.Id = 39;
            this.eitemLeft.Name = "eitemLeft";
            this.eitemLeft.Width = 110;
            // 
            // eitemLeftExceed
            // 
            this.eitemLeftExceed.Caption = "超过则";
            this.eitemLeftExceed.Edit = this.repositoryItemComboBox7;
            this.eitemLeftExceed.EditValue = "设为限价内最优排名";
            this.eitemLeftExceed.Id = 40;
            this.eitemLeftExceed.Name = "eitemLeftExceed";
            this.eitemLeftExceed.Width = 130;
            // 
            // eitemRight
            // 
            this.eitemRight.Caption = "右侧";
            this.eitemRight.Edit = this.repositoryItemComboBox8;
            this.eitemRight.EditValue = "第一";
            this.eitemRight.Id = 41;
            this.eitemRight.Name = "eitemRight";
            this.eitemRight.Width = 110;
            // 
            // eitemRightExceed
            // 
            this.eitemRightExceed.Caption = "超过则";
            this.eitemRightExceed.Edit = this.repositoryItemComboBox9;
            this.eitemRightExceed.EditValue = "设为限价内最优排名";
            this.eitemRightExceed.Id = 42;
            this.eitemRightExceed.Name = "eitemRightExceed";
            this.eitemRightExceed.Width = 130;
            // 
            // chLeastLimprice
            // 
            this.chLeastLimprice.Caption = "最低限价";
            this.chLeastLimprice.Edit = this.repositoryItemComboBox10;
            this.chLeastLimprice.EditValue = "禁用";
            this.chLeastLimprice.Id = 43;
            this.chLeastLimprice.Name = "chLeastLimprice";
            this.chLeastLimprice.Width = 70;
            // 
            // eitemSkipSort
            // 
            this.eitemSkipSort.Caption = "跳过排名";
            this.eitemSkipSort.Edit = this.repositoryItemComboBox11;
            this.eitemSkipSort.EditValue = "禁用";
            this.eitemSkipSort.Id = 44;
            this.eitemSkipSort.Name = "eitemSkipSort";
            this.eitemSkipSort.Width = 70;
            // 
            // eitemLeftSort
            // 
            this.eitemLeftSort.Caption = "左侧排名";
            this.eitemLeftSort.Edit = this.repositoryItemComboBox12;
            this.eitemLeftSort.Id = 45;
            this.eitemLeftSort.Name = "eitemLeftSort";
            this.eitemLeftSort.Width = 70;
            // 
            // eitemRightSort
            // 
            this.eitemRightSort.Caption = "右侧排名";
            this.eitemRightSort.Edit = this.repositoryItemComboBox13;
            this.eitemRightSort.Id = 46;
            this.eitemRightSort.Name = "eitemRightSort";
            this.eitemRightSort.Width = 70;
            // 
            // eitemLeftLprice
            // 
            this.eitemLeftLprice.Caption = "限价";
            this.eitemLeftLprice.Edit = this.repositoryItemTextEdit1;
            this.eitemLeftLprice.EditValue = "15.0";
            this.eitemLeftLprice.Id = 47;
            this.eitemLeftLprice.Name = "eitemLeftLprice";
            this.eitemLeftLprice.Width = 60;
            // 
            // eitemRightLprice
            // 
            this.eitemRightLprice.Caption = "限价";
            this.eitemRightLprice.Edit = this.repositoryItemTextEdit2;
            this.eitemRightLprice.EditValue = "10.0";
            this.eitemRightLprice.Id = 48;
            this.eitemRightLprice.Name = "eitemRightLprice";
            this.eitemRightLprice.Width = 60;
            // 
            // eitemVitrualValue1
            // 
            this.eitemVitrualValue1.Caption = "虚高值";
            this.eitemVitrualValue1.Edit = this.repositoryItemTextEdit3;
            this.eitemVitrualValue1.EditValue = "0.5";
            this.eitemVitrualValue1.Id = 49;
            this.eitemVitrualValue1.Name = "eitemVitrualValue1";
            this.eitemVitrualValue1.Width = 70;
            // 
            // eitemLeastLimprice
            // 
            this.eitemLeastLimprice.Caption = "限价值";
            this.eitemLeastLimprice.Edit = this.repositoryItemTextEdit4;
            this.eitemLeastLimprice.EditValue = "0.5";
            this.eitemLeastLimprice.Id = 50;
            this.eitemLeastLimprice.Name = "eitemLeastLimprice";
            this.eitemLeastLimprice.Width = 70;
            // 
            // eitemHeightPrice
            // 
            this.eitemHeightPrice.Caption = "最高价";
            this.eitemHeightPrice.Edit = this.repositoryItemTextEdit5;
            this.eitemHeightPrice.Id = 51;
            this.eitemHeightPrice.Name = "eitemHeightPrice";
            this.eitemHeightPrice.Width = 60;
            // 
            // repositoryItemComboBox1
            // 
            this.repositoryItemComboBox1.AutoHeight = false;
            this.repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox1.Items.AddRange(new object[] {
            "启用"});
            this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
            this.repositoryItemComboBox1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // repositoryItemComboBox2
            // 
            this.repositoryItemComboBox2.AutoHeight = false;
            this.repositoryItemComboBox2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox2.Items.AddRange(new object[] {
            "当前地域"});
            this.repositoryItemComboBox2.Name = "repositoryItemComboBox2";
            this.repositoryItemComboBox2.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // repositoryItemComboBox3
            // 
            this.repositoryItemComboBox3.AutoHeight = false;
            this.repositoryItemComboBox3.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox3.Items.AddRange(new object[] {
            "计算机",
            "移动设备"});
            this.repositoryItemComboBox3.Name = "repositoryItemComboBox3";
            this.repositoryItemComboBox3.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // repositoryItemComboBox4
            // 
            this.repositoryItemComboBox4.AutoHeight = false;
            this.repositoryItemComboBox4.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox4.Items.AddRange(new object[] {
            "普通",
            "标准",
            "快速",
            "异地"});
            this.repositoryItemComboBox4.Name = "repositoryItemComboBox4";
            this.repositoryItemComboBox4.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // repositoryItemComboBox5
            // 
            this.repositoryItemComboBox5.AutoHeight = false;
            this.repositoryItemComboBox5.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox5.Items.AddRange(new object[] {
            "启用",
            "禁用"});
            this.repositoryItemComboBox5.Name = "repositoryItemComboBox5";
            this.repositoryItemComboBox5.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // repositoryItemComboBox6
            // 
            this.repositoryItemComboBox6.AutoHeight = false;
            this.repositoryItemComboBox6.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox6.Items.AddRange(new object[] {
            "第一",
            "第二",
            "第三",
            "第四",
            "第五",
            "第六",
            "第七",
            "第八",
            "忽略"});
            this.repositoryItemComboBox6.Name = "repositoryItemComboBox6";
            this.repositoryItemComboBox6.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // repositoryItemComboBox7
            // 
            this.repositoryItemComboBox7.AutoHeight = false;
            this.repositoryItemComboBox7.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox7.Items.AddRange(new object[] {
            "设为限价内最优排名",
            "设为最高限价",
            "设为起价",
            "保持关键词原价"});
            this.repositoryItemComboBox7.Name = "repositoryItemComboBox7";
            this.repositoryItemComboBox7.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // repositoryItemComboBox8
            // 
            this.repositoryItemComboBox8.AutoHeight = false;
            this.repositoryItemComboBox8.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox8.Items.AddRange(new object[] {
            "第一",
            "第二",
            "第三",
            "第四",
            "第五",
            "第六",
            "第七",
            "第八",
            "忽略"});
            this.repositoryItemComboBox8.Name = "repositoryItemComboBox8";
            this.repositoryItemComboBox8.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // repositoryItemComboBox9
            // 
            this.repositoryItemComboBox9.AutoHeight = false;
            this.repositoryItemComboBox9.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox9.Items.AddRange(new object[] {
            "设为限价内最优排名",
            "设为最高限价",
            "设为起价",
            "保持关键词原价"});
            this.repositoryItemComboBox9.Name = "repositoryItemComboBox9";
            this.repositoryItemComboBox9.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // repositoryItemComboBox10
            // 
            this.repositoryItemComboBox10.AutoHeight = false;
            this.repositoryItemComboBox10.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox10.Items.AddRange(new object[] {
            "启用",
            "禁用"});
            this.repositoryItemComboBox10.Name = "repositoryItemComboBox10";
            this.repositoryItemComboBox10.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // repositoryItemComboBox11
            // 
            this.repositoryItemComboBox11.AutoHeight = false;
            this.repositoryItemComboBox11.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox11.Items.AddRange(new object[] {
            "禁用",
            "等于",
            "大于等于"});
            this.repositoryItemComboBox11.Name = "repositoryItemComboBox11";
            this.repositoryItemComboBox11.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // repositoryItemComboBox12
            // 
            this.repositoryItemComboBox12.AutoHeight = false;
            this.repositoryItemComboBox12.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox12.Name = "repositoryItemComboBox12";
            this.repositoryItemComboBox12.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // repositoryItemComboBox13
            // 
            this.repositoryItemComboBox13.AutoHeight = false;
            this.repositoryItemComboBox13.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox13.Name = "repositoryItemComboBox13";
            this.repositoryItemComboBox13.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // repositoryItemComboBox14
            // 
            this.repositoryItemComboBox14.AutoHeight = false;
            this.repositoryItemComboBox14.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox14.Name = "repositoryItemComboBox14";
            this.repositoryItemComboBox14.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // repositoryItemComboBox15
            // 
            this.repositoryItemComboBox15.AutoHeight = false;
            this.repositoryItemComboBox15.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox15.Name = "repositoryItemComboBox15";
            this.repositoryItemComboBox15.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // repositoryItemTextEdit2
            // 
            this.repositoryItemTextEdit2.AutoHeight = false;
            this.repositoryItemTextEdit2.Name = "repositoryItemTextEdit2";
            // 
            // repositoryItemTextEdit3
            // 
            this.repositoryItemTextEdit3.AutoHeight = false;
            this.repositoryItemTextEdit3.Name = "repositoryItemTextEdit3";
            // 
            // repositoryItemTextEdit4
            // 
            this.repositoryItemTextEdit4.AutoHeight = false;
            this.repositoryItemTextEdit4.Name = "repositoryItemTextEdit4";
            // 
            // repositoryItemTextEdit5
            // 
            this.repositoryItemTextEdit5.AutoHeight = false;
            this.repositoryItemTextEdit5.Name = "repositoryItemTextEdit5";
            // 
            // repositoryItemTextEdit6
            // 
            this.repositoryItemTextEdit6.AutoHeight = false;
            this.repositoryItemTextEdit6.Name = "repositoryItemTextEdit6";
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // repositoryItemCheckEdit2
            // 
            this.repositoryItemCheckEdit2.AutoHeight = false;
            this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            // 
            // repositoryItemCheckEdit3
            // 
            this.repositoryItemCheckEdit3.AutoHeight = false;
            this.repositoryItemCheckEdit3.Name = "repositoryItemCheckEdit3";
            // 
            // repositoryItemCheckEdit4
            // 
            this.repositoryItemCheckEdit4.AutoHeight = false;
            this.repositoryItemCheckEdit4.Name = "repositoryItemCheckEdit4";
            // 
            // repositoryItemCheckEdit5
            // 
            this.repositoryItemCheckEdit5.AutoHeight = false;
            this.repositoryItemCheckEdit5.Name = "repositoryItemCheckEdit5";
            // 
            // repositoryItemCheckEdit6
            // 
            this.repositoryItemCheckEdit6.AutoHeight = false;
            this.repositoryItemCheckEdit6.Name = "repositoryItemCheckEdit6";
            // 
            // repositoryItemCheckedComboBoxEdit1
            // 
            this.repositoryItemCheckedComboBoxEdit1.Name = "repositoryItemCheckedComboBoxEdit1";
            // 
            // repositoryItemImageEdit1
            // 
            this.repositoryItemImageEdit1.Name = "repositoryItemImageEdit1";
            // 
            // repositoryItemMarqueeProgressBar1
            // 
            this.repositoryItemMarqueeProgressBar1.Name = "repositoryItemMarqueeProgressBar1";
            // 
            // repositoryItemRadioGroup1
            // 
            this.repositoryItemRadioGroup1.Name = "repositoryItemRadioGroup1";
            // 
            // repositoryItemSearchLookUpEdit1
            // 
            this.repositoryItemSearchLookUpEdit1.Name = "repositoryItemSearchLookUpEdit1";
            // 
            // repositoryItemSearchLookUpEdit1View
            // 
            this.repositoryItemSearchLookUpEdit1View.Name = "repositoryItemSearchLookUpEdit1View";
            this.repositoryItemSearchLookUpEdit1View.OptionsSelection.MultiSelect = false;
            this.repositoryItemSearchLookUpEdit1View.OptionsView.ShowGroupPanel = false;
            // 
            // labelCite
            // 
            this.labelCite.Caption = "网址：";
            this.labelCite.Id = 52;
            this.labelCite.Name = "labelCite";
            // 
            // labelPeiEr
            // 
            this.labelPeiEr.Caption = "剩余配额：";
            this.labelPeiEr.Id = 53;
            this.labelPeiEr.Name = "labelPeiEr";
            // 
            // barMarqueeProgressBar
            // 
            this.barMarqueeProgressBar.Edit = this.repositoryItemMarqueeProgressBar1;
            this.barMarqueeProgressBar.Id = 54;
            this.barMarqueeProgressBar.Name = "barMarqueeProgressBar";
            this.barMarqueeProgressBar.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.barMarqueeProgressBar.Width = 150;
            // 
            // homeRibbonPage
            // 
            this.homeRibbonPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.fileRibbonPageGroup,
            this.ribbonPageGroupBaseconfig,
            this.ribbonPageGroupRankconfig,
            this.ribbonPageGroupHighconfig,
            this.ribbonPageGroupSavaconfig,
            this.ribbonPageGroupweb});
            this.homeRibbonPage.Text = "开始";
            // 
            // webribbonPage
            // 
            this.webribbonPage.Text = "推广后台";
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.skinsRibbonPageGroup,
            this.ribbonPageGroupHelp});
            this.ribbonPage1.Text = "帮助";
            // 
            // fileRibbonPageGroup
            // 
            this.fileRibbonPageGroup.ItemLinks.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnSynchronizeData,
            this.btnTaskStart,
            this.btnTaskPause,
            this.btnTaskContinue,
            this.btnTaskStop});
            this.fileRibbonPageGroup.Text = "任务";
            // 
            // ribbonPageGroupBaseconfig
            // 
            this.ribbonPageGroupBaseconfig.ItemLinks.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.eitemLocalMode,
            this.eitemArea,
            this.eitemProEqui,
            this.eitemSpeed,
            this.eitemReview});
            this.ribbonPageGroupBaseconfig.Text = "基本设置";
            // 
            // ribbonPageGroupRankconfig
            // 
            this.ribbonPageGroupRankconfig.ItemLinks.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.eitemLeft,
            this.eitemLeftLprice,
            this.eitemLeftExceed,
            this.eitemRight,
            this.eitemRightLprice,
            this.eitemRightExceed});
            this.ribbonPageGroupRankconfig.Text = "排名设置";
            // 
            // ribbonPageGroupHighconfig
            // 
            this.ribbonPageGroupHighconfig.ItemLinks.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.eitemVitrualValue1,
            this.chLeastLimprice,
            this.eitemLeastLimprice,
            this.eitemSkipSort});
            this.ribbonPageGroupHighconfig.Text = "高级设置";
            // 
            // ribbonPageGroupSavaconfig
            // 
            this.ribbonPageGroupSavaconfig.ItemLinks.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnSaveconfig});
            this.ribbonPageGroupSavaconfig.Text = "保存";
            // 
            // ribbonPageGroupweb
            // 
            this.ribbonPageGroupweb.ItemLinks.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnWebscan,
            this.barBtnUpdateWeb});
            this.ribbonPageGroupweb.Text = "网站";
            // 
            // skinsRibbonPageGroup
            // 
            this.skinsRibbonPageGroup.ItemLinks.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnAccountValid});
            this.skinsRibbonPageGroup.Text = "账户";
            // 
            // ribbonPageGroupHelp
            // 
            this.ribbonPageGroupHelp.ItemLinks.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btn_Version,
            this.btn_CustomerService});
            this.ribbonPageGroupHelp.Text = "帮助";
            // 
            // ribbonStatusBar
            // 
            this.ribbonStatusBar.ItemLinks.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.labelCite,
            this.labelPeiEr,
            this.barMarqueeProgressBar});
            this.ribbonStatusBar.Location = new System.Drawing.Point(0, 738);
            this.ribbonStatusBar.Name = "ribbonStatusBar";
            this.ribbonStatusBar.Size = new System.Drawing.Size(1200, 22);
            // 
            // popupMenuRightclick
            // 
            this.popupMenuRightclick.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnRTaskStart),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnRTaskPause),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnRTaskContinue),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnRTaskStop),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnModyfytask),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnDeletetask)});
            this.popupMenuRightclick.Name = "popupMenuRightclick";
            // 
            // popupControlContainer2
            // 
            this.popupControlContainer2.Location = new System.Drawing.Point(0, 0);
            this.popupControlContainer2.Name = "popupControlContainer2";
            this.popupControlContainer2.Size = new System.Drawing.Size(0, 0);
            this.popupControlContainer2.TabIndex = 6;
            this.popupControlContainer2.Visible = false;
            // 
            // panelControl1
            // 
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(0, 0);
            this.panelControl1.TabIndex = 7;
            // 
            // splitContainerControl
            // 
            this.splitContainerControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl.Location = new System.Drawing.Point(0, 118);
            this.splitContainerControl.Name = "splitContainerControl";
            this.splitContainerControl.Panel1.Controls.Add(this.navBarControl1);
            this.splitContainerControl.Panel2.Controls.Add(this.splitContainerControl1);
            this.splitContainerControl.Size = new System.Drawing.Size(1200, 620);
            this.splitContainerControl.SplitterPosition = 220;
            this.splitContainerControl.TabIndex = 0;
            // 
            // navBarControl1
            // 
            this.navBarControl1.Controls.Add(this.navBarGroupControlContainer1);
            this.navBarControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navBarControl1.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.navBarGroup1,
            this.navBarGroup2});
            this.navBarControl1.Location = new System.Drawing.Point(0, 0);
            this.navBarControl1.Name = "navBarControl1";
            this.navBarControl1.Size = new System.Drawing.Size(220, 620);
            this.navBarControl1.TabIndex = 0;
            this.navBarControl1.ActiveGroupChanged += new DevExpress.XtraNavBar.NavBarGroupEventHandler(this.navBarControl1_ActiveGroupChanged);
            this.navBarControl1.CustomDrawLink += new DevExpress.XtraNavBar.ViewInfo.CustomDrawNavBarElementEventHandler(this.navBarControl1_CustomDrawLink);
            this.navBarControl1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.navBarControl1_MouseDown);
            // 
            // navBarGroup1
            // 
            this.navBarGroup1.Caption = "账户信息";
            this.navBarGroup1.ControlContainer = this.navBarGroupControlContainer1;
            this.navBarGroup1.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            // 
            // navBarGroupControlContainer1
            // 
            this.navBarGroupControlContainer1.Controls.Add(this.treeList);
            this.navBarGroupControlContainer1.Name = "navBarGroupControlContainer1";
            this.navBarGroupControlContainer1.Size = new System.Drawing.Size(220, 520);
            this.navBarGroupControlContainer1.TabIndex = 0;
            // 
            // treeList
            // 
            this.treeList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeList.Location = new System.Drawing.Point(0, 0);
            this.treeList.Name = "treeList";
            this.treeList.Size = new System.Drawing.Size(220, 520);
            this.treeList.TabIndex = 0;
            this.treeList.AfterCheckNode += new DevExpress.XtraTreeList.NodeEventHandler(this.treeList_AfterCheckNode);
            // 
            // navBarGroup2
            // 
            this.navBarGroup2.Caption = "任务列表";
            this.navBarGroup2.ItemLinks.Add(new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItem1));
            // 
            // navBarItem1
            // 
            this.navBarItem1.Caption = "默认任务";
            this.navBarItem1.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItem_LinkClicked);
            // 
            // mailGroup
            // 
            this.mailGroup.Caption = "Mail";
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.Horizontal = false;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.ucGridSougou);
            this.splitContainerControl1.Panel1.Controls.Add(this.ucGrid1);
            this.splitContainerControl1.Panel2.Controls.Add(this.memoEdit1);
            this.splitContainerControl1.Panel2.Controls.Add(this.gridControlTaskInfo);
            this.splitContainerControl1.Size = new System.Drawing.Size(975, 620);
            this.splitContainerControl1.SplitterPosition = 430;
            this.splitContainerControl1.TabIndex = 0;
            // 
            // ucGridSougou
            // 
            this.ucGridSougou.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucGridSougou.Location = new System.Drawing.Point(0, 0);
            this.ucGridSougou.Name = "ucGridSougou";
            this.ucGridSougou.Size = new System.Drawing.Size(975, 430);
            this.ucGridSougou.TabIndex = 0;
            this.ucGridSougou.Tag = "账户信息";
            // 
            // ucGrid1
            // 
            this.ucGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucGrid1.Location = new System.Drawing.Point(0, 0);
            this.ucGrid1.Name = "ucGrid1";
            this.ucGrid1.Size = new System.Drawing.Size(975, 430);
            this.ucGrid1.TabIndex = 1;
            this.ucGrid1.Tag = "任务列表";
            this.ucGrid1.Visible = false;
            // 
            // gridControlTaskInfo
            // 
            this.gridControlTaskInfo.Dock = System.Windows.Forms.DockStyle.Left;
            this.gridControlTaskInfo.Location = new System.Drawing.Point(0, 0);
            this.gridControlTaskInfo.MainView = this.gridView_TaskInfo;
            this.gridControlTaskInfo.Name = "gridControlTaskInfo";
            this.gridControlTaskInfo.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.ProgressBar_Words});
            this.gridControlTaskInfo.Size = new System.Drawing.Size(640, 185);
            this.gridControlTaskInfo.TabIndex = 0;
            this.gridControlTaskInfo.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView_TaskInfo});
            // 
            // gridView_TaskInfo
            // 
            this.gridView_TaskInfo.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colTaskName,
            this.colWordCount,
            this.colCompleteCount,
            this.colProgress,
            this.colAvgSeconds,
            this.colCurrentStatus,
            this.colBeginTime,
            this.colEndTime,
            this.colCurTaskKeyid});
            this.gridView_TaskInfo.GridControl = this.gridControlTaskInfo;
            this.gridView_TaskInfo.Name = "gridView_TaskInfo";
            this.gridView_TaskInfo.OptionsCustomization.AllowFilter = false;
            this.gridView_TaskInfo.OptionsMenu.EnableColumnMenu = false;
            this.gridView_TaskInfo.OptionsView.ColumnAutoWidth = false;
            this.gridView_TaskInfo.OptionsView.ShowGroupPanel = false;
            // 
            // colTaskName
            // 
            this.colTaskName.AppearanceCell.Options.UseTextOptions = true;
            this.colTaskName.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colTaskName.Caption = "任务名称";
            this.colTaskName.FieldName = "TaskName";
            this.colTaskName.Name = "colTaskName";
            this.colTaskName.OptionsColumn.AllowEdit = false;
            this.colTaskName.OptionsColumn.ReadOnly = true;
            this.colTaskName.Visible = true;
            this.colTaskName.VisibleIndex = 0;
            this.colTaskName.Width = 120;
            // 
            // colWordCount
            // 
            this.colWordCount.AppearanceCell.Options.UseTextOptions = true;
            this.colWordCount.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colWordCount.Caption = "总词数";
            this.colWordCount.FieldName = "WordCount";
            this.colWordCount.Name = "colWordCount";
            this.colWordCount.OptionsColumn.AllowEdit = false;
            this.colWordCount.OptionsColumn.ReadOnly = true;
            this.colWordCount.Visible = true;
            this.colWordCount.VisibleIndex = 1;
            this.colWordCount.Width = 60;
            // 
            // colCompleteCount
            // 
            this.colCompleteCount.AppearanceCell.Options.UseTextOptions = true;
            this.colCompleteCount.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colCompleteCount.Caption = "完成数";
            this.colCompleteCount.FieldName = "CompleteCount";
            this.colCompleteCount.Name = "colCompleteCount";
            this.colCompleteCount.OptionsColumn.AllowEdit = false;
            this.colCompleteCount.OptionsColumn.ReadOnly = true;
            this.colCompleteCount.Visible = true;
            this.colCompleteCount.VisibleIndex = 2;
            this.colCompleteCount.Width = 60;
            // 
            // colProgress
            // 
            this.colProgress.AppearanceCell.Options.UseTextOptions = true;
            this.colProgress.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colProgress.Caption = "进度";
            this.colProgress.ColumnEdit = this.ProgressBar_Words;
            this.colProgress.FieldName = "Progress";
            this.colProgress.Name = "colProgress";
            this.colProgress.OptionsColumn.AllowEdit = false;
            this.colProgress.OptionsColumn.ReadOnly = true;
            this.colProgress.Visible = true;
            this.colProgress.VisibleIndex = 3;
            this.colProgress.Width = 70;
            // 
            // colAvgSeconds
            // 
            this.colAvgSeconds.AppearanceCell.Options.UseTextOptions = true;
            this.colAvgSeconds.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colAvgSeconds.Caption = "平均耗时(秒)";
            this.colAvgSeconds.FieldName = "AvgSeconds";
            this.colAvgSeconds.Name = "colAvgSeconds";
            this.colAvgSeconds.OptionsColumn.AllowEdit = false;
            this.colAvgSeconds.OptionsColumn.ReadOnly = true;
            this.colAvgSeconds.Visible = true;
            this.colAvgSeconds.VisibleIndex = 4;
            this.colAvgSeconds.Width = 80;
            // 
            // colCurrentStatus
            // 
            this.colCurrentStatus.AppearanceCell.Options.UseTextOptions = true;
            this.colCurrentStatus.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colCurrentStatus.Caption = "状态";
            this.colCurrentStatus.FieldName = "CurrentStatus";
            this.colCurrentStatus.Name = "colCurrentStatus";
            this.colCurrentStatus.OptionsColumn.AllowEdit = false;
            this.colCurrentStatus.OptionsColumn.ReadOnly = true;
            this.colCurrentStatus.Visible = true;
            this.colCurrentStatus.VisibleIndex = 5;
            this.colCurrentStatus.Width = 70;
            // 
            // colBeginTime
            // 
            this.colBeginTime.AppearanceCell.Options.UseTextOptions = true;
            this.colBeginTime.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colBeginTime.Caption = "开始时间";
            this.colBeginTime.FieldName = "BeginTime";
            this.colBeginTime.Name = "colBeginTime";
            this.colBeginTime.OptionsColumn.AllowEdit = false;
            this.colBeginTime.OptionsColumn.ReadOnly = true;
            this.colBeginTime.Visible = true;
            this.colBeginTime.VisibleIndex = 6;
            this.colBeginTime.Width = 130;
            // 
            // colEndTime
            // 
            this.colEndTime.AppearanceCell.Options.UseTextOptions = true;
            this.colEndTime.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colEndTime.Caption = "结束时间";
            this.colEndTime.FieldName = "EndTime";
            this.colEndTime.Name = "colEndTime";
            this.colEndTime.OptionsColumn.AllowEdit = false;
            this.colEndTime.OptionsColumn.ReadOnly = true;
            this.colEndTime.Visible = true;
            this.colEndTime.VisibleIndex = 7;
            this.colEndTime.Width = 130;
            // 
            // colCurTaskKeyid
            // 
            this.colCurTaskKeyid.AppearanceCell.Options.UseTextOptions = true;
            this.colCurTaskKeyid.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colCurTaskKeyid.Caption = "CurTaskKeyid";
            this.colCurTaskKeyid.FieldName = "CurTaskKeyid";
            this.colCurTaskKeyid.Name = "colCurTaskKeyid";
            this.colCurTaskKeyid.OptionsColumn.AllowEdit = false;
            this.colCurTaskKeyid.OptionsColumn.ReadOnly = true;
            this.colCurTaskKeyid.Visible = false;
            this.colCurTaskKeyid.Width = 60;
            // 
            // ProgressBar_Words
            // 
            this.ProgressBar_Words.Name = "ProgressBar_Words";
            // 
            // memoEdit1
            // 
            this.memoEdit1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.memoEdit1.Location = new System.Drawing.Point(640, 0);
            this.memoEdit1.Name = "memoEdit1";
            this.memoEdit1.Properties.ReadOnly = true;
            this.memoEdit1.Properties.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.memoEdit1.Size = new System.Drawing.Size(335, 185);
            this.memoEdit1.TabIndex = 1;
            this.memoEdit1.EditValueChanged += new System.EventHandler(this.memoEdit1_EditValueChanged);
            // 
            // webBrowser
            // 
            this.webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser.Location = new System.Drawing.Point(0, 118);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.Size = new System.Drawing.Size(1200, 620);
            this.webBrowser.TabIndex = 1;
            this.webBrowser.Visible = false;
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip1;
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "TelteTor";
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseDoubleClick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.显示程序ToolStripMenuItem,
            this.关闭设置ToolStripMenuItem,
            this.退出程序ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(125, 70);
            // 
            // 显示程序ToolStripMenuItem
            // 
            this.显示程序ToolStripMenuItem.Name = "显示程序ToolStripMenuItem";
            this.显示程序ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.显示程序ToolStripMenuItem.Text = "显示程序";
            this.显示程序ToolStripMenuItem.Click += new System.EventHandler(this.显示程序ToolStripMenuItem_Click);
            // 
            // 关闭设置ToolStripMenuItem
            // 
            this.关闭设置ToolStripMenuItem.Name = "关闭设置ToolStripMenuItem";
            this.关闭设置ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.关闭设置ToolStripMenuItem.Text = "关闭设置";
            this.关闭设置ToolStripMenuItem.Click += new System.EventHandler(this.关闭设置ToolStripMenuItem_Click);
            // 
            // 退出程序ToolStripMenuItem
            // 
            this.退出程序ToolStripMenuItem.Name = "退出程序ToolStripMenuItem";
            this.退出程序ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.退出程序ToolStripMenuItem.Text = "退出程序";
            this.退出程序ToolStripMenuItem.Click += new System.EventHandler(this.退出程序ToolStripMenuItem_Click);
            // 
            // IxtaLinMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1200, 760);
            this.Controls.Add(this.splitContainerControl);
            this.Controls.Add(this.webBrowser);
            this.Controls.Add(this.ribbonStatusBar);
            this.Controls.Add(this.ribbonControl);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "IxtaLinMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "TelteTor";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.IxtaLinMain_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.IxtaLinMain_FormClosed);
            this.Load += new System.EventHandler(this.IxtaLinMain_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ProgressBar_Words)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_TaskInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlTaskInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.navBarControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuRightclick)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSearchLookUpEdit1View)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSearchLookUpEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMarqueeProgressBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckedComboBoxEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nullMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl;
        private DevExpress.XtraBars.Ribbon.ApplicationMenu nullMenu;
        private DevExpress.XtraBars.Ribbon.RibbonPage homeRibbonPage;
        private DevExpress.XtraBars.Ribbon.RibbonPage webribbonPage;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup fileRibbonPageGroup;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupBaseconfig;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupRankconfig;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupHighconfig;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupSavaconfig;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupweb;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup skinsRibbonPageGroup;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupHelp;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar;
        private DevExpress.XtraBars.BarSubItem btnTaskStart;
        private DevExpress.XtraBars.BarButtonItem btnSynchronizeData;
        private DevExpress.XtraBars.BarButtonItem btnTaskViewRank;
        private DevExpress.XtraBars.BarButtonItem btnTaskAdjustPrice;
        private DevExpress.XtraBars.BarButtonItem btnTaskPause;
        private DevExpress.XtraBars.BarButtonItem btnTaskContinue;
        private DevExpress.XtraBars.BarButtonItem btnTaskStop;
        private DevExpress.XtraBars.BarButtonItem btnSaveconfig;
        private DevExpress.XtraBars.BarButtonItem btnWebscan;
        private DevExpress.XtraBars.BarButtonItem barBtnUpdateWeb;
        private DevExpress.XtraBars.BarButtonItem btnAccountValid;
        private DevExpress.XtraBars.BarButtonItem btn_Version;
        private DevExpress.XtraBars.BarButtonItem btn_CustomerService;
        private DevExpress.XtraBars.BarButtonItem btnRTaskStart;
        private DevExpress.XtraBars.BarButtonItem btnRTaskPause;
        private DevExpress.XtraBars.BarButtonItem btnRTaskContinue;
        private DevExpress.XtraBars.BarButtonItem btnRTaskStop;
        private DevExpress.XtraBars.BarButtonItem btnModyfytask;
        private DevExpress.XtraBars.BarButtonItem btnDeletetask;
        private DevExpress.XtraBars.BarButtonItem iNew;
        private DevExpress.XtraBars.BarButtonItem iOpen;
        private DevExpress.XtraBars.BarButtonItem iSave;
        private DevExpress.XtraBars.BarButtonItem iSaveAs;
        private DevExpress.XtraBars.BarButtonItem iFind;
        private DevExpress.XtraBars.BarButtonItem iHelp;
        private DevExpress.XtraBars.BarButtonItem iAbout;
        private DevExpress.XtraBars.BarButtonItem iBoldFontStyle;
        private DevExpress.XtraBars.BarButtonItem iItalicFontStyle;
        private DevExpress.XtraBars.BarButtonItem iUnderlinedFontStyle;
        private DevExpress.XtraBars.BarButtonItem iLeftTextAlign;
        private DevExpress.XtraBars.BarButtonItem iCenterTextAlign;
        private DevExpress.XtraBars.BarButtonItem iRightTextAlign;
        private DevExpress.XtraBars.BarButtonGroup fontStyleButtonGroup;
        private DevExpress.XtraBars.BarStaticItem labelCite;
        private DevExpress.XtraBars.BarStaticItem labelPeiEr;
        private DevExpress.XtraBars.BarEditItem barMarqueeProgressBar;
        private DevExpress.XtraBars.BarEditItem eitemLocalMode;
        private DevExpress.XtraBars.BarEditItem eitemArea;
        private DevExpress.XtraBars.BarEditItem eitemProEqui;
        private DevExpress.XtraBars.BarEditItem eitemSpeed;
        private DevExpress.XtraBars.BarEditItem eitemReview;
        private DevExpress.XtraBars.BarEditItem eitemLeft;
        private DevExpress.XtraBars.BarEditItem eitemLeftExceed;
        private DevExpress.XtraBars.BarEditItem eitemRight;
        private DevExpress.XtraBars.BarEditItem eitemRightExceed;
        private DevExpress.XtraBars.BarEditItem chLeastLimprice;
        private DevExpress.XtraBars.BarEditItem eitemSkipSort;
        private DevExpress.XtraBars.BarEditItem eitemLeftSort;
        private DevExpress.XtraBars.BarEditItem eitemRightSort;
        private DevExpress.XtraBars.BarEditItem eitemLeftLprice;
        private DevExpress.XtraBars.BarEditItem eitemRightLprice;
        private DevExpress.XtraBars.BarEditItem eitemVitrualValue1;
        private DevExpress.XtraBars.BarEditItem eitemLeastLimprice;
        private DevExpress.XtraBars.BarEditItem eitemHeightPrice;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox2;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox3;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox4;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox5;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox6;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox7;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox8;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox9;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox10;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox11;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox12;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox13;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox14;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox15;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit3;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit4;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit5;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit6;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit3;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit4;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit5;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit6;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit repositoryItemCheckedComboBoxEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageEdit repositoryItemImageEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemMarqueeProgressBar repositoryItemMarqueeProgressBar1;
        private DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup repositoryItemRadioGroup1;
        private DevExpress.XtraEditors.Repository.RepositoryItemSearchLookUpEdit repositoryItemSearchLookUpEdit1;
        private DevExpress.XtraGrid.Views.Grid.GridView repositoryItemSearchLookUpEdit1View;
        private DevExpress.XtraBars.PopupControlContainer popupControlContainer2;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraBars.PopupMenu popupMenuRightclick;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl;
        private DevExpress.XtraNavBar.NavBarControl navBarControl1;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroup1;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer1;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroup2;
        private DevExpress.XtraNavBar.NavBarItem navBarItem1;
        private DevExpress.XtraNavBar.NavBarGroup mailGroup;
        private DevExpress.XtraTreeList.TreeList treeList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private TelteTor.UserControl.UCGridSougou ucGridSougou;
        private TelteTor.UserControl.UCGrid ucGrid1;
        private DevExpress.XtraEditors.MemoEdit memoEdit1;
        private DevExpress.XtraGrid.GridControl gridControlTaskInfo;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView_TaskInfo;
        private DevExpress.XtraGrid.Columns.GridColumn colTaskName;
        private DevExpress.XtraGrid.Columns.GridColumn colWordCount;
        private DevExpress.XtraGrid.Columns.GridColumn colCompleteCount;
        private DevExpress.XtraGrid.Columns.GridColumn colProgress;
        private DevExpress.XtraGrid.Columns.GridColumn colAvgSeconds;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrentStatus;
        private DevExpress.XtraGrid.Columns.GridColumn colBeginTime;
        private DevExpress.XtraGrid.Columns.GridColumn colEndTime;
        private DevExpress.XtraGrid.Columns.GridColumn colCurTaskKeyid;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar ProgressBar_Words;
        private System.Windows.Forms.WebBrowser webBrowser;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 显示程序ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 关闭设置ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 退出程序ToolStripMenuItem;
    }
}
