/*
 * Fills the SG_MYFILE table of a per-account SQLite file from a DataTable. GenerateData derives
 * the account folder from the login name, and CreateMyfile builds the connection string into
 * sConnString and creates the table if the file exists. Then either InsertSearchdata or
 * InsertMyfile turns each row into an SG_MYFILE model. They hand the list to NewSearchdata or
 * NewMYFILE, which build a batch of SQL text, led by the statement in sqlClearFirst when it is not
 * empty, and run it through SQLiteHelper.ExecuteSqlTran on sConnString. CreateMyfile must run
 * before either insert path because only it sets sConnString.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TelteTor.Entity;
using System.Data.SQLite;
using TelteTor.DataAccess;
using System.Data;
using System.IO;
using TelteTor.Helper;
using TelteTor.Login;
using System.Windows.Forms;

namespace TelteTor.Business
{
    /// <summary>
    /// Copies the rows of a DataTable into the SG_MYFILE table of one account's SQLite file. That
    /// file is &lt;StartupPath&gt;\Account\&lt;login&gt;\TelteTor.sqlite.
    /// </summary>
    class GenerateMyfileTable
    {
        /// <summary>
        /// Source rows, set only by the DataTable constructor; the insert methods read the columns
        /// Words, Price, WordsID, Groups, GroupsID, Plans, PlansID and Status from every row.
        /// </summary>
        private System.Data.DataTable dMyfiledata;
        private StringBuilder sbConnStr;
        /// <summary>
        /// Opened by CreateMyfile only when the file exists, and used only for the table check and
        /// create; the inserts pass sConnString to SQLiteHelper instead.
        /// </summary>
        private SQLiteConnection m_dbConnection;
        /// <summary>
        /// Written by CreateMyfile and read by NewMYFILE and NewSearchdata, so CreateMyfile has to
        /// run before either of them.
        /// </summary>
        private string sConnString = string.Empty;
        private string sqlQuetablexit = string.Empty;
        /// <summary>
        /// Statement placed first in the next batch: InsertMyfile sets it to the delete or to
        /// empty, InsertSearchdata always sets it to the delete, and an empty value adds nothing.
        /// </summary>
        private string sqlClearFirst = string.Empty;
        /// <summary>
        /// 构造函数
        /// </summary>
        public GenerateMyfileTable()
        {

        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dMyfiledataTemp"></param>
        public GenerateMyfileTable(DataTable dMyfiledataTemp)
        {
            dMyfiledata = dMyfiledataTemp;
            // Counts schema entries that are tables named SG_MYFILE; CreateMyfile creates the
            // table when the count is 0.
            sqlQuetablexit = "SELECT COUNT(*) FROM sqlite_master where type='table' and name='SG_MYFILE'";
        }

        /// <summary>
        /// The account folder uses the part of the login name before the first '@', so "abc@xyz"
        /// gives Account\abc; a name without '@' is used whole.
        /// </summary>
        public void GenerateData(LoginItem login)
        {
            string Loginname = string.Empty;
            if (login.LoginName.Contains('@'))
            {
                Loginname = login.LoginName.Split('@')[0];
            }
            else
            {
                Loginname = login.LoginName;
            }
            string path = string.Format("{0}\\{1}", "Account", Loginname);
            CreateMyfile(path, "TelteTor.sqlite", "");

            // bSearchdata is a static flag that is reset here after use, so only the next
            // GenerateData call takes the search path; if InsertSearchdata throws, the reset is
            // skipped and the flag stays set.
            if (IxtaLinSearch.bSearchdata)
            {
                InsertSearchdata();
                IxtaLinSearch.bSearchdata = false;
            }
            else
            {
                InsertMyfile();
            }

        }

        /// <summary>
        /// 建立MYFILE文件
        /// </summary>
        /// <param name="path">文件路径</param>
        /// <param name="file">文件名称</param>
        /// <param name="pwd">文件密码</param>
        public void CreateMyfile(string path, string file, string pwd)
        {
            // The path is relative to the executable's folder: "Account\abc" becomes
            // "<StartupPath>\Account\abc\TelteTor.sqlite".
            string parent = System.Windows.Forms.Application.StartupPath + "\\";

            path = parent + path;
            string filePathName = string.Format("{0}\\{1}", path, file);
            if (string.IsNullOrEmpty(path))
            {
                throw new Exception("缺少必要参数“文件路径”：path");
            }

            if (string.IsNullOrEmpty(file))
            {
                throw new Exception("缺少必要参数“文件名称”：file");
            }

            // A null or empty pwd adds no password part; otherwise "Password=..." follows the data
            // source in the same string.
            sbConnStr = new StringBuilder();
            sbConnStr.AppendFormat("Data Source={0}\\{1};", path, file);

            if (!string.IsNullOrEmpty(pwd))
            {
                sbConnStr.AppendFormat("Password={0}", pwd);
            }

            sConnString = sbConnStr.ToString();

            // A connection is opened and the table created only when the file already exists. The
            // insert methods empty the table in the same transaction as their inserts.
            if (File.Exists(filePathName))
            {
                m_dbConnection = new SQLiteConnection(sConnString);
                m_dbConnection.Open();
                int myint;

                SQLiteCommand sqlCMD = new SQLiteCommand(sqlQuetablexit, m_dbConnection);


                // Table names are unique in sqlite_master, so the count converted here is 0 or 1.
                myint = Convert.ToInt32(sqlCMD.ExecuteScalar());
                if (myint == 0)
                {
                    // The schema has more columns than the inserts fill; KeyID is an integer
                    // primary key that SQLite assigns when an insert leaves it out, and the rank
                    // and price-tracking columns stay NULL.
                    string sqlCreate = "create table if not exists \"SG_MYFILE\" (\"KeyID\" integer PRIMARY KEY ,\"Words\" TEXT, \"WordsID\" INT , \"Plans\" TEXT, \"PlansID\" INT, \"Groups\" TEXT, \"GroupsID\" INT, \"Status\" INT, \"Price\" DOUBLE, \"Rank\" INTEGER, \"PreRankInfo\" VARCHAR, \"NextRankInfo\" VARCHAR, \"HistoryBest\" VARCHAR, \"CurrentPrice\" DOUBLE, \"CurrentRank\" INTEGER,\"Layout\" SMALLINT)";

                    sqlCMD = new SQLiteCommand(sqlCreate, m_dbConnection);
                    sqlCMD.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// 插入Myfile实体
        /// </summary>
        public void InsertMyfile()
        {
            string sqlQuetable = "";
            // NewMyfile.bAdd is a static flag. When it is false, the batch first empties the
            // table, so the rows replace its contents; when it is true, NewMYFILE decides for each
            // row.
            if (!NewMyfile.bAdd)
            {
                sqlQuetable = "delete from  SG_MYFILE";
            }

            List<SG_MYFILE> list = new List<SG_MYFILE>();
            for (int i = 0; i < dMyfiledata.Rows.Count; i++)
            {
                SG_MYFILE model = new SG_MYFILE();
                model.Words = dMyfiledata.Rows[i]["Words"].ToString();
                model.Price = Convert.ToDouble(dMyfiledata.Rows[i]["Price"]);
                // The IDs stay as text but are later put unquoted into a DataTable filter and into
                // SQL, so they must hold numbers.
                model.WordsID = dMyfiledata.Rows[i]["WordsID"].ToString();
                model.Groups = dMyfiledata.Rows[i]["Groups"].ToString();
                model.GroupsID = dMyfiledata.Rows[i]["GroupsID"].ToString();
                model.Plans = dMyfiledata.Rows[i]["Plans"].ToString();
                model.PlansID = dMyfiledata.Rows[i]["PlansID"].ToString();
                model.Status = ChangeStateNameToID(dMyfiledata.Rows[i]["Status"].ToString());

                list.Add(model);
            }

            sqlClearFirst = sqlQuetable;
            NewMYFILE(list);
        }

        public void InsertSearchdata()
        {
            // Search results always replace the whole table, whatever NewMyfile.bAdd holds.
            string sqlQuetable = "delete from  SG_MYFILE";
            List<SG_MYFILE> list = new List<SG_MYFILE>();
            for (int i = 0; i < dMyfiledata.Rows.Count; i++)
            {
                SG_MYFILE model = new SG_MYFILE();
                model.Words = dMyfiledata.Rows[i]["Words"].ToString();
                model.Price = Convert.ToDouble(dMyfiledata.Rows[i]["Price"]);
                model.WordsID = dMyfiledata.Rows[i]["WordsID"].ToString();
                model.Groups = dMyfiledata.Rows[i]["Groups"].ToString();
                model.GroupsID = dMyfiledata.Rows[i]["GroupsID"].ToString();
                model.Plans = dMyfiledata.Rows[i]["Plans"].ToString();
                model.PlansID = dMyfiledata.Rows[i]["PlansID"].ToString();
                model.Status = ChangeStateNameToID(dMyfiledata.Rows[i]["Status"].ToString());

                list.Add(model);
            }

            sqlClearFirst = sqlQuetable;
            NewSearchdata(list);

        }

        /// <summary>
        /// Returns what SQLiteHelper.ExecuteSqlTran returns, or 0 when anything inside the try
        /// throws. Existing rows come from DBHelper.GetAllMyFileInfo on the default connection
        /// string, not from sConnString.
        /// </summary>
        public int NewMYFILE(List<SG_MYFILE> list)
        {
            int result = 0;
            string CONN_STR = CommonHelper.GetDefaultConnString();
            // This lookup runs outside the try, so its exceptions reach the caller instead of
            // becoming 0.
            DataTable dt = DBHelper.GetAllMyFileInfo("", "", "", "", CONN_STR, 0);
            try
            {
                List<string> strList = new List<string>();
                if (sqlClearFirst.Length > 0)
                {
                    strList.Add(sqlClearFirst);
                }
                List<SQLiteParameter[]> parmList = new List<SQLiteParameter[]>();
                foreach (SG_MYFILE model in list)
                {
                    // Rows match only when all three IDs are equal; for IDs 10, 20 and 30 the
                    // filter reads "WordsID=10 and PlansID=20 and GroupsID=30".
                    DataRow[] dr = dt.Select("WordsID=" + model.WordsID + " and PlansID=" + model.PlansID + " and GroupsID=" + model.GroupsID + "");
                    if (dr.Length > 0)
                    {
                        // When bAdd is false the table is emptied first in this transaction, so
                        // matched rows are inserted again. When adding without bCover, matched
                        // rows are skipped.
                        if (!NewMyfile.bAdd)
                        {
                            strList.Add("insert into SG_MYFILE (Words,WordsID,Plans,PlansID,Groups,GroupsID,Status,Price) values ('" + EscapeSql(model.Words) + "'," + model.WordsID + ",'" + EscapeSql(model.Plans) + "'," + model.PlansID + ",'" + EscapeSql(model.Groups) + "'," + model.GroupsID + "," + model.Status + "," + model.Price + ")");
                        }
                        else if (NewMyfile.bCover)
                        {
                            // The update matches on WordsID and GroupsID alone and also rewrites
                            // PlansID, so a stored row with those two IDs takes the model's plan.
                            strList.Add("update SG_MYFILE set Words='" + EscapeSql(model.Words) + "',Plans='" + EscapeSql(model.Plans) + "',PlansID=" + model.PlansID + ",Groups='" + EscapeSql(model.Groups) + "',Status=" + model.Status + ",Price=" + model.Price + " where WordsID=" + model.WordsID + " and GroupsID=" + model.GroupsID + "");
                        }
                    }
                    else
                    {
                        // A model with no matching row is inserted in every mode.
                        strList.Add("insert into SG_MYFILE (Words,WordsID,Plans,PlansID,Groups,GroupsID,Status,Price) values ('" + EscapeSql(model.Words) + "'," + model.WordsID + ",'" + EscapeSql(model.Plans) + "'," + model.PlansID + ",'" + EscapeSql(model.Groups) + "'," + model.GroupsID + "," + model.Status + "," + model.Price + ")");
                    }
                }
                result = SQLiteHelper.ExecuteSqlTran(sConnString, strList);
            }
            catch
            {
                result = 0;
            }
            return result;
        }

        /// <summary>
        /// Inserts every model without looking for matches, after the delete held in sqlClearFirst;
        /// returns ExecuteSqlTran's result, or 0 when anything inside the try throws.
        /// </summary>
        public int NewSearchdata(List<SG_MYFILE> list)
        {
            int result = 0;
            string CONN_STR = CommonHelper.GetDefaultConnString();
            DataTable dt = DBHelper.GetAllMyFileInfo("", "", "", "", CONN_STR, 0);
            try
            {
                List<string> strList = new List<string>();
                if (sqlClearFirst.Length > 0)
                {
                    strList.Add(sqlClearFirst);
                }
                List<SQLiteParameter[]> parmList = new List<SQLiteParameter[]>();
                foreach (SG_MYFILE model in list)
                {
                    strList.Add("insert into SG_MYFILE (Words,WordsID,Plans,PlansID,Groups,GroupsID,Status,Price) values ('" + EscapeSql(model.Words) + "'," + model.WordsID + ",'" + EscapeSql(model.Plans) + "'," + model.PlansID + ",'" + EscapeSql(model.Groups) + "'," + model.GroupsID + "," + model.Status + "," + model.Price + ")");
                }
                result = SQLiteHelper.ExecuteSqlTran(sConnString, strList);
            }
            catch
            {
                result = 0;
            }
            return result;
        }

        /// <summary>
        /// 转义SQL文本中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubling quotes keeps text inside a SQL literal: it's becomes it''s. A null is
            // returned as is and concatenates as empty text.
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Performs the same folder derivation and CreateMyfile call as GenerateData but inserts
        /// nothing, leaving sConnString set and the table created if the file exists.
        /// </summary>
        public void GenerateData1(LoginItem login)
        {
            string Loginname = string.Empty;
            if (login.LoginName.Contains('@'))
            {
                Loginname = login.LoginName.Split('@')[0];
            }
            else
            {
                Loginname = login.LoginName;
            }
            string path = string.Format("{0}\\{1}", "Account", Loginname);
            CreateMyfile(path, "TelteTor.sqlite", "");
        }

        /// <summary>
        /// 状态名称转换id
        /// </summary>
        /// <param name="statusName">状态</param>
        public string ChangeStateNameToID(string statusName)
        {
            // Any status name not listed below maps to "0"; for example 暂停 gives "32", and both
            // device-specific 搜索无效 names share "31".
            string id = "0";
            try
            {
                switch (statusName)
                {
                    case "正常": id = "35"; break;
                    case "暂停": id = "32"; break;
                    case "搜索无效": id = "2"; break;
                    case "计算机搜索无效": id = "31"; break;
                    case "移动设备搜索无效": id = "31"; break;
                    case "审核中": id = "3"; break;  //关键词审核中
                    default: break;
                }
                return id;
            }
            catch
            {
                return id;
            }
        }

        /// <summary>
        /// 按关键词ID从任务列表移除关键词
        /// </summary>
        /// <param name="wordId">关键词id</param>
        /// <returns></returns>
        public bool RemoveTaskWords(string wordId)
        {
            string CONN_STR = CommonHelper.GetDefaultConnString();
            // Works on the default connection string, not the per-account file, and returns
            // DBHelper's result unchanged.
            return DBHelper.RemoveTaskWords(wordId, CONN_STR, 1);
        }
    }
}
