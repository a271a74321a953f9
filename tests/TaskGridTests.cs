using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using TelteTor.DataAccess;
using TelteTor.Helper;
using TelteTor.UserControl;
using Xunit;
using static TelteTor.Tests.FormDriver;

namespace TelteTor.Tests
{
    /// <summary>The task grid's jobs, clicked on its bar as a user does, its dialogs answered.</summary>
    [Collection("stand-ins")]
    public class TaskGridTests : IDisposable
    {
        private readonly StandIns standIns;
        private IxtaLinMain main;
        private Action cleanUp;

        public TaskGridTests(StandIns standIns)
        {
            this.standIns = standIns;
            standIns.ClearAccounts();
        }

        public void Dispose()
        {
            if (main != null && !main.IsDisposed) main.Dispose();
            if (cleanUp != null) cleanUp();
        }

        #region steps (after MainWindowTests)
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

        private static List<string> Words(DataTable table)
        {
            return table == null ? new List<string>() : table.Rows.Cast<DataRow>().Select(r => r["Words"].ToString()).OrderBy(w => w).ToList();
        }

        private List<string> GroupWords(string group, bool shownOnly = false)
        {
            return standIns.Sogou.Store.Data.Account.Plans.SelectMany(p => p.Groups).Where(g => g.Name == group).SelectMany(g => g.Keywords)
                .Where(k => !shownOnly || k.IsShow == 1).Select(k => k.Cpc).OrderBy(w => w).ToList();
        }

        private static UCGridSougou KeywordGrid(IxtaLinMain form)
        {
            return Get<UCGridSougou>(form, "ucGridSougou");
        }

        private static void TickAndWait(IxtaLinMain form, string name, List<string> expected)
        {
            Call(Get<TreeList>(form, "treeList"), "ToggleCheck", Node(form, name));
            Assert.True(WaitUntil(() => Words(KeywordGrid(form).gridControlUSG.DataSource as DataTable).SequenceEqual(expected)));
        }

        private static UCGrid TaskGrid(IxtaLinMain form)
        {
            return Get<UCGrid>(form, "ucGrid1");
        }

        private static XtraTabPage Tab(IxtaLinMain form, string task)
        {
            return TaskGrid(form).xtraTabControl1.TabPages.Cast<XtraTabPage>().FirstOrDefault(t => t.Text == task);
        }

        private static List<string> TaskWords(IxtaLinMain form, string task)
        {
            XtraTabPage tab = Tab(form, task);
            if (tab == null) return null;
            UCTaskGrid grid = tab.Controls.OfType<UCTaskGrid>().FirstOrDefault();
            GridControl control = grid == null ? TaskGrid(form).gridControlUC : grid.gridControlTask;
            return Words(control.DataSource as DataTable);
        }

        /// <summary>Adds all shown keywords of a group to a new task through the keyword grid and NewMyfile; the task's index.</summary>
        private int NewTask(string task, string group)
        {
            TickAndWait(main, group, GroupWords(group));
            Click(KeywordGrid(main).barButtonItem10);
            WhenShown<NewMyfile>(dialog =>
            {
                Get<SimpleButton>(dialog, "btnNewfile").PerformClick();
                Get<ComboBoxEdit>(dialog, "comboBoxEditMyfile").Text = task;
                Get<SimpleButton>(dialog, "btnAdd").PerformClick();
            });
            Click(KeywordGrid(main).barButtonItem5);
            List<string> words = GroupWords(group, true);
            Assert.True(WaitUntil(() => TaskWords(main, task) != null && TaskWords(main, task).SequenceEqual(words)
                && Get<int>(main, "iLoadtabCount") == 0 && NewMyfile.bFistload),
                string.Join(",", TaskWords(main, task) ?? new List<string>()) + " loading " + Get<int>(main, "iLoadtabCount") + " " + NewMyfile.bFistload);
            TickAndWait(main, group, new List<string>());
            TaskGrid(main).xtraTabControl1.SelectedTabPage = Tab(main, task);
            Application.DoEvents();
            Assert.Same(Tab(main, task).Controls.OfType<UCTaskGrid>().First().gridControlTask, TaskGrid(main).MainGrid);
            return Convert.ToInt32(Tab(main, task).Tag);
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

        /// <summary>Clicks a bar item of the task grid, answering OK to the message boxes it shows.</summary>
        private static void ClickConfirmed(UCGrid grid, string item)
        {
            using (Watch("MessageBoxForm", box => box.DialogResult = DialogResult.OK))
            {
                Click(Get<BarItem>(grid, item));
            }
        }

        private static DataTable Query(string sql)
        {
            return SQLiteHelper.ExecuteDataSet(CommonHelper.GetDefaultConnString(), sql, CommandType.Text).Tables[0];
        }

        private static string AccountFile(string name)
        {
            return Directory.GetFiles(Path.Combine(Application.StartupPath, "Account"), name, SearchOption.AllDirectories).FirstOrDefault();
        }
        /// <summary>Clicks the task's link in the task list and waits until its tab is loaded.</summary>
        private static void OpenTask(IxtaLinMain form, string task)
        {
            DevExpress.XtraNavBar.NavBarGroup group = Get<DevExpress.XtraNavBar.NavBarGroup>(form, "navBarGroup2");
            DevExpress.XtraNavBar.NavBarItemLink link = group.ItemLinks.Cast<DevExpress.XtraNavBar.NavBarItemLink>().First(l => l.Caption == task);
            group.SelectedLink = link;
            Call(link.Item, "RaiseLinkClicked", link);
            Assert.True(WaitUntil(() => TaskGrid(form).xtraTabControl1.SelectedTabPage.Text == task && Get<int>(form, "iLoadtabCount") == 0));
        }

        private static void SelectRows(GridView view, params int[] rows)
        {
            view.ClearSelection();
            foreach (int row in rows) view.SelectRow(row);
        }

        private Stubs.Sogou.SogouKeyword StandInKeyword(long id)
        {
            return standIns.Sogou.Store.GetKeywords().First(k => k.CpcId == id);
        }

        /// <summary>
        /// Makes a task of group 鲜花, selects its first keyword and, through the task grid's item,
        /// chooses the entry of the dialog's combo; returns the keyword's id.
        /// </summary>
        private long ChooseForTheFirstKeyword<T>(string combo, int entry, string item, out GridView view) where T : Form
        {
            main = MainWindowDriver.OpenBehindLicenceCheck();
            NewTask("春季", "鲜花");
            view = TaskGrid(main).MainView;
            SelectRows(view, 0);
            long id = Convert.ToInt64(view.GetDataRow(0)["WordsID"]);
            WhenShown<T>(dialog =>
            {
                Get<ComboBoxEdit>(dialog, combo).SelectedIndex = entry;
                Get<SimpleButton>(dialog, "btnOK").PerformClick();
            });
            Click(Get<BarItem>(TaskGrid(main), item));
            return id;
        }
        /// <summary>Types the path into the next file dialog (Mono's) that shows and presses its Save or Open button.</summary>
        private static bool fileDialogAnswered;

        private static void AnswerFileDialog(string path)
        {
            fileDialogAnswered = false;
            bool done = false;
            System.Windows.Forms.Timer timer = null;
            timer = Watch("DialogForm", form =>
            {
                if (done) return;
                FileDialog dialog = null;
                for (Type type = form.GetType(); type != null && dialog == null; type = type.BaseType)
                {
                    dialog = type.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public)
                        .Select(f => f.GetValue(form)).OfType<FileDialog>().FirstOrDefault();
                }
                if (dialog == null) return;
                done = true;
                timer.Dispose();
                fileDialogAnswered = true;
                // The fields are FileDialog's own, private to it.
                System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", flags).GetValue(dialog)).Text = path;
                ((Button)typeof(FileDialog).GetField("openSaveButton", flags).GetValue(dialog)).PerformClick();
            });
        }
        #endregion

        [Fact]
        public void RemoveSelectedThenRemoveAll()
        {
            main = MainWindowDriver.OpenBehindLicenceCheck();
            int index = NewTask("春季", "鲜花");
            UCGrid grid = TaskGrid(main);
            grid.MainView.ClearSelection();
            grid.MainView.SelectRow(0);
            string removed = grid.MainView.GetDataRow(0)["Words"].ToString();
            ClickConfirmed(grid, "btnItem_RemoveSelected");

            List<string> rest = GroupWords("鲜花", true).Where(w => w != removed).ToList();
            Assert.Equal(rest, TaskWords(main, "春季"));
            Assert.Equal(rest, Words(Query("select Words from SG_MYFILE_" + index)));

            ClickConfirmed(grid, "btnItem_RemoveAll");
            Assert.Empty(TaskWords(main, "春季"));
            Assert.Equal(0, Query("select * from SG_MYFILE_" + index).Rows.Count);
        }

        [Fact]
        public void ChangingThePriceOfSelectedKeywordsInApiMode()
        {
            main = MainWindowDriver.OpenBehindLicenceCheck();
            int index = NewTask("春季", "鲜花");
            UCGrid grid = TaskGrid(main);
            grid.MainView.ClearSelection();
            grid.MainView.SelectRow(0);
            grid.MainView.SelectRow(1);
            List<long> ids = new[] { 0, 1 }.Select(i => Convert.ToInt64(grid.MainView.GetDataRow(i)["WordsID"])).ToList();
            bool answered = false;
            WhenShown<ChangePrice>(dialog =>
            {
                Get<MemoEdit>(dialog, "memoEdit1").Text = "3.5";
                answered = true;
                Get<SimpleButton>(dialog, "btnOK").PerformClick();
            });
            Click(Get<BarItem>(grid, "barUpdateChkKWsPrice"));

            Assert.True(answered);
            Assert.All(ids, id => Assert.Equal(3.5, standIns.Sogou.Store.GetKeywordPrice(id)));
            string list = string.Join(",", ids);
            Assert.All(Query("select Price from SG_Keywords where ID in (" + list + ")").Rows.Cast<DataRow>(), r => Assert.Equal(3.5, Convert.ToDouble(r[0])));
            Assert.All(Query("select Price from SG_MYFILE_" + index + " where WordsID in (" + list + ")").Rows.Cast<DataRow>(), r => Assert.Equal(3.5, Convert.ToDouble(r[0])));
            Assert.All(new[] { 0, 1 }, i => Assert.Equal(3.5, Convert.ToDouble(grid.MainView.GetDataRow(i)["Price"])));
        }

        [Fact]
        public void TimedBiddingSettingsAreSavedForTheTask()
        {
            main = MainWindowDriver.OpenBehindLicenceCheck();
            NewTask("春季", "鲜花");
            bool answered = false;
            WhenShown<TaskTimeSet>(dialog =>
            {
                Get<CheckEdit>(dialog, "chkIsTiming").Checked = true;
                Get<TextEdit>(dialog, "txtSpaceTime").Text = "3";
                Get<TextEdit>(dialog, "txtTimes").Text = "12";
                answered = true;
                Get<SimpleButton>(dialog, "btnSure").PerformClick();
            });
            Click(Get<BarItem>(TaskGrid(main), "barAutoPriceTimer"));

            Assert.True(answered);
            DataTable rows = Query("select IsTiming, SpaceTime, Times from SG_TaskTime where TaskName = '春季'");
            Assert.Equal(1, rows.Rows.Count);
            Assert.Equal(new[] { 1, 3, 12 }, rows.Rows[0].ItemArray.Select(Convert.ToInt32));
        }

        [Fact]
        public void BannedWordsAreSavedForTheTask()
        {
            main = MainWindowDriver.OpenBehindLicenceCheck();
            int index = NewTask("春季", "鲜花");
            bool answered = false;
            WhenShown<IxtaLinNoWordsSet>(dialog =>
            {
                Get<CheckEdit>(dialog, "chkIsAppNWSet").Checked = true;
                Get<MemoEdit>(dialog, "memoWords").Text = "玫瑰\r\n团购";
                answered = true;
                Get<SimpleButton>(dialog, "btnOK").PerformClick();
            });
            Click(Get<BarItem>(TaskGrid(main), "barNoWordSet"));

            Assert.True(answered);
            string file = AccountFile("NoWordsSets" + index + ".xml");
            Assert.NotNull(file);
            string text = File.ReadAllText(file);
            Assert.Contains("玫瑰", text);
            Assert.Contains("团购", text);
        }

        [Fact]
        public void AdjustedColumnsAreSavedForTheTask()
        {
            main = MainWindowDriver.OpenBehindLicenceCheck();
            int index = NewTask("春季", "鲜花");
            string hidden = null;
            WhenShown<AdjustColumn>(dialog =>
            {
                ListBoxControl shown = Get<ListBoxControl>(dialog, "listBoxControl1");
                shown.SelectedIndex = 0;
                hidden = shown.Items[0].ToString();
                Get<SimpleButton>(dialog, "bLefttoRight").PerformClick();
                Get<SimpleButton>(dialog, "bOK").PerformClick();
            });
            Click(Get<BarItem>(TaskGrid(main), "barButtonItem2"));

            Assert.NotNull(hidden);
            Assert.False(TaskGrid(main).MainView.Columns.Cast<DevExpress.XtraGrid.Columns.GridColumn>().First(c => c.Caption == hidden).Visible);
            string file = AccountFile("SelectColumn" + index + ".xml");
            Assert.NotNull(file);
            Assert.Contains(hidden, File.ReadAllText(file));
        }
            [Fact]
        public void KeywordsAreImportedFromATextFile()
        {
            main = MainWindowDriver.OpenBehindLicenceCheck();
            int index = NewTask("春季", "鲜花");
            List<string> roses = GroupWords("玫瑰", true);
            string path = Path.Combine(Path.GetTempPath(), "teltetor-import.txt");
            File.WriteAllLines(path, roses, System.Text.Encoding.GetEncoding("GB2312"));
            List<string> messages = new List<string>();
            bool answered = false;
            WhenShown<IxtaLinExcelImport>(dialog =>
            {
                Get<TextEdit>(dialog, "txtFilePath").Text = path;
                TreeList tree = Get<TreeList>(dialog, "treeList");
                TreeListNode group = tree.Nodes[0].Nodes.Cast<TreeListNode>().SelectMany(p => p.Nodes.Cast<TreeListNode>()).First(g => g.GetValue(0).ToString() == "玫瑰");
                Call(tree, "ToggleCheck", group);
                answered = true;
                using (Watch("MessageBoxForm", box => { messages.Add(Get<string>(box, "msgbox_text")); box.DialogResult = DialogResult.OK; }))
                {
                    Get<SimpleButton>(dialog, "btnImport").PerformClick();
                }
            });
            Click(Get<BarItem>(TaskGrid(main), "btnItem_Import"));

            Assert.True(answered);
            Assert.Equal(new[] { "成功导入" + roses.Count + "个关键词" }, messages);
            List<string> all = GroupWords("鲜花", true).Concat(roses).OrderBy(w => w).ToList();
            Assert.Equal(all, Words(Query("select Words from SG_MYFILE_" + index)));
            Assert.True(WaitUntil(() => TaskWords(main, "春季").SequenceEqual(all), 10000), string.Join(",", TaskWords(main, "春季")));
        }
        [Fact]
        public void ChangingTheMatchModeOfSelectedKeywords()
        {
            GridView view;
            long id = ChooseForTheFirstKeyword<ChangeMode>("cmbMode", 2, "barUpdateChkKWsMode", out view);

            Assert.Equal(0, StandInKeyword(id).MatchType);
            Assert.Equal("精确", view.GetDataRow(0)["MatchMode"].ToString());
        }

        [Fact]
        public void PausingSelectedKeywords()
        {
            GridView view;
            long id = ChooseForTheFirstKeyword<ChangeStatus>("cmbStatus", 1, "barStartKWs", out view);

            Assert.True(StandInKeyword(id).Pause);
            Assert.Equal("暂停", view.GetDataRow(0)["StatusName"].ToString());
        }

        [Fact]
        public void RaisingTheInitialBidOfSelectedKeywordsByARatio()
        {
            main = MainWindowDriver.OpenBehindLicenceCheck();
            int index = NewTask("春季", "鲜花");
            GridView view = TaskGrid(main).MainView;
            SelectRows(view, 0);
            long id = Convert.ToInt64(view.GetDataRow(0)["WordsID"]);
            double before = standIns.Sogou.Store.GetKeywordPrice(id);
            WhenShown<InitialPrice>(dialog =>
            {
                Get<TextEdit>(dialog, "txtProportion").Text = "0.2";
                Get<SimpleButton>(dialog, "btnSure").PerformClick();
            });
            Click(Get<BarItem>(TaskGrid(main), "barInitialPrice1"));

            double after = Math.Round(before * 1.2, 2);
            Assert.Equal(after, standIns.Sogou.Store.GetKeywordPrice(id), 2);
            Assert.Equal(after, Convert.ToDouble(Query("select Price from SG_MYFILE_" + index + " where WordsID = " + id).Rows[0][0]), 2);
            Assert.Equal(after, Convert.ToDouble(view.GetDataRow(0)["Price"]), 2);
        }

        [Fact]
        public void SearchingTheAccountsKeywordsIntoTheTask()
        {
            main = MainWindowDriver.OpenBehindLicenceCheck();
            int index = NewTask("春季", "鲜花");
            List<string> found = null;
            WhenShown<IxtaLinSearch>(dialog =>
            {
                Get<TextEdit>(dialog, "txtKeyword").Text = "玫瑰";
                Get<SimpleButton>(dialog, "btnSearch").PerformClick();
                found = Words(Get<GridControl>(dialog, "gridControlResult").DataSource as DataTable);
                Get<SimpleButton>(dialog, "btnOK").PerformClick();
            });
            Click(Get<BarItem>(TaskGrid(main), "bSearch"));

            Assert.NotEmpty(found);
            Assert.All(found, w => Assert.Contains("玫瑰", w));
            List<string> all = GroupWords("鲜花", true).Union(found).OrderBy(w => w).ToList();
            Assert.Equal(all, Words(Query("select Words from SG_MYFILE_" + index)));
            Assert.True(WaitUntil(() => TaskWords(main, "春季").SequenceEqual(all), 10000), string.Join(",", TaskWords(main, "春季")));
        }

        [Fact]
        public void KeywordsCopiedFromOneTaskArePastedIntoAnother()
        {
            main = MainWindowDriver.OpenBehindLicenceCheck();
            int spring = NewTask("春季", "鲜花");
            NewTask("夏季", "玫瑰");
            OpenTask(main, "夏季");
            GridView view = TaskGrid(main).MainView;
            SelectRows(view, Enumerable.Range(0, view.RowCount).ToArray());
            Click(Get<BarItem>(TaskGrid(main), "btnCopy"));
            OpenTask(main, "春季");
            Click(Get<BarItem>(TaskGrid(main), "btnPast"));

            List<string> all = GroupWords("鲜花", true).Concat(GroupWords("玫瑰", true)).OrderBy(w => w).ToList();
            Assert.True(WaitUntil(() => TaskWords(main, "春季").SequenceEqual(all), 10000), string.Join(",", TaskWords(main, "春季")));
            Assert.Equal(all, Words(Query("select Words from SG_MYFILE_" + spring)));
            Assert.Equal(GroupWords("玫瑰", true), TaskWords(main, "夏季"));
        }
            [Fact]
        public void ExportingAllKeywordsWritesTheFile()
        {
            main = MainWindowDriver.OpenBehindLicenceCheck();
            NewTask("春季", "鲜花");
            string path = Path.Combine(Path.GetTempPath(), "teltetor-export-" + Guid.NewGuid().ToString("N") + ".xls");
            AnswerFileDialog(path);
            Click(Get<BarItem>(TaskGrid(main), "btnItem_Excel"));

            Assert.True(fileDialogAnswered);
            Assert.True(File.Exists(path));
            string text = File.ReadAllText(path);
            Assert.All(GroupWords("鲜花", true), w => Assert.Contains(">" + w + "<", text));
            File.Delete(path);
        }
            [Fact]
        public void DownloadingTheImportTemplateCopiesIt()
        {
            main = MainWindowDriver.OpenBehindLicenceCheck();
            string path = Path.Combine(Path.GetTempPath(), "teltetor-templet-" + Guid.NewGuid().ToString("N") + ".xls");
            AnswerFileDialog(path);
            Click(Get<BarItem>(TaskGrid(main), "btnItem_DownTemplet"));

            Assert.True(fileDialogAnswered);
            Assert.Equal(File.ReadAllBytes(Path.Combine(Application.StartupPath, "Templet", "keyword_templet.xls")), File.ReadAllBytes(path));
            File.Delete(path);
        }
            [Fact]
        public void RemovingDuplicatesKeepsTheHigherBid()
        {
            // The account gets a second keyword of the same word in another group, at a higher bid.
            Stubs.Sogou.SogouKeyword original = standIns.Sogou.Store.GetKeywords().First(k => k.CpcGrpId == 4200101 && k.IsShow == 1);
            Stubs.Sogou.SogouGroup roses = standIns.Sogou.Store.Data.Account.Plans.SelectMany(p => p.Groups).First(g => g.Name == "玫瑰");
            Stubs.Sogou.SogouKeyword twin = original.Clone();
            twin.CpcId = 99000001;
            twin.CpcGrpId = roses.CpcGrpId;
            twin.Price = original.Price + 1;
            lock (standIns.Sogou.Store.SyncRoot) roses.Keywords.Add(twin);
            cleanUp = () => { lock (standIns.Sogou.Store.SyncRoot) roses.Keywords.Remove(twin); };

            main = MainWindowDriver.OpenBehindLicenceCheck();
            int index = NewTask("春季", "鲜花");
            WhenShown<IxtaLinSearch>(dialog =>
            {
                Get<TextEdit>(dialog, "txtKeyword").Text = original.Cpc;
                Get<ComboBoxEdit>(dialog, "cmbMatchType").Text = "全字匹配";
                Get<SimpleButton>(dialog, "btnSearch").PerformClick();
                Get<SimpleButton>(dialog, "btnOK").PerformClick();
            });
            Click(Get<BarItem>(TaskGrid(main), "bSearch"));
            Func<List<string>> ids = () => Query("select WordsID from SG_MYFILE_" + index + " where Words = '" + original.Cpc + "'").Rows.Cast<DataRow>().Select(r => r[0].ToString()).OrderBy(i => i).ToList();
            Assert.Equal(new[] { original.CpcId.ToString(), twin.CpcId.ToString() }, ids());

            ClickConfirmed(TaskGrid(main), "btnBar_RemoveByHigh");
            Assert.Equal(new[] { twin.CpcId.ToString() }, ids());
            Assert.True(WaitUntil(() => TaskWords(main, "春季").SequenceEqual(GroupWords("鲜花", true)), 10000), string.Join(",", TaskWords(main, "春季")));
        }
    }
}
