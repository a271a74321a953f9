/*
 * Keeps one keyword table per task in a per-account SQLite file under the application's startup
 * folder, plus a manager table that maps task names to integer indexes. The constructor fixes
 * which table an instance works on: the task named "默认任务" uses SG_MYFILE, and any other task uses
 * SG_MYFILE_ followed by its index. GenerateData runs the main import: it registers the task in
 * SG_MYFILEManager, reads back its index, creates its table, and then turns the rows of a
 * DataTable into SG_MYFILE objects written as one list of SQL statements through
 * SQLiteHelper.ExecuteSqlTran. Fields carry state between calls: the path-based methods set
 * sConnString and m_dbConnection, and the Insert methods set sqlClearFirst before the New methods
 * read it, so those calls must run in that order. Other members remove duplicate keywords chosen
 * by quality or price, drop a task table together with its manager row, and rename a task.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using TelteTor.Entity;
using TelteTor.Helper;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using TelteTor.Login;

namespace TelteTor.Business
{
    /// <summary>
    /// 生成task_myfile表数据
    /// </summary>
    internal class GenerateNewMyfileTable
    {
        /// <summary>
        /// 搜索获得的DataTable
        /// </summary>
        private DataTable dMyfiledata;

        /// <summary>
        /// Rebuilt from scratch by each path-based method; only its string result, kept in
        /// sConnString, is used afterwards.
        /// </summary>
        private System.Text.StringBuilder sbConnStr;

        /// <summary>
        /// Opened by the path-based methods. CreateMyfile reuses it if it is already set and
        /// reopens it if it is closed, while the other path-based methods replace it with a new
        /// connection.
        /// </summary>
        private System.Data.SQLite.SQLiteConnection m_dbConnection;

        /// <summary>
        /// Connection string for the account's TelteTor.sqlite. It stays empty until a path-based
        /// method runs, and the New, Delete and Update batch methods pass it to ExecuteSqlTran, so
        /// one of those methods must run first.
        /// </summary>
        private string sConnString = string.Empty;

        /// <summary>
        /// Task being worked on. Its Myfiename chooses between SG_MYFILE and
        /// SG_MYFILE_&lt;Index&gt;, and CreateMyfile overwrites its Index with the value stored in
        /// SG_MYFILEManager.
        /// </summary>
        private TelteTor.Entity.MyfileManager myfilemanag;

        /// <summary>
        /// 用户登录项
        /// </summary>
        private LoginItem login;

        /// <summary>
        /// 查询默认任务的最大ID
        /// </summary>
        string sqlQueIndex = string.Empty;

        /// <summary>
        /// COUNT(*) query against sqlite_master for this task's table. It is built once in the
        /// constructor from the Index held at that moment, so a later change to Index does not
        /// change which table it checks. DropMyfile reads a result of 1 as "table exists".
        /// </summary>
        string sqlQuetablexit = string.Empty;
        /// <summary>
        /// Optional DELETE statement put at the head of the next NewMYFILE or NewSearchdata batch.
        /// InsertMyfile (when not adding) or InsertSearchdata sets it, and nothing here resets it,
        /// so once set it is sent again on later batches from the same instance.
        /// </summary>
        private string sqlClearFirst = string.Empty;

        /// <summary>
        /// 生成搜索用的数据表
        /// </summary>
        /// <param name="myfilemanagTemp"></param>
        public GenerateNewMyfileTable(MyfileManager myfilemanagTemp)
        {
            // Any exception, including a null myfilemanagTemp, is only logged, and sqlQuetablexit
            // then stays empty.
            try
            {
                myfilemanag = myfilemanagTemp;
                // The default task's table has no suffix; for any other task the index is
                // appended, so a task with Index 7 is checked as SG_MYFILE_7.
                if (myfilemanag.Myfiename != "默认任务")
                {
                    sqlQuetablexit = @"SELECT COUNT(*) FROM sqlite_master where type='table' and name='SG_MYFILE_" + myfilemanag.Index+"'";
                }
                else
                {
                    sqlQuetablexit = @"SELECT COUNT(*) FROM sqlite_master where type='table' and name='SG_MYFILE'";
                }

            }
            catch (Exception ex)
            {
                // Construction never throws. A failure leaves the existence query empty, and later
                // DropMyfile calls then fail inside their own try and only log.
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }

        /// <summary>
        /// 生成搜索用的数据表
        /// </summary>
        /// <param name="dMyfiledataTemp"></param>
        /// <param name="myfilemanagTemp"></param>
        public GenerateNewMyfileTable(DataTable dMyfiledataTemp, MyfileManager myfilemanagTemp)
        {
            try
            {
                // The rows to import. Instances built with the first constructor leave this null,
                // so InsertMyfile or InsertSearchdata on such an instance throws inside its try
                // and only logs.
                dMyfiledata = dMyfiledataTemp;
                myfilemanag = myfilemanagTemp;

                if (myfilemanag.Myfiename != "默认任务")
                {
                    // Same table choice as the first constructor. The two constructors differ only
                    // in whether import rows are kept.
                    sqlQuetablexit = @"SELECT COUNT(*) FROM sqlite_master where type='table' and name='SG_MYFILE_" + myfilemanag.Index + "'";
                }
                else
                {
                    sqlQuetablexit = @"SELECT COUNT(*) FROM sqlite_master where type='table' and name='SG_MYFILE'";
                }
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }

        /// <summary>
        /// 同步数据到本地
        /// </summary>
        /// <param name="loginTemp"></param>
        public void GenerateData(LoginItem loginTemp)
        {
            // Every failure below is logged and swallowed, so the caller gets no signal that the
            // import did not happen.
            try
            {
                // Stored in a field, but only this method reads it, to build the account folder.
                login = loginTemp;
                //创建myfile表,login和LoginName可能不一致
                string errUserName=string.Empty;
                if (login.LoginName.Contains('@'))  //是否包含@字符
                {
                    errUserName = login.LoginName.Split('@')[0];
                }
                else
                {
                    errUserName = login.LoginName;
                }
                // Relative path such as "Account\abc"; each path-based method puts
                // Application.StartupPath in front of it.
                string filepath = string.Format(@"{0}\{1}", "Account", errUserName);
                // The order matters: InsertMyfileManage first makes sure the manager table exists
                // and registers the task name, so that CreateMyfile's IndexID lookup finds a row,
                // sets the real Index and creates the table before any rows are written.
                InsertMyfileManage(filepath, "TelteTor.sqlite", "");
                CreateMyfile(filepath, "TelteTor.sqlite", "");
                // A static flag set elsewhere chooses a full replace with search results. It is
                // cleared straight after, so the next call takes the normal import path unless it
                // is set again.
                if (IxtaLinSearch.bSearchdata)
                {
                    InsertSearchdata();
                    IxtaLinSearch.bSearchdata = false;
                } 
                else
                    InsertMyfile();
                
            }
            catch (Exception ex)
            {
                // Exceptions from the helper calls are already caught inside them, so this catch
                // mainly handles a null login or LoginName.
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }

        //在本地数据库中创建任务表
        public void CreateMyfile(string path, string file, string pwd)
        {
            try
            {
                //获取执行路径
                string BasePath = Application.StartupPath + "\\";
                // Makes the path absolute, e.g. startup folder "C:\App" plus "Account\abc" gives
                // "C:\App\Account\abc".
                path = BasePath + path;
                string sfile = string.Format(@"{0}\{1}", path, file);
                if (string.IsNullOrEmpty(path))
                {
                    throw new Exception("缺少必要参数“文件路径”：path");
                }

                // A thrown exception here lands in the catch below and is only logged; no
                // connection string is set.
                if (string.IsNullOrEmpty(file))
                {
                    throw new Exception("缺少必要参数“文件名称”：file");
                }

                sbConnStr = new System.Text.StringBuilder();

                // For the example path this gives "Data
                // Source=C:\App\Account\abc\TelteTor.sqlite;".
                sbConnStr.AppendFormat("Data Source={0}\\{1};", path, file);

                // A password is added only when one is given; every caller in this class passes
                // "".
                if (!string.IsNullOrEmpty(pwd))
                {
                    sbConnStr.AppendFormat("Password={0}", pwd);
                }
                sConnString = sbConnStr.ToString();
                // If the database file does not exist, nothing is opened or created, and only
                // sConnString changes.
                if (System.IO.File.Exists(sfile))
                {
                    // Reuses the connection InsertMyfileManage opened earlier in GenerateData. A
                    // new one is opened only when none exists yet.
                    if (m_dbConnection == null)
                    {
                        m_dbConnection = new System.Data.SQLite.SQLiteConnection(sConnString);
                        m_dbConnection.Open();
                    }
                    else if (m_dbConnection.State != ConnectionState.Open)
                    {
                        m_dbConnection.Open();
                    }
                    
                    // Index comes from the manager row with this task's name. If no row matches,
                    // ExecuteScalar returns null and Convert.ToInt32 turns that into 0, so the
                    // table becomes SG_MYFILE_0.
                    sqlQueIndex=@"SELECT IndexID FROM SG_MYFILEManager where Myfilename= '" + EscapeSql(myfilemanag.Myfiename) + "'";
                    System.Data.SQLite.SQLiteCommand cmdid = new System.Data.SQLite.SQLiteCommand(sqlQueIndex, m_dbConnection);
                    myfilemanag.Index = Convert.ToInt32(cmdid.ExecuteScalar());
                    string sql;
                    // Both statements build the same schema and differ only in the table name.
                    if (myfilemanag.Myfiename != "默认任务")
                    {
                        // KeyID is an INTEGER PRIMARY KEY, so inserts that leave it out get the
                        // next rowid. The import fills only Words through Price; the rank, history
                        // and Layout columns stay null.
                        sql = @"create table if not exists ""SG_MYFILE_" + myfilemanag.Index.ToString() + "\" (\"KeyID\" integer PRIMARY KEY ,\"Words\" TEXT, \"WordsID\" INT , \"Plans\" TEXT, \"PlansID\" INT, \"Groups\" TEXT, \"GroupsID\" INT, \"Status\" INT, \"Price\" DOUBLE, \"Rank\" INTEGER, \"PreRankInfo\" VARCHAR, \"NextRankInfo\" VARCHAR, \"HistoryBest\" VARCHAR, \"CurrentPrice\" DOUBLE, \"CurrentRank\" INTEGER,\"Layout\" SMALLINT)";
                    }
                    else
                    {
                        sql = "create table if not exists \"SG_MYFILE\" (\"KeyID\" integer PRIMARY KEY ,\"Words\" TEXT, \"WordsID\" INT , \"Plans\" TEXT, \"PlansID\" INT, \"Groups\" TEXT, \"GroupsID\" INT, \"Status\" INT, \"Price\" DOUBLE, \"Rank\" INTEGER, \"PreRankInfo\" VARCHAR, \"NextRankInfo\" VARCHAR, \"HistoryBest\" VARCHAR, \"CurrentPrice\" DOUBLE, \"CurrentRank\" INTEGER,\"Layout\" SMALLINT)";
                    }
                    System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand(sql, m_dbConnection);
                    // "if not exists" means repeated calls leave an existing table and its rows
                    // unchanged.
                    cmd.ExecuteNonQuery();                    
                }
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }

        /// <summary>
        /// 从当前用户的myfile.sqlite的数据初始化到当前内存datatable
        /// </summary>
        public void InsertMyfile()
        {
            // Any failure while reading rows aborts before NewMYFILE, so no statement of the batch
            // is sent.
            try
            {
                #region 删除数据
                // When NewMyfile.bAdd is false, the import replaces the task. NewMYFILE empties the
                // table in the same transaction as its inserts.
                if (!NewMyfile.bAdd)
                {
                    string sql;
                    if (myfilemanag.Myfiename != "默认任务")
                    {
                        sql = "delete from  SG_MYFILE_" + myfilemanag.Index.ToString();
                    }
                    else
                    {
                        sql = "delete from  SG_MYFILE";
                    }
                    // When bAdd is true this line is skipped, and sqlClearFirst keeps whatever
                    // value an earlier call on this instance gave it.
                    sqlClearFirst = sql;
                }
                #endregion
                // The source table must have the columns Words, Price, WordsID, Groups, GroupsID,
                // Plans, PlansID and Status; a missing column throws and stops the whole import.
                List<SG_MYFILE> list = new List<SG_MYFILE>();
                for(int i=0;i<dMyfiledata.Rows.Count;i++)
                {
                    SG_MYFILE myfile = new SG_MYFILE();
                    myfile.Words = dMyfiledata.Rows[i]["Words"].ToString();
                    myfile.Price = Convert.ToDouble(dMyfiledata.Rows[i]["Price"]);
                    myfile.WordsID= dMyfiledata.Rows[i]["WordsID"].ToString();
                    myfile.Groups= dMyfiledata.Rows[i]["Groups"].ToString();
                    myfile.GroupsID= dMyfiledata.Rows[i]["GroupsID"].ToString();
                    myfile.Plans= dMyfiledata.Rows[i]["Plans"].ToString();
                    myfile.PlansID= dMyfiledata.Rows[i]["PlansID"].ToString();
                    // Status is stored as a numeric code string, not the display name shown in the
                    // grid.
                    myfile.Status = ChangeStateNameToID(dMyfiledata.Rows[i]["Status"].ToString());
                    list.Add(myfile);
                }
                // The row count returned by NewMYFILE is discarded; errors are only logged.
                NewMYFILE(list);
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }

        }

        public void InsertSearchdata()
        {
            try
            {
                // Unlike InsertMyfile, the clear statement is set no matter what NewMyfile.bAdd
                // holds, so search results always replace the whole task.
                string sql;
                if (myfilemanag.Myfiename != "默认任务")
                {
                    sql = "delete from  SG_MYFILE_" + myfilemanag.Index.ToString();
                }
                else
                {
                    sql = "delete from  SG_MYFILE";
                }
                sqlClearFirst = sql;

                // Same row-to-object copy as InsertMyfile, with the same column and numeric-price
                // requirements.
                List<SG_MYFILE> list = new List<SG_MYFILE>();
                for (int i = 0; i < dMyfiledata.Rows.Count; i++)
                {
                    SG_MYFILE myfile = new SG_MYFILE();
                    myfile.Words = dMyfiledata.Rows[i]["Words"].ToString();
                    myfile.Price = Convert.ToDouble(dMyfiledata.Rows[i]["Price"]);
                    myfile.WordsID = dMyfiledata.Rows[i]["WordsID"].ToString();
                    myfile.Groups = dMyfiledata.Rows[i]["Groups"].ToString();
                    myfile.GroupsID = dMyfiledata.Rows[i]["GroupsID"].ToString();
                    myfile.Plans = dMyfiledata.Rows[i]["Plans"].ToString();
                    myfile.PlansID = dMyfiledata.Rows[i]["PlansID"].ToString();
                    myfile.Status = ChangeStateNameToID(dMyfiledata.Rows[i]["Status"].ToString());
                    list.Add(myfile);
                }
                // NewSearchdata skips the duplicate matching that NewMYFILE does.
                NewSearchdata(list);
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }

        }
        //在本地数据库中创建任务管理表并写入当前任务
        public void InsertMyfileManage(string path, string file, string pwd)
        {
            // Also registers the task name when the database file is missing, using the connection
            // string built below.
            try
            {
                //获取执行路径
                string BasePath = Application.StartupPath + "\\";
                path = BasePath + path;
                string sfile = string.Format(@"{0}\{1}", path, file);
                if (string.IsNullOrEmpty(path))
                {
                    throw new Exception("缺少必要参数“文件路径”：path");
                }

                if (string.IsNullOrEmpty(file))
                {
                    throw new Exception("缺少必要参数“文件名称”：file");
                }

                sbConnStr = new System.Text.StringBuilder();

                sbConnStr.AppendFormat("Data Source={0}\\{1};", path, file);

                if (!string.IsNullOrEmpty(pwd))
                {
                    sbConnStr.AppendFormat("Password={0}", pwd);
                }
                sConnString = sbConnStr.ToString();

                // When the file does not exist, no tables are created here, but NewfileManager
                // below still runs against sConnString.
                if (System.IO.File.Exists(sfile))
                {
                    // Replaces the field with a new open connection, which CreateMyfile later
                    // reuses.
                    m_dbConnection = new System.Data.SQLite.SQLiteConnection(sConnString);
                    m_dbConnection.Open();
                    System.Data.SQLite.SQLiteCommand cmdtablexit = new System.Data.SQLite.SQLiteCommand(sqlQuetablexit, m_dbConnection);
                   
                    // IndexID is an INTEGER PRIMARY KEY, so rows inserted without it get the next
                    // integer, and UNIQUE on Myfilename allows only one row per task name.
                    string sqlmyfilemanager = @"create table if not exists ""SG_MYFILEManager"" (""IndexID"" integer PRIMARY KEY, ""Myfilename"" VARCHAR UNIQUE)";
                    cmdtablexit = new System.Data.SQLite.SQLiteCommand(sqlmyfilemanager, m_dbConnection);
                    cmdtablexit.ExecuteNonQuery();

                    // Also makes sure the timing table exists; its TaskID uses AUTOINCREMENT, so
                    // ids are not reused after deletes.
                    string sqlTakktime = @"create table if not exists ""SG_TaskTime"" (""TaskID"" INTEGER  PRIMARY KEY AUTOINCREMENT,""TaskName"" VARCHAR,""IsTiming"" INT,""IsTodayVaile"" INT,""TimingTaskType"" INT,""ISAssignBeginTime"" INT,""ISAssignEndTime"" INT,""BeginTime"" DateTime,""EndTime"" DateTime,""SpaceTime"" INT,""Times"" INT,""IsUpdateAuto"" INT)";
                    cmdtablexit = new System.Data.SQLite.SQLiteCommand(sqlTakktime, m_dbConnection);
                    cmdtablexit.ExecuteNonQuery();
                }


                // The single current task is wrapped in a list because NewfileManager works on
                // lists.
                List<MyfileManager> list = new List<MyfileManager>();
                list.Add(myfilemanag);
                NewfileManager(list);
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }

        public int NewMYFILE(List<SG_MYFILE> list)
        {
           
            //对于存在的记录，若有需要，可以更新，重新导入的时间可能很久，在满足要求前提下尽可能减少时间消耗
            //把搜索记录保存在文件
            //连接字符串
            int result = 0;
            // Existing rows are read through the default connection string, but the batch is
            // written through sConnString; the matching below only reflects the target table when
            // both name the same file.
            string connectionString = CommonHelper.GetDefaultConnString();
     
            // All rows currently stored for this task's Index, used to decide between insert and
            // update for each item.
            DataTable dt = DataAccess.DBHelper.GetAllMyFileInfo("", "", "", "", connectionString, myfilemanag.Index);
            List<string> list_valueSql = new List<string>();
            try
            {
                // Putting the clear statement first means the delete and the new inserts go out in
                // one batch, in that order.
                if (sqlClearFirst.Length > 0)
                {
                    list_valueSql.Add(sqlClearFirst);
                }
                foreach (SG_MYFILE box in list)
                {
                    // Builds a DataTable filter with the ids unquoted, e.g. "WordsID=101 and
                    // PlansID=5 and GroupsID=9". The ids must therefore be numeric text; otherwise
                    // Select throws and the whole call returns 0.
                    DataRow[] r = dt.Select("WordsID=" + box.WordsID + " and PlansID=" + box.PlansID + " and GroupsID=" + box.GroupsID);
                    if (r.Length > 0)
                    {
                        // When bAdd is false the table is emptied first in this transaction, so a
                        // matched row is inserted again instead of being updated.
                        if (!NewMyfile.bAdd)
                        {
                            if (myfilemanag.Myfiename != "默认任务")
                            {
                                list_valueSql.Add((@"insert into SG_MYFILE_" + myfilemanag.Index + " (Words,WordsID,Plans,PlansID,Groups,GroupsID,Status,Price) values ('" + EscapeSql(box.Words) + "'," + QuoteSql(box.WordsID) + ",'" + EscapeSql(box.Plans) + "'," + QuoteSql(box.PlansID) + ",'" + EscapeSql(box.Groups) + "'," + QuoteSql(box.GroupsID) + "," + box.Status + "," + box.Price + ")"));
                            }
                            else
                            {
                                list_valueSql.Add((@"insert into SG_MYFILE (Words,WordsID,Plans,PlansID,Groups,GroupsID,Status,Price) values ('" + EscapeSql(box.Words) + "'," + QuoteSql(box.WordsID) + ",'" + EscapeSql(box.Plans) + "'," + QuoteSql(box.PlansID) + ",'" + EscapeSql(box.Groups) + "'," + QuoteSql(box.GroupsID) + "," + box.Status + "," + box.Price + ")"));
                            }
                            

                        }
                        else
                        {
                            // With bAdd true the outcome depends on bCover: if true, a matched row
                            // is updated in place; if false, a matched item adds no statement, so
                            // the stored row is kept as it is.
                            if (NewMyfile.bCover)
                            {
                                if (myfilemanag.Myfiename != "默认任务")
                                {
                                    // The WHERE clause matches on WordsID and GroupsID only, while
                                    // PlansID is among the columns being set. For item WordsID
                                    // 101, GroupsID 9 this rewrites Words, Plans, PlansID, Groups,
                                    // Status and Price on every row with those two ids.
                                    list_valueSql.Add(@"update SG_MYFILE_" + myfilemanag.Index + " set Words='" + EscapeSql(box.Words) + "',Plans='" + EscapeSql(box.Plans)
                                                            + "',PlansID=" + QuoteSql(box.PlansID) + ",Groups='" + EscapeSql(box.Groups) + "',Status=" + box.Status
                                                             + ",Price=" + box.Price + " where WordsID=" + QuoteSql(box.WordsID) + " and GroupsID=" + QuoteSql(box.GroupsID));
                                }
                                else
                                {
                                    list_valueSql.Add(@"update SG_MYFILE set Words='" + EscapeSql(box.Words) + "',Plans='" + EscapeSql(box.Plans)
                                                            + "',PlansID=" + QuoteSql(box.PlansID) + ",Groups='" + EscapeSql(box.Groups) + "',Status=" + box.Status
                                                             + ",Price=" + box.Price + " where WordsID=" + QuoteSql(box.WordsID) + " and GroupsID=" + QuoteSql(box.GroupsID));
                                }


                            }
                        }
                    }
                    else
                    {
                        // Items with no match are always inserted, whatever bAdd or bCover hold.
                        // KeyID is left out, so SQLite assigns it.
                        if (myfilemanag.Myfiename != "默认任务")
                        {
                            list_valueSql.Add((@"insert into SG_MYFILE_" + myfilemanag.Index + " (Words,WordsID,Plans,PlansID,Groups,GroupsID,Status,Price) values ('" + EscapeSql(box.Words) + "'," + QuoteSql(box.WordsID) + ",'" + EscapeSql(box.Plans) + "'," + QuoteSql(box.PlansID) + ",'" + EscapeSql(box.Groups) + "'," + QuoteSql(box.GroupsID) + "," + box.Status + "," + box.Price + ")"));
                        }
                        else
                        {
                            list_valueSql.Add((@"insert into SG_MYFILE (Words,WordsID,Plans,PlansID,Groups,GroupsID,Status,Price) values ('" + EscapeSql(box.Words) + "'," + QuoteSql(box.WordsID) + ",'" + EscapeSql(box.Plans) + "'," + QuoteSql(box.PlansID) + ",'" + EscapeSql(box.Groups) + "'," + QuoteSql(box.GroupsID) + "," + box.Status + "," + box.Price + ")"));
                        }
                    }
                }

                // The whole statement list goes to ExecuteSqlTran in one call, and its result is
                // returned as is.
                result= TelteTor.DataAccess.SQLiteHelper.ExecuteSqlTran(sConnString,list_valueSql);
            
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
                // Any exception, including one from the filter above, makes the method return 0
                // with nothing sent.
                return 0;
            }

            return result;
        }

        /// <summary>
        /// 添加或更新任务文件
        /// </summary>
        /// <param name="list">任务文件List</param>
        /// <returns></returns>
        public int NewfileManager(List<MyfileManager> list)
        {

            //对于存在的记录，若有需要，可以更新，重新导入的时间可能很久，在满足要求前提下尽可能减少时间消耗
            //把搜索记录保存在文件
            //连接字符串
            int result = 0;
            // Looks up existing names through the default connection string but writes through
            // sConnString, the same split as in NewMYFILE.
            string connectionString = CommonHelper.GetDefaultConnString();

            DataTable dt = DataAccess.DBHelper.GetAllMyFileManageInfo(connectionString);
            List<string> list_valueSql = new List<string>();
            try
            {
                foreach (MyfileManager Manaitem in list)
                {
                    // The task name is matched in the filter text with quotes doubled, so a name
                    // such as O'Neil still parses.
                    DataRow[] r = dt.Select("Myfilename= '" + EscapeSql(Manaitem.Myfiename) + "'");
                    if (r.Length > 0)
                    {
                        // For a name already present this adds no row. It only rewrites the name
                        // on the row whose IndexID equals the object's current Index, which
                        // changes nothing when that row already has this name.
                        list_valueSql.Add(@"update SG_MYFILEManager set Myfilename = '" + EscapeSql(Manaitem.Myfiename) + "' where IndexID = " + Manaitem.Index);
                    }
                    else
                    {
                        if (Manaitem.Myfiename == "默认任务")
                        {
                            // The default task is always given IndexID 1; other names get the next
                            // integer key from SQLite. The UNIQUE constraint rejects a second row
                            // with the same name.
                            list_valueSql.Add(@"insert into SG_MYFILEManager(IndexID,Myfilename)  values (1,'" + EscapeSql(Manaitem.Myfiename) + "')");
                        }
                        else
                        {
                            list_valueSql.Add(@"insert into SG_MYFILEManager(Myfilename)  values ('" + EscapeSql(Manaitem.Myfiename) + "')");
                        }
                    }

                }

                // Returns ExecuteSqlTran's result, or 0 from the catch below.
                result = TelteTor.DataAccess.SQLiteHelper.ExecuteSqlTran(sConnString, list_valueSql);
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
                return 0;
            }
            return result;
        }

        /// <summary>
        /// Empties the table and inserts every row without checking for duplicates, in one
        /// transaction.
        /// </summary>
        public int NewSearchdata(List<SG_MYFILE> list)
        {
            //对于存在的记录，若有需要，可以更新，重新导入的时间可能很久，在满足要求前提下尽可能减少时间消耗
            //把搜索记录保存在文件
            //连接字符串
            int result = 0;
            string connectionString = CommonHelper.GetDefaultConnString();
            // Reads the rows of the table with index 1, whatever the current task is.
            DataTable dt = DataAccess.DBHelper.GetAllMyFileInfo("", "", "", "", connectionString, 1);
            List<string> list_valueSql = new List<string>();
            try
            {
                // Added without checking its length, so this method relies on InsertSearchdata
                // having set the DELETE just before.
                list_valueSql.Add(sqlClearFirst);
                // The test is made once, outside the loop, and every item then goes to the same
                // table.
                if (myfilemanag.Myfiename != "默认任务")
                {
                    foreach (SG_MYFILE box in list)
                    {
                        // Every item is inserted, so duplicate ids in the input become duplicate
                        // rows, each with its own KeyID.
                        list_valueSql.Add(@"insert into SG_MYFILE_" + myfilemanag.Index + " (Words,WordsID,Plans,PlansID,Groups,GroupsID,Status,Price) values ('" + EscapeSql(box.Words) + "'," + QuoteSql(box.WordsID) + ",'" + EscapeSql(box.Plans) + "'," + QuoteSql(box.PlansID) + ",'" + EscapeSql(box.Groups) + "'," + QuoteSql(box.GroupsID) + "," + box.Status + "," + box.Price + ")");

                    }

                }
                else
                {
                    foreach (SG_MYFILE box in list)
                    {
                        list_valueSql.Add(@"insert into SG_MYFILE (Words,WordsID,Plans,PlansID,Groups,GroupsID,Status,Price) values ('" + EscapeSql(box.Words) + "'," + QuoteSql(box.WordsID) + ",'" + EscapeSql(box.Plans) + "'," + QuoteSql(box.PlansID) + ",'" + EscapeSql(box.Groups) + "'," + QuoteSql(box.GroupsID) + "," + box.Status + "," + box.Price + ")");

                    }
                }
                // The delete and all inserts go to ExecuteSqlTran as one list.
                result = TelteTor.DataAccess.SQLiteHelper.ExecuteSqlTran(sConnString, list_valueSql);
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
                return 0;
            }
            return result;

        }
        /// <summary>
        /// 仅供查询方法用
        /// </summary>
        /// <param name="login"></param>
        public void GenerateData1(LoginItem login)
        {
            // Unlike GenerateData, no manager row is written, so for a name without a manager row
            // CreateMyfile sets Index to 0.
            try
            {

                //创建myfile表,login和LoginName可能不一致
                string errUserName = string.Empty;
                if (login.LoginName.Contains('@'))  //是否包含@字符
                {
                    errUserName = login.LoginName.Split('@')[0];
                }
                else
                {
                    errUserName = login.LoginName;
                }
                string filepath = string.Format(@"{0}\{1}", "Account", errUserName);
                // Only makes sure the table exists and refreshes myfilemanag.Index from the
                // manager table.
                CreateMyfile(filepath, "TelteTor.sqlite", "");
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }

        }

        /// <summary>
        /// 将任务的状态名转换为状态ID
        /// </summary>
        /// <param name="statusName">post由客户端传递出来的：2012.8.6为简洁性考虑只允许选择客户端给定的状态名，而并非任意</param>
        /// <returns></returns>
        public string ChangeStateNameToID(string statusName)
        {
            // Any name not listed below, including an empty string, keeps this default of "0".
            string statusId = "0";
            try
            {
                switch (statusName)
                {
                    // The result is a numeric code in text form, placed without quotes into the
                    // Status column of the generated SQL.
                    case "正常": statusId = "35"; break;
                    case "暂停": statusId =  "32"; break;
                    case "搜索无效": statusId = "2"; break;
                    // This name and the one on the next line give the same code, "31".
                    case "计算机搜索无效": statusId = "31"; break;
                    case "移动设备搜索无效": statusId = "31"; break;
                    case "审核中": statusId = "3"; break;
                    default: break;
                }
                // A switch on a string cannot throw here, so the catch below only repeats this
                // return.
                return statusId;
            }
            catch
            {
                return statusId;
            }
        }


        /// <summary>
        /// 任务管理界面传过来的任务ID,
        /// </summary>
        /// <param name="wordId">任务ID</param>
        /// <returns>true成功找到ID false失败</returns>
        public bool RemoveTaskWords(string wordId)
        {
            string connectionSqliteString = CommonHelper.GetDefaultConnString();
            // Removes by word id in the table for the current Index. The connection string comes
            // from CommonHelper, not from sConnString.
            return DataAccess.DBHelper.RemoveTaskWords(wordId, connectionSqliteString, myfilemanag.Index);
        }
        /// <summary>
        /// 根据质量删除重复项
        /// </summary>
        /// <returns></returns>
        public bool RemoveTaskWordsDisTinctByQuality(string sortname, GridControl curGrid)
        {
            // Failures are rethrown rather than logged, so callers must catch them, unlike most
            // methods in this class.
            try
            {
                string connString = CommonHelper.GetDefaultConnString();
                // The duplicate rows come from DBHelper for this task's Index and the given sort
                // name; their "words" and "curQuality" columns are read below.
                DataTable dpwords = DataAccess.DBHelper.GetDisTinctTaskByQuality(connString, myfilemanag.Index, sortname);
                // The grid's DataSource must be a DataTable or null; any other type makes the cast
                // throw.
                DataTable dt = (DataTable)curGrid.DataSource;
                DataTable dt2 = new DataTable();
                dt2.Columns.Add("wordID", typeof(string));
                dt2.Columns.Add("wordName", typeof(string));                
                // If either table is null, dt2 stays empty and an empty table is still passed to
                // RemoveAllDistinctTask.
                if (dpwords != null && dt != null)
                {
                    for (int i = 0; i < dpwords.Rows.Count; i++)
                    {
                        // Finds grid rows with the same word and quality as the duplicate, with
                        // quotes doubled so the filter still parses. Only the first match, r[0],
                        // is collected.
                        DataRow[] r = dt.Select("Words='" + EscapeSql(dpwords.Rows[i]["words"].ToString()) + "' and QualityDegree='" + EscapeSql(dpwords.Rows[i]["curQuality"].ToString()) + "'");
                        if (r.Length > 0)
                        {
                            DataRow dr = dt2.NewRow();
                            dr["wordID"] = r[0]["WordsID"].ToString();
                            dr["wordName"] = r[0]["Words"].ToString();
                            dt2.Rows.Add(dr);
                        }
                    }
                }
                // dt2 holds wordID and wordName pairs for the rows to remove, in the order of
                // dpwords.
                DataAccess.DBHelper.RemoveAllDistinctTask(connString, myfilemanag.Index, dt2);
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        /// <summary>
        /// 根据价格删除重复项
        /// </summary>
        /// <returns></returns>
        public bool RemoveTaskWordsDisTinctByPrice(string sortname, GridControl curGrid)
        {
            try
            {
                string connString = CommonHelper.GetDefaultConnString();
                // Same flow as the quality method, but duplicates are chosen by price and matched
                // through the "curPrice" column.
                DataTable dpwords = DataAccess.DBHelper.GetDisTinctTaskByPrice(connString, myfilemanag.Index, sortname);
                DataTable dt = (DataTable)curGrid.DataSource;
                DataTable dt2 = new DataTable();
                dt2.Columns.Add("wordID", typeof(string));
                dt2.Columns.Add("wordName", typeof(string));
                if (dpwords != null && dt != null)
                {
                    for (int i = 0; i < dpwords.Rows.Count; i++)
                    {
                        // The grid's Price column is compared with a quoted string literal, so the
                        // grid value and curPrice must convert to the same value for the row to
                        // match.
                        DataRow[] r = dt.Select("Words='" + EscapeSql(dpwords.Rows[i]["words"].ToString()) + "' and Price='" + EscapeSql(dpwords.Rows[i]["curPrice"].ToString()) + "'");
                        if (r.Length > 0)
                        {
                            DataRow dr = dt2.NewRow();
                            dr["wordID"] = r[0]["WordsID"].ToString();
                            dr["wordName"] = r[0]["Words"].ToString();
                            dt2.Rows.Add(dr);
                        }
                    }
                }
                // Called even when no rows were collected.
                DataAccess.DBHelper.RemoveAllDistinctTask(connString, myfilemanag.Index, dt2);
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 清空指定账户的TelteTor.sqlite数据库中的myfile表
        /// </summary>
        /// <param name="login"></param>
        public void Droptable(LoginItem login)
        {
            // Exceptions from the two helpers are caught inside them, so one failing does not stop
            // the other from running.
            try
            {
                //login和LoginName可能不一致
                string errUserName = string.Empty;
                if (login.LoginName.Contains('@'))  //是否包含@字符
                {
                    errUserName = login.LoginName.Split('@')[0];
                }
                else
                {
                    errUserName = login.LoginName;
                }
                string filepath = string.Format(@"{0}\{1}", "Account", errUserName);
                // Drops the table first and then deletes the manager row. The drop relies on
                // sqlQuetablexit from the constructor, not on the current Index.
                DropMyfile(filepath, "TelteTor.sqlite", "");
                DeleteMyfileManage(filepath, "TelteTor.sqlite", "");
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }

        }

        public void DropMyfile(string path, string file, string pwd)
        {
            try
            {
                //获取执行路径
                string BasePath = Application.StartupPath + "\\";
                path = BasePath + path;
                string sfile = string.Format(@"{0}\{1}", path, file);
                if (string.IsNullOrEmpty(path))
                {
                    throw new Exception("缺少必要参数“文件路径”：path");
                }
                if (string.IsNullOrEmpty(file))
                {
                    throw new Exception("缺少必要参数“文件名称”：file");
                }
                sbConnStr = new System.Text.StringBuilder();
                sbConnStr.AppendFormat("Data Source={0}\\{1};", path, file);
                if (!string.IsNullOrEmpty(pwd))
                {
                    sbConnStr.AppendFormat("Password={0}", pwd);
                }
                sConnString = sbConnStr.ToString();
                if (System.IO.File.Exists(sfile))
                {
                    //首先检查数据库中是否存在SG_MYFILE这个表
                    m_dbConnection = new System.Data.SQLite.SQLiteConnection(sConnString);
                    m_dbConnection.Open();
                    int isExitMyFile;
                    System.Data.SQLite.SQLiteCommand dbcmd = new System.Data.SQLite.SQLiteCommand(sqlQuetablexit, m_dbConnection);
                    // COUNT(*) is 1 when the table exists; 0 leaves nothing to drop.
                    isExitMyFile = Convert.ToInt32(dbcmd.ExecuteScalar());
                    if (isExitMyFile == 1)
                    {
                        //删除SG_MYFILE这个表
                        string sql;
                        if (myfilemanag.Myfiename != "默认任务")
                        {
                            // Drops the whole table with its rows; the name follows the same
                            // default and non-default rule as elsewhere.
                            sql = @"drop table  ""SG_MYFILE_" + myfilemanag.Index.ToString() + "\"";
                        }
                        else
                        {
                            sql = "drop table  \"SG_MYFILE\"";
                        }
                        dbcmd = new System.Data.SQLite.SQLiteCommand(sql, m_dbConnection);
                        dbcmd.ExecuteNonQuery();

                    }

                }
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }

        public void DeleteMyfileManage(string path, string file, string pwd)
        {
            try
            {
                //获取执行路径
                string BasePath = Application.StartupPath + "\\";
                path = BasePath + path;
                string sfile = string.Format(@"{0}\{1}", path, file);
                if (string.IsNullOrEmpty(path))
                {
                    throw new Exception("缺少必要参数“文件路径”：path");
                }

                if (string.IsNullOrEmpty(file))
                {
                    throw new Exception("缺少必要参数“文件名称”：file");
                }

                sbConnStr = new System.Text.StringBuilder();

                sbConnStr.AppendFormat("Data Source={0}\\{1};", path, file);

                if (!string.IsNullOrEmpty(pwd))
                {
                    sbConnStr.AppendFormat("Password={0}", pwd);
                }
                sConnString = sbConnStr.ToString();

                // The manager and timing tables are created here too, so the lookup in
                // DeletefileManager has a table to read even in a fresh database file.
                if (System.IO.File.Exists(sfile))
                {
                    m_dbConnection = new System.Data.SQLite.SQLiteConnection(sConnString);
                    m_dbConnection.Open();
                    System.Data.SQLite.SQLiteCommand cmdtablexit = new System.Data.SQLite.SQLiteCommand(sqlQuetablexit, m_dbConnection);
                   
                    string sqlmyfilemanager = @"create table if not exists ""SG_MYFILEManager"" (""IndexID"" integer PRIMARY KEY, ""Myfilename"" VARCHAR UNIQUE )";
                    cmdtablexit = new System.Data.SQLite.SQLiteCommand(sqlmyfilemanager, m_dbConnection);
                    cmdtablexit.ExecuteNonQuery();

                    string sqlTakktime = @"create table if not exists ""SG_TaskTime"" (""TaskID"" INTEGER  PRIMARY KEY AUTOINCREMENT,""TaskName"" VARCHAR,""IsTiming"" INT,""IsTodayVaile"" INT,""TimingTaskType"" INT,""ISAssignBeginTime"" INT,""ISAssignEndTime"" INT,""BeginTime"" DateTime,""EndTime"" DateTime,""SpaceTime"" INT,""Times"" INT,""IsUpdateAuto"" INT)";
                    cmdtablexit = new System.Data.SQLite.SQLiteCommand(sqlTakktime, m_dbConnection);
                    cmdtablexit.ExecuteNonQuery();
                }


                // Deletes by the task's Index, not by name.
                List<TelteTor.Entity.MyfileManager> list = new List<TelteTor.Entity.MyfileManager>();
                list.Add(myfilemanag);
                DeletefileManager(list);
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }
        /// <summary>
        /// 删除本地生成任务文件
        /// </summary>
        /// <param name="list">生成任务文件List</param>
        /// <returns></returns>
        public int DeletefileManager(List<MyfileManager> list)
        {
            //对于存在的记录，若有需要，可以更新，重新导入的时间可能很久，在满足要求前提下尽可能减少时间消耗
            //把搜索记录保存在文件
            //连接字符串
            int result = 0;
            string connectionString = CommonHelper.GetDefaultConnString();

            DataTable dt = DataAccess.DBHelper.GetAllMyFileManageInfo(connectionString);
            List<string> list_valueSql = new List<string>();
            try
            {
                foreach (MyfileManager Manaitem in list)
                {
                    // Matches on IndexID alone. Tasks whose Index has no manager row add no
                    // statement, so the list sent below can be empty.
                    DataRow[] r = dt.Select("IndexID= " + Manaitem.Index);
                    if (r.Length > 0)
                    {
                        // Removes only the manager row; the task's keyword table is dropped
                        // separately, by DropMyfile.
                        list_valueSql.Add("Delete from SG_MYFILEManager  where IndexID = " + Manaitem.Index);
                    }
                  }

                // Returns ExecuteSqlTran's result, or 0 from the catch.
                result = TelteTor.DataAccess.SQLiteHelper.ExecuteSqlTran(sConnString, list_valueSql);
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
                return 0;
            }
            return result;
        }


        /// <summary>
        /// 导入数据时，将组文件创建在sqlite中;将文件名称和索引写入到数据库中
        /// </summary>
        /// <param name="login"></param>
        public void updateDB(LoginItem login)
        {
            try
            {
                //login和LoginName可能不一致
                string errUserName = string.Empty;
                // Same '@' rule as GenerateData, so both find the same account folder.
                if (login.LoginName.Contains('@'))  //是否包含@字符
                {
                    errUserName = login.LoginName.Split('@')[0];
                }
                else
                {
                    errUserName = login.LoginName;
                }
                string filepath = string.Format(@"{0}\{1}", "Account", errUserName);
                // Renames the task in the manager table; the task's keyword table keeps its name,
                // since that name depends only on Index.
                UpdateMyfileManage(filepath, "TelteTor.sqlite", "");
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }


        public void UpdateMyfileManage(string path, string file, string pwd)
        {
            try
            {
                //获取执行路径
                string BasePath = Application.StartupPath + "\\";
                path = BasePath + path;
                string sfile = string.Format(@"{0}\{1}", path, file);
                if (string.IsNullOrEmpty(path))
                {
                    throw new Exception("缺少必要参数“文件路径”：path");
                }

                if (string.IsNullOrEmpty(file))
                {
                    throw new Exception("缺少必要参数“文件名称”：file");
                }

                sbConnStr = new System.Text.StringBuilder();

                sbConnStr.AppendFormat("Data Source={0}\\{1};", path, file);

                if (!string.IsNullOrEmpty(pwd))
                {
                    sbConnStr.AppendFormat("Password={0}", pwd);
                }
                sConnString = sbConnStr.ToString();

                // As in InsertMyfileManage, a missing file skips table creation but the update
                // below still runs.
                if (System.IO.File.Exists(sfile))
                {
                    m_dbConnection = new System.Data.SQLite.SQLiteConnection(sConnString);
                    m_dbConnection.Open();
                    System.Data.SQLite.SQLiteCommand cmdtablexit = new System.Data.SQLite.SQLiteCommand(sqlQuetablexit, m_dbConnection);

                    string sqlmyfilemanager = @"create table if not exists ""SG_MYFILEManager"" (""IndexID"" integer PRIMARY KEY, ""Myfilename"" VARCHAR UNIQUE )";
                    cmdtablexit = new System.Data.SQLite.SQLiteCommand(sqlmyfilemanager, m_dbConnection);
                    cmdtablexit.ExecuteNonQuery();

                    string sqlTakktime = @"create table if not exists ""SG_TaskTime"" (""TaskID"" INTEGER  PRIMARY KEY AUTOINCREMENT,""TaskName"" VARCHAR,""IsTiming"" INT,""IsTodayVaile"" INT,""TimingTaskType"" INT,""ISAssignBeginTime"" INT,""ISAssignEndTime"" INT,""BeginTime"" DateTime,""EndTime"" DateTime,""SpaceTime"" INT,""Times"" INT,""IsUpdateAuto"" INT)";
                    cmdtablexit = new System.Data.SQLite.SQLiteCommand(sqlTakktime, m_dbConnection);
                    cmdtablexit.ExecuteNonQuery();
                }


                // The current task object carries both the new name and the Index of the row to
                // change.
                List<TelteTor.Entity.MyfileManager> list = new List<TelteTor.Entity.MyfileManager>();
                list.Add(myfilemanag);
                UpdatefileManager(list);
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }

        /// <summary>
        /// 更新任务名称
        /// </summary>
        /// <param name="list">生成任务文件List</param>
        /// <returns></returns>
        public int UpdatefileManager(List<MyfileManager> list)
        {
            //对于存在的记录，若有需要，可以更新，重新导入的时间可能很久，在满足要求前提下尽可能减少时间消耗
            //把搜索记录保存在文件
            //连接字符串
            int result = 0;
            string connectionString = CommonHelper.GetDefaultConnString();

            DataTable dt = DataAccess.DBHelper.GetAllMyFileManageInfo(connectionString);
            List<string> list_valueSql = new List<string>();
            try
            {
                foreach (MyfileManager Manaitem in list)
                {
                    // A rename needs an existing row with this IndexID; without one nothing is
                    // written.
                    DataRow[] r = dt.Select("IndexID= " + Manaitem.Index);
                    if (r.Length > 0)
                    {
                        // The UNIQUE constraint on Myfilename rejects a new name that another row
                        // already holds.
                        list_valueSql.Add(@"update SG_MYFILEManager set Myfilename = '" + EscapeSql(Manaitem.Myfiename) + "' where IndexID = " + Manaitem.Index);
                    }
                }

                result = TelteTor.DataAccess.SQLiteHelper.ExecuteSqlTran(sConnString, list_valueSql);
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
                return 0;
            }
            return result;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSql(string value)
        {
            // Doubles single quotes for SQL and filter text, e.g. "O'Neil" becomes "O''Neil"; null
            // stays null.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 将值转义并加上单引号作为SQL字面量
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string QuoteSql(string value)
        {
            // Wraps the escaped value in quotes, e.g. "101" gives "'101'". A null value gives
            // "''", since concatenating null adds nothing.
            return "'" + EscapeSql(value) + "'";
        }
    }
}
