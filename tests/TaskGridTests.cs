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

        public TaskGridTests(StandIns standIns)
        {
            this.standIns = standIns;
            standIns.ClearAccounts();
        }

        public void Dispose()
        {
            if (main != null && !main.IsDisposed) main.Dispose();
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
                && Get<int>(main, "iLoadtabCount") == 0 && NewMyfile.bFistload));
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
    }
}
