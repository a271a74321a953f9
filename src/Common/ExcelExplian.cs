/*
 * Loads each table an Excel workbook's OLE DB schema reports into a DataSet, one DataTable per
 * sheet, queried with SELECT *. It opens one connection to read the schema, and each sheet's
 * adapter builds its own from the same connection string; the schema connection is closed before
 * returning or rethrowing.
 */
using System;
using System.Data;
using System.Data.OleDb;

namespace TelteTor.Common
{
    public class ExcelExplian
    {
        /// <summary>
        /// Excel导入成Dataset
        /// </summary>
        /// <param name="FilePath">文件路径</param>
        /// <returns></returns>
        public static DataSet importExcelToDataSet(string FilePath)
        {
            DataSet ds = new DataSet();
            OleDbConnection objConn = null;
            try
            {
                //构造连接字符串
                string strConn;

                // Schema restrictions are catalog, schema, table name and table type; only the
                // type is set, so just entries of type TABLE are listed.
                object[] oParams = new object[] { null, null, null, "TABLE" };

                string strXls = FilePath;
                try
                {
                    // HDR=Yes takes the first row as column names, and IMEX=1 reads mixed-type
                    // columns as text.
                    strConn = "Provider=Microsoft.Ace.OleDb.12.0;data source=" + strXls + ";Extended Properties='Excel 12.0; HDR=Yes; IMEX=1'";
                    objConn = new OleDbConnection(strConn);
                    objConn.Open();
                }
                catch
                {
                    // Any failure to open with the ACE provider falls back to Jet 4.0; if that
                    // fails too, the outer catch rethrows.
                    strConn = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + strXls + ";Extended Properties=Excel 8.0;";
                    objConn = new OleDbConnection(strConn);
                    objConn.Open();
                }

                //读取需要引入的Sheet的名称
                DataTable sheetNames;

                sheetNames = objConn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables_Info, oParams);

                OleDbDataAdapter oleAdDataAdapter;

                //遍历SHEET，一个一个引入并且加载到DataSet中
                for (int k = 0; k < sheetNames.Rows.Count; k++)
                {
                    //调用sql，取出sheet中的所有值
                    oleAdDataAdapter = new OleDbDataAdapter("SELECT * FROM [" + sheetNames.Rows[k]["TABLE_NAME"].ToString().Replace("'", "") + "]", strConn);

                    // Sheet names come back like "Sheet1$", so trimming '$' gives the table name
                    // "Sheet1".
                    DataTable table = new DataTable(sheetNames.Rows[k]["TABLE_NAME"].ToString().Trim('$'));//添加执行后的表名
                    oleAdDataAdapter.Fill(table);//填充表
                    if (table != null)
                    {
                        ds.Tables.Add(table);
                    }
                }
                //关闭数据读取
                if (objConn != null && objConn.State == ConnectionState.Open)
                {
                    objConn.Close();
                }
                return ds;
            }
            catch (Exception ex)
            {
                if (objConn != null && objConn.State == ConnectionState.Open)
                {
                    objConn.Close();
                }
                throw ex;
            }
        }
    }
}
