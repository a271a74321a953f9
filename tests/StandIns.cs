using System;
using System.IO;
using System.Windows.Forms;
using TelteTor.Stubs;
using TelteTor.Stubs.Sogou;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TelteTor.Tests
{
    /// <summary>
    /// The stand-ins on the ports of the tests' App.config, and an empty Account folder: each test
    /// starts from the stand-in's own data and no saved account.
    /// </summary>
    public sealed class StandIns : IDisposable
    {
        public readonly LicenceServer Licence = new LicenceServer(17799);
        public readonly SogouServer Sogou = new SogouServer(18090, null);

        /// <summary>What the licence stand-in logged: a line per request it answered.</summary>
        public readonly System.Text.StringBuilder LicenceLog = new System.Text.StringBuilder();

        public StandIns()
        {
            string account = Path.Combine(Application.StartupPath, "Account");
            if (Directory.Exists(account))
            {
                Directory.Delete(account, true);
            }
            Licence.Log = TextWriter.Synchronized(new StringWriter(LicenceLog));
            Sogou.Log = TextWriter.Null;
            Licence.Start();
            Sogou.Start();
        }

        public void Dispose()
        {
            Licence.Stop();
            Sogou.Stop();
        }
    }
}
