/*
 * The main ribbon window. It logs in a user, downloads that account's data and then shows a
 * keyword tree, a keyword grid and a task list whose tasks can be started, paused and stopped.
 * After the form loads it posts the login dialog. On success it builds thread pools, with their
 * layout chosen by `loginItem.IsXML`, starts the account download and restores per-user settings
 * from SysConfig.ini. Download progress arrives from pool threads and is marshalled to the UI
 * thread; once the Plan, Group and Words parts have all ended, `InitView` builds `oUIInit` and the
 * catalogue and quota load. `loginItem`, `mainPool` and `oUIInit` are shared by nearly every
 * handler, so pools must exist before the download starts and `oUIInit` before any grid or tree
 * event uses it.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraWaitForm;
using TelteTor.DataAccess;
using TelteTor.Business;
using TelteTor.Helper;
using TelteTor.Model;
using Common;
using SmartThreadPool;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors.Repository;
using System.Timers;
using HtmlAgilityPack;
using DevExpress.XtraNavBar;
using TelteTor.UserControl;
using DevExpress.XtraTreeList;
using System.Text.RegularExpressions;
using DevExpress.XtraEditors.Controls;
using System.Diagnostics.Eventing.Reader;
using TelteTor.UIView;
using TelteTor.View;
using TelteTor.Login;
using TelteTor.Common;
using TelteTor.SystemSetting;
namespace TelteTor
{
    public partial class IxtaLinMain : RibbonForm
    {

        /// <summary>
        /// Add and remove change the private delegate `_reloginSocketVisory` directly, so every
        /// subscriber sits in that one multicast delegate.
        /// </summary>
        public event ReloginSocketVisory OnReloginSocketVisory
        {
            add { _reloginSocketVisory += value; }
            remove { _reloginSocketVisory -= value; }
        }

        /// <summary>
        /// Backed by `_finishLoadtab`; the constructor subscribes this form's own
        /// `IxtaLinMain_OnFinishLoadtab` to it.
        /// </summary>
        public event FinishLoadtab OnFinishLoadtab
        {
            add { _finishLoadtab += value; }
            remove { _finishLoadtab -= value; }
        }

        /// <summary>
        /// Starts as an empty `LoginItem`. It is replaced by the login dialog's result and again by
        /// each successful relogin, and `ucGrid1.LoginItem` is reassigned alongside it each time.
        /// </summary>
        private TelteTor.Login.LoginItem loginItem = new Login.LoginItem();
        /// <summary>
        /// Filled from the txtExitType and txtIsPrompt columns of this user's row in SysConfig.ini
        /// at login. It keeps its defaults when those columns are absent or their values do not
        /// parse.
        /// </summary>
        private TelteTor.Model.SysCloseSetInfo m_SysCloseSetInfo = new TelteTor.Model.SysCloseSetInfo();

        
        /// <summary>
        /// The ini file lives beside the executable. `Seaction` is the section name passed to
        /// `AddSeaction_user` when the user has no row yet.
        /// </summary>
        string configPath = Application.StartupPath + "\\SysConfig.ini";
        string Seaction = "SysConfig";
        /// <summary>
        /// Collects the part names reported by `ReturnVisoryMessageIsEnd` until Plan, Group and
        /// Words have all been seen; it is then cleared.
        /// </summary>
        private string visoryProMessage = "";

        PriceAdjustGetting gettingpriceadjust = new PriceAdjustGetting();

        private UIInit oUIInit;
        private OptRanking RankInstance;
        private Adlive AdlineInstance;
        /// <summary>
        /// `mainPool` is created in both modes. `rankPool` and `pricePool` are created only in
        /// non-XML mode and stay null otherwise; `OptRanking` receives them only in that mode.
        /// </summary>
        private SmartThreadPool.SmartThreadPool mainPool;
        private SmartThreadPool.SmartThreadPool rankPool;
        private SmartThreadPool.SmartThreadPool pricePool;
        private global::Common.IniFiles inif;
        /// <summary>
        /// The task link last right-clicked; the task menu acts on it.
        /// </summary>
        private DevExpress.XtraNavBar.ViewInfo.NavBarHitInfo taskLinkHit;
        /// <summary>
        /// Index of the selected task, taken from the nav item's `Tag`, or 1 for an item without a
        /// `Tag`. It is copied to `ucGrid1.myfilemana.Index` after each click.
        /// </summary>
        private int iSelectIndex = 1;
        private int iLoadtabCount = 0;
        private ReloginSocketVisory _reloginSocketVisory;
        private FinishLoadtab _finishLoadtab;
        private System.Threading.Timer CacheTimer;
        /// <summary>
        /// Set to true just before `Close` when the login dialog is not confirmed with Yes.
        /// </summary>
        private bool IsCompulsoryExit = false;
        /// <summary>
        /// While true, the login dialog opens with `chkIsAPI` unchecked and no wait form is shown
        /// during the download.
        /// </summary>
        private bool bAjaxWebReset = false;
        private DataTable myfilemesCatalogue;
        /// <summary>
        /// Tasks whose ranks are being read (查排名) and not yet complete.
        /// </summary>
        private System.Collections.Generic.List<string> viewRankTasks = new System.Collections.Generic.List<string>();

        /// <summary>
        /// Only wires `ucGrid1`'s events and the static relogin event. Login, pools and `oUIInit`
        /// are created later from the Load handler, so these handlers see null fields until then.
        /// Exceptions are only logged, so the form still opens, possibly with part of the wiring
        /// missing.
        /// </summary>
        public IxtaLinMain()
        {

            try
            {
                InitializeComponent();
                SetSomeControlsFont();
                this.OnFinishLoadtab += new FinishLoadtab(IxtaLinMain_OnFinishLoadtab);
                ucGrid1.OnRefreshDgvContent += new UserControl.UCGrid.RefreshDgvContent(RefreshUCGrid);
                ucGrid1.OnReloginSocketVisory += new UserControl.UCGrid.ReloginSocketVisory(ReShowLoginDialog);
                ucGrid1.OnEndSocketTabReplace += new UserControl.UCGrid.EndSocketTabReplace(ucGrid_OnEndSocketTabReplace);
                ucGrid1.OnInSocketTabReplace += new UserControl.UCGrid.EndSocketTabReplace(ucGrid_OnInSocketTabReplace);
                ucGrid1.OnRefreshDgvViewData += new UserControl.UCGrid.RefreshDgvViewData(ucGrid_OnRefreshDgvViewData);
                ucGrid1.OnSockReturnTaskSpeed += new UserControl.UCGrid.SockReturnTaskSpeed(Task_OnSockReturnTaskSpeed);
                ucGrid1.OnSockReturnTaskISView += new UserControl.UCGrid.SockReturnTaskISView(Task_OnSockReturnTaskISView);
                ucGrid1.OnSockTaskIsCanDoing += new UserControl.UCGrid.SockTaskIsDoing(Task_OnSockTaskIsCanDoing);
                ucGrid1.OnSockTaskTimer += new UserControl.UCGrid.SockTaskTimer(SetOnSockTaskTimer);
                ucGrid1.OnSockTaskStopByName += new UserControl.UCGrid.SockTaskStopByName(ucGrid_OnSockTaskStopByName);
                CommonHelper.ShowReloginEvent += new Helper.CommonHelper.ShowReloginDialog(IxtaLinMain_ShowReloginEvent);
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }
        /// <summary>
        /// Handler for `ucGrid1`'s refresh request. It re-initialises `oUIInit` for the login name,
        /// reads the area and province/city editors and refreshes the given grid for the task id.
        /// It then switches the nav bar to the task group and refreshes the quota. `oUIInit` must
        /// already exist; a non-numeric `_taskid` or a null editor value throws and is only logged.
        /// </summary>
        private void RefreshUCGrid(DevExpress.XtraGrid.GridControl _maingrid, string _taskname, string _taskid)
        {
            try
            {
                oUIInit.Init(loginItem.LoginName);
                string s = eitemArea.EditValue.ToString().Trim();
                string cityinfo = eitemProEqui.EditValue.ToString().Trim();
                oUIInit.RefreshDgvValue(_maingrid, s, cityinfo, Convert.ToInt32(_taskid));
                this.navBarControl1.ActiveGroup = this.navBarGroup2;
                GetAccountQuota();
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }

        /// <summary>
        /// `base.OnLoad` raises the Load event, so Load handlers run before any open splash form is
        /// closed.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            try
            {
                base.OnLoad(e);
                SplashScreenManager.CloseForm();
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }
        /// <summary>
        /// Called from `InitView` after `oUIInit.Init`. It loads the file data and then hands
        /// `ucGrid1` the log memo and the current mode and area editor values.
        /// </summary>
        private void InitUCGrid()
        {
            try
            {
                oUIInit.InitMyfile();
                ucGrid1.Init();
                ucGrid1.MemoPrint = this.memoEdit1;
                ucGrid1.GetAdliveInfoEvent += new UserControl.UCGrid.GetAdliveInfoCallback(GetAdliveInfo);
                ucGrid1.sEitemLocalMode = eitemLocalMode.EditValue.ToString();
                ucGrid1.sEitemArea = eitemArea.EditValue.ToString();
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }
        /// <summary>
        /// Creates `oUIInit` once and wires its events. Later calls reuse it and only refresh the
        /// search data path, re-run `Init`, reinitialise the grid and show the keyword panel. It
        /// needs `loginItem` and `mainPool` to be set, which is why it runs only after the download
        /// has ended.
        /// </summary>
        private void InitView()
        {
            try
            {

                if (oUIInit == null)
                {
                    // `oUIInit` gets the `mainPool` that exists at this moment; the same pool is
                    // also assigned to `oUIInit.pool` below.
                    oUIInit = new UIInit(treeList, ucGridSougou, ucGrid1, loginItem, mainPool);
                    oUIInit.OnClearSelectionDelete += new UIInit.ClearSelectionDelete(OnClearSelection);
                    oUIInit.OnBeginInsertMyfile += new UIInit.BeginInsertMyfile(OnBeginInsert);
                    oUIInit.OnEndInsertMyfile += new UIInit.EndInsertMyfile(OnEndInsert);
                    oUIInit.OnBeginBindList += new UIInit.BeginBindList(BeginBindSouGouList);
                    oUIInit.OnEndBindList += new UIInit.BeginBindList(EndBindSouGouList);
                    // DataPath is set only when oUIInit is created. IxtaLinSearch.m_strDataPath below
                    // is recomputed from the current loginItem on every call.
                    oUIInit.DataPath = CommonHelper.GetDataBaseConnString(loginItem, "TelteTor.sqlite", "");
                    oUIInit.pool = mainPool;
                    oUIInit.sEitemLocalMode = eitemLocalMode.EditValue.ToString();
                    oUIInit.sEitemArea = eitemArea.EditValue.ToString();

                    oUIInit.OnShowAddItem += new UIInit.ShowAddItem(oUIInit_OnShowAddItem);
                    oUIInit.OnFefreshCatalog += new UIInit.FefreshCatalog(oUIInit_OnFefreshCatalog);
                    oUIInit.OnSockReturnTaskSpeed += new UIInit.SockReturnTaskSpeed(Task_OnSockReturnTaskSpeed);
                    oUIInit.OnEditTaskName += new UIInit.EditTaskName(oUIInit_OnEditTaskName);
                }

                // A static field, recomputed from the current `loginItem` on every call.
                IxtaLinSearch.m_strDataPath = CommonHelper.GetDataBaseConnString(loginItem, "TelteTor.sqlite", "");

                oUIInit.Init(loginItem.LoginName);
                InitUCGrid(); ;
                // Calls the nav bar handler directly with `navBarGroup1`, so the keyword panel is
                // shown and focused without changing `ActiveGroup`.
                navBarControl1_ActiveGroupChanged(navBarControl1, new NavBarGroupEventArgs(this.navBarGroup1));
                ucGridSougou.gridControlUSG.Focus();
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }
        /// <summary>
        /// Starts the account download on `mainPool`. Progress comes back through
        /// `ReturnVisoryMessage` and part ends through `ReturnVisoryMessageIsEnd`, which drives the
        /// rest of the setup. A lost session routes to `ReShowLoginDialog`.
        /// </summary>
        private void InitDatabase()
        {
            try
            {
                InitializeDatabase dbInit = new InitializeDatabase();
                dbInit.OnReadVisory += new InitializeDatabase.ReadSocketVisory(ReturnVisoryMessage);
                dbInit.OnReadVisoryIsEnd += new InitializeDatabase.ReadSocketVisory(ReturnVisoryMessageIsEnd);
                dbInit.OnReloginSocketVisory += new InitializeDatabase.ReloginSocketVisory(ReShowLoginDialog);

                dbInit.InitDatabase(loginItem, mainPool);
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
                // The pool is shut down when the download cannot start. `InitThreadPool` runs only
                // from `ShowLoginDialog`, so nothing recreates the pool here.
                mainPool.Shutdown();
            }
        }

        /// <summary>
        /// Reads the file catalogue on `mainPool`; rows come back through `dbInit_OnCatalogue`. A
        /// failure shuts the pool down, as in `InitDatabase`.
        /// </summary>
        private void InitMyfileCatalogue()
        {
            try
            {
                InitializeMyfileCatalogue _InitializeMyfileCatalogue = new InitializeMyfileCatalogue();
                _InitializeMyfileCatalogue.OnCatalogue += new InitializeMyfileCatalogue.ReadCatalogue(dbInit_OnCatalogue);
                _InitializeMyfileCatalogue.InitCatalogue(loginItem, mainPool);
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
                mainPool.Shutdown();
            }

        }

        private void TreeSlectChange_Event(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Propagates the new check state down to the children and up to the parents inside
        /// Begin/EndUnboundLoad, so the tree updates once instead of once per node. It then queues
        /// `ChangeKeywords` with `EndChangeKeywords` to run after it.
        /// </summary>
        private void treeList_AfterCheckNode(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
        {
            try
            {

                this.treeList.BeginUnboundLoad();
                oUIInit.SetCheckedChildNodes(e.Node, e.Node.CheckState);
                oUIInit.SetCheckedParentNodes(e.Node, e.Node.CheckState);
                // The work item receives null as its state, so the node is stored on `oUIInit`
                // before queueing.
                oUIInit.currentnode = e.Node;
                // XML mode queues on `oUIInit`'s work items group; the other mode queues straight
                // on the pool.
                if (loginItem.IsXML)
                {
                    oUIInit.iWorkItemGroup.QueueWorkItem(new WorkItemCallback(oUIInit.ChangeKeywords), null, new PostExecuteWorkItemCallback(oUIInit.EndChangeKeywords));
                }
                else
                {
                    oUIInit.pool.QueueWorkItem(new WorkItemCallback(oUIInit.ChangeKeywords), null, new PostExecuteWorkItemCallback(oUIInit.EndChangeKeywords));
                }
                this.treeList.EndUnboundLoad();
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }


        /// <summary>
        /// Raised by `oUIInit`, possibly on a pool thread; `Invoke` re-runs it synchronously on the
        /// UI thread. It shows the marquee and disables the sync button while the list binds.
        /// </summary>
        private void BeginBindSouGouList(DataTable dtList)
        {
            if (this.InvokeRequired == true)
            {
                DelegateBindList Method = BeginBindSouGouList;
                this.Invoke(Method, new object[] { dtList });
                return;
            }

            this.barMarqueeProgressBar.Visibility = BarItemVisibility.Always;
            this.btnSynchronizeData.Enabled = false;
        }

        /// <summary>
        /// Runs on the UI thread like the begin handler. The grid is bound to a copy stored in
        /// `oUIInit.dKeywordsSelect`, not to the caller's table; the marquee is then hidden and
        /// syncing re-enabled.
        /// </summary>
        private void EndBindSouGouList(DataTable dtList)
        {
            if (this.InvokeRequired == true)
            {
                DelegateBindList Method = EndBindSouGouList;
                this.Invoke(Method, new object[] { dtList });
                return;
            }
            oUIInit.dKeywordsSelect = dtList.Copy();
            ucGridSougou.gridControlUSG.DataSource = oUIInit.dKeywordsSelect;
            this.barMarqueeProgressBar.Visibility = BarItemVisibility.Never;
            this.btnSynchronizeData.Enabled = true;
        }

        #region 初始化线程池
        /// <summary>
        /// Picks the pool layout by login mode. An exception is only logged and leaves `mainPool`
        /// null, which `ShowLoginDialog` then passes on to `ucGrid1.pool`.
        /// </summary>
        private void InitThreadPool()
        {
            try
            {
                if (loginItem.IsXML)
                {
                    InitXmlThreadPool();
                }
                else
                {
                    InitAjaxThreadPool();
                }
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }

        /// <summary>
        /// A single pool sized by `ThreadAlloc`'s minimum and maximum.
        /// </summary>
        private void InitXmlThreadPool()
        {
            SmartThreadPool.STPStartInfo stpi = new SmartThreadPool.STPStartInfo();
            stpi.MinWorkerThreads = ThreadAlloc.GetInstance().GetThreadPoolMinSize();
            stpi.MaxWorkerThreads = ThreadAlloc.GetInstance().GetThreadPoolMaxSize();
            this.mainPool = new SmartThreadPool.SmartThreadPool(stpi);
        }

        /// <summary>
        /// `LoadConfig` must run before the three Create calls, which build the main, rank and
        /// price pools from the loaded configuration.
        /// </summary>
        private void InitAjaxThreadPool()
        {
            XmlConfigHelper.GetInstance().LoadConfig();
            this.mainPool = XmlConfigHelper.GetInstance().CreateMainPool();
            this.rankPool = XmlConfigHelper.GetInstance().CreateRankPool();
            this.pricePool = XmlConfigHelper.GetInstance().CreatePricePool();
        }
        #endregion

        #region 切换守面板
        /// <summary>
        /// Shows the panel whose `Tag` matches the newly active group's caption.
        /// </summary>
        private void navBarControl1_ActiveGroupChanged(object sender, NavBarGroupEventArgs e)
        {
            try
            {
                ShowPanel(e.Group.Caption);
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }

        /// <summary>
        /// Every child of `Panel1` that has a `Tag` is docked to fill and made visible only when
        /// its `Tag` text equals the caption; untagged controls are left alone. The caption "任务列表"
        /// focuses the task grid, and any other caption focuses the keyword grid.
        /// </summary>
        private void ShowPanel(string caption)
        {
            try
            {
                foreach (Control ctrl in splitContainerControl1.Panel1.Controls)
                {
                    if (ctrl.Tag != null)
                    {
                        ctrl.Dock = DockStyle.Fill;
                        ctrl.Visible = (ctrl.Tag.ToString() == caption);
                    }
                }
                if (caption == "任务列表")
                {
                    ucGrid1.MainGrid.Focus();
                }
                else
                {
                    ucGridSougou.gridControlUSG.Focus();
                }
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }

        }

        /// <summary>
        /// In non-XML mode the quota label is hidden and nothing is queried. In XML mode the
        /// remaining quota for the login name is read through `DBHelper` and written to the label.
        /// </summary>
        private void GetAccountQuota()
        {
            try
            {
                if (!loginItem.IsXML)
                {
                    this.labelPeiEr.Visibility = BarItemVisibility.Never;
                    return;
                }
                int pickTotal = DBHelper.GetAccountQuota(loginItem.LoginName);
                this.labelPeiEr.Caption = string.Format("剩余配额：{0}", pickTotal);
            }
            catch (Exception e)
            {
                LogHelper.Write(this.GetType().ToString(), e.ToString());
            }

        }

        #endregion

        #region 任务列表点击事件
        /// <summary>
        /// The body runs through `navBarControl1.Invoke`, so it executes on the UI thread whoever
        /// calls it. `e` is never read, which lets `MouseDown` and `ShowLoginDialog` pass null.
        /// `Invoke` rethrows exceptions from the body here, where they are logged.
        /// </summary>
        private void navBarItem_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                CrossThreadOperationControl selectTask = () =>
                {
                    NavBarItem navitem = sender as NavBarItem;
                    string currentTaskName = "默认任务";
                    if (navitem.Tag != null)
                    {
                        // `Tag` must hold a boxed int; anything else throws
                        // `InvalidCastException`.
                        iSelectIndex = (int)navitem.Tag;
                        GridControl _maingrid = ucGrid1.SelectTab(navitem.Caption, iSelectIndex);
                        string s = eitemArea.EditValue.ToString().Trim();
                        string cityinfo = eitemProEqui.EditValue.ToString().Trim();
                        OnBeginloadtab();
                        if (loginItem.IsXML)
                        {
                            // In XML mode each click creates a new work items group, with its
                            // concurrency taken from `GetUIThreadNumber`. `LoadTab` receives the
                            // selected grid as its state and `EndLoadtab` runs after it.
                            IWorkItemsGroup iWorkItemGroup = mainPool.CreateWorkItemsGroup(ThreadAlloc.GetInstance().GetUIThreadNumber());
                            iWorkItemGroup.QueueWorkItem(new WorkItemCallback(oUIInit.LoadTab), _maingrid, new PostExecuteWorkItemCallback(this.EndLoadtab));
                        }
                        else
                        {
                            mainPool.QueueWorkItem(new WorkItemCallback(oUIInit.LoadTab), _maingrid, new PostExecuteWorkItemCallback(this.EndLoadtab));
                        }
                        navitem.Appearance.BackColor = Color.Red;
                        currentTaskName = navitem.Caption;
                    }
                    else
                    {
                        // An item without a `Tag` only selects tab index 1 and loads nothing;
                        // `currentTaskName` keeps "默认任务", so that link is the one selected below.
                        iSelectIndex = 1;
                        ucGrid1.SelectTab(navitem.Caption, iSelectIndex);
                    }

                    // Selects the first link whose caption matches and sets the buttons for it;
                    // with duplicate captions the first one wins.
                    foreach (NavBarItemLink item in this.navBarGroup2.ItemLinks)
                    {
                        if (item.Caption == currentTaskName)
                        {
                            this.navBarGroup2.SelectedLink = item;
                            SetButtonStatusByActive(currentTaskName);
                            break;
                        }
                    }
                };
                this.navBarControl1.Invoke(selectTask);
                // Runs after `Invoke` returns, so `iSelectIndex` already holds the value set
                // inside the body. The file name is cleared here and set to "默认任务" later by
                // `ShowLoginDialog`.
                ucGrid1.myfilemana.Index = iSelectIndex;
                ucGrid1.myfilemana.Myfiename = "";
            }
            catch (Exception ex)
            {
                LogHelper.Write("Exception", ex.ToString());
            }
        }
        #endregion



        #region 鼠标右键点击事件
        /// <summary>
        /// Any button other than left runs a hit test; a hit on a link selects it as a click would
        /// and stores the hit for the menu commands. Then it sets the menu buttons from the task's
        /// status and pops up the menu. The default task never gets delete or modify.
        /// </summary>
        private void navBarControl1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                taskLinkHit = this.navBarControl1.CalcHitInfo(new Point(e.X, e.Y));
                if (taskLinkHit.InLink)
                {
                    this.navBarItem_LinkClicked(taskLinkHit.Link.Item, null);
                    if (taskLinkHit.Link.Caption != "默认任务")
                    {
                        btnDeletetask.Visibility = BarItemVisibility.Always;
                        btnModyfytask.Visibility = BarItemVisibility.Always;
                    }
                    else
                    {
                        btnDeletetask.Visibility = BarItemVisibility.Never;
                        btnModyfytask.Visibility = BarItemVisibility.Never;
                    }
                    int _taskstatus = ReturnTaskStatusByName(taskLinkHit.Link.Caption);
                    // Statuses 0, 3 and 4 show only Start. Status 1 shows Pause and Stop and
                    // status 2 shows Continue and Stop; both also hide delete and modify. Any
                    // other value leaves the buttons as the previous popup set them.
                    switch (_taskstatus)
                    {
                        case 3:
                            btnRTaskStart.Visibility = BarItemVisibility.Always;
                            btnRTaskPause.Visibility = BarItemVisibility.Never;
                            btnRTaskContinue.Visibility = BarItemVisibility.Never;
                            btnRTaskStop.Visibility = BarItemVisibility.Never;
                            break;
                        case 1:
                            btnDeletetask.Visibility = BarItemVisibility.Never;  
                            btnModyfytask.Visibility = BarItemVisibility.Never;
                            btnRTaskStart.Visibility = BarItemVisibility.Never;
                            btnRTaskPause.Visibility = BarItemVisibility.Always;
                            btnRTaskContinue.Visibility = BarItemVisibility.Never;
                            btnRTaskStop.Visibility = BarItemVisibility.Always;
                            break;
                        case 2:
                            btnDeletetask.Visibility = BarItemVisibility.Never;
                            btnModyfytask.Visibility = BarItemVisibility.Never;
                            btnRTaskStart.Visibility = BarItemVisibility.Never;
                            btnRTaskPause.Visibility = BarItemVisibility.Never;
                            btnRTaskContinue.Visibility = BarItemVisibility.Always;
                            btnRTaskStop.Visibility = BarItemVisibility.Always;
                            break;
                        case 4:
                            btnRTaskStart.Visibility = BarItemVisibility.Always;
                            btnRTaskPause.Visibility = BarItemVisibility.Never;
                            btnRTaskContinue.Visibility = BarItemVisibility.Never;
                            btnRTaskStop.Visibility = BarItemVisibility.Never;
                            break;
                        case 0:
                            btnRTaskStart.Visibility = BarItemVisibility.Always;
                            btnRTaskPause.Visibility = BarItemVisibility.Never;
                            btnRTaskContinue.Visibility = BarItemVisibility.Never;
                            btnRTaskStop.Visibility = BarItemVisibility.Never;
                            break;
                    }

                    // The menu opens at the cursor's screen position, not at the client
                    // coordinates in `e`; `screenP` equals `p`.
                    Point p = Cursor.Position;
                    Point screenP = new Point(p.X, Cursor.Position.Y);
                    popupMenuRightclick.ShowPopup(screenP);
                }

            }
        }





        #endregion
        /// <summary>
        /// `BeginInvoke` posts `ShowLoginDialog` to the message loop, so the dialog opens after the
        /// Load handlers have returned. An empty `ContextMenu` replaces the memo's default menu.
        /// </summary>
        private void IxtaLinMain_Load(object sender, EventArgs e)
        {
            try
            {
                memoEdit1.ContextMenu = new ContextMenu();
                ShowLoginDelegate oShowLoginDelegate = new ShowLoginDelegate(ShowLoginDialog);
                this.BeginInvoke(oShowLoginDelegate);
            }
            catch (Exception ex) {

                LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }

        #region 登陆
        /// <summary>
        /// Shows the modal login. Only `DialogResult.Yes` continues; any other result sets
        /// `IsCompulsoryExit` and closes the form. On success the order is: pools, then disabling
        /// the form and starting the download, then selecting the default task, reading the ini
        /// settings, loading default-task data and creating the ranking instance. The rest of the
        /// setup finishes in `ReturnVisoryMessageIsEnd`.
        /// </summary>
        private void ShowLoginDialog()
        {
            try
            {
                IxtaLinLogin.frm_login = new IxtaLinLogin();
                if (bAjaxWebReset == true)
                {
                    IxtaLinLogin.frm_login.chkIsAPI.Checked = false;
                }
                IxtaLinLogin.frm_login.ShowDialog();
                if (IxtaLinLogin.frm_login.DialogResult == System.Windows.Forms.DialogResult.Yes)
                {
                    loginItem = IxtaLinLogin.frm_login.LoginItem;
                    ucGrid1.LoginItem = loginItem;
                    ucGrid1.ResetColumns(null, "1");
                    // Disposed only after `LoginItem` has been read from it.
                    IxtaLinLogin.frm_login.Dispose();
                    try
                    {
                        //初始化线程池
                        InitThreadPool();
                        // `ucGrid1` gets the pool that `InitThreadPool` just created, which is
                        // null if pool creation failed.
                        ucGrid1.pool = mainPool;
                        if (loginItem.IsXML)
                        {
                            btnWebscan.Visibility = BarItemVisibility.Never;
                        }

                        //登录===初始化
                        SetFormEnableFalse();
                        if (bAjaxWebReset == false)
                        {
                            SplashScreenManager.ShowForm(this, typeof(DemoWaitForm), true, true, false);
                            SplashScreenManager.Default.SetWaitFormCaption("请稍候");
                            SplashScreenManager.Default.SetWaitFormDescription("正在加载" + loginItem.LoginName + Environment.NewLine + "账户信息");
                        }
                        InitDatabase();
                        // Selects the first item of the task group through the click handler,
                        // which passes null as the event args.
                        navBarItem_LinkClicked(this.navBarGroup2.ItemLinks[0].Item, null);

                        #region 系统关闭设置
                        if (inif == null)
                        {
                            inif = new IniFiles(configPath);
                        }
                        // The ini table holds one row per user, keyed by txtUsername. Single
                        // quotes in the name are doubled so the filter stays valid: a'b becomes
                        // txtUsername='a''b'; a null name filters on ''.
                        DataTable dt = inif.GetAllIniInfo();
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            DataRow[] drs = dt.Select("txtUsername='" + (loginItem.LoginName ?? "").Replace("'", "''") + "'");
                            if (drs.Length > 0)
                            {
                                // The tree width is always read. A non-numeric value throws into
                                // the outer catch below, which skips everything else in this try,
                                // including the default-task data.
                                splitContainerControl.SplitterPosition = Convert.ToInt32(drs[0]["txtTreeWidth"].ToString());
                                // The exit type and prompt are read only when their columns exist,
                                // and a parse failure is swallowed, keeping the current values.
                                try
                                {
                                    if (dt.Columns.Contains("txtExitType"))
                                    {
                                        m_SysCloseSetInfo.ExitType = Convert.ToInt32(drs[0]["txtExitType"].ToString());
                                    }
                                    if (dt.Columns.Contains("txtIsPrompt"))
                                    {
                                        m_SysCloseSetInfo.IsPrompt = Convert.ToInt32(drs[0]["txtIsPrompt"].ToString());
                                    }
                                }
                                catch { }
                            }
                            else
                            {
                                // When this user has no row, or the ini file has no rows at all,
                                // the section is added for them.
                                inif.AddSeaction_user(Seaction, configPath);
                            }

                        }
                        else
                        {
                            inif.AddSeaction_user(Seaction, configPath);
                        }
                        #endregion

                        this.navBarGroup2.SelectedLinkIndex = 0;
                        ucGrid1.myfilemana.Index = 1;
                        ucGrid1.myfilemana.Myfiename = "默认任务";

                        // Loads the time settings and price-adjust settings for task id "1",
                        // "默认任务", into `ucGrid1`'s lists.
                        TaskTimeInit.InsertTaskTimeInfoList(ucGrid1.m_tasktimeinfolist.TasktimeIntoList, "1", "默认任务", ucGrid1);
                        TaskTimeInit.InsertPriceAdjustInfoList(ucGrid1.m_priceadjustsetlist.PriceadjustsetList, "1", "默认任务", ucGrid1, loginItem);
                        if (!loginItem.IsXML)
                        {
                            AdlineInstance = new Adlive(eitemLocalMode, eitemArea, eitemProEqui);
                            AdlineInstance.SelectAdliveModeChanged_Event += new Adlive.SelectAdliveModeChanged(SelectAdliveModeChanged);
                            AdlineInstance.SelectAreaChanged_Event += new Adlive.SelectAreaChanged(SelectAreasChanged);
                        }
                        SetControlConfigValue(InitGetSystemSetValueByTaskname("默认任务"));
                    }
                    catch (Exception ex)
                    {
                        LogHelper.Write(this.GetType().ToString(), ex.ToString());
                    }


                    #region 工具栏添加的控件
                    // This sits outside the inner try, so in non-XML mode the mode and area
                    // selectors are hooked up even when the setup above threw.
                    if (!loginItem.IsXML)
                    {
                        AdlineInstance = new Adlive(eitemLocalMode, eitemArea, eitemProEqui);
                        AdlineInstance.SelectAdliveModeChanged_Event += new Adlive.SelectAdliveModeChanged(SelectAdliveModeChanged);
                        AdlineInstance.SelectAreaChanged_Event += new Adlive.SelectAreaChanged(SelectAreasChanged);
                    }
                    #endregion

                    #region 排名更新*********************

                    // XML mode ranks on `mainPool` alone and listens for all tasks completing. The
                    // other mode also gets the rank and price pools.
                    if (loginItem.IsXML)
                    {
                        RankInstance = new OptRanking(loginItem, mainPool, gridView_TaskInfo, ucGrid1);
                        RankInstance.AllTaskCompleteEvent += new OptRanking.AllTaskCompleteHandler(AllTaskCompleted);
                    }
                    else
                    {
                        RankInstance = new OptRanking(loginItem, mainPool, rankPool, pricePool, gridView_TaskInfo, ucGrid1);
                    }
                    #endregion
                    this.labelCite.Caption = string.Format("网址：{0}", loginItem.WebLinkPath);
                    GetAccountQuota();


                }
                else
                {
                    IsCompulsoryExit = true;
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }

        /// <summary>
        /// Shows the relogin dialog on the UI thread. The static `frm_login` acts as a guard: while
        /// it is non-null, further requests are dropped. The pool is handed to the dialog and is
        /// not recreated. On Yes the login, grid columns, non-XML selectors, link label and quota
        /// are refreshed.
        /// </summary>
        private void ReShowLoginDialog(SmartThreadPool.SmartThreadPool mainPool)
        {
            try
            {
                // The requests come from pool threads as well; the dialog is shown on the UI
                // thread.
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action<SmartThreadPool.SmartThreadPool>(ReShowLoginDialog), mainPool);
                    return;
                }
                if (IxtaLinReLogin.frm_login == null)
                {
                    IxtaLinReLogin.frm_login = new IxtaLinReLogin(mainPool, loginItem);
                    IxtaLinReLogin.frm_login.ShowDialog();
                    if (IxtaLinReLogin.frm_login.DialogResult == System.Windows.Forms.DialogResult.Yes)
                    {
                        loginItem = IxtaLinReLogin.frm_login.LoginItem;
                        ucGrid1.LoginItem = loginItem;
                        ucGrid1.ResetColumns(null, "1");
                        if (!loginItem.IsXML)
                        {
                            AdlineInstance = new Adlive(eitemLocalMode, eitemArea, eitemProEqui);
                            AdlineInstance.SelectAdliveModeChanged_Event += new Adlive.SelectAdliveModeChanged(SelectAdliveModeChanged);
                            AdlineInstance.SelectAreaChanged_Event += new Adlive.SelectAreaChanged(SelectAreasChanged);
                        }
                        this.labelCite.Caption = string.Format("网址：{0}", loginItem.WebLinkPath);
                        GetAccountQuota();
                    }
                    // Disposed and cleared whatever the result, so a later lost session can open
                    // the dialog again.
                    IxtaLinReLogin.frm_login.Dispose();
                    IxtaLinReLogin.frm_login = null;
                }
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }

        /// <summary>
        /// The lost-session requests without a pool (the download, the web console, the relogin
        /// event) hand over the main pool.
        /// </summary>
        private void ReShowLoginDialog()
        {
            ReShowLoginDialog(this.mainPool);
        }
        #endregion

        #region 下载进度
        /// <summary>
        /// A progress message of the account download: appended to the log with the time, and
        /// shown in the wait form while it is open.
        /// </summary>
        private void ReturnVisoryMessage(object messageType)
        {
            try
            {
                // `Invoke` is synchronous, so the reporting pool thread waits until the message
                // has been written.
                if (this.InvokeRequired)
                {
                    this.Invoke(new SetFormLabValue(ReturnVisoryMessage), new object[] { messageType });
                    return;
                }
                // A null message still appends a timestamped line, with empty text.
                string msg = messageType == null ? "" : messageType.ToString();
                memoEdit1.Text += string.Format("{0}  {1}\r\n", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), msg);
                // `Default` is null when no wait form is open, for example while `bAjaxWebReset`
                // suppresses it.
                if (SplashScreenManager.Default != null)
                {
                    SplashScreenManager.Default.SetWaitFormDescription(msg);
                }
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }

        /// <summary>
        /// The end of one part of the download ("Plan", "Group", "Words"); an existing database
        /// sends "GroupPlanWords" at once. When all three parts have ended, the wait form closes,
        /// the ribbon is enabled and the tree, the keyword grid and the task list are loaded.
        /// </summary>
        private void ReturnVisoryMessageIsEnd(object messageType)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new SetFormLabValue(ReturnVisoryMessageIsEnd), new object[] { messageType });
                    return;
                }
                // Parts are matched with `Contains`, so their order does not matter. For example,
                // "Words", then "Plan", then "Group" completes on the third call, and a single
                // "GroupPlanWords" completes at once.
                visoryProMessage += messageType == null ? "" : messageType.ToString();
                if (visoryProMessage.Contains("Plan") && visoryProMessage.Contains("Group") && visoryProMessage.Contains("Words"))
                {
                    // Cleared so that a late repeat of a part does not load everything again.
                    visoryProMessage = "";
                    SplashScreenManager.CloseForm();
                    this.barMarqueeProgressBar.Visibility = BarItemVisibility.Never;
                    SetFormEnableTrue();
                    // The form is re-enabled before the view is built; `mainPool` already exists,
                    // because the pools were created before the download started.
                    InitView();
                    InitMyfileCatalogue();
                    GetAccountQuota();
                    memoEdit1.Text += string.Format("{0}  账户【{1}】数据加载完成\r\n", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), loginItem.LoginName);
                }
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }
        #endregion

    }
}
