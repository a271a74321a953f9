/*
 * Holds the state of a DevExpress XtraUserControl built around a keyword grid. That state covers
 * the grid control and view, their columns and repository editors, the bar items of its context
 * menus, delegate fields for callbacks, per-instance service and ranking objects, a thread pool,
 * two data tables, and the disposal override. Most fields start null and get their values
 * elsewhere in the partial class. The few with initializers, such as KeywordBLL, pool and the
 * tables, are created when the control is constructed, before any constructor body runs. Dispose
 * releases the component container first and then lets the base control clean up.
 */
using System.Data;

namespace TelteTor.UserControl
{
    /// <summary>
    /// 网格UserControl
    /// </summary>
    public partial class UCGrid : DevExpress.XtraEditors.XtraUserControl
    {
        #region 组件设计器生成的代码

        /// <summary>
        /// The fields in this region let code anywhere in the partial class reach the grid, its
        /// views and columns, the check, picture, radio, combo and text repository editors and the
        /// menu bar items by name; each holds null until it is assigned.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewUC;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit7;
        private DevExpress.XtraGrid.GridControl tempgridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView tempgridView;
        private DevExpress.XtraGrid.Columns.GridColumn ColumnWords;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private System.Windows.Forms.Panel tempPanel;
        private DevExpress.XtraBars.BarSubItem barKWsManage;
        private DevExpress.XtraBars.BarButtonItem barUpdateChkKWsPrice;
        /// <summary>
        /// Only these two menu buttons and gridControlUC are public in this region, so outside code
        /// can change their state or caption directly; every other item here stays private to the
        /// class.
        /// </summary>
        public DevExpress.XtraBars.BarButtonItem barUpdateChkKWsMode;
        public DevExpress.XtraBars.BarButtonItem barStartKWs;
        private DevExpress.XtraBars.Ribbon.ApplicationMenu nullMenu;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup repositoryItemRadioGroup1;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraBars.BarButtonItem barButtonViewRank;
        private DevExpress.XtraBars.BarButtonItem barButtonRefresh;
        private DevExpress.XtraBars.BarButtonItem barButtonClear;
        private DevExpress.XtraBars.BarButtonItem barButtonChangePrice;
        private DevExpress.XtraGrid.Columns.GridColumn ColumnPrice;
        private DevExpress.XtraGrid.Columns.GridColumn ColumnRank;
        private DevExpress.XtraGrid.Columns.GridColumn ColumnCurrentRank;
        private DevExpress.XtraGrid.Columns.GridColumn ColumnQualityBitmap;
        private DevExpress.XtraGrid.Columns.GridColumn ColumnLast;
        private DevExpress.XtraGrid.Columns.GridColumn ColumnNext;
        private DevExpress.XtraGrid.Columns.GridColumn ColumnPromotUnit;
        private DevExpress.XtraGrid.Columns.GridColumn ColumnPromotPlan;
        private DevExpress.XtraGrid.Columns.GridColumn ColumnMatchMode;
        private DevExpress.XtraGrid.Columns.GridColumn ColumnStatusName;
        private DevExpress.XtraGrid.Columns.GridColumn ColumnPromotEquipment;
        private DevExpress.XtraGrid.Columns.GridColumn ColumnPromotArea;
        private DevExpress.XtraGrid.Columns.GridColumn ColumnCurrentPrice;
        private DevExpress.XtraBars.BarButtonItem barButtonCopy;
        private DevExpress.XtraBars.BarButtonItem btnCopy;
        private DevExpress.XtraBars.BarButtonItem btnPast;
        /// <summary>
        /// Public so the owning form can reach the grid control directly, as it does the tab
        /// control (UCGrid.Designer.cs).
        /// </summary>
        public DevExpress.XtraGrid.GridControl gridControlUC;
        private DevExpress.XtraBars.BarSubItem barSubItem9;
        private DevExpress.XtraBars.BarButtonItem btnRemoveall;
        private DevExpress.XtraBars.BarButtonItem btnRemoveselect;
        private DevExpress.XtraBars.BarSubItem barSubItem10;
        private DevExpress.XtraBars.BarButtonItem barAutoPriceTimer;
        private System.Windows.Forms.Timer timer1;
        private DevExpress.XtraBars.BarButtonItem btnCopyKeyword;
        private DevExpress.XtraGrid.Columns.GridColumn MobilePriceRate;
        private DevExpress.XtraGrid.Columns.GridColumn MobilePrice;
        private DevExpress.XtraGrid.Columns.GridColumn ColumnMobilePriceRate;
        private DevExpress.XtraGrid.Columns.GridColumn ColumnMobilePrice;
        private DevExpress.XtraBars.BarButtonItem btnRemoveSame;
        private DevExpress.XtraBars.BarSubItem barSubItem_RemoveSame;
        private DevExpress.XtraBars.BarButtonItem btnBar_RemoveByQuality;
        private DevExpress.XtraBars.BarButtonItem btnBar_RemoveByHigh;
        private DevExpress.XtraBars.BarButtonItem btnBar_RemoveByLow;
        private DevExpress.XtraBars.BarSubItem barSubItem11;
        private DevExpress.XtraBars.BarButtonItem btnBar_RemoveByQuality1;
        private DevExpress.XtraBars.BarButtonItem btnBar_RemoveByHigh1;
        private DevExpress.XtraBars.BarButtonItem btnBar_RemoveByLow1;
        private DevExpress.XtraBars.BarSubItem barSelKWResetPrice;
        private DevExpress.XtraBars.BarSubItem barInParportion;
        private DevExpress.XtraBars.BarButtonItem barInitialPrice;
        private DevExpress.XtraBars.BarSubItem barSelKWResetPrice1;
        private DevExpress.XtraBars.BarSubItem barInParportion1;
        private DevExpress.XtraBars.BarButtonItem barInitialPrice1;
        private DevExpress.XtraBars.BarEditItem comboSearchType;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox comboSearchType1;
        private DevExpress.XtraBars.BarEditItem txtSearchValue;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn ColumnHits;

        #endregion

        /// <summary>
        /// Delegate fields such as these are null until assigned; invoking one while it is still
        /// null throws a NullReferenceException, so a caller must assign it or check it first.
        /// </summary>
        private UCGrid.GetAdliveInfoCallback getAdliveInfoCallback;
        private UCGrid.SockTaskStopByName sockTaskStopByName;

        /// <summary>
        /// 查询词信息
        /// </summary>
        public DevExpress.XtraGrid.GridControl MainGrid;

        /// <summary>
        /// 查询词选项卡
        /// </summary>
        public DevExpress.XtraGrid.Views.Grid.GridView MainView;

        /// <summary>
        /// Each UCGrid makes its own ranking business object, so several grids open at once do not
        /// share this state. ViewRankingRowClickXml creates it on each run.
        /// </summary>
        private TelteTor.Business.SogouSearchRankingBusiness searchRank = null;

        //竞价操作
        public TelteTor.ServiceOperator.SogouKeywordOperator KeywordBLL = new ServiceOperator.SogouKeywordOperator();

        #region 关键词信息属性

        /// <summary>
        /// Empty until UpdateMyfile or ClearMyfile sets it from the current login.
        /// </summary>
        string sConnString = string.Empty;
        /// <summary>
        /// Both lcpcId and dPrice start at zero, dPrice through the default value of double, so any
        /// code that reads them before they are set sees 0.
        /// </summary>
        long lcpcId = 0;

        double dPrice;

        #endregion

        /// <summary>
        /// Like the fields above, these callback fields carry no initializer and stay null until
        /// some method assigns a handler.
        /// </summary>
        private UCGrid.EndSearch endSearch;
        private UCGrid.GenerateFile generateFile;
        private UCGrid.ReloginSocketVisory reloginSocketVisory;
        private UCGrid.SockReturnTaskSpeed sockReturnTaskSpeed;
        private UCGrid.SockReturnTaskISView sockReturnTaskISView;
        private UCGrid.SockTaskIsDoing sockTaskIsDoing;

        /// <summary>
        /// Has no initializer, so m_rankSingle is null until some method creates it; code that uses
        /// it must run after that point.
        /// </summary>
        TelteTor.RankAndPrice.RankSingleBusiness m_rankSingle;
        public DevExpress.XtraEditors.MemoEdit MemoPrint;
        private TelteTor.Login.LoginItem _LoginItem;

        /// <summary>
        /// 定时发送信息线程池
        /// </summary>
        public SmartThreadPool.SmartThreadPool pool = new SmartThreadPool.SmartThreadPool(5 * 1000, 30, 0);
        /// <summary>
        /// Both tables are created empty with no columns, and only the second gets a TableName.
        /// That name matters if the table is added to a DataSet or written out, because
        /// DataTable.WriteXml throws when the table has no name.
        /// </summary>
        public System.Data.DataTable dUCGridMyfile = new System.Data.DataTable();
        public DataTable myfilemesCatalogue = new DataTable("myfilemesCatalogue");

        private UCGrid.Copydata copydataHandler;
        private UCGrid.Pastdata pastdataHandler;
        private UCGrid.RefreshDgvContent refreshDgvContentHandler;
        private UCGrid.RefreshDgvViewData refreshDgvViewDataHandler;
        /// <summary>
        /// The refresh and sort handlers share one delegate type but live in separate fields, so
        /// each can be assigned and replaced without touching the other.
        /// </summary>
        private UCGrid.EndSocketTabReplace endSocketTabReplaceRefresh;
        private UCGrid.EndSocketTabReplace endSocketTabReplaceSort;

        /// <summary>
        /// Public, so the owning form can assign it. As a plain field rather than an event, any
        /// outside code can also overwrite or invoke it, and invoking it while it is null throws.
        /// </summary>
        public UCGrid.SockTaskTimer OnSockTaskTimer;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // disposing is true only on an explicit Dispose call. On the finalizer path it is
            // false, and managed objects must not be touched then. The null check covers the case
            // where no component container was ever created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs on both paths and comes last, so the base XtraUserControl releases its own
            // resources and child controls only after the container has been disposed.
            base.Dispose(disposing);
        }
    }
}
