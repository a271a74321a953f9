using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TelteTor.DataAccess;
using TelteTor.Helper;
using TelteTor.Login;

namespace TelteTor
{
    /// <summary>
    /// Changes the site address (the domain shown as 网址 and used to find the account's ads in
    /// the results) of the logged-in account, stored in SG_ACCOUNT.
    /// </summary>
    public partial class ChangeCite : XtraForm
    {
        private LoginItem loginItem;

        /// <summary>
        /// The new address; set when the dialog returns Yes.
        /// </summary>
        public string URL;

        public ChangeCite(LoginItem loginItem)
        {
            InitializeComponent();
            this.loginItem = loginItem;
            this.txtCite.Text = loginItem.WebLinkPath;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                string cite = txtCite.Text.Trim();
                if (cite == "")
                {
                    XtraMessageBox.Show("网址不能为空");
                    return;
                }
                if (!DBHelper.ChangeCite(loginItem.LoginName, cite))
                {
                    XtraMessageBox.Show("网址修改失败");
                    return;
                }
                URL = cite;
                this.DialogResult = DialogResult.Yes;
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
