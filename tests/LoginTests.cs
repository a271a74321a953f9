using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TelteTor.DataAccess;
using TelteTor.Helper;
using TelteTor.Login;
using Xunit;
using static TelteTor.Tests.FormDriver;

namespace TelteTor.Tests
{
    [Collection("stand-ins")]
    public class LoginTests
    {
        private readonly StandIns standIns;

        public LoginTests(StandIns standIns)
        {
            this.standIns = standIns;
            standIns.ClearAccounts();
        }

        internal static IxtaLinLogin OpenLogin()
        {
            IxtaLinLogin.frm_login = new IxtaLinLogin();
            IxtaLinLogin.frm_login.Show();
            Application.DoEvents();
            return IxtaLinLogin.frm_login;
        }

        private static void Fill(IxtaLinLogin form, string user, string password, string token)
        {
            Get<ComboBoxEdit>(form, "txtUserID").Text = user;
            Get<TextEdit>(form, "txtPassword").Text = password;
            Get<TextEdit>(form, "txtToken").Text = token;
        }

        /// <summary>
        /// Enters the dialog where the licence server has accepted the account: the dialog holds
        /// the login and a connection to the licence server, and handles a successful check. With
        /// a captcha the login is a web one (是否启用API模式 unchecked), made as the dialog makes it.
        /// </summary>
        internal static void PassLicenceCheck(IxtaLinLogin form, string user, string password, string token, string captcha = null)
        {
            LoginItem item = new LoginItem { LoginName = user, LoginPwd = password, LoginToten = token, IsXML = true };
            if (captcha != null)
            {
                Get<CheckEdit>(form, "chkIsAPI").Checked = false;
                item.IsXML = false;
                item.LoginToten = "0";
                item.IdentyCode = captcha;
            }
            form.LoginItem = item;
            Type clientType = typeof(IxtaLinLogin).Assembly.GetType("TelteTor.Login.SyrerexServerLogin");
            object client = Activator.CreateInstance(clientType, item);
            clientType.GetMethod("LinkToServer").Invoke(client, new object[] { "127.0.0.1", 17799 });
            form.GetType().GetField("dotcpClient", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(form, client);
            Call(form, "ReturnResult", true, "");
        }

        private static bool InputsEnabled(IxtaLinLogin form)
        {
            return Get<SimpleButton>(form, "btnLogin").Enabled && Get<ComboBoxEdit>(form, "txtUserID").Enabled
                && !Get<MarqueeProgressBarControl>(form, "proBarLogin").Visible;
        }

        [Fact]
        public void TokenLoginIsRefusedByTheLicenceServer()
        {
            IxtaLinLogin form = OpenLogin();
            Fill(form, "demo@example.com", "secret", "demotoken");
            Get<SimpleButton>(form, "btnLogin").PerformClick();

            LabelControl message = Get<LabelControl>(form, "labMessage");
            Assert.True(WaitUntil(() => message.Text == "帐户不存在"), message.Text);
            Assert.True(WaitUntil(() => InputsEnabled(form)));
            form.Close();
            Assert.Equal(DialogResult.No, form.DialogResult);
        }

        [Fact]
        public void AnUnreachableLicenceServerGivesTheInputsBack()
        {
            standIns.Licence.Stop();
            try
            {
                IxtaLinLogin form = OpenLogin();
                Fill(form, "demo@example.com", "secret", "demotoken");
                Get<SimpleButton>(form, "btnLogin").PerformClick();

                Assert.True(InputsEnabled(form));
                Assert.NotEqual(DialogResult.Yes, form.DialogResult);
                form.Close();
            }
            finally
            {
                standIns.Licence.Start();
            }
        }

        [Theory]
        [InlineData("", "secret", "tok", true, "用户名不能为空！")]
        [InlineData("demo", "", "tok", true, "密码不能为空！")]
        [InlineData("demo", "secret", "", true, "Token不能为空！")]
        [InlineData("demo", "secret", "", false, "验证码不能为空！")]
        public void EmptyFieldsAreRefusedBeforeAnyRequest(string user, string password, string token, bool api, string expected)
        {
            IxtaLinLogin form = OpenLogin();
            Fill(form, user, password, token);
            Get<CheckEdit>(form, "chkIsAPI").Checked = api;
            Get<SimpleButton>(form, "btnLogin").PerformClick();

            Assert.Equal(expected, Get<LabelControl>(form, "labMessage").Text);
            Assert.True(InputsEnabled(form));
            form.Close();
        }

        [Fact]
        public void TokenLoginStoresTheAccountAndTheUserIsOfferedNextTime()
        {
            IxtaLinLogin form = OpenLogin();
            PassLicenceCheck(form, "demo@example.com", "secret", "demotoken");

            Assert.True(WaitUntil(() => form.DialogResult == DialogResult.Yes), Get<LabelControl>(form, "labMessage").Text);
            Assert.Equal("搜狗账号验证成功", Get<LabelControl>(form, "labMessage").Text);
            Assert.Same(form.LoginItem, CommonHelper.loginItem);
            Assert.Equal("www.flowers-demo.example", form.LoginItem.WebLinkPath);
            DataTable account = DBHelper.getAllUserLoginInfo("demo@example.com", CommonHelper.GetAccountConnString());
            Assert.Equal(5102338L, Convert.ToInt64(account.Rows[0]["AccountID"]));
            Assert.Equal("1", account.Rows[0]["LastSuccessLogin"].ToString());
            form.Close();

            IxtaLinLogin next = OpenLogin();
            Assert.True(Get<ComboBoxEdit>(next, "txtUserID").Properties.Items.Contains("demo@example.com"));
            Assert.Equal("demo@example.com", Get<ComboBoxEdit>(next, "txtUserID").Text);
            Assert.Equal("demotoken", Get<TextEdit>(next, "txtToken").Text);
            next.Close();
        }

        [Fact]
        public void WrongTokenShowsSogousFailure()
        {
            IxtaLinLogin form = OpenLogin();
            PassLicenceCheck(form, "demo@example.com", "secret", "wrongtoken");

            LabelControl message = Get<LabelControl>(form, "labMessage");
            Assert.True(WaitUntil(() => message.Text.StartsWith("搜狗验证失败，错误码：") && InputsEnabled(form)), message.Text);
            Assert.True(message.Text.Length > "搜狗验证失败，错误码：".Length);
            Assert.NotEqual(DialogResult.Yes, form.DialogResult);
            form.Close();
        }
    }
}
