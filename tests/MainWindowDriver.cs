using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraNavBar;
using DevExpress.XtraTreeList;
using static TelteTor.Tests.FormDriver;

namespace TelteTor.Tests
{
    /// <summary>
    /// Starts the program as Program.Main does, its main window opening the login dialog, and
    /// enters behind the licence check on that dialog (the licence stand-in refuses everyone).
    /// </summary>
    static class MainWindowDriver
    {
        /// <summary>
        /// Opens the main window, logs in with the stand-in's account in API mode (or in web mode,
        /// typing the captcha read when the dialog shows) behind the licence check, and waits until
        /// the account is downloaded and shown in the tree.
        /// </summary>
        public static IxtaLinMain OpenBehindLicenceCheck(Func<string> captcha = null)
        {
            WhenShown<IxtaLinLogin>(login => LoginTests.PassLicenceCheck(login, "demo@example.com", "secret", "demotoken", captcha == null ? null : captcha()));
            IxtaLinMain main = new IxtaLinMain();
            main.Show();
            if (!WaitUntil(() => Get<TreeList>(main, "treeList").Nodes.Count > 0))
            {
                throw new TimeoutException("the account was not shown in the tree");
            }
            return main;
        }

        /// <summary>Right-clicks the task's link in the task list, as for its menu.</summary>
        public static void RightClickTask(IxtaLinMain form, string task)
        {
            NavBarControl nav = Get<NavBarControl>(form, "navBarControl1");
            nav.ActiveGroup = Get<NavBarGroup>(form, "navBarGroup2");
            Application.DoEvents();
            for (int y = 0; y < nav.Height; y += 4)
            {
                NavBarItemLink link = nav.CalcHitInfo(new Point(30, y)).Link;
                if (link != null && link.Caption == task)
                {
                    Call(nav, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, 30, y, 0));
                    return;
                }
            }
            throw new ArgumentException(task);
        }

        /// <summary>
        /// Ends the window's thread pools (some 90 threads each, which the window leaves running:
        /// in the program the process ends with it) and disposes the window.
        /// </summary>
        public static void Dispose(IxtaLinMain main)
        {
            foreach (string pool in new[] { "mainPool", "rankPool", "pricePool" })
            {
                SmartThreadPool.SmartThreadPool threads = Get<SmartThreadPool.SmartThreadPool>(main, pool);
                if (threads != null)
                {
                    threads.Shutdown();
                }
            }
            if (!main.IsDisposed)
            {
                main.Dispose();
            }
        }
    }
}
