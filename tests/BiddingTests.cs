using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraNavBar;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using TelteTor.Business;
using TelteTor.Stubs.Sogou;
using TelteTor.UserControl;
using Xunit;
using static TelteTor.Tests.FormDriver;

namespace TelteTor.Tests
{
    /// <summary>
    /// The API-mode ranking and bidding jobs, driven through the main window as the user drives
    /// them, against the Sogou stand-in's result pages (three ads on the left, the rest on the
    /// right, an equal bid behind) and its SOAP updateCpc. The keywords of the group 鲜花 and
    /// the other advertisers' bids on them: 鲜花 1.5 (2.1, 1.3, 0.9), 鲜花快递 1.8 (1.6),
    /// 鲜花店 1.2 (1.5); 玫瑰花 2.1 (2.4) in the group 玫瑰. A bidding round waits 20 s after the
    /// keyword's last (MultiRankingBusiness), so a task settling in two rounds takes about 20 s.
    /// </summary>
    [Collection("stand-ins")]
    public class BiddingTests : IDisposable
    {
        private const int RoundsMs = 90000;
        private readonly StandIns standIns;
        private readonly int changesBefore;
        private IxtaLinMain main;

        public BiddingTests(StandIns standIns)
        {
            this.standIns = standIns;
            standIns.ClearAccounts();
            RestoreKeywords();
            changesBefore = standIns.Sogou.Store.GetChanges().Count;
        }

        public void Dispose()
        {
            if (main != null)
            {
                // A task a failed test left running is stopped (and its prices restored) from the
                // ribbon, so that it does not go on bidding in later tests.
                if (Status().Any(r => r["CurrentStatus"].ToString() == "进行中" || r["CurrentStatus"].ToString() == "已暂停"))
                {
                    Click(Get<BarButtonItem>(main, "btnTaskStop"));
                }
                // The tasks' timers (one per task, started with it) would tick on after the window.
                foreach (TelteTor.Model.TaskTimeInfo timed in Get<UCGrid>(main, "ucGrid1").m_tasktimeinfolist.TasktimeIntoList)
                {
                    timed.CurrTimer.Dispose();
                }
                MainWindowDriver.Dispose(main);
            }
            RestoreKeywords();
        }

        #region steps
        /// <summary>
        /// Every keyword back at its price and state (paused or not, shown or not) in the
        /// stand-in's data file: the result pages go by both.
        /// </summary>
        private void RestoreKeywords()
        {
            AccountStore store = standIns.Sogou.Store;
            foreach (SogouKeyword k in SogouData.Load(SogouServer.DefaultDataFile()).Account.Plans.SelectMany(p => p.Groups).SelectMany(g => g.Keywords))
            {
                lock (store.SyncRoot)
                {
                    SogouKeyword live = store.FindKeyword(k.CpcId);
                    live.Price = k.Price;
                    live.Pause = k.Pause;
                    live.IsShow = k.IsShow;
                }
            }
        }

        private double Price(long id)
        {
            return standIns.Sogou.Store.GetKeywordPrice(id);
        }

        private string RankOnPage(string word)
        {
            return standIns.Sogou.Web.Results.RankText(word, false);
        }

        /// <summary>The changes made through the API in this test, oldest first.</summary>
        private List<KeywordChange> Changes()
        {
            return standIns.Sogou.Store.GetChanges().Skip(changesBefore).ToList();
        }

        /// <summary>The prices updateCpc set for the keyword in this test, in order.</summary>
        private List<double> PricesSet(long id)
        {
            return Changes().Where(c => c.CpcId == id && c.Field == "price").Select(c => double.Parse(c.NewValue)).ToList();
        }

        private static void Click(BarItem item)
        {
            Call(item, "RaiseItemClick", new object[] { null });
        }

        private static IEnumerable<TreeListNode> Nodes(TreeListNodes nodes)
        {
            foreach (TreeListNode n in nodes)
            {
                yield return n;
                foreach (TreeListNode c in Nodes(n.Nodes))
                {
                    yield return c;
                }
            }
        }

        private static void Select(GridView view, params string[] words)
        {
            view.ClearSelection();
            for (int i = 0; i < view.RowCount; i++)
            {
                if (words.Contains(view.GetRowCellValue(i, "Words").ToString()))
                {
                    view.SelectRow(i);
                }
            }
        }

        /// <summary>
        /// Logs in, ticks the group in the tree, selects the words in the keyword grid and adds them
        /// to a new task through the NewMyfile dialog, then turns to the task list; returns the
        /// task's grid.
        /// </summary>
        private GridView NewTask(string task, string group, params string[] words)
        {
            main = MainWindowDriver.OpenBehindLicenceCheck();
            TreeList tree = Get<TreeList>(main, "treeList");
            Call(tree, "ToggleCheck", Nodes(tree.Nodes).First(n => n.Level == 2 && n.GetValue(0).ToString() == group));
            GridView keywords = (GridView)Get<UCGridSougou>(main, "ucGridSougou").gridControlUSG.MainView;
            Assert.True(WaitUntil(() => Enumerable.Range(0, keywords.RowCount).Count(i => words.Contains(keywords.GetRowCellValue(i, "Words").ToString())) == words.Length));
            Select(keywords, words);
            WhenShown<NewMyfile>(dialog =>
            {
                Get<SimpleButton>(dialog, "btnNewfile").PerformClick();
                Get<ComboBoxEdit>(dialog, "comboBoxEditMyfile").EditValue = task;
                Get<SimpleButton>(dialog, "btnAdd").PerformClick();
            });
            Click(Get<UCGridSougou>(main, "ucGridSougou").barButtonItem12);
            GridView view = null;
            Assert.True(WaitUntil(() => (view = Get<UCGrid>(main, "ucGrid1").GetGridViewByName(task)) != null && view.RowCount == words.Length));
            Get<NavBarControl>(main, "navBarControl1").ActiveGroup = Get<NavBarGroup>(main, "navBarGroup2");
            Application.DoEvents();
            return view;
        }

        /// <summary>Sets the ribbon's bid settings of the task on screen and saves them (保存设置).</summary>
        private void Settings(params string[] editorsAndValues)
        {
            for (int i = 0; i < editorsAndValues.Length; i += 2)
            {
                Get<BarEditItem>(main, editorsAndValues[i]).EditValue = editorsAndValues[i + 1];
            }
            Click(Get<BarButtonItem>(main, "btnSaveconfig"));
        }

        /// <summary>Chooses the item of the popup menu that a right-click has just opened.</summary>
        private static void Choose(PopupMenu popup, string item)
        {
            ContextMenuStrip menu = Get<ContextMenuStrip>(popup, "menu");
            ToolStripItem choice = menu.Items.Cast<ToolStripItem>().Single(i => i.Text == item && i.Available);
            menu.Close();
            choice.PerformClick();
        }

        /// <summary>Right-clicks the task in the task list and chooses the item of its menu.</summary>
        private void TaskMenu(string task, string item)
        {
            MainWindowDriver.RightClickTask(main, task);
            Choose(Get<PopupMenu>(main, "popupMenuRightclick"), item);
        }

        /// <summary>Right-clicks the keyword's row in the task grid and chooses the item of its menu.</summary>
        private void RowMenu(GridView view, string word, string item)
        {
            Control grid = view.GridControl;
            int y = Enumerable.Range(0, grid.Height).First(at => view.CalcHitInfo(new Point(60, at)).InRowCell && Cell(view, view.CalcHitInfo(new Point(60, at)).RowHandle, "Words") == word);
            MouseEventArgs click = new MouseEventArgs(MouseButtons.Right, 1, 60, y, 0);
            Call(grid, "OnMouseDown", click);
            Call(grid, "OnMouseUp", click);
            Call(grid, "OnMouseClick", click);
            Choose(Get<PopupMenu>(Get<UCGrid>(main, "ucGrid1"), "popupMenu1"), item);
        }

        /// <summary>Answers the message boxes that show until disposed, keeping their texts.</summary>
        private static System.Windows.Forms.Timer AnswerMessageBoxes(List<string> texts)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.Visible).ToList())
                {
                    texts.Add(Get<string>(box, "msgbox_text"));
                    box.Close();
                }
            };
            timer.Start();
            return timer;
        }

        /// <summary>The rows of the task-progress grid.</summary>
        private IEnumerable<DataRow> Status()
        {
            DataTable progress = Get<GridView>(main, "gridView_TaskInfo").GridControl.DataSource as DataTable;
            return progress == null ? Enumerable.Empty<DataRow>() : progress.Rows.Cast<DataRow>();
        }

        private string Status(string task, string column = "CurrentStatus")
        {
            DataRow row = Status().SingleOrDefault(r => r["TaskName"].ToString() == task);
            return row == null ? null : row[column].ToString();
        }

        private void WaitForStatus(string task, string status, int timeoutMs = RoundsMs)
        {
            Assert.True(WaitUntil(() => Status(task) == status, timeoutMs), task + ": " + Status(task));
        }

        private long StandInId(string word)
        {
            return standIns.Sogou.Store.GetKeywordsByWord(word).Single().CpcId;
        }

        /// <summary>The keyword's price in the task's table of the account's database (the first new task's).</summary>
        private static double TaskTablePrice(string word)
        {
            object price = TelteTor.DataAccess.SQLiteHelper.ExecuteScalar(TelteTor.Helper.CommonHelper.GetDefaultConnString(), "select Price from SG_MyFile_2 where Words = '" + word + "'", CommandType.Text);
            return Math.Round(Convert.ToDouble(price), 2);
        }

        private static string Cell(GridView view, int row, string column)
        {
            return view.GetRowCellValue(row, column).ToString();
        }

        private static string Cell(GridView view, string word, string column)
        {
            for (int i = 0; i < view.RowCount; i++)
            {
                if (view.GetRowCellValue(i, "Words").ToString() == word)
                {
                    return view.GetRowCellValue(i, column).ToString();
                }
            }
            return null;
        }
        #endregion

        [Fact]
        public void ViewRankOfOneKeywordFromTheTaskGridsMenu()
        {
            GridView view = NewTask("查一个排名", "鲜花", "鲜花", "鲜花快递");
            view.ClearSelection();
            RowMenu(view, "鲜花", "查看当前排名");

            Assert.True(WaitUntil(() => Cell(view, "鲜花", "Rank") != ""));
            Assert.Equal(RankOnPage("鲜花"), Cell(view, "鲜花", "Rank"));
            Assert.Equal("左侧排名第2", Cell(view, "鲜花", "Rank"));
            Assert.Equal("www.huali-demo.example", Cell(view, "鲜花", "Last"));
            Assert.Equal("www.aishang-flower.example", Cell(view, "鲜花", "Next"));
            Assert.Equal("", Cell(view, "鲜花快递", "Rank"));
        }

        [Fact]
        public void ViewRankOfAllKeywordsOfTheTasksFromTheRibbon()
        {
            string[] words = { "鲜花", "鲜花快递", "鲜花店" };
            GridView view = NewTask("查全部排名", "鲜花", words);
            Click(Get<BarButtonItem>(main, "btnTaskViewRank"));

            WaitForStatus("查全部排名", "已完成");
            Assert.Equal("100%", Status("查全部排名", "Progress"));
            foreach (string w in words)
            {
                Assert.Equal(RankOnPage(w), Cell(view, w, "CurrentRank"));
            }
            Assert.Empty(Changes());
        }

        /// <summary>
        /// The done-condition: three keywords, target 左侧第一 under a limit of 2.0 that
        /// 鲜花 cannot reach (2.1 stands ahead), with 超过则 设为最高限价.
        /// </summary>
        [Fact]
        public void TaskReachesTheTargetRankWithinTheLimitAndStopsAtTheLimitWhereItCannot()
        {
            string[] words = { "鲜花", "鲜花快递", "鲜花店" };
            GridView view = NewTask("调价", "鲜花", words);
            Settings("eitemLeft", "第一", "eitemLeftLprice", "2.0", "eitemLeftExceed", "设为最高限价");
            TaskMenu("调价", "开始任务");

            WaitForStatus("调价", "已完成");
            Assert.Equal("左侧排名第1", RankOnPage("鲜花店"));
            Assert.InRange(Price(90000103), 1.51, 2.0);
            Assert.Equal("左侧排名第1", RankOnPage("鲜花快递"));
            Assert.InRange(Price(90000102), 1.61, 2.0);
            Assert.Equal("左侧排名第2", RankOnPage("鲜花"));
            Assert.Equal(2.0, Price(90000101));
            // Round by round: 鲜花店 rose from 1.2 and 鲜花 to its limit, none ever above it.
            Assert.True(PricesSet(90000103).Count >= 1 && PricesSet(90000101).Count >= 1);
            Assert.All(new long[] { 90000101, 90000102, 90000103 }.SelectMany(PricesSet), p => Assert.InRange(p, 0.1, 2.0));
            foreach (string w in words)
            {
                Assert.Equal(RankOnPage(w), Cell(view, w, "Rank"));
            }
            Assert.Equal(Price(90000101), double.Parse(Cell(view, "鲜花", "CurrentPrice")), 2);
            Assert.Equal(Price(90000102), double.Parse(Cell(view, "鲜花快递", "CurrentPrice")), 2);
            Assert.Equal(Price(90000103), double.Parse(Cell(view, "鲜花店", "CurrentPrice")), 2);
            // The final prices are kept in the task's table, which the task shows when opened again.
            Assert.True(WaitUntil(() => words.All(w => TaskTablePrice(w) == Price(StandInId(w))), 10000));
        }

        /// <summary>
        /// Paused after its first round the task holds past the 20 s between rounds; continued it
        /// bids on; stopped, it restores the original price of the keyword still being bid, while
        /// the one already settled keeps its new price.
        /// </summary>
        [Fact]
        public void PauseHoldsTheTaskContinueGoesOnAndStopRestoresTheOriginalPrices()
        {
            GridView view = NewTask("暂停", "鲜花", "鲜花", "鲜花店");
            Settings("eitemLeft", "第一", "eitemLeftLprice", "3.0", "eitemLeftExceed", "设为限价内最优排名");
            TaskMenu("暂停", "开始任务");
            Assert.True(WaitUntil(() => PricesSet(90000101).Count == 1 && PricesSet(90000103).Count == 1));

            TaskMenu("暂停", "暂停任务");
            Assert.Equal(2, PoolControler.CheckTask("暂停"));
            Assert.Equal("已暂停", Status("暂停"));
            DateTime round2 = Changes().Max(c => c.Time).AddSeconds(22);
            WaitUntil(() => DateTime.Now > round2, 30000);
            Assert.Single(PricesSet(90000101));
            Assert.Single(PricesSet(90000103));

            TaskMenu("暂停", "继续任务");
            Assert.Equal("进行中", Status("暂停"));
            // The next round: 鲜花 climbs on, 鲜花店 (rank 1 at 1.7) settles.
            Assert.True(WaitUntil(() => PricesSet(90000101).Count == 2 && Cell(view, "鲜花店", "Rank") != ""));
            double settled = Price(90000103);
            Assert.True(settled > 1.5);

            TaskMenu("暂停", "停止任务");
            Assert.Equal("被终止", Status("暂停"));
            Assert.True(WaitUntil(() => Price(90000101) == 1.5, 10000), Price(90000101).ToString());
            Assert.Equal(settled, Price(90000103));
            Assert.Equal("左侧排名第1", RankOnPage("鲜花店"));
        }

        /// <summary>Started from the ribbon (调价, every open task with the settings on screen).</summary>
        [Fact]
        public void BannedWordsOfTheTaskAreNotBid()
        {
            GridView view = NewTask("禁止词", "鲜花", "鲜花快递", "鲜花店");
            WhenShown<IxtaLinNoWordsSet>(dialog =>
            {
                Get<CheckEdit>(dialog, "chkIsAppNWSet").Checked = true;
                Get<MemoEdit>(dialog, "memoWords").Text = "快递";
                Get<SimpleButton>(dialog, "btnOK").PerformClick();
            });
            Click(Get<BarButtonItem>(Get<UCGrid>(main, "ucGrid1"), "barNoWordSet"));
            // 左侧第二 is where 鲜花店 stands, so it settles in its first round.
            Settings("eitemLeft", "第二", "eitemVitrualValue1", "5");
            Click(Get<BarButtonItem>(main, "btnTaskAdjustPrice"));

            WaitForStatus("禁止词", "已完成");
            Assert.Equal("1", Status("禁止词", "WordCount"));
            Assert.Equal("左侧排名第2", Cell(view, "鲜花店", "Rank"));
            Assert.Equal("", Cell(view, "鲜花快递", "Rank"));
            Assert.Empty(Changes());
        }

        /// <summary>
        /// 玫瑰花 cannot pass 2.4 under 2.3; with 超过则 保持关键词原价 it tries the limit and goes back
        /// to its own 2.1.
        /// </summary>
        [Fact]
        public void KeywordOutOfReachKeepsItsOriginalPriceWhenSoSet()
        {
            GridView view = NewTask("到不了", "玫瑰", "玫瑰花");
            Settings("eitemLeft", "第一", "eitemLeftLprice", "2.3", "eitemLeftExceed", "保持关键词原价");
            TaskMenu("到不了", "开始任务");

            WaitForStatus("到不了", "已完成");
            Assert.Equal(new List<double> { 2.3, 2.1 }, PricesSet(90000111));
            Assert.Equal("左侧排名第2", RankOnPage("玫瑰花"));
            Assert.Equal("左侧排名第2", Cell(view, "玫瑰花", "Rank"));
            Assert.Equal(2.1, double.Parse(Cell(view, "玫瑰花", "CurrentPrice")), 2);
        }

        /// <summary>
        /// The task is timed (定时调价, 在指定时间段内) to begin a few seconds on: starting it only
        /// arms its timer, and the run begins by itself at that time.
        /// </summary>
        [Fact]
        public void TimedRunStartsByItselfAtItsTime()
        {
            GridView view = NewTask("定时", "鲜花", "鲜花快递");
            Settings("eitemLeft", "第一", "eitemVitrualValue1", "5");
            // The times are kept to the second.
            DateTime begin = DateTime.Now.AddSeconds(5);
            begin = begin.AddTicks(-(begin.Ticks % TimeSpan.TicksPerSecond));
            WhenShown<TaskTimeSet>(dialog =>
            {
                Get<CheckEdit>(dialog, "chkIsTiming").Checked = true;
                Get<CheckEdit>(dialog, "chkTimingTaskType0").Checked = true;
                Get<CheckEdit>(dialog, "chkISAssignBeginTime").Checked = true;
                Get<TimeEdit>(dialog, "timeBeginTime").EditValue = begin;
                Get<CheckEdit>(dialog, "chkISAssignEndTime").Checked = true;
                Get<TimeEdit>(dialog, "timeEndTime").EditValue = begin.AddSeconds(2);
                Get<SimpleButton>(dialog, "btnSure").PerformClick();
            });
            Click(Get<BarButtonItem>(Get<UCGrid>(main, "ucGrid1"), "barAutoPriceTimer"));
            TaskMenu("定时", "开始任务");
            WaitUntil(() => DateTime.Now > begin.AddSeconds(-1.5), 10000);
            Assert.Null(Status("定时"));
            Assert.Equal(0, PoolControler.CheckTask("定时"));

            WaitForStatus("定时", "已完成", 30000);
            Assert.True(DateTime.Parse(Status("定时", "BeginTime")) >= begin, Status("定时", "BeginTime"));
            Assert.Equal("左侧排名第1", Cell(view, "鲜花快递", "Rank"));
            Assert.Equal("1.8", Cell(view, "鲜花快递", "CurrentPrice"));
            WaitUntil(() => DateTime.Now > begin.AddSeconds(4) && PoolControler.CheckTask("定时") != 1, 30000);
        }

        /// <summary>
        /// 跳过排名: 大于等于 leaves every keyword at or above its target alone; the finished task
        /// then runs again with 等于, where only the keyword exactly at its target is skipped.
        /// </summary>
        [Fact]
        public void KeywordsAtTheirTargetAreSkippedAsSetAndAFinishedTaskRunsAgain()
        {
            GridView view = NewTask("跳过", "鲜花", "鲜花快递", "鲜花店");
            Settings("eitemLeft", "第二", "eitemLeftLprice", "2.0", "eitemSkipSort", "大于等于");
            TaskMenu("跳过", "开始任务");
            WaitForStatus("跳过", "已完成");
            Assert.Equal("左侧排名第1", Cell(view, "鲜花快递", "Rank"));
            Assert.Equal("左侧排名第2", Cell(view, "鲜花店", "Rank"));
            Assert.Empty(Changes());
            Assert.Equal(2, Regex.Matches(Get<MemoEdit>(main, "memoEdit1").Text, "跳过调价").Count);

            Settings("eitemLeft", "第一", "eitemSkipSort", "等于");
            TaskMenu("跳过", "开始任务");
            Assert.True(WaitUntil(() => Status("跳过") == "进行中"));
            WaitForStatus("跳过", "已完成");
            Assert.Empty(PricesSet(90000102));
            Assert.Equal(new List<double> { 1.7 }, PricesSet(90000103));
            Assert.Equal("左侧排名第1", Cell(view, "鲜花店", "Rank"));
            Assert.Equal("100%", Status("跳过", "Progress"));
        }

        /// <summary>
        /// The rank read from the result page: the account's ad is found by any of its domains
        /// (case and spaces aside) and counted on its side, the first right-hand ad has no ad
        /// before it, and an ad not on the page, or no domain to look for, reads 没有排名.
        /// </summary>
        [Fact]
        public void RankIsReadOnItsSideByAnyOfTheAccountsDomains()
        {
            TelteTor.Helper.CommonHelper.loginItem = new TelteTor.Login.LoginItem { LoginName = "demo@example.com", IsXML = true };
            SogouRankingInterface ranking = new SogouRankingInterface(TelteTor.Helper.CommonHelper.loginItem);
            string pre = null, next = null;
            const string domains = "www.other-site.example, WWW.Flowers-Demo.example";

            Assert.Equal("左侧排名第2", ranking.GetCurrentRanking(domains, "鲜花", ref pre, ref next));
            Assert.Equal("www.huali-demo.example", pre);
            Assert.Equal("www.aishang-flower.example", next);

            standIns.Sogou.Store.SetKeywordPrice(90000101, 0.5);
            Assert.Equal(RankOnPage("鲜花"), ranking.GetCurrentRanking(domains, "鲜花", ref pre, ref next));
            Assert.Equal("右侧排名第1", RankOnPage("鲜花"));
            Assert.Equal("", pre);
            Assert.Equal("", next);

            Assert.Equal("没有排名", ranking.GetCurrentRanking("www.other-site.example", "鲜花", ref pre, ref next));
            Assert.Equal("没有排名", ranking.GetCurrentRanking("", "鲜花", ref pre, ref next));
            // The group of 婚礼鲜花 is paused, so its ad is not shown.
            Assert.Equal("没有排名", ranking.GetCurrentRanking(domains, "婚礼鲜花", ref pre, ref next));
        }

        /// <summary>
        /// A start with a 虚高值 outside 0.1-5, or with a 最低限价 not under the limits, is refused
        /// with a message and nothing is bid; the refused 虚高值 is cleared for the user.
        /// </summary>
        [Fact]
        public void StartWithSettingsOutOfRangeIsRefused()
        {
            NewTask("设置有误", "鲜花", "鲜花店");
            List<string> messages = new List<string>();
            using (AnswerMessageBoxes(messages))
            {
                Settings("eitemVitrualValue1", "6");
                TaskMenu("设置有误", "开始任务");
                Assert.True(WaitUntil(() => messages.Count == 1));
                Assert.Equal("", Get<BarEditItem>(main, "eitemVitrualValue1").EditValue);

                Settings("eitemVitrualValue1", "0.5", "chLeastLimprice", "启用", "eitemLeastLimprice", "3", "eitemLeftLprice", "2.0");
                TaskMenu("设置有误", "开始任务");
                Assert.True(WaitUntil(() => messages.Count == 2));
            }
            Assert.Equal(new[] { "虚高容值范围为[0.1 - 5]，请重新设置！", "最低限价应大于 0 并小于出价。" }, messages);
            WaitUntil(() => false, 1000);
            Assert.Null(Status("设置有误"));
            Assert.Equal(0, PoolControler.CheckTask("设置有误"));
            Assert.Empty(Changes());
        }
    }
}
