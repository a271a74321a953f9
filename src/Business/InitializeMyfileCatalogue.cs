/*
 * Prepares a per-account SQLite file and then hands the account's catalogue rows to subscribers.
 * InitCatalogue rejects a missing login, stores it, and then calls MyfileManageExit followed by
 * ReadMyfileCatalogue. MyfileManageExit adds any missing tables to an existing database file under
 * the startup folder. ReadMyfileCatalogue loads the catalogue table through the default connection
 * string and raises OnCatalogue with it. Both steps log their exceptions rather than throwing, so
 * a failed step never stops the next one.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using TelteTor.DataAccess;
using TelteTor.Entity;
using TelteTor.Helper;
using TelteTor.Login;
using TelteTor.ServiceOperator;
using SmartThreadPool;
using System.IO;
using System.Windows.Forms;
using System.Data.SQLite;

namespace TelteTor.Business
{
    /// <summary>
    /// 多账户管理初始化
    /// </summary>
    public class InitializeMyfileCatalogue
    {
        private LoginItem login; //登录ID
        private SmartThreadPool.SmartThreadPool pool; //线程池
        private ReadCatalogue _readCatalogue;

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="login">登录帐号</param>
        /// <param name="pool">线程池</param>
        public void InitCatalogue(LoginItem login,SmartThreadPool.SmartThreadPool pool)
        {
            // A null login or an empty LoginName returns before any field is set, so neither step
            // runs and no handler is raised.
            if (login == null || string.IsNullOrEmpty(login.LoginName))
            {
                return;
            }
            this.login = login;
            this.pool = pool;
            // MyfileManageExit reads the login field, so the field must be assigned first.
            // Handlers must be attached to OnCatalogue before this call, or the data read next is
            // dropped.
            MyfileManageExit();//初始化多账户管理文件
            ReadMyfileCatalogue();//初始化多账户管理界面
           
        }

        /// <summary>
        /// If this is called without a login, the null login throws inside the try block and the
        /// exception is only logged.
        /// </summary>
        public void MyfileManageExit()
        {
            try
            {
                string LoginName = string.Empty;

                if (login.LoginName.Contains('@'))
                {
                    LoginName = login.LoginName.Split('@')[0];
                }
                else {
                    LoginName = login.LoginName; 
                }
                // The full path is <StartupPath>\Account\<name>\TelteTor.sqlite.
                string path = string.Format("{0}\\{1}", "Account",LoginName);
                string a = Application.StartupPath + "\\";
                path = a + path;
                string file = "TelteTor.sqlite";
                string password = "";
                string f = string.Format("{0}\\{1}", path, file);
                if (string.IsNullOrEmpty(path))
                    throw new Exception("缺少必要参数“文件路径”：path");
                if (string.IsNullOrEmpty(file))
                    throw new Exception("缺少必要参数“文件名称”：file");

                StringBuilder sb = new StringBuilder();
                // With the empty password the string is just "Data Source=<path>\TelteTor.sqlite;"
                // and no Password clause is added.
                sb.AppendFormat("Data Source={0}\\{1};", path, file);
                if (!string.IsNullOrEmpty(password))
                    sb.AppendFormat("Password={0}", password);

                string constr = sb.ToString();

                SQLiteConnection conn;
                //文件存在时创建缺少的表
                if (File.Exists(f))
                {
                    using (conn = new SQLiteConnection(constr))
                    {
                        conn.Open();
                        // "if not exists" leaves an existing table and its rows untouched, so
                        // repeated calls are harmless. Myfilename is UNIQUE, so inserting the same
                        // name twice fails.
                        string AccountSql = @"create table if not exists ""SG_MYFILEManager"" (""IndexID"" integer PRIMARY KEY, ""Myfilename"" VARCHAR UNIQUE )";
                        using (SQLiteCommand Accountcmd = new SQLiteCommand(AccountSql, conn))
                            Accountcmd.ExecuteNonQuery();
                        string TaskTimeSql = @"create table if not exists ""SG_TaskTime"" (""TaskID"" INTEGER  PRIMARY KEY AUTOINCREMENT,""TaskName"" VARCHAR,""IsTiming"" INT,""IsTodayVaile"" INT,""TimingTaskType"" INT,""ISAssignBeginTime"" INT,""ISAssignEndTime"" INT,""BeginTime"" DateTime,""EndTime"" DateTime,""SpaceTime"" INT,""Times"" INT,""IsUpdateAuto"" INT)";
                        using (SQLiteCommand TaskTimeCmd = new SQLiteCommand(TaskTimeSql, conn))
                            TaskTimeCmd.ExecuteNonQuery();
                    }
                    
                }

               
            }
            catch(Exception e)
            {
                LogHelper.Write(GetType().ToString(),e.ToString());
            }
        }
        //读取多账户管理文档管理目录
        private void ReadMyfileCatalogue()
        {
            try
            {
                // This reads from the default connection string, not from the per-account file
                // prepared above.
                string connString = CommonHelper.GetDefaultConnString();
                DataTable dt = DBHelper.GetAllMyFileManageInfo(connString);
                // With no subscriber the loaded table is discarded; the handler receives the
                // DataTable typed as object.
                if (_readCatalogue != null)
                {
                    _readCatalogue(dt);
                }
            }
            catch(Exception e)
            {
                LogHelper.Write(GetType().ToString(),e.ToString());
            }
        }


        /// <summary>
        /// Handlers receive the value as object, and for this event it is the DataTable from
        /// ReadMyfileCatalogue.
        /// </summary>
        public delegate void ReadCatalogue(object info);
        public event ReadCatalogue OnCatalogue
        {
            add
            {
                _readCatalogue += value;
            }
            remove
            {
                _readCatalogue -= value;
            }
        }
    }
}
