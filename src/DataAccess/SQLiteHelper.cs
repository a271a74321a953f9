using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;

namespace TelteTor.DataAccess
{
    /// <summary>
    /// Thin helper over System.Data.SQLite: one connection per call. DBHelper serialises the calls
    /// with its own lock.
    /// </summary>
    public static class SQLiteHelper
    {
        /// <summary>
        /// The program writes its paths with backslashes; the native library takes the path as it
        /// is, so the separator of this system is put in.
        /// </summary>
        private static SQLiteConnection Open(string connString)
        {
            SQLiteConnectionStringBuilder builder = new SQLiteConnectionStringBuilder(connString);
            builder.DataSource = builder.DataSource.Replace('\\', Path.DirectorySeparatorChar);
            SQLiteConnection conn = new SQLiteConnection(builder.ToString());
            conn.Open();
            return conn;
        }

        private static SQLiteCommand CreateCommand(SQLiteConnection conn, string sql, CommandType type, SQLiteParameter[] parms)
        {
            SQLiteCommand cmd = conn.CreateCommand();
            cmd.CommandText = sql;
            cmd.CommandType = type;
            if (parms != null)
            {
                cmd.Parameters.AddRange(parms);
            }
            return cmd;
        }

        public static void CreateDatabase(string filePath, string pwd)
        {
            SQLiteConnection.CreateFile(filePath);
        }

        public static void CreateTable(string connString, string createSql)
        {
            ExecuteNonQuery(connString, createSql, CommandType.Text);
        }

        public static DataSet ExecuteDataSet(string connString, string sql, CommandType type, params SQLiteParameter[] parms)
        {
            using (SQLiteConnection conn = Open(connString))
            using (SQLiteCommand cmd = CreateCommand(conn, sql, type, parms))
            using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd))
            {
                DataSet ds = new DataSet();
                adapter.Fill(ds);
                return ds;
            }
        }

        public static int ExecuteNonQuery(string connString, string sql, CommandType type, params SQLiteParameter[] parms)
        {
            using (SQLiteConnection conn = Open(connString))
            using (SQLiteCommand cmd = CreateCommand(conn, sql, type, parms))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Runs the statement once for each parameter set, in one transaction; returns the rows
        /// changed in all.
        /// </summary>
        public static int ExecuteNonQuery(string connString, string sql, CommandType type, List<SQLiteParameter[]> listParams)
        {
            List<string> sqlList = new List<string>();
            foreach (SQLiteParameter[] parms in listParams)
            {
                sqlList.Add(sql);
            }
            return ExecuteSqlTran(connString, sqlList, listParams);
        }

        public static object ExecuteScalar(string connString, string sql, CommandType type, params SQLiteParameter[] parms)
        {
            using (SQLiteConnection conn = Open(connString))
            using (SQLiteCommand cmd = CreateCommand(conn, sql, type, parms))
            {
                return cmd.ExecuteScalar();
            }
        }

        public static int ExecuteSqlTran(string connString, List<string> sqlList)
        {
            return ExecuteSqlTran(connString, sqlList, null);
        }

        /// <summary>
        /// Runs every statement in one transaction, each with the parameter set of the same index;
        /// returns the rows changed in all, or -1 when a statement fails and all is rolled back.
        /// </summary>
        public static int ExecuteSqlTran(string connString, List<string> sqlList, List<SQLiteParameter[]> listParams)
        {
            using (SQLiteConnection conn = Open(connString))
            using (SQLiteTransaction tran = conn.BeginTransaction())
            {
                try
                {
                    int result = 0;
                    for (int i = 0; i < sqlList.Count; i++)
                    {
                        using (SQLiteCommand cmd = CreateCommand(conn, sqlList[i], CommandType.Text, listParams == null ? null : listParams[i]))
                        {
                            cmd.Transaction = tran;
                            result += cmd.ExecuteNonQuery();
                        }
                    }
                    tran.Commit();
                    return result;
                }
                catch (SQLiteException ex)
                {
                    tran.Rollback();
                    TelteTor.Helper.LogHelper.Write("Exception", ex.ToString());
                    return -1;
                }
            }
        }
    }
}
