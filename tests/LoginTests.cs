using System.Windows.Forms;
using DevExpress.XtraEditors;
using TelteTor.Stubs;
using Xunit;
using static TelteTor.Tests.FormDriver;

namespace TelteTor.Tests
{
    public class LoginTests
    {
        private static IxtaLinLogin OpenLogin()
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

        [Fact]
        public void TokenLoginIsRefusedByTheLicenceServer()
        {
            using (LicenceServer server = new LicenceServer(17799).Start())
            {
                IxtaLinLogin form = OpenLogin();
                Fill(form, "demo", "secret", "tok123");
                Get<SimpleButton>(form, "btnLogin").PerformClick();

                LabelControl message = Get<LabelControl>(form, "labMessage");
                Assert.True(WaitUntil(() => message.Text == "帐户不存在"), message.Text);
                Assert.True(WaitUntil(() => Get<SimpleButton>(form, "btnLogin").Enabled));
                Assert.True(Get<ComboBoxEdit>(form, "txtUserID").Enabled);
                Assert.False(Get<MarqueeProgressBarControl>(form, "proBarLogin").Visible);
                form.Close();
                Assert.Equal(DialogResult.No, form.DialogResult);
            }
        }

        [Theory]
        [InlineData("", "secret", "tok", true, "", "用户名不能为空！")]
        [InlineData("demo", "", "tok", true, "", "密码不能为空！")]
        [InlineData("demo", "secret", "", true, "", "Token不能为空！")]
        [InlineData("demo", "secret", "", false, "", "验证码不能为空！")]
        public void EmptyFieldsAreRefusedBeforeAnyRequest(string user, string password, string token, bool api, string captcha, string expected)
        {
            IxtaLinLogin form = OpenLogin();
            Fill(form, user, password, token);
            Get<CheckEdit>(form, "chkIsAPI").Checked = api;
            Get<TextEdit>(form, "txtIdenCode").Text = captcha;
            Get<SimpleButton>(form, "btnLogin").PerformClick();

            Assert.Equal(expected, Get<LabelControl>(form, "labMessage").Text);
            Assert.True(Get<SimpleButton>(form, "btnLogin").Enabled);
            form.Close();
        }
    }
}
