using System;
using System.Windows.Forms;

namespace TelteTor
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The main window opens the login dialog from its Load.
            Application.Run(new IxtaLinMain());
        }
    }
}
