using DevExpress.XtraEditors;
using TelteTor.Login;
using Xunit;
using static TelteTor.Tests.FormDriver;

namespace TelteTor.Tests
{
    [Collection("stand-ins")]
    public class DialogTests
    {
        private readonly StandIns standIns;

        public DialogTests(StandIns standIns)
        {
            this.standIns = standIns;
            standIns.ClearAccounts();
        }

        [Fact]
        public void AccountValidityIsAskedOfTheLicenceServerWhichRefuses()
        {
            LoginItem login = new LoginItem { LoginName = "demo@example.com" };
            AccountValie dialog = new AccountValie(new SmartThreadPool.SmartThreadPool(), login);
            dialog.Show();

            Assert.True(WaitUntil(() => standIns.LicenceLog.ToString().Contains("type 5")));
            WaitUntil(() => false, 500);
            Assert.Equal("labelControl3", Get<LabelControl>(dialog, "lablesTime").Text);
            Assert.Equal("labelControl4", Get<LabelControl>(dialog, "lableTime").Text);
            dialog.Close();
        }

        [Fact]
        public void VersionDialogShowsTheVersion()
        {
            TelteTorVersion dialog = new TelteTorVersion();
            dialog.Show();
            Assert.Equal("当前版本：9.1.915", Get<LabelControl>(dialog, "labelVersion").Text);
            dialog.Close();
        }
    }
}
