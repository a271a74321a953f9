/*
 * Drives a keyword screen: it loads plans and groups into a three-level tree (account, plan,
 * group), fills a keyword grid from the tree's selection or check marks, and turns selected
 * keyword rows into task rows. Those rows are written to the database and merged into per-task
 * grids. The constructor wires handlers and builds table layouts. Init must run next, since the
 * keyword methods rely on the columns it gives dKeywordsSelect. Adding runs on the pool:
 * InsertMyfile shows a dialog on the UI thread and fills dMyfile, GenerateNewFileDB writes it, and
 * InsertIntoGridView merges it into the task grid by WordsID.
 */
using System;
using System.Data;
using System.Drawing;
using DevExpress.XtraGrid;
using System.Collections;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTab;
using TelteTor.Common;
using System.Collections.Generic;
using TelteTor.Helper;
using TelteTor.Login;
using TelteTor.Entity;
using TelteTor.Business;
using DevExpress.XtraGrid.Views.Grid;
using TelteTor.DataAccess;
using TelteTor.UserControl;
using SmartThreadPool;
using System.Net;
namespace TelteTor.UIView
{
    /// <summary>
    /// Holds the controls passed to the constructor and the tables its handlers share. Most public
    /// methods read or replace the fields below rather than returning results, so the order in
    /// which the caller invokes them matters.
    /// </summary>
    internal class UIInit
    {
        #region Delegate
        /// <summary>
        /// 页面刷新
        /// </summary>
        public delegate void BeginBindList(DataTable dt_table);
        /// <summary>
        /// Raised with null when a pool-thread keyword query starts. OnEndBindList then receives
        /// the built table, and the query empties that table as soon as the handlers return, so a
        /// handler that keeps the data must copy it first.
        /// </summary>
        public event BeginBindList OnBeginBindList;
        public event BeginBindList OnEndBindList;

        /// <summary>
        /// 进度条接口
        /// </summary>
        public delegate bool SockReturnTaskSpeed(string taskname);
        /// <summary>
        /// Asked with the current task name in GenerateNewFileDB before a covering insert. A false
        /// answer removes from the pending rows every keyword already shown in that task's grid.
        /// With no subscriber the answer stays true and nothing is removed.
        /// </summary>
        public event SockReturnTaskSpeed OnSockReturnTaskSpeed;
        /// <summary>
        /// 回调  清除所有选中
        /// </summary>
        public delegate void ClearSelectionDelete();
        /// <summary>
        /// Raised after RefreshDgvValue has bound reloaded rows to a tab grid.
        /// </summary>
        public event ClearSelectionDelete OnClearSelectionDelete;

        /// <summary>
        /// 开始插入
        /// </summary>
        public delegate void BeginInsertMyfile();
        /// <summary>
        /// Raised on the UI thread after the task dialog is accepted. It is also raised once for
        /// each pending row while the private InsertIntoGridView builds grid rows.
        /// </summary>
        public event BeginInsertMyfile OnBeginInsertMyfile;
        /// <summary>
        /// 插入结束
        /// </summary>
        public delegate void EndInsertMyfile();
        /// <summary>
        /// Raised after the private InsertIntoGridView has bound its merged table, and again from
        /// InsertMyfileFinished when the pool work item reports success.
        /// </summary>
        public event EndInsertMyfile OnEndInsertMyfile;

        /// <summary>
        /// 增加任务类别
        /// </summary>
        public delegate void ShowAddItem(object Additem);
        /// <summary>
        /// Receives the current MyfileManager after a successful insert, so the caller can show the
        /// task the rows went into.
        /// </summary>
        public event ShowAddItem OnShowAddItem;

        /// <summary>
        /// 刷新目录接口
        /// </summary>
        public delegate void FefreshCatalog();
        /// <summary>
        /// Raised after a successful insert and after a task rename is accepted, so the task
        /// catalogue can be reloaded.
        /// </summary>
        public event FefreshCatalog OnFefreshCatalog;
        /// <summary>
        /// 修改任务名
        /// </summary>
        public delegate void EditTaskName(string taskindex, string newname);
        /// <summary>
        /// Receives the task index as text and the new name once the rename dialog has been
        /// accepted and written.
        /// </summary>
        public event EditTaskName OnEditTaskName;

        /// <summary>
        /// 跨线程调用
        /// </summary>
        private delegate void CrossThreadOperationControl();
        /// <summary>
        /// Bool-returning form of the cross-thread delegate. InsertMyFileInvoke uses it to carry
        /// the dialog's OK result back from ucGrid1's thread to the pool thread.
        /// </summary>
        private delegate bool CrossThreadOperationControlBolen();
        #endregion
        #region Property
        public string DataPath
        {
            set { m_strDataPath = value; }
        }
        /// <summary>
        /// 定义变量
        /// </summary>
        private string m_strDataPath = "";
        /// <summary>
        /// One converter instance reused for every row. Each loop sets a numeric code (CanShow,
        /// MatchMode, Quality, Status) and reads the matching name or bitmap before the next row
        /// overwrites the code.
        /// </summary>
        private SG_Keywords cSG_Keywords = new SG_Keywords();
        /// <summary>
        /// Account, plan and group tree built by InitTreelist. Its check states drive CheckIds and
        /// the ChangeKeywords variants.
        /// </summary>
        private DevExpress.XtraTreeList.TreeList treeList;
        /// <summary>
        /// Keyword grid taken from UCGridSougou. After Init and the tree-driven ChangeKeywords
        /// overloads, its DataSource is dKeywordsSelect.
        /// </summary>
        public GridControl gridControl;
        private UCGridSougou ucGridSougou;
        /// <summary>
        /// Task grid control whose tab pages hold one grid per task. Its Invoke is the path every
        /// cross-thread step here takes to reach the UI thread.
        /// </summary>
        private UCGrid ucGrid1;
        /// <summary>
        /// Main view of the keyword grid. The select-all, invert, add and copy handlers read row
        /// handles from it.
        /// </summary>
        private GridView gridView;
        private GridView gridView1;
        /// <summary>
        /// Static so the static InitTreelist can read them. Every construction and every Init
        /// replaces them for all instances, and the add and copy handlers look plans and groups up
        /// in them by ID.
        /// </summary>
        private static DataTable dPlans = null;
        private static DataTable dGroups = null;
        /// <summary>
        /// Rows waiting to be written to the current task, in the nine-column layout built in the
        /// constructor. InsertMyFileInvoke or paste fills it, GenerateNewFileDB writes it, and it
        /// is cleared again after each insert finishes.
        /// </summary>
        private DataTable dMyfile = null;
        /// <summary>
        /// 用于插入新任务以及复制粘贴数据
        /// </summary>
        private DataTable dMyfilecopy = null;
        /// <summary>
        /// Keyword rows bound to the keyword grid. WordsID is the key used to skip duplicates when
        /// tree nodes are checked and to find rows to remove when they are unchecked.
        /// </summary>
        public DataTable dKeywordsSelect = null;
        /// <summary>
        /// Static layout for task-grid rows; code takes Clone or Copy of it to get an empty table
        /// with the right columns. Its rows are cleared before a replacing insert and on each
        /// RefreshDgvValue load.
        /// </summary>
        public static DataTable dtInsert = null;
        /// <summary>
        /// Region mode: "启用" writes "当前区域" into PromotArea, "禁用" writes sEitemArea, and any other
        /// value writes an empty string. RefreshDgvValue() and LoadTab reload nothing unless it is
        /// one of the two.
        /// </summary>
        public string sEitemLocalMode = "";
        public string sEitemArea = "";
        /// <summary>
        /// Device written into PromotEquipment by LoadTab. An empty value is replaced by "计算机" on
        /// first use and then kept.
        /// </summary>
        public string sadliveMode = "";//设备类型
        private LoginItem login;
        /// <summary>
        /// Shared pool that runs the add work items. The work item group below is created only for
        /// XML logins and is sized by ThreadAlloc's UI thread count.
        /// </summary>
        public SmartThreadPool.SmartThreadPool pool;
        public IWorkItemsGroup iWorkItemGroup;
        /// <summary>
        /// Group IDs (column 1 of checked group nodes), kept free of duplicates by
        /// SetCheckedChildNodes. ChangeKeywords(object) queries the keywords of exactly these
        /// groups, and Init empties the list when the tree is rebuilt.
        /// </summary>
        private List<string> CheckIds = new List<string>();
        /// <summary>
        /// Name and index of the task currently being added to, deleted or renamed. DeleteMyfile
        /// and ModifyMyfile replace it with the task they are given.
        /// </summary>
        public MyfileManager myfilemes = new MyfileManager();
        /// <summary>
        /// Task catalogue with a Myfilename column. The rename check searches it, and the add
        /// dialog receives it through a static field.
        /// </summary>
        public DataTable myfilemesCatalogue;
        /// <summary>
        /// Node that ChangeKeywordsHistory reads. It must be set before that method is queued,
        /// since the method takes no node argument of its own.
        /// </summary>
        public TreeListNode currentnode;
        public DataTable templistTable;
        public static bool m_checkStatus = false;
        /// <summary>
        /// Set to true each time RefreshDgvValue(GridControl, ...) is entered, whether or not it
        /// reloads anything.
        /// </summary>
        public static bool bHasrefresh = false;
        #endregion
        #region Method
        //初始化UIInit类
        public UIInit(DevExpress.XtraTreeList.TreeList treeListTemp, UCGridSougou UCGridSougouTemp, UCGrid ucGridTemp, LoginItem login, SmartThreadPool.SmartThreadPool _pool)
        {
            // Exceptions during wiring are logged and not rethrown, so a failure leaves the object
            // with only the fields set before it.
            try
            {
                this.login = login;
                this.treeList = treeListTemp;
                this.gridControl = UCGridSougouTemp.gridControlUSG;
                this.ucGrid1 = ucGridTemp;
                this.ucGridSougou = UCGridSougouTemp;
                this.gridView = gridControl.MainView as GridView;
                this.gridView1 = ucGrid1.MainGrid.MainView as GridView;
                // dPlans and dGroups are static, so this also empties them for any other instance
                // until Init reloads them.
                dPlans = new DataTable();
                dGroups = new DataTable();
                dKeywordsSelect = new DataTable();
                dtInsert = new DataTable();
                dMyfile = new DataTable();
                //添加关键词到“历史关键词”菜单
                ucGridSougou.barButtonItem5.ItemClick += new ItemClickEventHandler(barButtonItem5_ItemClick);

                //GridView鼠标右击事件
                gridControl.MouseClick += gridControl_MouseClick;

                // Context menu items: select all, invert selection, add to a task, and copy rows
                // for a later paste.
                ucGridSougou.barButtonItem10.ItemClick += mAllselect_Click;
                ucGridSougou.barButtonItem11.ItemClick += mAllReverSelect_Click;
                ucGridSougou.barButtonItem12.ItemClick += mAdd_Click;
                ucGridSougou.btnCopy.ItemClick += btnCopy_ItemClick;

                // 刷新chart
                ucGrid1.OnEndSearch += new UCGrid.EndSearch(ucGrid1_OnEndSearch);
                // 生成数据库
                ucGrid1.OnGenerateFile += OnGenerateFile;
                // 复制关键词
                ucGrid1.OnCopydata += new UCGrid.Copydata(ucGrid1_OnCopydata);
                // 粘贴关键词
                ucGrid1.OnPastdata += new UCGrid.Pastdata(ucGrid1_OnPastdata);
                // tablist 选择刷新速度进度条
                this.treeList.NodeCellStyle += new GetCustomNodeCellStyleEventHandler(treeList_NodeCellStyle);
                // 初始化myfile中插入行
                dtInsert.Clear();
                // Task-grid layout. Price, CurrentPrice, MobilePriceRate and MobilePrice are
                // float, Ranking and CurrentRanking are int, QualityBitmap is an Image, and the
                // rest are strings. Row builders assign some numbers as text, which the DataTable
                // converts for the float columns; only part of these columns is ever filled here.
                dtInsert = new DataTable();
                dtInsert.Columns.Add("Words", typeof(string));
                dtInsert.Columns.Add("Price", typeof(float));
                dtInsert.Columns.Add("CurrentPrice", typeof(float));
                dtInsert.Columns.Add("Rank", typeof(string));
                dtInsert.Columns.Add("CurrentRank", typeof(string));
                dtInsert.Columns.Add("QualityBitmap", typeof(Image));
                dtInsert.Columns.Add("QualityDegree", typeof(string));
                dtInsert.Columns.Add("Last", typeof(string));
                dtInsert.Columns.Add("Next", typeof(string));
                dtInsert.Columns.Add("PromotUnit", typeof(string));
                dtInsert.Columns.Add("PromotPlan", typeof(string));
                dtInsert.Columns.Add("HistoryBest", typeof(string));
                dtInsert.Columns.Add("MatchMode", typeof(string));
                dtInsert.Columns.Add("StatusName", typeof(string));
                dtInsert.Columns.Add("PromotEquipment", typeof(string));
                dtInsert.Columns.Add("PromotArea", typeof(string));
                dtInsert.Columns.Add("ClickTraffic", typeof(string));
                dtInsert.Columns.Add("URL", typeof(string));
                dtInsert.Columns.Add("Progess", typeof(string));
                dtInsert.Columns.Add("AdScatter", typeof(string));
                dtInsert.Columns.Add("HistoryConsume", typeof(string));
                dtInsert.Columns.Add("AvgPrice", typeof(string));
                dtInsert.Columns.Add("ReplaceWord", typeof(string));
                dtInsert.Columns.Add("MovePut", typeof(string));
                dtInsert.Columns.Add("MoveOriprice", typeof(string));
                dtInsert.Columns.Add("MoveCurenprice", typeof(string));
                dtInsert.Columns.Add("MoveQualityDegree", typeof(string));
                dtInsert.Columns.Add("MoveRank", typeof(string));
                dtInsert.Columns.Add("MoveCurrentRank", typeof(string));
                dtInsert.Columns.Add("WordsID", typeof(string));
                dtInsert.Columns.Add("GroupsID", typeof(string));
                dtInsert.Columns.Add("PlansID", typeof(string));
                dtInsert.Columns.Add("MobilePriceRate", typeof(float));
                dtInsert.Columns.Add("MobilePrice", typeof(float));
                dtInsert.Columns.Add("Ranking", typeof(int));
                dtInsert.Columns.Add("CurrentRanking", typeof(int));
                dtInsert.Columns.Add("Hits", typeof(string));
                // 载入myfile
                dMyfile = new DataTable();
                // Pending-row layout shared by dMyfile and, through the Copy below, by
                // dMyfilecopy. Groups and Plans hold names; the ID columns hold database IDs as
                // text.
                dMyfile.Columns.Add("Words", typeof(string));
                dMyfile.Columns.Add("Price", typeof(double));
                dMyfile.Columns.Add("Status", typeof(string));
                dMyfile.Columns.Add("WordsID", typeof(string));
                dMyfile.Columns.Add("GroupsID", typeof(string));
                dMyfile.Columns.Add("Plans", typeof(string));
                dMyfile.Columns.Add("PlansID", typeof(string));
                dMyfile.Columns.Add("Groups", typeof(string));
                dMyfile.Columns.Add("Hits", typeof(string));
                // Copy of the still-empty table, so the copy buffer starts with the same columns
                // and no rows.
                dMyfilecopy = dMyfile.Copy();
                pool = _pool;
                // The work item group exists only for XML logins. For other logins iWorkItemGroup
                // stays null and all queued work goes straight to pool.
                if (login.IsXML)
                {
                    int MaxThreadsIn = ThreadAlloc.GetInstance().GetUIThreadNumber();
                    iWorkItemGroup = pool.CreateWorkItemsGroup(MaxThreadsIn);
                }
            }
            catch (Exception ex)
            {
                TelteTor.Helper.LogHelper.Write(GetType().ToString(), ex.ToString());
            }
        }
        /// <summary>
        /// Rebuilds the screen for a login: clears tree and checks, reloads plans and groups, gives
        /// dKeywordsSelect its column layout, binds it empty to the keyword grid and builds the
        /// tree. With no connection string, dPlans, dGroups and dKeywordsSelect keep what they held
        /// before. After construction alone those tables have no rows, so the tree stays empty.
        /// </summary>
        public void Init(string loginName)
        {
            try
            {
                //初始化treelist
                treeList.Nodes.Clear();
                // The tree is rebuilt unticked, so the group IDs ticked before go too.
                CheckIds.Clear();
                string connectionString = CommonHelper.GetDefaultConnString();
                if (connectionString != "")
                {
                    dPlans = DBHelper.GetPlans(null, connectionString);
                    dGroups = DBHelper.GetGroups(null, connectionString);
                    //显示关键词
                    dKeywordsSelect = new DataTable();
                    // Group_ID holds the display name of the tree node a row came from, while
                    // GroupID holds the keyword's numeric group from the database.
                    dKeywordsSelect.Columns.Add("Group_ID", typeof(string));
                    dKeywordsSelect.Columns.Add("CanShowName", typeof(string));
                    dKeywordsSelect.Columns.Add("MatchModeName", typeof(string));
                    dKeywordsSelect.Columns.Add("Price", typeof(double));
                    dKeywordsSelect.Columns.Add("QualityBitmap", typeof(Image));
                    dKeywordsSelect.Columns.Add("StatusName", typeof(string));
                    dKeywordsSelect.Columns.Add("GroupID", typeof(string));
                    dKeywordsSelect.Columns.Add("WordsID", typeof(string));
                    dKeywordsSelect.Columns.Add("Quality", typeof(string));
                    dKeywordsSelect.Columns.Add("URL", typeof(string));
                    dKeywordsSelect.Columns.Add("Words", typeof(string));
                }
                // These steps run whether or not the layout was rebuilt, so the keyword grid is
                // empty whenever Init returns normally.
                dKeywordsSelect.Clear();
                gridControl.DataSource = dKeywordsSelect;
                InitTreelist(treeList, loginName);
            }
            catch (Exception ex)
            {
                TelteTor.Helper.LogHelper.Write(GetType().ToString(), ex.ToString());
            }
        }

        /// <summary>
        /// Names of plans whose Status column reads "12", rebuilt by every InitTreelist.
        /// treeList_NodeCellStyle greys any node whose first column equals one of these names,
        /// group nodes included.
        /// </summary>
        private static List<string> lStatusunnormal = new List<string>();
        /// <summary>
        /// 计划组初始化
        /// </summary>
        public static void InitTreelist(DevExpress.XtraTreeList.TreeList treeList1, string loginName)
        {
            lStatusunnormal.Clear();
            // Nodes added between this call and EndUnboundLoad are laid out once, so both calls
            // must stay paired around the appends.
            treeList1.BeginUnboundLoad();
            DataRow[] rowPlans = dPlans.Select();
            DataRow[] rowGroups = dGroups.Select();
            if (rowPlans.Length > 0)
            {
                TreeListNode parentNode = treeList1.AppendNode(loginName, null);
                parentNode.SetValue(0, loginName);
                for (int i = 0; i < rowPlans.Length; i++)
                {
                    string _name = rowPlans[i]["Name"].ToString();
                    string planID = rowPlans[i]["ID"].ToString();
                    TreeListNode tr1 = treeList1.AppendNode(_name, parentNode);
                    //计划状态异常
                    if (rowPlans[i]["Status"].ToString() == "12")
                        lStatusunnormal.Add(_name);
                    tr1.SetValue(0, _name);
                    tr1.SetValue(1, planID);
                    // Plans carry positional column 2 as Tag and groups carry column 3 (below).
                    // InitKeywords and ChangeKeywords() convert group Tags to Int32 for the
                    // keyword query, so that column must hold a number.
                    tr1.Tag = rowPlans[i][2].ToString();
                    for (int j = 0; j < rowGroups.Length; j++)
                    {
                        string name1 = rowGroups[j]["Name"].ToString();
                        string Group_ID = rowGroups[j]["ID"].ToString();
                        // A group belongs to a plan when its first column equals the plan's second
                        // column. This depends on the column order the plan and group queries
                        // return, not on names.
                        if (rowGroups[j][0].ToString() == rowPlans[i][1].ToString())
                        {
                            // Appended under the plan by node Id, so every group sits one level
                            // below its plan, at tree level 2.
                            TreeListNode tr2 = treeList1.AppendNode(name1, tr1.Id);
                            tr2.SetValue(0, name1);
                            tr2.SetValue(1, Group_ID);
                            tr2.Tag = rowGroups[j][3].ToString();
                        }
                    }
                    // Plans start collapsed and the account root expanded, so only the plan list
                    // shows at first.
                    tr1.Expanded = false;
                }
                parentNode.Expanded = true;
            }
            treeList1.EndUnboundLoad();
        }
        /// <summary>
        /// 获取所选关键词
        /// </summary>
        public void InitKeywords(object selectionTemp)
        {
            // Replaces the grid rows with the keywords under the selected tree nodes. Each node is
            // expanded by level: the account root walks every plan and every group below it, a
            // plan walks its groups, and a group is loaded alone. All queries use the group node's
            // Tag. Any exception is logged and the rows added so far stay.
            try
            {
                string connectionString = TelteTor.Helper.CommonHelper.GetDefaultConnString();
                // The argument must be a TreeListMultiSelection. Any other type throws
                // InvalidCastException before the rows are cleared; the catch below logs it and
                // the grid keeps its rows.
                TreeListMultiSelection selection = (TreeListMultiSelection)selectionTemp;
                TreeListNode node;
                IEnumerator tEnum = selection.GetEnumerator();
                // Rows are appended for each selected node with no WordsID check, so selecting a
                // plan and one of its groups lists that group's keywords twice.
                dKeywordsSelect.Rows.Clear();
                while (tEnum.MoveNext())
                {
                    node = (TreeListNode)tEnum.Current;
                    if (node != null)
                    {
                        DataTable dt = null;
                        // At account level, keywords are loaded once for each group under each
                        // plan, by that group's Tag.
                        if (node.Level == 0)
                        {
                            TreeListNodes Nodes = node.Nodes;
                            for (int k = 0; k < Nodes.Count; k++)
                            {
                                // Only plan children are walked; their group children are then
                                // loaded one by one.
                                if (Nodes[k].Level == 1)
                                {
                                    string sGroupID = "";
                                    TreeListNodes Nodes2 = Nodes[k].Nodes;
                                    for (int m = 0; m < Nodes2.Count; m++)
                                    {
                                        // The group's display name goes into Group_ID, while the
                                        // numeric group comes from the keyword row's own Group_ID
                                        // further down.
                                        sGroupID = Nodes2[m].GetValue(0).ToString();
                                        dt = DBHelper.GetKeywords(0, Convert.ToInt32(Nodes2[m].Tag), connectionString);
                                        for (int j = 0; j < dt.Rows.Count; j++)
                                        {
                                            DataRow currentRow = dKeywordsSelect.NewRow();
                                            // Codes go through the shared converter: setting
                                            // CanShow and then reading CanShowName turns each
                                            // stored code into the text shown in the grid.
                                            cSG_Keywords.CanShow = Convert.ToInt32(dt.Rows[j]["CanShow"]);
                                            currentRow["CanShowName"] = cSG_Keywords.CanShowName;
                                            currentRow["Group_ID"] = sGroupID;
                                            cSG_Keywords.MatchMode = Convert.ToInt32(dt.Rows[j]["MatchMode"]);
                                            currentRow["MatchModeName"] = cSG_Keywords.MatchModeName;
                                            currentRow["Price"] = dt.Rows[j]["Price"];
                                            cSG_Keywords.Quality = Convert.ToInt32(dt.Rows[j]["Quality"]);
                                            currentRow["QualityBitmap"] = cSG_Keywords.QualityBitmap;
                                            currentRow["Quality"] = Convert.ToInt32(dt.Rows[j]["Quality"]);
                                            cSG_Keywords.Status = Convert.ToInt32(dt.Rows[j]["Status"]);
                                            currentRow["StatusName"] = cSG_Keywords.StatusName;
                                            currentRow["URL"] = dt.Rows[j]["URL"];
                                            currentRow["Words"] = dt.Rows[j]["Words"];
                                            currentRow["GroupID"] = dt.Rows[j]["Group_ID"];
                                            currentRow["WordsID"] = dt.Rows[j]["ID"].ToString();
                                            dKeywordsSelect.Rows.Add(currentRow);
                                        }
                                    }
                                }
                            }
                        }
                        else if (node.Level == 1)
                        {
                            string sGroup = "";
                            TreeListNodes Nodes = node.Nodes;
                            for (int i = 0; i < Nodes.Count; i++)
                            {
                                sGroup = Nodes[i].GetValue(0).ToString();
                                dt = DBHelper.GetKeywords(0, Convert.ToInt32(Nodes[i].Tag), connectionString);
                                for (int j = 0; j < dt.Rows.Count; j++)
                                {
                                    DataRow currentRow = dKeywordsSelect.NewRow();
                                    cSG_Keywords.CanShow = Convert.ToInt32(dt.Rows[j]["CanShow"]);
                                    currentRow["CanShowName"] = cSG_Keywords.CanShowName;
                                    currentRow["Group_ID"] = sGroup;
                                    cSG_Keywords.MatchMode = Convert.ToInt32(dt.Rows[j]["MatchMode"]);
                                    currentRow["MatchModeName"] = cSG_Keywords.MatchModeName;
                                    currentRow["Price"] = dt.Rows[j]["Price"];
                                    cSG_Keywords.Quality = Convert.ToInt32(dt.Rows[j]["Quality"]);
                                    currentRow["QualityBitmap"] = cSG_Keywords.QualityBitmap;
                                    currentRow["Quality"] = Convert.ToInt32(dt.Rows[j]["Quality"]);
                                    cSG_Keywords.Status = Convert.ToInt32(dt.Rows[j]["Status"]);
                                    currentRow["StatusName"] = cSG_Keywords.StatusName;
                                    currentRow["URL"] = dt.Rows[j]["URL"];
                                    currentRow["Words"] = dt.Rows[j]["Words"];
                                    currentRow["GroupID"] = dt.Rows[j]["Group_ID"];
                                    currentRow["WordsID"] = dt.Rows[j]["ID"].ToString();
                                    dKeywordsSelect.Rows.Add(currentRow);
                                }
                            }
                        }
                        else if (node.Level == 2)
                        {//现在才是级别为2
                            string groupName = "";
                            if (node.Tag != null)
                            {
                                groupName = node.ParentNode.Tag.ToString();
                                groupName = node.GetValue(0).ToString();
                            }
                            // A group node is loaded directly by its own Tag.
                            dt = DBHelper.GetKeywords(0, Convert.ToInt32(node.Tag), connectionString);
                            for (int j = 0; j < dt.Rows.Count; j++)
                            {
                                DataRow currentRow = dKeywordsSelect.NewRow();
                                cSG_Keywords.CanShow = Convert.ToInt32(dt.Rows[j]["CanShow"]);
                                currentRow["CanShowName"] = cSG_Keywords.CanShowName;
                                currentRow["Group_ID"] = groupName;
                                cSG_Keywords.MatchMode = Convert.ToInt32(dt.Rows[j]["MatchMode"]);
                                currentRow["MatchModeName"] = cSG_Keywords.MatchModeName;
                                currentRow["Price"] = dt.Rows[j]["Price"];
                                cSG_Keywords.Quality = Convert.ToInt32(dt.Rows[j]["Quality"]);
                                currentRow["QualityBitmap"] = cSG_Keywords.QualityBitmap;
                                currentRow["Quality"] = Convert.ToInt32(dt.Rows[j]["Quality"]);
                                cSG_Keywords.Status = Convert.ToInt32(dt.Rows[j]["Status"]);
                                currentRow["StatusName"] = cSG_Keywords.StatusName;
                                currentRow["URL"] = dt.Rows[j]["URL"];
                                currentRow["Words"] = dt.Rows[j]["Words"];
                                currentRow["GroupID"] = dt.Rows[j]["Group_ID"];
                                currentRow["WordsID"] = dt.Rows[j]["ID"].ToString();
                                dKeywordsSelect.Rows.Add(currentRow);
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                TelteTor.Helper.LogHelper.Write(GetType().ToString(), ex.ToString());
            }
        }
        /// <summary>
        /// Prepares the default task. It names the task "默认任务", writes the current dMyfile through
        /// GenerateFileDB and reloads the main task grid, which happens only if sEitemLocalMode is
        /// already "启用" or "禁用".
        /// </summary>
        public void InitMyfile()
        {
            myfilemes.Myfiename = "默认任务";
            GenerateFileDB();
            RefreshDgvValue();
        }

        public void ChangeKeywords(TreeListNode Node)
        {
            // Applies one node's new check state to the grid. A checked plan or group adds those
            // of its keywords not yet listed, an unchecked one removes them, and the account root
            // applies this to each plan in turn. Changes are made on a deep copy and swapped in at
            // the end. An exception is rethrown to the caller.
            try
            {
                //修改dKeywordsSelect  需要深拷贝
                DataTable KeywordsSelect = dKeywordsSelect.Copy();
                string connectionString = CommonHelper.GetDefaultConnString();
                DataTable dt = null;
                if (Node.Level == 0)
                {//全账户
                    // Each plan child is handled by a recursive call that commits its own copy to
                    // dKeywordsSelect. The fresh Copy after the loop picks up those commits, so
                    // the final commit below does not undo them.
                    foreach (TreeListNode childNode in Node.Nodes)
                    {
                        ChangeKeywords(childNode);
                    }
                    KeywordsSelect = dKeywordsSelect.Copy();
                }
                else if (Node.Level == 1)
                {
                    string planName = Node.GetValue(0).ToString();
                    string planID = Node.GetValue(1).ToString();
                    // Plan nodes are queried by the ID in column 1. Rows are keyed by WordsID, and
                    // Group_ID gets the plan's name.
                    dt = DBHelper.GetKeywords(Convert.ToInt32(planID.ToString()), connectionString);
                    if (dt != null && dt.Rows.Count != 0)
                    {
                        // A node in the Indeterminate state neither adds nor removes rows.
                        if (Node.CheckState == CheckState.Checked)
                        {
                            for (int j = 0; j < dt.Rows.Count; j++)
                            {
                                // A keyword is added only when no row with that WordsID is
                                // present. Example: a plan with keywords 5 and 6, where 6 is
                                // already listed, adds just 5.
                                DataRow[] drs = KeywordsSelect.Select("WordsID =  '" + dt.Rows[j]["ID"].ToString() + "'");
                                if (drs.Length == 0)
                                {
                                    DataRow currentRow = KeywordsSelect.NewRow();
                                    cSG_Keywords.CanShow = Convert.ToInt32(dt.Rows[j]["CanShow"]);
                                    currentRow["CanShowName"] = cSG_Keywords.CanShowName;
                                    currentRow["Group_ID"] = planName;
                                    cSG_Keywords.MatchMode = Convert.ToInt32(dt.Rows[j]["MatchMode"]);
                                    currentRow["MatchModeName"] = cSG_Keywords.MatchModeName;
                                    currentRow["Price"] = dt.Rows[j]["Price"];
                                    cSG_Keywords.Quality = Convert.ToInt32(dt.Rows[j]["Quality"]);
                                    currentRow["QualityBitmap"] = cSG_Keywords.QualityBitmap;
                                    currentRow["Quality"] = Convert.ToInt32(dt.Rows[j]["Quality"]);
                                    cSG_Keywords.Status = Convert.ToInt32(dt.Rows[j]["Status"]);
                                    currentRow["StatusName"] = cSG_Keywords.StatusName;
                                    currentRow["URL"] = dt.Rows[j]["URL"];
                                    currentRow["Words"] = dt.Rows[j]["Words"];
                                    currentRow["GroupID"] = dt.Rows[j]["Group_ID"];
                                    currentRow["WordsID"] = dt.Rows[j]["ID"].ToString();
                                    KeywordsSelect.Rows.Add(currentRow);
                                }
                            }
                        }
                        else if (Node.CheckState == CheckState.Unchecked)
                        {
                            for (int j = 0; j < dt.Rows.Count; j++)
                            {
                                DataRow[] drs = KeywordsSelect.Select("WordsID =  '" + dt.Rows[j]["ID"].ToString() + "'");
                                if (drs.Length != 0)
                                {
                                    for (int k = 0; k < drs.Length; k++)
                                    {
                                        // Every row with that WordsID is removed, including
                                        // duplicates left by InitKeywords.
                                        KeywordsSelect.Rows.Remove(drs[k]);
                                    }

                                }
                            }
                        }
                    }
                }
                else if (Node.Level == 2)
                {
                    // Group nodes are queried by column 1 (the group ID). Group_ID is filled with
                    // the parent plan's name, where InitKeywords uses the group's own name.
                    string planName = Node.ParentNode.GetValue(0).ToString();
                    string groupName = Node.GetValue(1).ToString();
                    dt = DBHelper.GetKeywords(0, Convert.ToInt32(groupName.ToString()), connectionString);
                    if (dt != null && dt.Rows.Count != 0)
                    {
                        if (Node.CheckState == CheckState.Checked)
                        {
                            for (int j = 0; j < dt.Rows.Count; j++)
                            {
                                DataRow[] drs = KeywordsSelect.Select("WordsID =  '" + dt.Rows[j]["ID"].ToString() + "'");
                                if (drs.Length == 0)
                                {
                                    DataRow currentRow = KeywordsSelect.NewRow();
                                    cSG_Keywords.CanShow = Convert.ToInt32(dt.Rows[j]["CanShow"]);
                                    currentRow["CanShowName"] = cSG_Keywords.CanShowName;
                                    currentRow["Group_ID"] = planName;
                                    cSG_Keywords.MatchMode = Convert.ToInt32(dt.Rows[j]["MatchMode"]);
                                    currentRow["MatchModeName"] = cSG_Keywords.MatchModeName;
                                    currentRow["Price"] = dt.Rows[j]["Price"];
                                    cSG_Keywords.Quality = Convert.ToInt32(dt.Rows[j]["Quality"]);
                                    currentRow["QualityBitmap"] = cSG_Keywords.QualityBitmap;
                                    currentRow["Quality"] = Convert.ToInt32(dt.Rows[j]["Quality"]);
                                    cSG_Keywords.Status = Convert.ToInt32(dt.Rows[j]["Status"]);
                                    currentRow["StatusName"] = cSG_Keywords.StatusName;
                                    currentRow["URL"] = dt.Rows[j]["URL"];
                                    currentRow["Words"] = dt.Rows[j]["Words"];
                                    currentRow["GroupID"] = dt.Rows[j]["Group_ID"];
                                    currentRow["WordsID"] = dt.Rows[j]["ID"].ToString();
                                    KeywordsSelect.Rows.Add(currentRow);
                                }
                            }
                        }
                        else if (Node.CheckState == CheckState.Unchecked)
                        {
                            for (int j = 0; j < dt.Rows.Count; j++)
                            {
                                DataRow[] drs = KeywordsSelect.Select("WordsID =  '" + dt.Rows[j]["ID"].ToString() + "'");
                                if (drs.Length != 0)
                                {
                                    for (int k = 0; k < drs.Length; k++)
                                    {
                                        KeywordsSelect.Rows.Remove(drs[k]);
                                    }

                                }
                            }
                        }
                    }
                }
                // The working copy is swapped in only after all changes and then bound. Clearing
                // the working table afterwards leaves the bound copy untouched.
                dKeywordsSelect = KeywordsSelect.Copy();
                gridControl.DataSource = dKeywordsSelect;
                KeywordsSelect.Clear();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            GC.Collect();
        }
        public void ChangeKeywords()
        {
            // Rebuilds the grid from the check states of the whole tree rather than from one
            // changed node, querying each included group separately. Any exception is logged, and
            // the grid may then be left empty, because its rows are cleared before the rebuild.
            try
            {
                string connectionString = CommonHelper.GetDefaultConnString();

                TreeListNodes nds = treeList.Nodes;

                // The bound table is emptied at once. New rows are built in a Clone, which has the
                // same columns and no rows, and swapped in at the end.
                dKeywordsSelect.Rows.Clear();
                TreeListNode tnode;
                DataTable rDt = dKeywordsSelect.Clone();
                if (nds != null)
                {
                    DataTable dt = null;
                    IEnumerator tEnum = nds.GetEnumerator();
                    // Moves to the children of the first level-0 node, so the loop below walks
                    // plans. If there is no level-0 node, it walks the top-level nodes themselves.
                    while (tEnum.MoveNext())
                    {
                        tnode = (TreeListNode)tEnum.Current;
                        if (tnode.Level == 0)
                        {
                            nds = tnode.Nodes;
                            break;
                        }
                    }
                    for (int i = 0; i < nds.Count; i++)
                    {
                        TreeListNodes nds1 = nds[i].Nodes;
                        IEnumerator tEnum1 = nds1.GetEnumerator();
                        while (tEnum1.MoveNext())
                        {
                            // A checked plan includes all its groups. Otherwise a group counts
                            // when it is Checked or Indeterminate. Example: an unchecked plan
                            // whose group A is checked and group B unchecked loads only A.
                            if (nds[i].CheckState == CheckState.Checked)
                            {//计划选中
                                tnode = (TreeListNode)tEnum1.Current;
                                if (tnode.Level == 2)
                                {
                                    string groupName = tnode.GetValue(0).ToString();
                                    // Groups are queried by their Tag, and Group_ID gets the
                                    // group's display name.
                                    dt = DBHelper.GetKeywords(0, Convert.ToInt32(tnode.Tag), connectionString);
                                    for (int j = 0; j < dt.Rows.Count; j++)
                                    {
                                        DataRow currentRow = rDt.NewRow();
                                        cSG_Keywords.CanShow = Convert.ToInt32(dt.Rows[j]["CanShow"]);
                                        currentRow["CanShowName"] = cSG_Keywords.CanShowName;
                                        currentRow["Group_ID"] = groupName;
                                        cSG_Keywords.MatchMode = Convert.ToInt32(dt.Rows[j]["MatchMode"]);
                                        currentRow["MatchModeName"] = cSG_Keywords.MatchModeName;
                                        currentRow["Price"] = dt.Rows[j]["Price"];
                                        cSG_Keywords.Quality = Convert.ToInt32(dt.Rows[j]["Quality"]);
                                        currentRow["QualityBitmap"] = cSG_Keywords.QualityBitmap;
                                        currentRow["Quality"] = Convert.ToInt32(dt.Rows[j]["Quality"]);
                                        cSG_Keywords.Status = Convert.ToInt32(dt.Rows[j]["Status"]);
                                        currentRow["StatusName"] = cSG_Keywords.StatusName;
                                        currentRow["URL"] = dt.Rows[j]["URL"];
                                        currentRow["Words"] = dt.Rows[j]["Words"];
                                        currentRow["GroupID"] = dt.Rows[j]["Group_ID"];
                                        currentRow["WordsID"] = dt.Rows[j]["ID"].ToString();
                                        rDt.Rows.Add(currentRow);
                                    }
                                }
                            }
                            else
                            {// 计划未选中
                                tnode = (TreeListNode)tEnum1.Current;
                                if (tnode.CheckState != CheckState.Unchecked)
                                {
                                    if (tnode.Level == 2)
                                    {
                                        string groupName = tnode.GetValue(0).ToString();
                                        dt = DBHelper.GetKeywords(0, Convert.ToInt32(tnode.Tag), connectionString);
                                        for (int j = 0; j < dt.Rows.Count; j++)
                                        {
                                            DataRow currentRow = rDt.NewRow();
                                            cSG_Keywords.CanShow = Convert.ToInt32(dt.Rows[j]["CanShow"]);
                                            currentRow["CanShowName"] = cSG_Keywords.CanShowName;
                                            currentRow["Group_ID"] = groupName;

                                            cSG_Keywords.MatchMode = Convert.ToInt32(dt.Rows[j]["MatchMode"]);
                                            currentRow["MatchModeName"] = cSG_Keywords.MatchModeName;
                                            currentRow["Price"] = dt.Rows[j]["Price"];
                                            cSG_Keywords.Quality = Convert.ToInt32(dt.Rows[j]["Quality"]);
                                            currentRow["QualityBitmap"] = cSG_Keywords.QualityBitmap;
                                            currentRow["Quality"] = Convert.ToInt32(dt.Rows[j]["Quality"]);
                                            cSG_Keywords.Status = Convert.ToInt32(dt.Rows[j]["Status"]);
                                            currentRow["StatusName"] = cSG_Keywords.StatusName;
                                            currentRow["URL"] = dt.Rows[j]["URL"];
                                            currentRow["Words"] = dt.Rows[j]["Words"];
                                            currentRow["GroupID"] = dt.Rows[j]["Group_ID"];
                                            currentRow["WordsID"] = dt.Rows[j]["ID"].ToString();
                                            rDt.Rows.Add(currentRow);
                                        }
                                    }
                                }

                            }
                        }
                    }
                }
                // Binding a Copy gives the grid its own table; rDt is then emptied.
                dKeywordsSelect = rDt.Copy();
                rDt.Clear();
                gridControl.DataSource = dKeywordsSelect;
                GC.Collect();
            }
            catch (System.Exception ex)
            {
                TelteTor.Helper.LogHelper.Write(GetType().ToString(), ex.ToString());
            }
        }

        #region 带参数的方法委托给线程池实现

        // 异步处理查询所有关键词
        public object ChangeKeywordsHistory(object BeginBindList)
        {
            // Pool-callback form of the single-node update: the argument is ignored, the node
            // comes from currentnode, and null is returned. Unlike ChangeKeywords(TreeListNode),
            // the account root is handled by one query for all keywords. The resulting table is
            // handed to OnEndBindList instead of being bound here.
            if (OnBeginBindList != null) OnBeginBindList(null);
            //修改dKeywordsSelect  需要深拷贝
            TreeListNode node = currentnode;
            // Works on a copy of dKeywordsSelect but never writes it back. The result reaches the
            // caller only through OnEndBindList.
            DataTable KeywordsSelect = dKeywordsSelect.Copy();
            //查询方法
            try
            {
                string connectionString = CommonHelper.GetDefaultConnString();
                DataTable dt = null;
                if (node.Level == 0)
                {//全账户
                    //全选
                    if (node.CheckState == CheckState.Checked)
                    {
                        // Checking the account reloads every keyword from scratch. The WordsID
                        // check then drops any keyword that appears twice in the query result.
                        KeywordsSelect.Rows.Clear();
                        dt = DBHelper.GetKeywords(0, connectionString);
                        for (int j = 0; j < dt.Rows.Count; j++)
                        {
                            DataRow[] drs = KeywordsSelect.Select("WordsID =  '" + dt.Rows[j]["ID"].ToString() + "'");
                            if (drs.Length == 0)
                            {
                                DataRow currentRow = KeywordsSelect.NewRow();
                                cSG_Keywords.CanShow = Convert.ToInt32(dt.Rows[j]["CanShow"]);
                                currentRow["CanShowName"] = cSG_Keywords.CanShowName;
                                currentRow["Group_ID"] = dt.Rows[j]["GroupName"].ToString();
                                cSG_Keywords.MatchMode = Convert.ToInt32(dt.Rows[j]["MatchMode"]);
                                currentRow["MatchModeName"] = cSG_Keywords.MatchModeName;
                                currentRow["Price"] = dt.Rows[j]["Price"];
                                cSG_Keywords.Quality = Convert.ToInt32(dt.Rows[j]["Quality"]);
                                currentRow["QualityBitmap"] = cSG_Keywords.QualityBitmap;
                                currentRow["Quality"] = Convert.ToInt32(dt.Rows[j]["Quality"]);
                                cSG_Keywords.Status = Convert.ToInt32(dt.Rows[j]["Status"]);
                                currentRow["StatusName"] = cSG_Keywords.StatusName;
                                currentRow["URL"] = dt.Rows[j]["URL"];
                                currentRow["Words"] = dt.Rows[j]["Words"];
                                currentRow["GroupID"] = dt.Rows[j]["Group_ID"];
                                currentRow["WordsID"] = dt.Rows[j]["ID"].ToString();
                                KeywordsSelect.Rows.Add(currentRow);
                            }
                        }
                    }
                    else if (node.CheckState == CheckState.Unchecked)
                    {//全部不选
                        // Unchecking the account empties the result. An Indeterminate root leaves
                        // the copy unchanged.
                        KeywordsSelect.Rows.Clear();
                    }
                }
                else if (node.Level == 1)
                {//选择计划组
                    // Plan rows take Group_ID from each keyword row's GroupName column, so every
                    // keyword shows its own group rather than the plan.
                    string planName = node.GetValue(1).ToString();
                    dt = DBHelper.GetKeywords(Convert.ToInt32(planName.ToString()), connectionString);
                    if (dt != null && dt.Rows.Count != 0)
                    {
                        if (node.CheckState == CheckState.Checked)
                        {
                            for (int j = 0; j < dt.Rows.Count; j++)
                            {
                                DataRow[] drs = KeywordsSelect.Select("WordsID =  '" + dt.Rows[j]["ID"].ToString() + "'");
                                if (drs.Length == 0)
                                {
                                    DataRow currentRow = KeywordsSelect.NewRow();
                                    cSG_Keywords.CanShow = Convert.ToInt32(dt.Rows[j]["CanShow"]);
                                    currentRow["CanShowName"] = cSG_Keywords.CanShowName;
                                    currentRow["Group_ID"] = dt.Rows[j]["GroupName"].ToString();
                                    cSG_Keywords.MatchMode = Convert.ToInt32(dt.Rows[j]["MatchMode"]);
                                    currentRow["MatchModeName"] = cSG_Keywords.MatchModeName;
                                    currentRow["Price"] = dt.Rows[j]["Price"];
                                    cSG_Keywords.Quality = Convert.ToInt32(dt.Rows[j]["Quality"]);
                                    currentRow["QualityBitmap"] = cSG_Keywords.QualityBitmap;
                                    currentRow["Quality"] = Convert.ToInt32(dt.Rows[j]["Quality"]);
                                    cSG_Keywords.Status = Convert.ToInt32(dt.Rows[j]["Status"]);
                                    currentRow["StatusName"] = cSG_Keywords.StatusName;
                                    currentRow["URL"] = dt.Rows[j]["URL"];
                                    currentRow["Words"] = dt.Rows[j]["Words"];
                                    currentRow["GroupID"] = dt.Rows[j]["Group_ID"];
                                    currentRow["WordsID"] = dt.Rows[j]["ID"].ToString();
                                    KeywordsSelect.Rows.Add(currentRow);
                                }
                            }
                        }
                        else if (node.CheckState == CheckState.Unchecked)
                        {
                            for (int j = 0; j < dt.Rows.Count; j++)
                            {
                                DataRow[] drs = KeywordsSelect.Select("WordsID =  '" + dt.Rows[j]["ID"].ToString() + "'");
                                if (drs.Length != 0)
                                {
                                    for (int k = 0; k < drs.Length; k++)
                                    {
                                        KeywordsSelect.Rows.Remove(drs[k]);
                                    }

                                }
                            }
                        }
                    }
                }
                else if (node.Level == 2)
                {//选择推广组
                    // For group nodes, Group_ID gets the node's own column 0, the group name.
                    string planName = node.GetValue(0).ToString();
                    string groupName = node.GetValue(1).ToString();
                    dt = DBHelper.GetKeywords(0, Convert.ToInt32(groupName.ToString()), connectionString);
                    if (dt != null && dt.Rows.Count != 0)
                    {
                        if (node.CheckState == CheckState.Checked)
                        {
                            for (int j = 0; j < dt.Rows.Count; j++)
                            {
                                DataRow[] drs = KeywordsSelect.Select("WordsID =  '" + dt.Rows[j]["ID"].ToString() + "'");
                                if (drs.Length == 0)
                                {
                                    DataRow currentRow = KeywordsSelect.NewRow();
                                    cSG_Keywords.CanShow = Convert.ToInt32(dt.Rows[j]["CanShow"]);
                                    currentRow["CanShowName"] = cSG_Keywords.CanShowName;
                                    currentRow["Group_ID"] = planName;
                                    cSG_Keywords.MatchMode = Convert.ToInt32(dt.Rows[j]["MatchMode"]);
                                    currentRow["MatchModeName"] = cSG_Keywords.MatchModeName;
                                    currentRow["Price"] = dt.Rows[j]["Price"];
                                    cSG_Keywords.Quality = Convert.ToInt32(dt.Rows[j]["Quality"]);
                                    currentRow["QualityBitmap"] = cSG_Keywords.QualityBitmap;
                                    currentRow["Quality"] = Convert.ToInt32(dt.Rows[j]["Quality"]);
                                    cSG_Keywords.Status = Convert.ToInt32(dt.Rows[j]["Status"]);
                                    currentRow["StatusName"] = cSG_Keywords.StatusName;
                                    currentRow["URL"] = dt.Rows[j]["URL"];
                                    currentRow["Words"] = dt.Rows[j]["Words"];
                                    currentRow["GroupID"] = dt.Rows[j]["Group_ID"];
                                    currentRow["WordsID"] = dt.Rows[j]["ID"].ToString();
                                    KeywordsSelect.Rows.Add(currentRow);
                                }
                            }
                        }
                        else if (node.CheckState == CheckState.Unchecked)
                        {
                            for (int j = 0; j < dt.Rows.Count; j++)
                            {
                                DataRow[] drs = KeywordsSelect.Select("WordsID =  '" + dt.Rows[j]["ID"].ToString() + "'");
                                if (drs.Length != 0)
                                {
                                    for (int k = 0; k < drs.Length; k++)
                                    {
                                        KeywordsSelect.Rows.Remove(drs[k]);
                                    }

                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // Not raised when the query throws, since the exception is rethrown to the pool first.
            // The table is emptied right after the handlers return.
            if (OnEndBindList != null) OnEndBindList(KeywordsSelect);
            KeywordsSelect.Clear();
            //返回结果
            return null;
        }
        /// <summary>
        /// Pool-callback form that asks the database in one call for the keywords of all groups in
        /// CheckIds. It adds a QualityBitmap column when the result lacks one, raises OnEndBindList
        /// with the table and then empties it. The argument is ignored and null is returned.
        /// Exceptions are rethrown before OnEndBindList is raised.
        /// </summary>
        public object ChangeKeywords(object BeginBindList)
        {
            //开始查询
            if (OnBeginBindList != null) OnBeginBindList(null);
            //查询方法
            DataTable KeywordsSelect = null;
            try
            {
                string connectionString = TelteTor.Helper.CommonHelper.GetDefaultConnString();
                KeywordsSelect = DBHelper.GetKeywords(connectionString, CheckIds);

                //填充质量度图片
                if (!KeywordsSelect.Columns.Contains("QualityBitmap"))
                {

                    // Each row's Quality must parse as an int, which CommonHelper.GetMap turns
                    // into the bitmap shown in the grid. Example: Quality "3" passes 3 to GetMap.
                    KeywordsSelect.Columns.Add("QualityBitmap", typeof(Image));
                    foreach (DataRow dr in KeywordsSelect.Rows)
                    {
                        dr["QualityBitmap"] = TelteTor.Helper.CommonHelper.GetMap(int.Parse(dr["Quality"].ToString()));
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            if (OnEndBindList != null) OnEndBindList(KeywordsSelect);
            KeywordsSelect.Clear();
            //返回结果
            return null;
        }
        public void EndChangeKeywords(IWorkItemResult wir)
        {
        }
        #endregion

        /// <summary>
        /// Pushes a check state down the tree and keeps CheckIds in step. A group node adds or
        /// removes its own ID, while a plan or the account sets every child to the state and
        /// recurses. Indeterminate changes states but not IDs. Example: checking a plan with groups
        /// 101 and 102 adds "101" and "102" once each. Exceptions are logged.
        /// </summary>
        public void SetCheckedChildNodes(TreeListNode node, CheckState check)
        {
            try
            {

                if (node.Level == 2)
                {
                    string id = node.GetValue(1).ToString();
                    if (check == CheckState.Checked)
                    {
                        // The Contains checks keep each ID in the list at most once, whichever
                        // path adds it.
                        if (!CheckIds.Contains(id))
                            CheckIds.Add(id);
                    }
                    else if (check == CheckState.Unchecked)
                    {
                        if (CheckIds.Contains(id))
                            CheckIds.Remove(id);
                    }
                }
                else
                {
                    for (int i = 0; i < node.Nodes.Count; i++)
                    {
                        // Children take the new state before the recursion, so whole subtrees
                        // below a plan or the account follow the click.
                        node.Nodes[i].CheckState = check;
                        SetCheckedChildNodes(node.Nodes[i], check);
                        // At plan level the child IDs are updated here as well, repeating what the
                        // recursive call already did for each group. The Contains checks leave the
                        // list unchanged on the repeat.
                        if (node.Level == 1)
                        {
                            string id = node.Nodes[i].GetValue(1).ToString();
                            if (check == CheckState.Checked)
                            {
                                if (!CheckIds.Contains(id))
                                    CheckIds.Add(id);
                            }
                            else if (check == CheckState.Unchecked)
                            {
                                if (CheckIds.Contains(id))
                                    CheckIds.Remove(id);
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                TelteTor.Helper.LogHelper.Write(GetType().ToString(), ex.ToString());
            }
        }

        /// <summary>
        /// 设置其父节点的依赖状态
        /// </summary>
        public void SetCheckedParentNodes(TreeListNode node, CheckState check)
        {
            // Walks up from a node after its state changed. A parent takes that state when every
            // child has it, and becomes Indeterminate as soon as one child differs. Exceptions are
            // logged.
            try
            {

                if (node.ParentNode != null)
                {
                    bool b = false;
                    for (int i = 0; i < node.ParentNode.Nodes.Count; i++)
                    {
                        CheckState cs = node.ParentNode.Nodes[i].CheckState;
                        if (!check.Equals(cs))
                        {
                            b = !b;
                            break;
                        }
                    }
                    // Example: a plan with groups A and B, A unchecked and B checked: checking A
                    // makes the plan Checked, while unchecking B instead would make it
                    // Indeterminate.
                    node.ParentNode.CheckState = b ? CheckState.Indeterminate : check;
                    // The recursion passes the original state rather than the parent's new one, so
                    // a grandparent compares its children against that state. Example: if the plan
                    // became Indeterminate, the root sees a child unequal to Checked and also
                    // becomes Indeterminate.
                    SetCheckedParentNodes(node.ParentNode, check);
                    GC.Collect();
                }
            }
            catch (Exception ex)
            {
                TelteTor.Helper.LogHelper.Write(GetType().ToString(), ex.ToString());
            }
        }

        /// <summary>
        /// 添加关键词到“历史关键词”菜单
        /// </summary>
        private void barButtonItem5_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Ignored until NewMyfile.bFistload is set. Otherwise the add runs on the pool,
                // with InsertMyfileFinished as its post-execute step, the same way the add menu
                // item starts it.
                if (!NewMyfile.bFistload) return;
                pool.QueueWorkItem(new WorkItemCallback(InsertMyfile), null, new PostExecuteWorkItemCallback(InsertMyfileFinished));
            }
            catch (System.Exception ex)
            {
                TelteTor.Helper.LogHelper.Write(GetType().ToString(), ex.ToString());
            }
        }
        // 生成新的任务
        private void GenerateFileDB()
        {
            try
            {
                // Writes dMyfile under the current task name through GenerateNewMyfileTable.
                // Unlike GenerateNewFileDB, it does not touch the grids or the cover mode, and
                // failures are only logged.
                GenerateNewMyfileTable newMyfile = new GenerateNewMyfileTable(dMyfile, myfilemes);
                newMyfile.GenerateData(login);
            }
            catch (Exception ex)
            {
                LogHelper.Write(GetType().ToString(), ex.ToString());
            }
        }
        /// <summary>
        /// Writes the pending rows to the current task and merges them into its grid. In cover mode
        /// the caller is first asked through OnSockReturnTaskSpeed. A false answer removes pending
        /// rows whose keyword already shows in the task's grid and switches to add mode. Called
        /// from the pool by InsertMyfile and from the paste handler; errors are logged.
        /// </summary>
        private void GenerateNewFileDB()
        {
            try
            {
                #region  判断覆盖前是否中断抓取
                if (NewMyfile.bCover)
                {
                    //判断当前任务是否关闭
                    bool cancel = true;
                    // With no subscriber, cancel stays true and the duplicate removal below is
                    // skipped.
                    if (OnSockReturnTaskSpeed != null) cancel = OnSockReturnTaskSpeed(myfilemes.Myfiename);
                    List<string> iDs = new List<string>();
                    //中断抓取，清除原数据
                    GridControl gridcontrolTemp = null;
                    // The task's grid is found by tab title. The default task uses
                    // ucGrid1.gridControlUC; any other tab uses the grid of a UCTaskGrid placed on
                    // it, matched by type name.
                    foreach (XtraTabPage tabitem in ucGrid1.xtraTabControl1.TabPages)
                    {
                        if (tabitem.Text == myfilemes.Myfiename)
                        {
                            if (tabitem.Text == "默认任务")
                            {
                                gridcontrolTemp = ucGrid1.gridControlUC;
                            }
                            else
                            {
                                foreach (Control item in tabitem.Controls)
                                {
                                    if (item.GetType().Name == "UCTaskGrid")
                                        gridcontrolTemp = (item as UCTaskGrid).gridControlTask;
                                }
                            }
                        }
                    }
                    //中断抓取
                    if (!cancel)
                    {
                        #region 中断抓取清除重复数据
                        DataTable dtTemp;
                        if (gridcontrolTemp != null)
                        {
                            // The grid's table is copied, so collecting IDs here never changes
                            // what the grid shows. With no grid or no source, an empty task layout
                            // is used and nothing is removed.
                            if (gridcontrolTemp.DataSource != null)
                                dtTemp = (gridcontrolTemp.DataSource as DataTable).Copy();
                            else
                                dtTemp = dtInsert.Clone();
                        }
                        else dtTemp = dtInsert.Clone();
                        if (dtTemp != null)
                        {
                            for (int i = 0; i < dtTemp.Rows.Count; i++)
                            {
                                iDs.Add(dtTemp.Rows[i]["WordsID"].ToString());
                            }
                        }
                        if (iDs.Count != 0)
                        {
                            // Walks backwards so that removing a row does not shift the rows still
                            // to be checked. Example: grid IDs 7 and 9 with pending 7 and 8 leave
                            // only 8.
                            for (int i = dMyfile.Rows.Count - 1; i >= 0; i--)
                            {
                                DataRow row = dMyfile.Rows[i];
                                if (iDs.Contains(row["WordsID"].ToString()))
                                    dMyfile.Rows.Remove(row);
                            }
                        }
                        #endregion
                        // After the removal the task is appended to instead of replaced, and cover
                        // mode ends.
                        NewMyfile.bAdd = true;
                        NewMyfile.bCover = false;

                    }
                }
                #endregion
                // Writes the remaining rows for the current task, then merges the same rows into
                // its grid.
                GenerateNewMyfileTable newMyfile = new GenerateNewMyfileTable(dMyfile, myfilemes);
                newMyfile.GenerateData(login);
                InsertIntoGridView(dMyfile, myfilemes);
            }
            catch (Exception ex)
            {
                LogHelper.Write(GetType().ToString(), ex.ToString());
            }
        }
        /// <summary>
        /// Merges pending rows into the grid of the task named in myfilemes, found by tab title;
        /// with no such tab nothing happens. It works on a copy of the grid's table and builds each
        /// row in the task layout with details from a keyword lookup. The result is bound on the UI
        /// thread, and exceptions go to the caller.
        /// </summary>
        private void InsertIntoGridView(DataTable dMyfile, MyfileManager myfilemes)
        {
            try
            {
                string connectionString = TelteTor.Helper.CommonHelper.GetDefaultConnString();
                #region 录入数据到datagridview

                //Myfile新任务
                GridControl uctaskgrid = null;
                foreach (XtraTabPage tabitem in ucGrid1.xtraTabControl1.TabPages)
                {
                    if (tabitem.Text == myfilemes.Myfiename)
                    {
                        if (tabitem.Text == "默认任务")
                        {
                            uctaskgrid = ucGrid1.gridControlUC;
                        }
                        else
                        {
                            foreach (var item in tabitem.Controls)
                            {
                                if (item.GetType().Name == "UCTaskGrid")
                                    uctaskgrid = (item as UCTaskGrid).gridControlTask;
                            }
                        }
                    }
                }
                if (uctaskgrid != null)
                {
                    CrossThreadOperationControl errormsg = null;
                    DataTable dtsource;
                    if (uctaskgrid.DataSource != null)
                        dtsource = (uctaskgrid.DataSource as DataTable).Copy();
                    else
                    {
                        // An empty task layout is bound first on the UI thread, so the grid has a
                        // source even if no row ends up inserted.
                        dtsource = dtInsert.Clone().Copy();
                        //委托，跨线程调用
                        if (errormsg == null)
                            errormsg = new CrossThreadOperationControl(delegate
                            {

                                uctaskgrid.DataSource = dtsource.Copy();
                            });
                        // Invoke blocks this pool thread until the UI thread has run the delegate.
                        ucGrid1.Invoke(errormsg);
                    }
                    CrossThreadOperationControl errormsg1 = new CrossThreadOperationControl(delegate
                    {
                        // Outside add mode the working copy starts empty, so the task grid ends up
                        // holding only the new rows.
                        if (!NewMyfile.bAdd)
                        {
                            dtsource.Rows.Clear();
                        }

                    });
                    ucGrid1.Invoke(errormsg1);
                    foreach (DataRow row in dMyfile.Rows)
                    {
                        // Raised once per pending row, before that row is built.
                        OnBeginInsertMyfile();
                        DataRow insertrow = dtsource.NewRow();
                        insertrow["Words"] = row["Words"].ToString();
                        insertrow["Price"] = row["Price"].ToString();
                        insertrow["PromotUnit"] = row["Groups"].ToString();
                        insertrow["PromotPlan"] = row["Plans"].ToString();
                        insertrow["WordsID"] = row["WordsID"].ToString();
                        insertrow["PromotEquipment"] = "计算机";
                        // Area follows sEitemLocalMode: "启用" gives "当前区域", "禁用" gives sEitemArea,
                        // and anything else gives an empty string.
                        insertrow["PromotArea"] = sEitemLocalMode == "启用" ? "当前区域" : sEitemLocalMode == "禁用" ? sEitemArea : "";

                        insertrow["GroupsID"] = row["GroupsID"].ToString();
                        insertrow["PlansID"] = row["PlansID"].ToString();
                        insertrow["Hits"] = row["Hits"].ToString();
                        // Details come from a lookup by WordsID and GroupsID, both of which must
                        // parse as Int64 or a FormatException goes to the caller. When nothing is
                        // found, quality, match mode, status and mobile price stay empty.
                        DataTable dtKeywords = DBHelper.GetKeywords(Convert.ToInt64(row["WordsID"].ToString()),
                                                          Convert.ToInt64(row["GroupsID"].ToString()), connectionString);

                        if (dtKeywords != null && dtKeywords.Rows.Count != 0)
                        {
                            SG_Keywords cSG_KeywordsConvert = new SG_Keywords();
                            cSG_KeywordsConvert.Quality = Convert.ToInt32(dtKeywords.Rows[0]["Quality"]);
                            insertrow["QualityBitmap"] = cSG_KeywordsConvert.QualityBitmap;
                            insertrow["QualityDegree"] = cSG_KeywordsConvert.Quality;
                            insertrow["MatchMode"] = ChangeMatchModeIDToName(dtKeywords.Rows[0]["MatchMode"].ToString());
                            insertrow["StatusName"] = ChangeStateIDToName(dtKeywords.Rows[0]["Status"].ToString(), dtKeywords.Rows[0]["CanShow"].ToString());

                            insertrow["MobilePriceRate"] = dtKeywords.Rows[0]["MobilePriceRate"];
                            // Mobile price is the rate times the row's price. Example: rate 1.5
                            // and price 2 give "3", which the DataTable converts for the float
                            // column.
                            insertrow["MobilePrice"] = (Convert.ToDouble(dtKeywords.Rows[0]["MobilePriceRate"]) *
                                                        Convert.ToDouble(insertrow["Price"])).ToString();

                        }

                        bool bIns = false;
                        // Merge by WordsID: an existing row is overwritten in place and keeps its
                        // position, so re-adding a keyword updates it instead of duplicating it.
                        foreach (DataRow rw in dtsource.Rows)
                        {
                            if (rw["WordsID"].ToString() == insertrow["WordsID"].ToString())
                            {
                                rw.ItemArray = insertrow.ItemArray;
                                bIns = true;
                                break;
                            }
                        }
                        if (!bIns)
                        {
                            // New keywords go to the top: pending rows A then B end with B above
                            // A.
                            dtsource.Rows.InsertAt(insertrow, 0);
                        }

                    }
                    CrossThreadOperationControl errormsg2 = new CrossThreadOperationControl(delegate
                    {
                        // A copy is bound, so the grid never holds the table this thread keeps
                        // building.
                        uctaskgrid.DataSource = dtsource.Copy();
                    });
                    ucGrid1.Invoke(errormsg2);

                    OnEndInsertMyfile();
                }
                #endregion
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 设置MyfileGrid和GroupGrid  再次添加时使用
        /// </summary>
        public void InsertIntoGridView(GridControl uctaskgrid, DataTable dMyfile, bool isCover)
        {
            // Merges rows into a given task grid when rows are added again. A null grid does
            // nothing, and errors are logged, not rethrown.
            try
            {
                string connectionString = TelteTor.Helper.CommonHelper.GetDefaultConnString();
                #region 录入数据到datagridview
                if (uctaskgrid != null)
                {
                    DataTable dtsource;
                    if (uctaskgrid.DataSource != null)
                    {
                        // Unlike the private overload, rows are merged into the grid's own bound
                        // table in place and no Invoke is used, so this must run on the thread
                        // that owns the grid.
                        dtsource = uctaskgrid.DataSource as DataTable;
                    }
                    else
                    {
                        dtsource = dtInsert.Clone();
                        uctaskgrid.DataSource = dtsource;
                    }
                    //覆盖原有数据
                    if (isCover == true)
                    {
                        // Cover mode empties the grid's table before the merge.
                        dtsource.Rows.Clear();
                    }
                    foreach (DataRow row in dMyfile.Rows)
                    {
                        DataRow insertrow = dtsource.NewRow();
                        insertrow["Words"] = row["Words"].ToString();
                        insertrow["Price"] = row["Price"].ToString();
                        insertrow["PromotUnit"] = row["Groups"].ToString();
                        insertrow["PromotPlan"] = row["Plans"].ToString();
                        insertrow["WordsID"] = row["WordsID"].ToString();
                        insertrow["PromotEquipment"] = "计算机";
                        insertrow["PromotArea"] = sEitemLocalMode == "启用" ? "当前区域" : sEitemLocalMode == "禁用" ? sEitemArea : "";
                        insertrow["GroupsID"] = row["GroupsID"].ToString();
                        insertrow["PlansID"] = row["PlansID"].ToString();
                        insertrow["Hits"] = row["Hits"].ToString();
                        DataTable dtKeywords = DBHelper.GetKeywords(Convert.ToInt64(row["WordsID"].ToString()),
                                                          Convert.ToInt64(row["GroupsID"].ToString()), connectionString);
                        if (dtKeywords != null && dtKeywords.Rows.Count != 0)
                        {
                            SG_Keywords cSG_KeywordsConvert = new SG_Keywords();
                            cSG_KeywordsConvert.Quality = Convert.ToInt32(dtKeywords.Rows[0]["Quality"]);
                            insertrow["QualityBitmap"] = cSG_KeywordsConvert.QualityBitmap;
                            insertrow["QualityDegree"] = cSG_KeywordsConvert.Quality;
                            insertrow["MatchMode"] = ChangeMatchModeIDToName(dtKeywords.Rows[0]["MatchMode"].ToString());
                            // StatusName is copied from the input row, so the input table needs a
                            // StatusName column whenever the keyword lookup finds a row; the
                            // constructor's dMyfile layout has none.
                            insertrow["StatusName"] = row["StatusName"].ToString();

                            insertrow["MobilePriceRate"] = dtKeywords.Rows[0]["MobilePriceRate"];
                            insertrow["MobilePrice"] = (Convert.ToDouble(dtKeywords.Rows[0]["MobilePriceRate"]) *
                                                        Convert.ToDouble(insertrow["Price"])).ToString();
                        }

                        bool bIns = false;
                        foreach (DataRow rw in dtsource.Rows)
                        {
                            // Rows match only when both Words and WordsID are equal, a stricter
                            // key than the private overload's WordsID alone.
                            if (rw["Words"].ToString() == insertrow["Words"].ToString() && rw["WordsID"].ToString() == insertrow["WordsID"].ToString())
                            {
                                rw.ItemArray = insertrow.ItemArray;
                                bIns = true;
                                break;
                            }
                        }
                        if (!bIns)
                        {
                            dtsource.Rows.InsertAt(insertrow, 0);
                        }
                    }
                    uctaskgrid.DataSource = dtsource;
                }
                #endregion
            }
            catch (System.Exception ex)
            {
                TelteTor.Helper.LogHelper.Write(GetType().ToString(), ex.ToString());
            }
        }
        //GridView鼠标右击事件
        private void gridControl_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                // Only right clicks on a data cell open the menu. The hit test uses the click's
                // client position, while the menu opens at the screen cursor position.
                if (e.Button == MouseButtons.Right)
                {
                    Point p = new Point
                    (Cursor.Position.X, Cursor.Position.Y);
                    DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo gridHitInfo = gridView.CalcHitInfo(e.Location);
                    if (gridHitInfo.InRowCell)
                    {
                        // The first menu link is enabled before every popup.
                        ucGridSougou.popupMenu1.LinksPersistInfo[0].Item.Enabled = true;
                        ucGridSougou.popupMenu1.ShowPopup(p);
                    }

                }
            }
            catch (System.Exception ex)
            {
                TelteTor.Helper.LogHelper.Write(GetType().ToString(), ex.ToString());
            }
        }
        //全选
        private void mAllselect_Click(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Focus moves to the grid before all rows are selected.
                gridControl.Focus();
                gridView.SelectAll();
            }
            catch (System.Exception ex)
            {
                TelteTor.Helper.LogHelper.Write(GetType().ToString(), ex.ToString());
            }
        }
        //反选
        private void mAllReverSelect_Click(object sender, ItemClickEventArgs e)
        {
            // Selects the complement of the current selection as row ranges: before the first
            // selected row, after the last, and in each gap between neighbours. This relies on
            // GetSelectedRows returning handles in ascending order. Example: 10 rows with 2, 3 and
            // 7 selected gives 0–1, 8–9 and 4–6.
            try
            {
                int[] items = gridView.GetSelectedRows();
                List<int> selectitems = new List<int>();
                foreach (int i in items)
                {
                    selectitems.Add(i);
                }
                gridView.ClearSelection(); //取消所有选中的行 
                int istart = 0, iEnd = 0;
                // With nothing selected this index throws. The selection has already been cleared
                // by then, and the exception is logged.
                if (selectitems[0] > 0)
                {
                    gridView.SelectRows(0, selectitems[0] - 1);
                }
                if (selectitems[selectitems.Count - 1] < gridView.RowCount - 1)
                {
                    gridView.SelectRows(selectitems[selectitems.Count - 1] + 1, gridView.RowCount - 1);
                }
                for (int i = 0; i < selectitems.Count - 1; i++)
                {
                    istart = selectitems[i] + 1;
                    iEnd = selectitems[i + 1] - 1;
                    if (istart <= iEnd)
                        gridView.SelectRows(istart, iEnd);
                }
            }
            catch (System.Exception ex)
            {
                TelteTor.Helper.LogHelper.Write(GetType().ToString(), ex.ToString());
            }
        }
        //添加到Myfile中
        private void mAdd_Click(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Same gate and same pool work as the history menu item.
                if (!NewMyfile.bFistload) return;
                pool.QueueWorkItem(new WorkItemCallback(InsertMyfile), null, new PostExecuteWorkItemCallback(InsertMyfileFinished));
            }
            catch (System.Exception ex)
            {
                TelteTor.Helper.LogHelper.Write(GetType().ToString(), ex.ToString());
            }
        }
        // 异步生成新的Myfile
        private object InsertMyfile(object obj)
        {
            // Pool work item for adding keywords. It returns true only when the dialog was
            // accepted and GenerateNewFileDB ran, and InsertMyfileFinished reads that value as the
            // result. A cancelled dialog or an exception gives false; exceptions are logged.
            try
            {
                //实例化Invoker   解决线程中操作UI线程的dataTable的难题
                if (InsertMyFileInvoke())
                {
                    GenerateNewFileDB();
                    return true;
                }
                return false;
            }
            catch (System.Exception ex)
            {
                TelteTor.Helper.LogHelper.Write(GetType().ToString(), ex.ToString());
                return false;
            }
        }
        // 选择插入到哪个触发列,委托,跨线程调用
        private bool InsertMyFileInvoke()
        {
            // Runs on a pool thread. It shows the task dialog and, once accepted, raises
            // OnBeginInsertMyfile, takes the task name from the dialog and clears dMyfile, plus
            // the task layout outside add mode. It then gathers the keyword grid's selected rows
            // into dMyfile. Returns false only for a cancelled dialog.
            bool rtb = false;
            CrossThreadOperationControl errormsg = null;
            NewMyfile pFrm = null;
            // This runs on a pool thread: the dialog is made and shown on the UI thread.
            CrossThreadOperationControlBolen showDialog = new CrossThreadOperationControlBolen(() =>
            {
                // Sets the default skin, which affects every control using the default
                // look-and-feel, before the dialog is created.
                DevExpress.LookAndFeel.UserLookAndFeel.Default.SetSkinStyle("Office 2010 Blue");
                pFrm = new NewMyfile();
                // The dialog reads the catalogue through a static field, set here before it is
                // shown.
                NewMyfile.myfilemesCatalogue = myfilemesCatalogue;
                return pFrm.ShowDialog() == DialogResult.OK;
            });
            // From a pool thread the dialog is marshalled to ucGrid1's thread; on that thread it
            // runs directly.
            bool ok = ucGrid1.InvokeRequired ? (bool)ucGrid1.Invoke(showDialog) : showDialog();
            // A cancelled dialog returns false, so nothing is written.
            if (!ok)
            {
                return rtb;
            }
            if (ucGrid1.InvokeRequired)
            {
                if (errormsg == null)
                    errormsg = new CrossThreadOperationControl(() =>
                    {
                        if (OnBeginInsertMyfile != null)
                            OnBeginInsertMyfile();
                    });
                ucGrid1.Invoke(errormsg);
            }
            else
            {
                if (OnBeginInsertMyfile != null)
                    OnBeginInsertMyfile();
            }
            // The new task's name comes from a static field of the dialog, and the index is reset
            // to 0.
            myfilemes.Myfiename = NewMyfile.sFilename;
            myfilemes.Index = 0;
            dMyfile.Clear();
            // Outside add mode, the static task layout loses its rows on the UI thread before the
            // new rows are gathered.
            if (ucGrid1.InvokeRequired)
            {
                //实例化Invoker   解决线程中操作UI线程的dataTable的难题
                CrossThreadOperationControl errormsg1 = new CrossThreadOperationControl(() =>
                {
                    if (!NewMyfile.bAdd)
                    {
                        dtInsert.Rows.Clear();
                    }
                });
                ucGrid1.Invoke(errormsg1);
            }
            else
            {
                if (!NewMyfile.bAdd)
                    dtInsert.Rows.Clear();
            }

            int[] items;
            // Each selected row handle of the keyword grid is mapped back to its DataRow. The rows
            // are read for Status, Groups, ID, Hits and a numeric Group_ID, so the grid's source
            // must have those columns.
            items = gridView.GetSelectedRows();
            foreach (int index in items)
            {
                //组成新的myfile
                DataRow selectitem = gridView.GetDataRow(index);
                // Rows whose CanShowName is "否" are skipped unless the dialog's IsInsertStopWord
                // is set.
                if (!(selectitem["CanShowName"].ToString() == "否" && !pFrm.IsInsertStopWord))
                {
                    DataRow insertRow = dMyfile.NewRow();
                    insertRow["Words"] = selectitem["Words"].ToString();
                    insertRow["Price"] = Convert.ToDouble(selectitem["Price"]);
                    insertRow["Status"] = selectitem["Status"].ToString();
                    insertRow["Groups"] = selectitem["Groups"].ToString();
                    insertRow["GroupsID"] = selectitem["Group_ID"].ToString();
                    insertRow["WordsID"] = selectitem["ID"].ToString();
                    // Group_ID must convert to Int32. The plan ID and name are filled only when
                    // exactly one group matches and then exactly one plan matches; otherwise they
                    // stay empty.
                    DataRow[] group = dGroups.Select("ID =  " + Convert.ToInt32(selectitem["Group_ID"]));
                    //一个GroupNmae对应多个值PlansName
                    if (group.Length == 1)
                    {
                        string dPlansID = group[0]["Plan_ID"].ToString();
                        insertRow["PlansID"] = dPlansID;
                        DataRow[] plangroup = dPlans.Select("ID =  " + Convert.ToInt32(group[0]["Plan_ID"]));
                        if (plangroup.Length == 1)
                        {
                            string dPlansName = plangroup[0]["Name"].ToString();
                            insertRow["Plans"] = dPlansName;
                        }
                    }
                    insertRow["Hits"] = selectitem["Hits"].ToString();
                    dMyfile.Rows.Add(insertRow);
                }
            }
            // With nothing gathered, add mode is forced so the later grid merge does not clear the
            // task's rows; true is still returned.
            if (dMyfile.Rows.Count == 0)
            {
                NewMyfile.bAdd = true;
            }
            rtb = true;
            return rtb;
        }
        // 插入完成后对datagridview的刷新 刷新当前任务
        private void InsertMyfileFinished(IWorkItemResult wir)
        {
            // Post-execute step of the add work item; a false result ends here. On success the
            // pending rows are discarded, the end event is raised, the catalogue is refreshed and
            // the current task is reported through OnShowAddItem. Exceptions are logged.
            try
            {
                bool ret = (bool)wir.Result;
                if (!ret) return;
                dMyfile.Clear();
                OnEndInsertMyfile();
                if (OnFefreshCatalog != null) OnFefreshCatalog();
                if (OnShowAddItem != null) OnShowAddItem(myfilemes);
            }
            catch (System.Exception ex)
            {
                TelteTor.Helper.LogHelper.Write(GetType().ToString(), ex.ToString());
            }
        }

        // tablist 选择刷新速度进度条
        public static void treeList_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
        {
            // Paint hook for every tree cell: a node whose column 0 text equals a flagged plan
            // name turns grey. It is static and reads the static list built by InitTreelist,
            // walking the whole list on each paint.
            foreach (string s in lStatusunnormal)
            {
                if (e.Node.GetValue(0).ToString() == s)
                    e.Appearance.ForeColor = Color.Gray;
            }
        }
        /// <summary>
        /// Fetches one live preview page for a fixed keyword and a fixed region, using the login's
        /// cookie. Returns the body when the status is OK and an empty string otherwise. A body
        /// asking for a verification code is replaced by whatever the verification dialog returns.
        /// </summary>
        public string GetLivepromotion()
        {
            string sHtml = "";
            HttpHelper http = new HttpHelper();
            string sKey = "欢乐谷";
            string sIP = "";
            // Region names map to IP strings that are passed as the ip query parameter. The region
            // used is fixed below and is present in this table.
            Dictionary<string, string> dRegion = new Dictionary<string, string>();
            dRegion.Add("北京", "61.135.188.225");
            dRegion.Add("上海", "220.234.11.38");
            dRegion.Add("天津", "218.69.213.80");
            dRegion.Add("重庆", "61.186.249.201");
            dRegion.Add("安徽", "58.242.177.11");
            dRegion.Add("福建", "218.5.4.186");
            dRegion.Add("甘肃", "61.178.80.138");
            dRegion.Add("广东", "121.34.120.75");
            dRegion.Add("广西", "116.10.10.129");
            dRegion.Add("贵州", "222.87.182.215");
            dRegion.Add("海南", "59.50.50.19");
            dRegion.Add("河北", "121.26.36.88");
            dRegion.Add("河南", "222.140.153.28");
            dRegion.Add("黑龙江", "60.218.27.209");
            dRegion.Add("湖北", "116.207.142.163");
            dRegion.Add("湖南", "124.230.33.108");
            dRegion.Add("吉林", "122.136.33.29");
            dRegion.Add("江苏", "58.211.187.154");
            dRegion.Add("江西", "61.180.24.122");
            dRegion.Add("辽宁", "116.2.83.13");
            dRegion.Add("内蒙古", "60.31.56.65");
            dRegion.Add("宁夏", "61.133.195.34");
            dRegion.Add("青海", "220.167.132.106");
            dRegion.Add("山东", "222.132.218.251");
            dRegion.Add("山西", "124.167.34.27");
            dRegion.Add("陕西", "117.23.22.224");
            dRegion.Add("四川", "222.213.134.225");
            dRegion.Add("西藏", "220.182.36.50");
            dRegion.Add("新疆", "60.13.168.150");
            dRegion.Add("云南", "222.221.197.7");
            dRegion.Add("浙江", "220.186.121.211");
            dRegion.Add("港澳台其它", "203.169.142.38");
            string strEitemArea = "江苏";
            sIP = dRegion[strEitemArea];
            // The request carries the login's cookie, a fixed referer and browser-like headers.
            // The referer is passed on to the verification dialog.
            HttpItem item = new HttpItem()
            {
                URL = "http://xuri.p4p.sogou.com/tool/adlive/previewPage.action?adKey=" + sKey + "&page=1&ip=" + sIP,//URL     必需项  
                Method = "GET",//URL     可选项 默认为Get  
                Cookie = login.Cookie,
                ContentType = "application/x-www-form-urlencoded",
                Referer = "http://xuri.p4p.sogou.com/tool/adlive/init.action?tool_nav=5&http_request_head_menu_param=2,5",//来源URL   
                Host = "xuri.p4p.sogou.com",
                ResultType = ResultType.Byte,//返回数据类型，是Byte还是String   
                Accept = "application/x-shockwave-flash, image/gif, image/jpeg, image/pjpeg, image/pjpeg, application/msword, application/vnd.ms-excel, application/vnd.ms-powerpoint, application/x-ms-application, application/x-ms-xbap, application/vnd.ms-xpsdocument, application/xaml+xml, */*",
                KeepAlive = true,
                UserAgent = "Mozilla/5.0 (Windows NT 6.1) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/31.0.1650.63 Safari/537.36 SE 2.X MetaSr 1.0",
                Allowautoredirect = true,
            };
            item.Header.Add("Accept-Encoding", "gzip, deflate");
            item.Header.Add("Accept-Language", "zh-cn,zh;q=0.8,en-us;q=0.5,en;q=0.3");
            HttpResult hr = http.GetHtml(item);
            // Any status other than OK returns an empty string.
            if (hr.StatusCode == HttpStatusCode.OK)
            {
                sHtml = hr.Html;

                //拉取太多次触发验证码？
                if (sHtml.Contains("您访问的次数过多，请输入验证码"))
                {
                    // When the page asks for a verification code, the dialog's result replaces the
                    // page; if the dialog is not confirmed, the result is an empty string.
                    sHtml = RegetLivepromotion(item.Referer, sKey, sIP);
                }
            }
            return sHtml;
        }

        public string RegetLivepromotion(string sReferer, string sKeyTemp, string sIPTemp)
        {
            // Shows the verification dialog modally with the pool, login and referer, and hands it
            // the key and IP. Only DialogResult.Yes returns its sHTML; any other result gives an
            // empty string.
            string sHtmlTemp = "";
            Promotcheckcode frm = new Promotcheckcode(pool, login, sReferer);
            frm.sIP = sIPTemp;
            frm.sKey = sKeyTemp;
            frm.ShowDialog();
            if (frm.DialogResult == DialogResult.Yes)
            {
                sHtmlTemp = frm.sHTML;
            }
            return sHtmlTemp;
        }

        public string GetIndexpage()
        {
            // Fetches the account's home page with the login cookie and the same browser-like
            // headers, without a referer. Returns the body on OK and an empty string otherwise.
            string sHtml = "";
            HttpHelper http = new HttpHelper();
            HttpItem item = new HttpItem()
            {
                URL = "http://xuri.p4p.sogou.com/index/init.action?http_request_head_menu_param=0",//URL     必需项  
                Method = "GET",//URL     可选项 默认为Get  
                Cookie = login.Cookie,
                ContentType = "application/x-www-form-urlencoded",
                Host = "xuri.p4p.sogou.com",
                ResultType = ResultType.Byte,//返回数据类型，是Byte还是String   
                Accept = "application/x-shockwave-flash, image/gif, image/jpeg, image/pjpeg, image/pjpeg, application/msword, application/vnd.ms-excel, application/vnd.ms-powerpoint, application/x-ms-application, application/x-ms-xbap, application/vnd.ms-xpsdocument, application/xaml+xml, */*",
                KeepAlive = true,
                UserAgent = "Mozilla/5.0 (Windows NT 6.1) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/31.0.1650.63 Safari/537.36 SE 2.X MetaSr 1.0",
                Allowautoredirect = true,
            };
            item.Header.Add("Accept-Encoding", "gzip, deflate");
            item.Header.Add("Accept-Language", "zh-cn,zh;q=0.8,en-us;q=0.5,en;q=0.3");
            HttpResult hr = http.GetHtml(item);
            if (hr.StatusCode == HttpStatusCode.OK)
            {
                sHtml = hr.Html;
            }
            return sHtml;
        }

        public void RefreshDgvValue()
        {
            // Reloads the main task grid for task index 1 with device "计算机" and the area given by
            // sEitemLocalMode. With any other mode nothing happens.
            if (sEitemLocalMode == "启用")
            {
                RefreshDgvValue(ucGrid1.MainGrid, "当前区域", "计算机", 1);
            }
            else if (sEitemLocalMode == "禁用")
            {
                RefreshDgvValue(ucGrid1.MainGrid, sEitemArea, "计算机", 1);
            }
        }

        public object LoadTab(object gcSelectedtemp)
        {
            // Pool-callback form that refreshes one task grid. The argument must be a GridControl
            // whose Tag gives the task index, and the device defaults to "计算机". Area follows
            // sEitemLocalMode, and no other mode refreshes anything. Returns null.
            GridControl gcSelected = gcSelectedtemp as GridControl;
            int index = 1;
            if (gcSelected.Tag != null)
            {
                // The grid's Tag must hold a boxed int task index; a missing Tag means index 1.
                index = (int)gcSelected.Tag;
            }
            if (sadliveMode == "")
            {
                sadliveMode = "计算机";
            }
            if (sEitemLocalMode == "启用")
            {
                RefreshDgvValue(gcSelected, "当前区域", sadliveMode, index);
            }
            else if (sEitemLocalMode == "禁用")
            {
                RefreshDgvValue(gcSelected, sEitemArea, sadliveMode, index);
            }
            return null;
        }
        /// <summary>
        /// 刷新Datagridview的值 
        /// </summary>
        public void RefreshDgvValue(GridControl _maingrid, string area, string adliveMode, int iIndex)
        {
            // Loads a task's rows into a grid only when the grid has no source or no rows; a
            // filled grid is left untouched. Rows come from GetAllMyFileInfo for iIndex with empty
            // filters. Each row is completed from a keyword lookup and given the area and device
            // passed in. Errors are logged.
            bHasrefresh = true;
            try
            {
                if (_maingrid.DataSource == null || _maingrid.DefaultView.RowCount == 0)
                {
                    string connectionString = TelteTor.Helper.CommonHelper.GetDefaultConnString();
                    DataTable dtKeywords = DBHelper.GetAllMyFileInfo("", "", "", "", connectionString, iIndex);
                    // The shared static layout is emptied and copied, giving an empty table with
                    // the task columns in which the rows are built.
                    dtInsert.Rows.Clear();
                    DataTable dtInsertTemp = dtInsert.Copy();
                    if (dtKeywords != null && dtKeywords.Rows.Count != 0)
                    {
                        foreach (DataRow rowKeywords in dtKeywords.Rows)
                        {
                            DataRow insertrow = dtInsertTemp.NewRow();
                            insertrow["Words"] = rowKeywords["Words"].ToString();
                            insertrow["Price"] = rowKeywords["Price"].ToString();
                            insertrow["PromotUnit"] = rowKeywords["Groups"].ToString();
                            insertrow["PromotPlan"] = rowKeywords["Plans"].ToString();
                            insertrow["WordsID"] = rowKeywords["WordsID"].ToString();
                            insertrow["PromotEquipment"] = adliveMode;
                            insertrow["PromotArea"] = area;
                            insertrow["GroupsID"] = rowKeywords["GroupsID"].ToString();
                            insertrow["PlansID"] = rowKeywords["PlansID"].ToString();
                            DataTable dt = DBHelper.GetKeywords(Convert.ToInt64(rowKeywords["WordsID"].ToString()),
                                                                Convert.ToInt64(rowKeywords["GroupsID"].ToString()),
                                                                connectionString);
                            if (dt != null && dt.Rows.Count != 0)
                            {
                                cSG_Keywords.Quality = Convert.ToInt32(dt.Rows[0]["Quality"]);
                                insertrow["QualityBitmap"] = cSG_Keywords.QualityBitmap;
                                insertrow["QualityDegree"] = cSG_Keywords.Quality;
                                insertrow["MatchMode"] = ChangeMatchModeIDToName(dt.Rows[0]["MatchMode"].ToString());
                                insertrow["StatusName"] = ChangeStateIDToName(dt.Rows[0]["Status"].ToString(), dt.Rows[0]["CanShow"].ToString());

                                insertrow["MobilePriceRate"] = dt.Rows[0]["MobilePriceRate"];
                                insertrow["MobilePrice"] = (Convert.ToDouble(dt.Rows[0]["MobilePriceRate"]) *
                                                            Convert.ToDouble(insertrow["Price"])).ToString();
                                insertrow["Hits"] = dt.Rows[0]["Hits"].ToString();
                                // A row is added only when the keyword lookup finds it, so task
                                // rows without a keyword match are left out.
                                dtInsertTemp.Rows.Add(insertrow);
                            }

                        }
                    }
                    CrossThreadOperationControl errormsg1 = new CrossThreadOperationControl(() =>
                    {
                        // Binding goes through ucGrid1 on its own thread; Invoke also works when
                        // the call is already on that thread.
                        ucGrid1.BindTabGridValue(_maingrid, dtInsertTemp);
                    });
                    ucGrid1.Invoke(errormsg1);
                    //更新统计
                    if (OnClearSelectionDelete != null) OnClearSelectionDelete();
                }
            }
            catch (System.Exception ex)
            {
                TelteTor.Helper.LogHelper.Write(GetType().ToString(), ex.ToString());
            }
        }

        /// <summary>
        /// 状态判断数字转中文
        /// </summary>
        public string ChangeStateIDToName(string statusID, string CanShowID)
        {
            // Maps a keyword status code to display text; for "31" the CanShow code is also used.
            // Any unlisted code keeps the "审核未通过" default. Example: ("35", any) gives "正常", ("31",
            // "2") gives "移动设备搜索无效", and ("99", any) gives the default.
            string rsl = "审核未通过";
            try
            {

                switch (statusID)
                {
                    case "35":
                        rsl = "正常";
                        break;
                    case "32":
                        rsl = "暂停";
                        break;
                    case "2":
                        rsl = "搜索无效";
                        break;
                    case "3":
                        rsl = "审核中";
                        break;
                    case "36":
                        rsl = "计算机搜索无效";
                        break;
                    case "37":
                        rsl = "移动设备搜索无效";
                        break;
                    case "31":
                        // Code "31" depends on CanShowID: "0" or "3" gives the computer label, "2"
                        // gives the mobile label, and anything else gives the generic one.
                        if (CanShowID == "0" || CanShowID == "3")
                        {//缺少请求参数
                            rsl = "计算机搜索无效";
                        }
                        else if (CanShowID == "2")
                        {//缺少预请求参数
                            rsl = "移动设备搜索无效";
                        }
                        else
                        {
                            rsl = "搜索无效";
                        }
                        break;
                }
            }
            catch
            {
                return rsl;
            }
            return rsl;
        }
        /// <summary>
        /// 匹配模式数字转中文
        /// </summary>
        public string ChangeMatchModeIDToName(string ID)
        {
            // Maps a match mode code to text: "1" gives "广泛", "2" gives "词组" and "0" gives "精确".
            // Any other value, an empty one included, falls back to "广泛".
            string rsl = "广泛";
            try
            {
                switch (ID)
                {
                    case "1":
                        rsl = "广泛";
                        break;
                    case "2":
                        rsl = "词组";
                        break;
                    case "0":
                        rsl = "精确";
                        break;
                }
            }
            catch
            {

            }
            return rsl;
        }
        //任务加载数据
        private void ucGrid1_OnEndSearch()
        {
            // When the task grid finishes a search, pending rows are pushed into the main grid and
            // then discarded.
            BindingtoUCGrid(dMyfile, myfilemes);
            dMyfile.Clear();
        }

        private void OnGenerateFile(object supermessage)
        {
            // The payload replaces dMyfile, and a payload that is not a DataTable leaves it null.
            // It is then written under the current task name.
            dMyfile = supermessage as DataTable;
            GenerateFileDB();
        }
        /// <summary>
        /// 加载数据页面
        /// </summary>
        private void BindingtoUCGrid(DataTable dMyfile, MyfileManager myfilemes)
        {
            // Refills the main task grid from pending rows in one delegate run on ucGrid1's
            // thread, keyword lookups included. Rows are merged by WordsID, new ones go to the
            // top, and unlike the other builders no mobile price or Hits is set. An exception,
            // including one raised inside the delegate, is caught here and not passed on.
            string title;
            CrossThreadOperationControl errorhandler = null;
            try
            {
                if (errorhandler == null)
                {
                    errorhandler = new CrossThreadOperationControl(delegate
                    {
                        string connectionString = TelteTor.Helper.CommonHelper.GetDefaultConnString();

                        if (ucGrid1.MainGrid != null)
                        {
                            DataTable dtMyfile = (DataTable)ucGrid1.MainGrid.DataSource;
                            // The main grid's table is emptied first, so the WordsID merge below
                            // only folds together duplicates within dMyfile.
                            dtMyfile.Rows.Clear();

                            foreach (DataRow row in dMyfile.Rows)
                            {
                                DataRow insertrow = dtMyfile.NewRow();
                                insertrow["Words"] = row["Words"].ToString();
                                insertrow["Price"] = row["Price"].ToString();
                                insertrow["PromotUnit"] = row["Groups"].ToString();
                                insertrow["PromotPlan"] = row["Plans"].ToString();
                                insertrow["WordsID"] = row["WordsID"].ToString();
                                insertrow["PromotEquipment"] = "计算机";
                                insertrow["PromotArea"] = sEitemLocalMode == "启用" ? "当前区域" : sEitemLocalMode == "禁用" ? sEitemArea : "";

                                insertrow["GroupsID"] = row["GroupsID"].ToString();
                                insertrow["PlansID"] = row["PlansID"].ToString();
                                DataTable dtKeywords = DBHelper.GetKeywords(Convert.ToInt64(row["WordsID"].ToString()),
                                                                  Convert.ToInt64(row["GroupsID"].ToString()), connectionString);
                                if (dtKeywords != null && dtKeywords.Rows.Count != 0)
                                {
                                    SG_Keywords cSG_KeywordsConvert = new SG_Keywords();
                                    cSG_KeywordsConvert.Quality = Convert.ToInt32(dtKeywords.Rows[0]["Quality"]);
                                    insertrow["QualityBitmap"] = cSG_KeywordsConvert.QualityBitmap;
                                    insertrow["QualityDegree"] = cSG_KeywordsConvert.Quality;
                                    insertrow["MatchMode"] = ChangeMatchModeIDToName(dtKeywords.Rows[0]["MatchMode"].ToString());
                                    insertrow["StatusName"] = ChangeStateIDToName(dtKeywords.Rows[0]["Status"].ToString(), dtKeywords.Rows[0]["CanShow"].ToString());
                                }
                                bool bIns = false;
                                foreach (DataRow rw in dtMyfile.Rows)
                                {
                                    if (rw["WordsID"].ToString() == insertrow["WordsID"].ToString())
                                    {
                                        rw.ItemArray = insertrow.ItemArray;
                                        bIns = true;
                                        break;
                                    }
                                }
                                if (!bIns)
                                {
                                    // New keywords go to the top of the main grid.
                                    dtMyfile.Rows.InsertAt(insertrow, 0);
                                }
                            }
                            ucGrid1.MainGrid.DataSource = dtMyfile;
                        }
                    });
                }
                ucGrid1.Invoke(errorhandler);
            }
            catch (Exception ex)
            {
                title = ex.Message;
                title = title ?? "";
            }
        }

        private void newfile_OnFefreshCatalog()
        {
            if (OnFefreshCatalog != null)
            {
                OnFefreshCatalog();
                NewMyfile.myfilemesCatalogue = myfilemesCatalogue;
            }
        }

        /// <summary>
        /// 删除任务
        /// </summary>
        public void DeleteMyfile(MyfileManager myfilemesTemp)
        {
            // Drops the given task's table and reloads the main grid with task 1. The default task
            // "默认任务" is refused, but myfilemes has already been replaced by then. Errors are
            // logged.
            try
            {
                myfilemes = myfilemesTemp;
                if (myfilemes.Myfiename == "默认任务")
                {
                    return;
                }
                DropFileDB();
                string area = sEitemLocalMode == "启用" ? "当前区域" : sEitemLocalMode == "禁用" ? sEitemArea : "";
                // RefreshDgvValue reloads only an empty grid, so a main grid that still has rows
                // is left as it is.
                RefreshDgvValue(ucGrid1.MainGrid, area, "计算机", 1);
            }
            catch (Exception ex)
            {
                LogHelper.Write(GetType().ToString(), ex.ToString());
            }
        }
        private void DropFileDB()
        {
            // Uses the name-only GenerateNewMyfileTable constructor to drop the current task's
            // table.
            GenerateNewMyfileTable newMyfile = new GenerateNewMyfileTable(myfilemes);
            newMyfile.Droptable(login);
        }
        /// <summary>
        /// 修改任务信息
        /// </summary>
        public void ModifyMyfile(MyfileManager myfilemesTemp)
        {
            // Renames a task through a dialog; the default task is refused after myfilemes has
            // been replaced. On OK the name is written, the catalogue is refreshed and
            // OnEditTaskName is raised with the task's index and name. Errors are logged.
            try
            {
                myfilemes = myfilemesTemp;
                if (myfilemes.Myfiename == "默认任务")
                {
                    return;
                }
                ModifyMyfile pFrm = new ModifyMyfile();
                // The dialog's name check calls back into modifyfile_OnModifyname, which renames
                // myfilemes in place once a name is accepted.
                pFrm.OnModifyname += modifyfile_OnModifyname;
                pFrm.ShowDialog();
                //更改myfile表中的信息
                if (pFrm.DialogResult == DialogResult.OK)
                {
                    ModifyDB();
                    if (OnFefreshCatalog != null)
                        OnFefreshCatalog();
                    if (OnEditTaskName != null)
                        OnEditTaskName(myfilemes.Index.ToString(), myfilemes.Myfiename);
                }
            }
            catch (Exception ex)
            {
                LogHelper.Write(GetType().ToString(), ex.ToString());
            }
        }

        public bool modifyfile_OnModifyname(object Myfilename)
        {
            // Accepts a name unless exactly one catalogue row already has it and it is not the
            // current name; single quotes are doubled for the filter. Example: with catalogue A
            // and B and current name A, "B" is refused, while "A" and "C" are accepted and stored.
            string fileName = Myfilename as string;
            DataRow[] drs = myfilemesCatalogue.Select("Myfilename = '" + (fileName ?? "").Replace("'", "''") + "'");
            if (drs.Length == 1 && myfilemes.Myfiename != fileName)
            {
                return false;
            }
            myfilemes.Myfiename = Myfilename as string;
            return true;
        }
        private void ModifyDB()
        {
            // Writes the renamed myfilemes back through GenerateNewMyfileTable.updateDB.
            GenerateNewMyfileTable newMyfile = new GenerateNewMyfileTable(myfilemes);
            newMyfile.updateDB(login);
        }

        //复制所选关键词
        private void btnCopy_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Fills the copy buffer from the keyword grid's selected rows, using the same
                // layout and plan lookup as the add path. When not in add mode, the task layout is
                // cleared first on ucGrid1's thread.
                dMyfilecopy.Clear();
                CrossThreadOperationControl clearInsert = new CrossThreadOperationControl(() =>
                {
                    if (!NewMyfile.bAdd)
                    {
                        dtInsert.Rows.Clear();
                    }
                });
                ucGrid1.Invoke(clearInsert);
                int[] items = gridView.GetSelectedRows();
                foreach (int index in items)
                {
                    DataRow selectitem = gridView.GetDataRow(index);
                    // Unlike the add path, rows with CanShowName "否" are left out here with no
                    // option to keep them.
                    if (!(selectitem["CanShowName"].ToString() == "否"))
                    {
                        DataRow copyRow = dMyfilecopy.NewRow();
                        copyRow["Words"] = selectitem["Words"].ToString();
                        copyRow["Price"] = Convert.ToDouble(selectitem["Price"]);
                        copyRow["Status"] = selectitem["Status"].ToString();
                        copyRow["Groups"] = selectitem["Groups"].ToString();
                        copyRow["GroupsID"] = selectitem["Group_ID"].ToString();
                        copyRow["WordsID"] = selectitem["ID"].ToString();
                        DataRow[] group = dGroups.Select("ID =  " + Convert.ToInt32(selectitem["Group_ID"]));
                        if (group.Length == 1)
                        {
                            string dPlansID = group[0]["Plan_ID"].ToString();
                            copyRow["PlansID"] = dPlansID;
                            DataRow[] plangroup = dPlans.Select("ID =  " + Convert.ToInt32(group[0]["Plan_ID"]));
                            if (plangroup.Length == 1)
                            {
                                string dPlansName = plangroup[0]["Name"].ToString();
                                copyRow["Plans"] = dPlansName;
                            }
                        }
                        dMyfilecopy.Rows.Add(copyRow);
                    }
                }
            }
            catch (System.Exception ex)
            {
                TelteTor.Helper.LogHelper.Write(GetType().ToString(), ex.ToString());
            }
        }

        //复制关键词
        private void ucGrid1_OnCopydata(object copyrow)
        {
            // The task grid's copied rows replace the buffer; a payload that is not a DataTable
            // sets it to null.
            dMyfilecopy = copyrow as DataTable;
        }

        //粘贴关键词
        private void ucGrid1_OnPastdata()
        {
            // An empty buffer does nothing. Otherwise add mode is forced so existing task rows are
            // kept, and the buffer is copied into dMyfile so it can be pasted again. The rows are
            // then written and merged on the calling thread.
            if (dMyfilecopy.Rows.Count == 0) return;
            NewMyfile.bAdd = true;
            dMyfile = dMyfilecopy.Copy();
            GenerateNewFileDB();
        }
        #endregion
    }


}
