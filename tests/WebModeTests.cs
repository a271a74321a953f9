using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using TelteTor.Business;
using TelteTor.DataAccess;
using TelteTor.Helper;
using TelteTor.Stubs.Sogou;
using TelteTor.UserControl;
using Xunit;
using static TelteTor.Tests.FormDriver;

namespace TelteTor.Tests
{
    /// <summary>
    /// Web mode (是否启用API模式 unchecked): the captcha login on auth.p4p.sogou.com and the jobs that
    /// run through the xuri.p4p.sogou.com pages, against the Sogou stand-in behind its proxy.
    /// </summary>
    [Collection("stand-ins")]
    public class WebModeTests : IDisposable
    {
        private const string Task = "默认任务";
        private readonly StandIns standIns;
        private IxtaLinMain main;

        public WebModeTests(StandIns standIns)
        {
            this.standIns = standIns;
            standIns.ClearAccounts();
        }

        public void Dispose()
        {
            if (main != null)
            {
                MainWindowDriver.Dispose(main);
            }
            foreach (SogouKeyword k in SogouData.Load(SogouServer.DefaultDataFile()).Account.Plans.SelectMany(p => p.Groups).SelectMany(g => g.Keywords))
            {
                standIns.Sogou.Store.SetKeywordPrice(k.CpcId, k.Price);
            }
        }

        private string Captcha()
        {
            return standIns.Sogou.Web.Login.LastCaptcha;
        }

        private static string Scalar(string sql)
        {
            return Convert.ToString(SQLiteHelper.ExecuteScalar(CommonHelper.GetDefaultConnString(), sql, CommandType.Text));
        }

        private static void Click(BarItem item)
        {
            Call(item, "RaiseItemClick", new object[] { null });
        }

        private int Changes(long id)
        {
            return standIns.Sogou.Store.GetChanges().Count(c => c.CpcId == id && c.Operation == "modikeyprice");
        }

        /// <summary>
        /// Ticks the group in the tree, selects the keywords in the keyword grid and adds them to
        /// the default task (添加到任务列表, 是否添加未展现关键词, 添加); returns the task's grid once it
        /// shows them.
        /// </summary>
        private GridView AddToDefaultTask(long group, params long[] ids)
        {
            TreeList tree = Get<TreeList>(main, "treeList");
            TreeListNode node = tree.Nodes[0].Nodes.Cast<TreeListNode>().SelectMany(p => p.Nodes.Cast<TreeListNode>())
                .First(n => n.GetValue(1).ToString() == group.ToString());
            Call(tree, "ToggleCheck", node);
            GridView keywords = (GridView)Get<UCGridSougou>(main, "ucGridSougou").gridControlUSG.MainView;
            Assert.True(WaitUntil(() => keywords.RowCount > 0), "keywords");
            keywords.ClearSelection();
            for (int i = 0; i < keywords.RowCount; i++)
            {
                if (ids.Contains(Convert.ToInt64(keywords.GetRowCellValue(i, "ID"))))
                {
                    keywords.SelectRow(i);
                }
            }
            WhenShown<NewMyfile>(dialog =>
            {
                Get<CheckEdit>(dialog, "chkIsInsertStopWord").Checked = true;
                Get<SimpleButton>(dialog, "btnAdd").PerformClick();
            });
            Click(Get<UCGridSougou>(main, "ucGridSougou").barButtonItem5);
            GridView view = Get<UCGrid>(main, "ucGrid1").MainView;
            Assert.True(WaitUntil(() => view.RowCount == ids.Length && NewMyfile.bFistload), "task " + view.RowCount + " " + NewMyfile.bFistload);
            return view;
        }

        /// <summary>Changes the price of the task rows selected, through the task grid's 修改出价.</summary>
        private DialogResult ChangePrice(GridView task, string price)
        {
            task.SelectAll();
            DialogResult result = DialogResult.None;
            WhenShown<ChangePrice>(dialog =>
            {
                dialog.FormClosed += (s, e) => result = dialog.DialogResult;
                Get<MemoEdit>(dialog, "memoEdit1").Text = price;
                Get<SimpleButton>(dialog, "btnOK").PerformClick();
            });
            Click(Get<BarButtonItem>(Get<UCGrid>(main, "ucGrid1"), "barUpdateChkKWsPrice"));
            Assert.True(WaitUntil(() => result != DialogResult.None), "修改出价");
            return result;
        }

        [Fact]
        public void CaptchaPictureShowsAndChangesOnRequest()
        {
            IxtaLinLogin form = LoginTests.OpenLogin();
            try
            {
                Get<CheckEdit>(form, "chkIsAPI").Checked = false;
                Assert.True(Get<Panel>(form, "panelWeb").Visible);
                PictureEdit picture = Get<PictureEdit>(form, "pictureEdit1");
                Image first = picture.Image;
                Assert.True(first != null && first.Width > 0 && first.Height > 0);

                Get<SimpleButton>(form, "btnChangeIdenCode").PerformClick();
                Assert.True(WaitUntil(() => picture.Image != first && picture.Image != null));
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void CaptchaLoginStoresTheAccount()
        {
            IxtaLinLogin form = LoginTests.OpenLogin();
            try
            {
                LoginTests.PassLicenceCheck(form, "demo@example.com", "secret", "", Captcha());

                LabelControl message = Get<LabelControl>(form, "labMessage");
                Assert.True(WaitUntil(() => form.DialogResult == DialogResult.Yes), message.Text);
                Assert.Equal("搜狗账号验证成功", message.Text);
                Assert.Same(form.LoginItem, CommonHelper.loginItem);
                Assert.Equal("www.flowers-demo.example", form.LoginItem.WebLinkPath);
                Assert.Contains("xuri_sid=", form.LoginItem.Cookie);
                DataTable account = DBHelper.getAllUserLoginInfo("demo@example.com", CommonHelper.GetAccountConnString());
                Assert.Equal(5102338L, Convert.ToInt64(account.Rows[0]["AccountID"]));
                Assert.Equal("www.flowers-demo.example", account.Rows[0]["Domains"]);
            }
            finally
            {
                form.Close();
            }
        }

        /// <summary>
        /// A wrong captcha shows the failure and a new captcha of the same login session, with
        /// which the next try logs in.
        /// </summary>
        [Fact]
        public void WrongCaptchaShowsTheFailureAndTheNextTryLogsIn()
        {
            IxtaLinLogin form = LoginTests.OpenLogin();
            try
            {
                PictureEdit picture = Get<PictureEdit>(form, "pictureEdit1");
                Image first = picture.Image;
                LoginTests.PassLicenceCheck(form, "demo@example.com", "secret", "", "####");

                LabelControl message = Get<LabelControl>(form, "labMessage");
                Assert.True(WaitUntil(() => message.Text == "验证搜狗账号失败" && picture.Image != first), message.Text);
                Assert.NotEqual(DialogResult.Yes, form.DialogResult);
                Assert.False(DBHelper.HasLoginName("demo@example.com", CommonHelper.GetAccountConnString()));

                LoginTests.PassLicenceCheck(form, "demo@example.com", "secret", "", Captcha());
                Assert.True(WaitUntil(() => form.DialogResult == DialogResult.Yes), message.Text);
            }
            finally
            {
                form.Close();
            }
        }

        /// <summary>
        /// A password with the characters the login escapes for the form body (% + &amp;) logs in,
        /// and is kept as typed: the saved user and the re-login dialog offer it again.
        /// </summary>
        [Fact]
        public void PasswordIsKeptAsTyped()
        {
            SogouAccount account = standIns.Sogou.Store.Account;
            string password = account.Password;
            account.Password = "5%+1&x";
            IxtaLinLogin form = LoginTests.OpenLogin();
            try
            {
                LoginTests.PassLicenceCheck(form, "demo@example.com", "5%+1&x", "", Captcha());
                Assert.True(WaitUntil(() => form.DialogResult == DialogResult.Yes), Get<LabelControl>(form, "labMessage").Text);
                Assert.Equal("5%+1&x", form.LoginItem.LoginPwd);
                form.Close();
                form = LoginTests.OpenLogin();
                Assert.Equal("5%+1&x", Get<TextEdit>(form, "txtPassword").Text);
            }
            finally
            {
                account.Password = password;
                form.Close();
            }
        }

        [Fact]
        public void AccountIsDownloadedFromTheWebPages()
        {
            main = MainWindowDriver.OpenBehindLicenceCheck(Captcha);
            SogouAccount account = standIns.Sogou.Store.Account;
            Assert.Equal(account.Plans.Count.ToString(), Scalar("select count(*) from SG_PLAN"));
            Assert.Equal(account.Plans.Sum(p => p.Groups.Count).ToString(), Scalar("select count(*) from SG_GROUP"));
            Assert.Equal(standIns.Sogou.Store.GetKeywords().Count.ToString(), Scalar("select count(*) from SG_Keywords"));
            Assert.Equal("12", Scalar("select Status from SG_PLAN where ID = 3100103"));
            Assert.Equal("22", Scalar("select Status from SG_GROUP where ID = 4200202"));
            Assert.Equal("35", Scalar("select Status from SG_Keywords where ID = 90000101"));
            Assert.Equal("32", Scalar("select Status from SG_Keywords where ID = 90000112"));
            Assert.Equal("36", Scalar("select Status from SG_Keywords where ID = 90000113"));
            Assert.Equal("1.2", Scalar("select Price from SG_Keywords where ID = 90000103"));
            Assert.Contains("www.flowers-demo.example", Get<BarStaticItem>(main, "labelCite").Caption);
        }

        [Fact]
        public void PriceOfSelectedKeywordsChanges()
        {
            main = MainWindowDriver.OpenBehindLicenceCheck(Captcha);
            GridView task = AddToDefaultTask(4200101, 90000101, 90000103);

            Assert.Equal(DialogResult.Yes, ChangePrice(task, "2.35"));
            Assert.Equal(2.35, standIns.Sogou.Store.GetKeywordPrice(90000101));
            Assert.Equal(2.35, standIns.Sogou.Store.GetKeywordPrice(90000103));
            Assert.Equal("2.35", Scalar("select Price from SG_MYFILE where WordsID = 90000103"));
            Assert.Equal("2.35", Scalar("select Price from SG_Keywords where ID = 90000101"));
            Assert.Equal("2.35", task.GetRowCellValue(0, "Price").ToString());
        }

        [Fact]
        public void LostSessionAsksToLogInAgainAndCarriesOn()
        {
            main = MainWindowDriver.OpenBehindLicenceCheck(Captcha);
            GridView task = AddToDefaultTask(4200101, 90000103);
            standIns.Sogou.Web.Login.ExpireSessions();
            string asked = null;
            WhenShown<IxtaLinReLogin>(dialog =>
            {
                asked = Get<ComboBoxEdit>(dialog, "txtUserID").Text;
                Get<TextEdit>(dialog, "txtIdenCode").Text = Captcha();
                Get<SimpleButton>(dialog, "btnLogin").PerformClick();
            });

            Assert.NotEqual(DialogResult.Yes, ChangePrice(task, "2.35"));
            Assert.Equal("demo@example.com", asked);
            Assert.Null(IxtaLinReLogin.frm_login);
            Assert.Equal(1.2, standIns.Sogou.Store.GetKeywordPrice(90000103));
            Assert.Equal(DialogResult.Yes, ChangePrice(task, "2.35"));
            Assert.Equal(2.35, standIns.Sogou.Store.GetKeywordPrice(90000103));
        }

        [Fact]
        public void TaskStartsPausesContinuesAndStops()
        {
            main = MainWindowDriver.OpenBehindLicenceCheck(Captcha);
            // 网上订花 is not shown (搜索无效): it is not bid.
            GridView task = AddToDefaultTask(4200101, 90000101, 90000104);
            // The task link is right-clicked for the task menu (开始, 暂停, 继续, 终止) before each
            // choice, as the user does: the task list is built anew when the task catalogue is read.
            Action<string> choose = item =>
            {
                MainWindowDriver.RightClickTask(main, Task);
                Click(Get<BarButtonItem>(main, item));
            };

            // 复查 is switched on for the task; the keyword of abnormal status must not switch it off.
            Get<BarEditItem>(main, "eitemReview").EditValue = "启用";
            Click(Get<BarButtonItem>(main, "btnSaveconfig"));

            choose("btnRTaskStart");
            Assert.True(WaitUntil(() => Changes(90000101) > 0));
            Assert.NotEqual(1.5, standIns.Sogou.Store.GetKeywordPrice(90000101));
            Assert.Equal("关键词状态异常", Enumerable.Range(0, task.RowCount).Select(i => task.GetDataRow(i)).First(r => r["WordsID"].ToString() == "90000104")["Rank"]);
            Assert.Equal(0, Changes(90000104));
            Assert.True(((TelteTor.SystemSetting.PriceAdjustSetting)Call(main, "InitGetSystemSetValue", Task)).Check);

            choose("btnRTaskPause");
            Assert.Equal(2, PoolControler.CheckTask(Task));
            // The keyword is parked in the web pipeline's pause queue.
            object pauseQueue = typeof(IxtaLinMain).Assembly.GetType("TelteTor.BusinessQueue.PauseQueue").GetMethod("GetInstance").Invoke(null, null);
            Assert.True(WaitUntil(() => !(bool)Call(pauseQueue, "Empty", Task)));
            int paused = Changes(90000101);

            choose("btnRTaskContinue");
            Assert.Equal(1, PoolControler.CheckTask(Task));
            Assert.True(WaitUntil(() => Changes(90000101) > paused));

            choose("btnRTaskStop");
            Assert.Equal(3, PoolControler.CheckTask(Task));
            int stopped = Changes(90000101);
            Assert.False(WaitUntil(() => Changes(90000101) > stopped, 25000));
        }
    }
}
