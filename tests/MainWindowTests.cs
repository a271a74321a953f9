using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraNavBar;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using TelteTor.DataAccess;
using TelteTor.Helper;
using TelteTor.Stubs.Sogou;
using TelteTor.UserControl;
using Xunit;
using static TelteTor.Tests.FormDriver;

namespace TelteTor.Tests
{
    [Collection("stand-ins")]
    public class MainWindowTests : IDisposable
    {
        private readonly StandIns standIns;
        private readonly string iniPath = Path.Combine(Application.StartupPath, "SysConfig.ini");
        private IxtaLinMain main;

        public MainWindowTests(StandIns standIns)
        {
            this.standIns = standIns;
            standIns.ClearAccounts();
            File.Delete(iniPath);
        }

        public void Dispose()
        {
            if (main != null)
            {
                MainWindowDriver.Dispose(main);
            }
            File.Delete(iniPath);
        }

        #region steps
        private IxtaLinMain Open()
        {
            main = MainWindowDriver.OpenBehindLicenceCheck();
            return main;
        }

        private static void Click(BarItem item)
        {
            Call(item, "RaiseItemClick", new object[] { null });
        }

        private static TreeListNode Node(IxtaLinMain form, string name)
        {
            foreach (TreeListNode plan in Get<TreeList>(form, "treeList").Nodes[0].Nodes)
            {
                if (plan.GetValue(0).ToString() == name) return plan;
                foreach (TreeListNode group in plan.Nodes)
                {
                    if (group.GetValue(0).ToString() == name) return group;
                }
            }
            throw new ArgumentException(name);
        }

        /// <summary>Ticks or unticks a node as a click on its check box does.</summary>
        private static void Tick(TreeList tree, TreeListNode node)
        {
            Call(tree, "ToggleCheck", node);
        }

        private static UCGridSougou KeywordGrid(IxtaLinMain form)
        {
            return Get<UCGridSougou>(form, "ucGridSougou");
        }

        private static List<string> Words(DataTable table)
        {
            return table == null ? new List<string>() : table.Rows.Cast<DataRow>().Select(r => r["Words"].ToString()).OrderBy(w => w).ToList();
        }

        private static List<string> ListedKeywords(IxtaLinMain form)
        {
            return Words(KeywordGrid(form).gridControlUSG.DataSource as DataTable);
        }

        /// <summary>Ticks plans or groups and waits until the keyword grid lists the expected words.</summary>
        private static void TickAndWait(IxtaLinMain form, string name, List<string> expected)
        {
            Tick(Get<TreeList>(form, "treeList"), Node(form, name));
            Assert.True(WaitUntil(() => ListedKeywords(form).SequenceEqual(expected)), string.Join(",", ListedKeywords(form)));
        }

        private static List<string> Links(IxtaLinMain form)
        {
            return Get<NavBarGroup>(form, "navBarGroup2").ItemLinks.Cast<NavBarItemLink>().Select(l => l.Caption).ToList();
        }

        private static NavBarItemLink Link(IxtaLinMain form, string task)
        {
            return Get<NavBarGroup>(form, "navBarGroup2").ItemLinks.Cast<NavBarItemLink>().First(l => l.Caption == task);
        }

        private static UCGrid TaskGrid(IxtaLinMain form)
        {
            return Get<UCGrid>(form, "ucGrid1");
        }

        private static XtraTabPage Tab(IxtaLinMain form, string task)
        {
            return TaskGrid(form).xtraTabControl1.TabPages.Cast<XtraTabPage>().FirstOrDefault(t => t.Text == task);
        }

        /// <summary>The keywords the task's tab lists.</summary>
        private static List<string> TaskWords(IxtaLinMain form, string task)
        {
            XtraTabPage tab = Tab(form, task);
            if (tab == null) return null;
            UCTaskGrid grid = tab.Controls.OfType<UCTaskGrid>().FirstOrDefault();
            GridControl control = grid == null ? TaskGrid(form).gridControlUC : grid.gridControlTask;
            return Words(control.DataSource as DataTable);
        }

        private static int LoadingTabs(IxtaLinMain form)
        {
            return Get<int>(form, "iLoadtabCount");
        }

        /// <summary>Clicks the task's link in the task list and waits until its tab is loaded.</summary>
        private static void OpenTask(IxtaLinMain form, string task)
        {
            NavBarItemLink link = Link(form, task);
            Get<NavBarGroup>(form, "navBarGroup2").SelectedLink = link;
            Call(link.Item, "RaiseLinkClicked", link);
            Assert.True(WaitUntil(() => TaskGrid(form).xtraTabControl1.SelectedTabPage.Text == task && LoadingTabs(form) == 0));
        }

        /// <summary>Clicks an item of the task list's menu and closes the menu.</summary>
        private static void MenuClick(IxtaLinMain form, string item)
        {
            Click(Get<BarItem>(form, item));
            CloseMenu(form);
        }

        private static void CloseMenu(IxtaLinMain form)
        {
            ContextMenuStrip strip = Get<ContextMenuStrip>(Get<PopupMenu>(form, "popupMenuRightclick"), "menu");
            if (strip != null) strip.Close();
        }

        /// <summary>
        /// Adds the keywords selected in the keyword grid to a task through NewMyfile (a new task
        /// or an existing one, appended or covered) and waits until its tab lists the expected.
        /// </summary>
        private static void AddToTask(IxtaLinMain form, string task, bool isNew, IEnumerable<string> expected, bool cover = false, bool stopWords = false)
        {
            bool answered = false;
            WhenShown<NewMyfile>(dialog =>
            {
                ComboBoxEdit combo = Get<ComboBoxEdit>(dialog, "comboBoxEditMyfile");
                if (isNew)
                {
                    Get<SimpleButton>(dialog, "btnNewfile").PerformClick();
                    combo.Text = task;
                }
                else
                {
                    combo.SelectedIndex = Get<List<object>>(combo.Properties.Items, "items").IndexOf(task);
                }
                Get<CheckEdit>(dialog, "chkIsInsertStopWord").Checked = stopWords;
                answered = true;
                Get<SimpleButton>(dialog, cover ? "btnCover" : "btnAdd").PerformClick();
            });
            Click(KeywordGrid(form).barButtonItem5);
            List<string> words = expected.OrderBy(w => w).ToList();
            Assert.True(WaitUntil(() => answered && TaskWords(form, task) != null && TaskWords(form, task).SequenceEqual(words)
                && Links(form).Contains(task) && LoadingTabs(form) == 0 && NewMyfile.bFistload), string.Join(",", TaskWords(form, task) ?? new List<string>()));
        }

        private static GridView KeywordView(IxtaLinMain form)
        {
            return (GridView)KeywordGrid(form).gridControlUSG.MainView;
        }

        /// <summary>Acts on every form of the named type that shows, until the timer is disposed.</summary>
        private static System.Windows.Forms.Timer Watch(string type, Action<Form> act)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (form.GetType().Name == type && form.Visible) act(form);
                }
            };
            timer.Start();
            return timer;
        }

        /// <summary>Closes the message boxes that show, keeping their texts.</summary>
        private static System.Windows.Forms.Timer WatchMessageBoxes(List<string> texts)
        {
            return Watch("MessageBoxForm", box =>
            {
                texts.Add(Get<string>(box, "msgbox_text"));
                box.Close();
            });
        }

        private static DataTable Query(string sql)
        {
            return SQLiteHelper.ExecuteDataSet(CommonHelper.GetDefaultConnString(), sql, CommandType.Text).Tables[0];
        }

        private static List<string> Catalogue()
        {
            return Query("select Myfilename from SG_MYFILEManager").Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToList();
        }

        private List<string> GroupWords(string group, bool shownOnly = false)
        {
            return standIns.Sogou.Store.Data.Account.Plans.SelectMany(p => p.Groups).Where(g => g.Name == group).SelectMany(g => g.Keywords)
                .Where(k => !shownOnly || k.IsShow == 1).Select(k => k.Cpc).OrderBy(w => w).ToList();
        }

        private List<string> PlanWords(string plan, bool shownOnly = false)
        {
            return standIns.Sogou.Store.Data.Account.Plans.Where(p => p.Name == plan).SelectMany(p => p.Groups)
                .SelectMany(g => GroupWords(g.Name, shownOnly)).OrderBy(w => w).ToList();
        }

        /// <summary>Adds all keywords of a group (those shown) to a new task through the tree and the keyword grid.</summary>
        private void NewTask(string task, string group)
        {
            TickAndWait(main, group, GroupWords(group));
            Click(KeywordGrid(main).barButtonItem10);
            AddToTask(main, task, true, GroupWords(group, true));
            TickAndWait(main, group, new List<string>());
        }

        private static List<object> Items(IxtaLinMain form, string item)
        {
            return Get<List<object>>(((RepositoryItemComboBox)Get<BarEditItem>(form, item).Edit).Items, "items");
        }

        private static object Editor(IxtaLinMain form, string item)
        {
            return Get<BarEditItem>(form, item).EditValue;
        }

        private static void SetEditors(IxtaLinMain form, params string[] itemsAndValues)
        {
            for (int i = 0; i < itemsAndValues.Length; i += 2)
            {
                Get<BarEditItem>(form, itemsAndValues[i]).EditValue = itemsAndValues[i + 1];
            }
        }

        private static void AnswerCloseSettings(bool exit, bool noPrompt)
        {
            WhenShown<SysCloseSet>(dialog =>
            {
                Get<RadioButton>(dialog, exit ? "rdoExit" : "rdoMinimize").Checked = true;
                Get<CheckEdit>(dialog, "chkNoPrompt").Checked = noPrompt;
                Get<SimpleButton>(dialog, "btnOK").PerformClick();
            });
        }

        private DataRow Ini()
        {
            return new global::Common.IniFiles(iniPath).GetAllIniInfo().Rows[0];
        }
        #endregion

        [Fact]
        public void AfterLoginTheAccountIsDownloadedIntoTheTree()
        {
            Open();
            TreeList tree = Get<TreeList>(main, "treeList");
            Assert.Equal(standIns.Sogou.Store.Data.Account.Plans.Select(p => p.Name), tree.Nodes[0].Nodes.Cast<TreeListNode>().Select(n => n.GetValue(0).ToString()));
            Assert.Equal(new[] { "默认任务" }, Links(main));
        }

        [Fact]
        public void TickingPlansAndGroupsListsTheirKeywords()
        {
            Open();
            TickAndWait(main, "鲜花速递", PlanWords("鲜花速递"));
            TickAndWait(main, "生日鲜花", PlanWords("鲜花速递").Concat(GroupWords("生日鲜花")).OrderBy(w => w).ToList());
            // Unticking the plan takes only its own keywords away.
            TickAndWait(main, "鲜花速递", GroupWords("生日鲜花"));
        }

        [Fact]
        public void SelectAllInvertAndCopyInTheKeywordGrid()
        {
            Open();
            TickAndWait(main, "鲜花速递", PlanWords("鲜花速递"));
            GridView view = KeywordView(main);
            Click(KeywordGrid(main).barButtonItem10);
            Assert.Equal(Enumerable.Range(0, view.RowCount), view.GetSelectedRows().OrderBy(i => i));

            view.ClearSelection();
            view.SelectRow(0);
            view.SelectRow(2);
            Click(KeywordGrid(main).barButtonItem11);
            Assert.Equal(Enumerable.Range(0, view.RowCount).Except(new[] { 0, 2 }), view.GetSelectedRows().OrderBy(i => i));

            // The copy is pasted into the default task; keywords not shown are not copied.
            List<string> copied = view.GetSelectedRows().Select(i => view.GetDataRow(i)).Where(r => r["CanShowName"].ToString() != "否")
                .Select(r => r["Words"].ToString()).OrderBy(w => w).ToList();
            Click(KeywordGrid(main).btnCopy);
            OpenTask(main, "默认任务");
            Click(Get<BarItem>(TaskGrid(main), "btnPast"));
            Assert.True(WaitUntil(() => TaskWords(main, "默认任务").SequenceEqual(copied)), string.Join(",", TaskWords(main, "默认任务")));
        }

        [Fact]
        public void SelectedKeywordsAreAddedToANewTask()
        {
            Open();
            TickAndWait(main, "鲜花速递", PlanWords("鲜花速递"));
            Click(KeywordGrid(main).barButtonItem10);
            AddToTask(main, "春季", true, PlanWords("鲜花速递", true));

            Assert.Equal(new[] { "默认任务", "春季" }, Links(main));
            Assert.Equal(new[] { "默认任务", "春季" }, Catalogue());
        }

        [Fact]
        public void SelectedKeywordsAreAddedToAnExistingTask()
        {
            Open();
            NewTask("春季", "生日鲜花");
            TickAndWait(main, "鲜花", GroupWords("鲜花"));
            Click(KeywordGrid(main).barButtonItem10);
            AddToTask(main, "春季", false, GroupWords("生日鲜花", true).Concat(GroupWords("鲜花", true)));
            Assert.Equal(new[] { "默认任务", "春季" }, Links(main));
        }

        [Fact]
        public void OpeningATaskListsItsKeywordsInItsTab()
        {
            Open();
            NewTask("春季", "鲜花");
            MainWindowDriver.Dispose(main);

            // At the next start the task is listed, and a click opens its tab.
            Open();
            Assert.Equal(new[] { "默认任务", "春季" }, Links(main));
            Assert.Null(Tab(main, "春季"));
            OpenTask(main, "春季");
            Assert.Equal(GroupWords("鲜花", true), TaskWords(main, "春季"));
        }

        [Fact]
        public void ATaskIsRenamed()
        {
            Open();
            NewTask("春季", "鲜花");
            MainWindowDriver.RightClickTask(main, "春季");
            WhenShown<ModifyMyfile>(dialog =>
            {
                Get<TextEdit>(dialog, "txtFilename").Text = "夏季";
                Get<SimpleButton>(dialog, "btnOK").PerformClick();
            });
            MenuClick(main, "btnModyfytask");

            Assert.True(WaitUntil(() => Links(main).SequenceEqual(new[] { "默认任务", "夏季" })), string.Join(",", Links(main)));
            Assert.Null(Tab(main, "春季"));
            Assert.Equal(GroupWords("鲜花", true), TaskWords(main, "夏季"));
            Assert.Equal(new[] { "默认任务", "夏季" }, Catalogue());
        }

        [Fact]
        public void ATaskIsDeleted()
        {
            Open();
            NewTask("春季", "鲜花");
            int index = Convert.ToInt32(Link(main, "春季").Item.Tag);
            MainWindowDriver.RightClickTask(main, "春季");
            MenuClick(main, "btnDeletetask");

            Assert.True(WaitUntil(() => Links(main).SequenceEqual(new[] { "默认任务" })), string.Join(",", Links(main)));
            Assert.Null(Tab(main, "春季"));
            Assert.Equal(new[] { "默认任务" }, Catalogue());
            Assert.Equal(0, Query("select * from sqlite_master where name = 'SG_MYFILE_" + index + "'").Rows.Count);
        }

        [Fact]
        public void SynchronisingAPlanRestoresItsKeywordsFromSogou()
        {
            Open();
            SQLiteHelper.ExecuteNonQuery(CommonHelper.GetDefaultConnString(), "delete from SG_Keywords where Group_ID in (4200101, 4200102)", CommandType.Text);
            SQLiteHelper.ExecuteNonQuery(CommonHelper.GetDefaultConnString(), "update SG_Keywords set Price = 9.9", CommandType.Text);
            WhenShown<NewCheckUContent>(dialog =>
            {
                TreeList tree = Get<TreeList>(dialog, "treeList");
                Tick(tree, tree.Nodes[0].Nodes.Cast<TreeListNode>().First(n => n.GetValue(0).ToString() == "鲜花速递"));
                Get<SimpleButton>(dialog, "btnOK").PerformClick();
            });
            Click(Get<BarItem>(main, "btnSynchronizeData"));

            List<SogouKeyword> plan = standIns.Sogou.Store.GetKeywords().Where(k => k.CpcGrpId == 4200101 || k.CpcGrpId == 4200102).OrderBy(k => k.CpcId).ToList();
            Func<DataTable> restored = () => Query("select ID, Price from SG_Keywords where Group_ID in (4200101, 4200102) order by ID");
            Assert.True(WaitUntil(() => restored().Rows.Count == plan.Count && Get<DevExpress.XtraBars.Ribbon.RibbonPageGroup>(main, "fileRibbonPageGroup").Enabled));
            Assert.Equal(plan.Select(k => k.Price), restored().Rows.Cast<DataRow>().Select(r => Convert.ToDouble(r["Price"])));
            // The other plans are left as they were.
            Assert.All(Query("select Price from SG_Keywords where Group_ID not in (4200101, 4200102)").Rows.Cast<DataRow>(), r => Assert.Equal(9.9, Convert.ToDouble(r[0])));
            Assert.Equal(standIns.Sogou.Store.Data.Account.Plans.Count, Get<TreeList>(main, "treeList").Nodes[0].Nodes.Count);
        }

        [Fact]
        public void BidSettingsAreSavedForTheTaskAndShownWhenItIsOpened()
        {
            Open();
            NewTask("春季", "鲜花");
            SetEditors(main, "eitemLeft", "第三", "eitemLeftLprice", "8.8", "eitemRightExceed", "设为起价", "eitemSpeed", "快速",
                "chLeastLimprice", "启用", "eitemLeastLimprice", "0.3", "eitemVitrualValue1", "1.5");
            Click(Get<BarItem>(main, "btnSaveconfig"));

            OpenTask(main, "默认任务");
            Assert.Equal(new object[] { "第一", "15.0", "设为限价内最优排名", "普通", "禁用" },
                new[] { "eitemLeft", "eitemLeftLprice", "eitemRightExceed", "eitemSpeed", "chLeastLimprice" }.Select(i => Editor(main, i)));
            OpenTask(main, "春季");
            Assert.Equal(new object[] { "第三", "8.8", "设为起价", "快速", "启用", "0.3", "1.5" },
                new[] { "eitemLeft", "eitemLeftLprice", "eitemRightExceed", "eitemSpeed", "chLeastLimprice", "eitemLeastLimprice", "eitemVitrualValue1" }.Select(i => Editor(main, i)));
        }

        [Fact]
        public void TheDeviceChosenForATaskIsKeptAndItsKeywordsAreListedForIt()
        {
            Open();
            // API mode reads the local result page only: no other region, both devices.
            Assert.Equal(new object[] { "启用" }, Items(main, "eitemLocalMode"));
            Assert.Equal(new object[] { "当前地域" }, Items(main, "eitemArea"));
            Assert.Equal(new object[] { "计算机", "移动设备" }, Items(main, "eitemProEqui"));
            NewTask("春季", "鲜花");
            SetEditors(main, "eitemProEqui", "移动设备");
            Click(Get<BarItem>(main, "btnSaveconfig"));
            MainWindowDriver.Dispose(main);

            Open();
            OpenTask(main, "春季");
            Assert.Equal("移动设备", Editor(main, "eitemProEqui"));
            DataTable rows = (DataTable)TaskGrid(main).MainGrid.DataSource;
            Assert.All(rows.Rows.Cast<DataRow>(), r => Assert.Equal(new object[] { "移动设备", "当前区域" }, new[] { r["PromotEquipment"], r["PromotArea"] }));
            TelteTor.Entity.AdliveInfo adlive = (TelteTor.Entity.AdliveInfo)Call(main, "GetAdliveInfo");
            Assert.True(adlive.IsMobile && adlive.IsLocalMode);
        }

        [Fact]
        public void InWebModeTheRegionAndDeviceChosenGoIntoTheOpenTask()
        {
            main = MainWindowDriver.OpenBehindLicenceCheck(() => standIns.Sogou.Web.Login.LastCaptcha);
            NewTask("春季", "鲜花");
            Assert.Equal(new object[] { "启用", "禁用" }, Items(main, "eitemLocalMode"));
            SetEditors(main, "eitemLocalMode", "禁用");
            Assert.Equal(32, Items(main, "eitemArea").Count);
            Assert.Equal(new object[] { "北京", "计算机" }, new[] { Editor(main, "eitemArea"), Editor(main, "eitemProEqui") });
            Assert.Equal(new object[] { "计算机", "移动设备" }, Items(main, "eitemProEqui"));

            SetEditors(main, "eitemArea", "江苏", "eitemProEqui", "移动设备");
            DataTable rows = (DataTable)TaskGrid(main).MainGrid.DataSource;
            Assert.Equal(GroupWords("鲜花", true), Words(rows));
            Assert.All(rows.Rows.Cast<DataRow>(), r => Assert.Equal(new object[] { "移动设备", "江苏" }, new[] { r["PromotEquipment"], r["PromotArea"] }));
            TelteTor.Entity.AdliveInfo adlive = (TelteTor.Entity.AdliveInfo)Call(main, "GetAdliveInfo");
            Assert.Equal(new object[] { false, true, "江苏", "203.0.113.18" }, new object[] { adlive.IsLocalMode, adlive.IsMobile, adlive.Province, adlive.IP });

            // Local mode again: the current region and the computer only.
            SetEditors(main, "eitemLocalMode", "启用");
            Assert.Equal(new object[] { "当前地域" }, Items(main, "eitemArea"));
            Assert.Equal(new object[] { "计算机" }, Items(main, "eitemProEqui"));
        }

        [Fact]
        public void ChangingTheSiteAddressStoresItAndShowsIt()
        {
            Open();
            WhenShown<ChangeCite>(dialog =>
            {
                Get<TextEdit>(dialog, "txtCite").Text = "www.roses-demo.example";
                Get<SimpleButton>(dialog, "btnOK").PerformClick();
            });
            Click(Get<BarItem>(main, "barBtnUpdateWeb"));

            Assert.Equal("网址：www.roses-demo.example", Get<BarStaticItem>(main, "labelCite").Caption);
            Assert.Equal("www.roses-demo.example", DBHelper.getAllUserLoginInfo("demo@example.com", CommonHelper.GetAccountConnString()).Rows[0]["Domains"]);
            Assert.Equal("www.roses-demo.example", CommonHelper.loginItem.WebLinkPath);
        }

        [Fact]
        public void TheQuotaAndSiteLabelsShowTheAccountsValues()
        {
            Open();
            Assert.Equal("网址：" + standIns.Sogou.Store.Data.Account.Domains[0], Get<BarStaticItem>(main, "labelCite").Caption);
            // After the download, what Sogou reported left of the quota.
            Assert.Equal("剩余配额：" + standIns.Sogou.Store.Rquota, Get<BarStaticItem>(main, "labelPeiEr").Caption);
        }

        [Fact]
        public void ClosingAsksAndHidesToTheTray()
        {
            Open();
            AnswerCloseSettings(false, false);
            main.Close();

            Assert.False(main.IsDisposed);
            Assert.False(main.Visible);
            Assert.True(Get<NotifyIcon>(main, "notifyIcon1").Visible);
            Assert.Equal(new[] { "demo@example.com", "0", "0" }, new[] { "txtUsername", "txtExitType", "txtIsPrompt" }.Select(k => Ini()[k]));

            // The tray menu shows the window again.
            Get<ToolStripMenuItem>(main, "显示程序ToolStripMenuItem").PerformClick();
            Assert.True(main.Visible);
        }

        [Fact]
        public void ClosingAsksAndExits()
        {
            Open();
            AnswerCloseSettings(true, false);
            main.Close();

            Assert.True(main.IsDisposed);
            Assert.Equal(new[] { "demo@example.com", "1", "0" }, new[] { "txtUsername", "txtExitType", "txtIsPrompt" }.Select(k => Ini()[k]));
        }

        [Fact]
        public void TheTrayMenuSetsTheCloseChoiceAndExits()
        {
            Open();
            AnswerCloseSettings(false, true);
            Get<ToolStripMenuItem>(main, "关闭设置ToolStripMenuItem").PerformClick();
            Assert.Equal(new[] { "0", "1" }, new[] { "txtExitType", "txtIsPrompt" }.Select(k => Ini()[k]));

            // Exiting from the tray does not ask.
            Get<ToolStripMenuItem>(main, "退出程序ToolStripMenuItem").PerformClick();
            Assert.True(main.IsDisposed);
        }

        [Fact]
        public void ACoverThatCannotBeWrittenKeepsTheTasksKeywords()
        {
            Open();
            NewTask("春季", "鲜花");
            // A keyword whose plan the window did not find comes without a PlansID, and such a
            // row can't be written: the cover must then leave the task as it was.
            DataTable rows = new DataTable();
            foreach (string column in new[] { "Words", "Price", "Status", "Groups", "GroupsID", "WordsID", "PlansID", "Plans" })
            {
                rows.Columns.Add(column);
            }
            rows.Rows.Add("玫瑰", "1.5", "有效", "玫瑰", "1", "2", "", "");
            Type type = typeof(IxtaLinMain).Assembly.GetType("TelteTor.Business.GenerateNewMyfileTable");
            object cover = Activator.CreateInstance(type, rows, new TelteTor.Entity.MyfileManager { Myfiename = "春季" });
            NewMyfile.bAdd = false;
            NewMyfile.bCover = true;
            try
            {
                Call(cover, "GenerateData", CommonHelper.loginItem);
            }
            finally
            {
                NewMyfile.bAdd = true;
                NewMyfile.bCover = false;
            }

            int index = Convert.ToInt32(Link(main, "春季").Item.Tag);
            Assert.Equal(GroupWords("鲜花", true), Words(Query("select Words from SG_MYFILE_" + index)));
        }

        [Fact]
        public void CoverReplacesATasksKeywordsAndKeywordsNotShownGoInOnlyWhenAsked()
        {
            Open();
            NewTask("春季", "鲜花");
            TickAndWait(main, "玫瑰", GroupWords("玫瑰"));
            Click(KeywordGrid(main).barButtonItem10);
            AddToTask(main, "春季", false, GroupWords("玫瑰"), true, true);

            int index = Convert.ToInt32(Link(main, "春季").Item.Tag);
            Assert.Equal(GroupWords("玫瑰"), Words(Query("select Words from SG_MYFILE_" + index)));
        }

        [Fact]
        public void TheTaskMenuKeepsTheDefaultTaskAndRefusesATakenName()
        {
            Open();
            NewTask("春季", "鲜花");
            NewTask("夏季", "玫瑰");
            MainWindowDriver.RightClickTask(main, "默认任务");
            Assert.Equal(BarItemVisibility.Never, Get<BarItem>(main, "btnModyfytask").Visibility);
            Assert.Equal(BarItemVisibility.Never, Get<BarItem>(main, "btnDeletetask").Visibility);
            CloseMenu(main);

            MainWindowDriver.RightClickTask(main, "夏季");
            Assert.Equal(BarItemVisibility.Always, Get<BarItem>(main, "btnModyfytask").Visibility);
            List<string> messages = new List<string>();
            bool stayed = false;
            WhenShown<ModifyMyfile>(dialog =>
            {
                Get<TextEdit>(dialog, "txtFilename").Text = "春季";
                using (WatchMessageBoxes(messages))
                {
                    Get<SimpleButton>(dialog, "btnOK").PerformClick();
                }
                stayed = dialog.Visible;
                Get<SimpleButton>(dialog, "btnCancel").PerformClick();
            });
            MenuClick(main, "btnModyfytask");

            Assert.Equal(new[] { "任务名已存在" }, messages);
            Assert.True(stayed);
            Assert.Equal(new[] { "默认任务", "春季", "夏季" }, Links(main));
            Assert.Equal(new[] { "默认任务", "春季", "夏季" }, Catalogue());
        }

        [Fact]
        public void ATaskMadeAfterADeletedOneStartsEmptyWithDefaultBidSettings()
        {
            Open();
            NewTask("春季", "鲜花");
            int index = Convert.ToInt32(Link(main, "春季").Item.Tag);
            SetEditors(main, "eitemLeft", "第三");
            Click(Get<BarItem>(main, "btnSaveconfig"));
            MainWindowDriver.RightClickTask(main, "春季");
            MenuClick(main, "btnDeletetask");
            Assert.True(WaitUntil(() => Links(main).SequenceEqual(new[] { "默认任务" })));

            // The new task takes the freed index.
            NewTask("秋季", "玫瑰");
            Assert.Equal(index, Convert.ToInt32(Link(main, "秋季").Item.Tag));
            Assert.Equal("第一", Editor(main, "eitemLeft"));
        }

        [Fact]
        public void TheCloseChoiceWithoutAskingHoldsAtTheNextStart()
        {
            Open();
            AnswerCloseSettings(false, true);
            main.Close();
            Assert.False(main.Visible);
            MainWindowDriver.Dispose(main);

            Open();
            int asked = 0;
            using (Watch("SysCloseSet", dialog => { asked++; dialog.Close(); }))
            {
                main.Close();
            }
            Assert.Equal(0, asked);
            Assert.False(main.IsDisposed);
            Assert.False(main.Visible);
        }

        [Fact]
        public void SynchronisingTheWholeAccountReloadsTheTree()
        {
            Open();
            SQLiteHelper.ExecuteNonQuery(CommonHelper.GetDefaultConnString(), "delete from SG_Keywords", CommandType.Text);
            WhenShown<NewCheckUContent>(dialog =>
            {
                TreeList tree = Get<TreeList>(dialog, "treeList");
                Tick(tree, tree.Nodes[0]);
                Get<SimpleButton>(dialog, "btnOK").PerformClick();
            });
            Click(Get<BarItem>(main, "btnSynchronizeData"));

            Assert.True(WaitUntil(() => Query("select * from SG_Keywords").Rows.Count == standIns.Sogou.Store.GetKeywords().Count
                && Get<DevExpress.XtraBars.Ribbon.RibbonPageGroup>(main, "fileRibbonPageGroup").Enabled && Get<TreeList>(main, "treeList").Nodes.Count > 0));
            Assert.Equal(standIns.Sogou.Store.Data.Account.Plans.Count, Get<TreeList>(main, "treeList").Nodes[0].Nodes.Count);
            TickAndWait(main, "鲜花速递", PlanWords("鲜花速递"));
        }

        /// <summary>
        /// Sogou has nothing to send: the download of an account without plans ends, in API and in
        /// web mode, with the wait form closed, the ribbon enabled and the end in the log box.
        /// </summary>
        [Fact]
        public void TheDownloadOfAnAccountWithoutPlansEnds()
        {
            string file = Path.Combine(Application.StartupPath, "noplans.xml");
            File.WriteAllText(file, "<sogou><account username=\"demo@example.com\" password=\"secret\" token=\"demotoken\" accountid=\"5102338\"><domain>www.flowers-demo.example</domain></account></sogou>");
            standIns.Proxy.Stop();
            standIns.Sogou.Stop();
            SogouServer sogou = new SogouServer(18090, file) { Log = TextWriter.Null };
            SogouProxy proxy = new SogouProxy(sogou, 18091, standIns.Certificate);
            try
            {
                sogou.Start();
                proxy.Start();
                foreach (bool web in new[] { false, true })
                {
                    standIns.ClearAccounts();
                    WhenShown<IxtaLinLogin>(login => LoginTests.PassLicenceCheck(login, "demo@example.com", "secret", "demotoken", web ? sogou.Web.Login.LastCaptcha : null));
                    main = new IxtaLinMain();
                    main.Show();
                    MemoEdit log = Get<MemoEdit>(main, "memoEdit1");
                    Assert.True(WaitUntil(() => log.Text.Contains("数据加载完成")), log.Text);
                    Assert.Equal(web, log.Text.Contains("没有需要同步的推广计划！"));
                    Assert.Null(DevExpress.XtraSplashScreen.SplashScreenManager.Default);
                    Assert.True(Get<DevExpress.XtraBars.Ribbon.RibbonPageGroup>(main, "fileRibbonPageGroup").Enabled);
                    MainWindowDriver.Dispose(main);
                }
            }
            finally
            {
                proxy.Stop();
                sogou.Stop();
                standIns.Sogou.Start();
                standIns.Proxy.Start();
            }
        }
    }
}
