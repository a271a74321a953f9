/*
 * Builds a SQLite connection string for a file under the application's startup folder. When that
 * file does not exist yet, it creates the file and runs the table scripts supplied by the
 * subclass. A subclass fills InitTableSql and then calls Create. Afterwards, ConnString gives the
 * connection to use and IsNew tells whether the file was just made.
 */
namespace TelteTor.Database
{
    using TelteTor.DataAccess;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;

    public class BaseDatabase : IDatabase
    {
        /// <summary>
        /// Subclasses must set this before Create. CreateTable iterates it, so a null list throws a
        /// NullReferenceException when a new file is created.
        /// </summary>
        protected IList<string> InitTableSql;
        private string _connString = string.Empty;
        private bool _isNew;

        public string ConnString
        {
            get
            {
                return this._connString;
            }
        }

        public bool IsNew
        {
            get
            {
                return this._isNew;
            }
        }

        protected void Create(string path, string file, string pwd)
        {
            if (string.IsNullOrEmpty(path))
            {
                throw new Exception("缺少必要参数“文件路径”：path");
            }
            if (string.IsNullOrEmpty(file))
            {
                throw new Exception("缺少必要参数“文件名称”：file");
            }
            // Path is taken relative to the startup folder. For example, with startup folder
            // C:\App, path "Data" and file "a.db" give "Data Source=C:\App\Data\a.db;".
            // "Password=..." is appended only when pwd is non-empty.
            string str = Application.StartupPath + @"\";
            path = str + path;
            StringBuilder builder = new StringBuilder();
            builder.AppendFormat("Data Source={0}\\{1};", path, file);
            if (!string.IsNullOrEmpty(pwd))
            {
                builder.AppendFormat("Password={0}", pwd);
            }
            // The connection string must be stored before CreateDBFile runs, because CreateTable
            // reads it from the field to run the scripts.
            this._connString = builder.ToString();
            this.CreateDBFile(path, file, pwd);
        }

        private void CreateTable(string connStr)
        {
            for (int i = 0; i < this.InitTableSql.Count; i++)
            {
                SQLiteHelper.CreateTable(connStr, this.InitTableSql[i]);
            }
        }

        private void CreateDBFile(string path, string file, string pwd)
        {
            // This is a plain file path, not a connection string; it is used both for the
            // existence check and for creating the database.
            string connectionString = string.Format(@"{0}\{1}", path, file);
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            if (!File.Exists(connectionString))
            {
                SQLiteHelper.CreateDatabase(connectionString, pwd);
                this.CreateTable(this._connString);
                // IsNew stays false when the file already existed, so callers can skip the initial
                // data load.
                this._isNew = true;
            }
        }
    }
}
