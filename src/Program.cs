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
            IxtaLinLogin.frm_login = new IxtaLinLogin();
            Application.Run(IxtaLinLogin.frm_login);
        }
    }
}
