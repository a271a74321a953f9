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
    /// The stand-ins on the ports of the tests' App.config, started once for all tests (the
    /// program's clients keep their connections to them).
    /// </summary>
    public sealed class StandIns : IDisposable
    {
        public readonly LicenceServer Licence = new LicenceServer(17799);
        public readonly SogouServer Sogou = new SogouServer(18090, null);
        public readonly SogouProxy Proxy;

        /// <summary>The proxy's certificate of the https hosts, for a proxy of another stand-in.</summary>
        public readonly System.Security.Cryptography.X509Certificates.X509Certificate2 Certificate;

        /// <summary>What the licence stand-in logged: a line per request it answered.</summary>
        public readonly System.Text.StringBuilder LicenceLog = new System.Text.StringBuilder();

        public StandIns()
        {
            KeepClientConfiguration();
            Licence.Log = TextWriter.Synchronized(new StringWriter(LicenceLog));
            Sogou.Log = TextWriter.Null;
            Licence.Start();
            Sogou.Start();
            // The certificate of the https login host, signed by the CA that start.sh makes too.
            Certificate = SogouCertificates.Ensure(Path.Combine(Application.StartupPath, "..", "..", "run", "ca"));
            Proxy = new SogouProxy(Sogou, 18091, Certificate);
            Proxy.Start();
        }

        /// <summary>
        /// Mono's System.Web, first used in an application domain other than the process's first
        /// one (the runner's test domain), puts its web configuration system in place of the
        /// client one, and the program's settings (appSettings, the WCF endpoints) read as empty
        /// from then on. The program builds its search and web URLs with HttpUtility, so that
        /// switch is made here once, before any test, and undone.
        /// </summary>
        private static void KeepClientConfiguration()
        {
            System.Configuration.ConfigurationManager.GetSection("appSettings");
            System.Reflection.FieldInfo field = typeof(System.Configuration.ConfigurationManager).GetField("configSystem", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            object client = field.GetValue(null);
            Type.GetType("System.Web.HttpUtility, System.Web, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a").GetMethod("UrlEncode", new[] { typeof(string) }).Invoke(null, new object[] { "鲜花" });
            field.SetValue(null, client);
        }

        /// <summary>Each test starts with no saved account.</summary>
        public void ClearAccounts()
        {
            string account = Path.Combine(Application.StartupPath, "Account");
            if (Directory.Exists(account))
            {
                Directory.Delete(account, true);
            }
        }

        public void Dispose()
        {
            Licence.Stop();
            Proxy.Stop();
            Sogou.Stop();
        }
    }

    [CollectionDefinition("stand-ins")]
    public class StandInsCollection : ICollectionFixture<StandIns>
    {
    }
}
