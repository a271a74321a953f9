/*
 * Login form helpers backed by the local account database, with every connection string taken from
 * CommonHelper.GetAccountConnString. They fill the login fields from stored accounts, record the
 * last successful login, read a network adapter MAC address and derive the domain for a login
 * name. SogouQueryAccountInterface calls UpdateLastLoginInfo and GetDomainsByLoginName once an
 * account has been stored.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SQLite;
using TelteTor.DataAccess;
using System.Management;
using System.IO;
using TelteTor.Helper;

namespace TelteTor.Login
{
    class LoginFormOpt
    {
        
        /// <summary>
        /// Leaves the controls unchanged when the account database file is not in the Account
        /// folder under the startup path. Otherwise the user list is rebuilt without duplicates.
        /// The fields are filled from a row whose LastSuccessLogin is "1", and if several rows have
        /// that mark the last one wins.
        /// </summary>
        public void UserDevDrop( DevExpress.XtraEditors.ComboBoxEdit userbox,  DevExpress.XtraEditors.TextEdit pwdbox,   DevExpress.XtraEditors.TextEdit tokenbox)
        {
            try
            {
                if (!File.Exists(Application.StartupPath + "\\Account\\KEAccount.sqlite"))
                {
                    return;
                }
                string connstring = CommonHelper.GetAccountConnString();
                DataTable dt = DBHelper.getAllUserLoginInfo("", connstring);
                userbox.Properties.Items.Clear();
                //下拉数据更新...
                if (dt != null && dt.Rows.Count != 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        if (!userbox.Properties.Items.Contains(dt.Rows[i]["LoginName"].ToString()))
                        {
                            userbox.Properties.Items.Add(dt.Rows[i]["LoginName"].ToString());
                        }
                        if (dt.Rows[i]["LastSuccessLogin"].ToString() == "1")
                        {
                            userbox.Text = dt.Rows[i]["LoginName"].ToString();
                            pwdbox.Text = dt.Rows[i]["LoginPwd"].ToString();
                            tokenbox.Text = dt.Rows[i]["LoginToken"].ToString();
                        }
                        else
                        {
                            continue;
                        }
                    }
                    // When no marked row filled the fields and the box text is still empty, the
                    // first returned row is used.
                    if (userbox.Text == "")
                    {
                        userbox.Text = dt.Rows[0]["LoginName"].ToString();
                        pwdbox.Text = dt.Rows[0]["LoginPwd"].ToString();
                        tokenbox.Text = dt.Rows[0]["LoginToken"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 更新最后成功登陆信息 
        /// </summary>
        /// <param name="lastsuccessUser"></param>
        /// <param name="loginpwd"></param>
        /// <param name="accountid"></param>
        /// <param name="tokenvalue"></param>
        public void UpdateLastLoginInfo(string lastsuccessUser, string loginpwd, long accountid, string tokenvalue)
        {
            //更新最后成功登陆信息:1.上次登陆成功信息；2.当前登陆的最后时间
            string connstring = CommonHelper.GetAccountConnString();
            DBHelper.UpdateLastLoginInfo(lastsuccessUser, loginpwd, accountid, tokenvalue, connstring);
        }

        /// <summary>
        /// Returns the MacAddress of the last IP-enabled adapter enumerated, because later adapters
        /// overwrite earlier ones. With no such adapter, or on any error, the initial value of mac
        /// is returned.
        /// </summary>
        public string GetMACAddress()
        {
            string mac = "00-00-00-00-00-00";
            try
            {
                ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
                ManagementObjectCollection moc = mc.GetInstances();
                foreach (ManagementObject mo in moc)
                {
                    if ((bool)mo["IPEnabled"] == true)
                        mac = mo["MacAddress"].ToString();
                    mo.Dispose();
                }
                return mac;
            }
            catch
            {
                return mac;
            }
        }

        public string GetDomainsByLoginName(string loginname)
        {
            string result = "";

            try
            {
                string connstring = CommonHelper.GetAccountConnString();
                DataTable dt = DBHelper.getAllUserLoginInfo(loginname, connstring);
                
                //domains不为空，只取第一个域名
                string domains = dt.Rows[0]["Domains"].ToString();
                result = domains.Replace("http://", "").Replace("/", "");
               
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return result;
        }
    }
}
