using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Xunit;
using static TelteTor.Tests.FormDriver;

namespace TelteTor.Tests
{
    [Collection("stand-ins")]
    public class MainWindowTests
    {
        private readonly StandIns standIns;

        public MainWindowTests(StandIns standIns)
        {
            this.standIns = standIns;
            standIns.ClearAccounts();
        }

        [Fact]
        public void AfterLoginTheAccountIsDownloadedIntoTheTree()
        {
            IxtaLinMain main = MainWindowDriver.OpenBehindLicenceCheck();
            TreeList tree = Get<TreeList>(main, "treeList");
            int plans = 0;
            foreach (TreeListNode node in tree.Nodes)
            {
                foreach (TreeListNode plan in node.Nodes)
                {
                    plans++;
                }
            }
            Assert.Equal(standIns.Sogou.Store.Data.Account.Plans.Count, plans);
            Assert.Contains("www.flowers-demo.example", Get<BarStaticItem>(main, "labelCite").Caption);
            main.Dispose();
        }
    }
}
