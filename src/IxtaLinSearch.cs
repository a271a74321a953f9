using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using TelteTor.DataAccess;
using TelteTor.Entity;
using TelteTor.Helper;
using TelteTor.Login;
using TelteTor.UserControl;

namespace TelteTor
{
    /// <summary>
    /// 搜索关键词：在账户的关键词中按词搜索，把选中的结果加入当前任务。
    /// </summary>
    public partial class IxtaLinSearch : DevExpress.XtraEditors.XtraForm
    {
        public static IxtaLinSearch frm = null;

        /// <summary>
        /// Read and cleared by GenerateMyfileTable/GenerateNewMyfileTable: while it is set, the
        /// rows they write replace the whole task table.
        /// </summary>
        public static bool bSearchdata = false;

        /// <summary>
        /// Connection string of the account database the search reads (set by the main window
        /// at login).
        /// </summary>
        public static string m_strDataPath = "";

        /// <summary>
        /// The rows added to the task (Words, WordsID, Plans, PlansID, Groups, GroupsID, Status,
        /// StatusID, StatusName, Price, Hits).
        /// </summary>
        public DataTable dt_TaskInfo;

        /// <summary>
        /// True when the result replaced the task's keywords, false when it was added to them.
        /// </summary>
        public bool isCover = false;

        /// <summary>
        /// Asks the owner whether the task is idle (true) or being bid on (false).
        /// </summary>
        public delegate bool SockReturnTaskSpeed(string taskname);
        public event SockReturnTaskSpeed OnSockReturnTaskSpeed;

        private UCGrid ucgrid;
        private LoginItem loginitem;
        private string taskIndex;
        private string taskName;
        private GridView taskView;
        private SmartThreadPool.SmartThreadPool pool;
        private DataTable dt_Result;

        public IxtaLinSearch(UCGrid _ucgrid, LoginItem _loginitem, string _taskIndex, string _taskName, GridView _taskView, SmartThreadPool.SmartThreadPool _pool)
        {
            InitializeComponent();
            SetAllControlsFont();
            ucgrid = _ucgrid;
            loginitem = _loginitem;
            taskIndex = _taskIndex;
            taskName = _taskName;
            taskView = _taskView;
            pool = _pool;
            this.Text = "搜索关键词【" + taskName + "】";
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                string word = this.txtKeyword.Text.Trim();
                if (word == "")
                {
                    XtraMessageBox.Show("请输入要搜索的关键词");
                    return;
                }
                bool isInsertStopWord = this.chkInsertStopWord.Checked;
                SG_Keywords model = new SG_Keywords();
                model.Status = 0;
                // CanShow 1 keeps only shown keywords; -1 takes every one.
                model.CanShow = isInsertStopWord ? -1 : 1;
                string whereSql = "";
                if (this.cmbMatchType.Text == "全字匹配")
                {
                    whereSql = " AND w.Words = '" + word.Replace("'", "''") + "' ";
                }
                else
                {
                    model.Words = word;
                }
                string conn = m_strDataPath != "" ? m_strDataPath : CommonHelper.GetDefaultConnString();
                DataTable dt = DBHelper.GetKeywords(conn, model, whereSql, isInsertStopWord);

                dt_Result = new DataTable();
                dt_Result.Columns.Add("Words", typeof(string));
                dt_Result.Columns.Add("WordsID", typeof(string));
                dt_Result.Columns.Add("Plans", typeof(string));
                dt_Result.Columns.Add("PlansID", typeof(string));
                dt_Result.Columns.Add("Groups", typeof(string));
                dt_Result.Columns.Add("GroupsID", typeof(string));
                dt_Result.Columns.Add("Status", typeof(string));
                dt_Result.Columns.Add("StatusID", typeof(string));
                dt_Result.Columns.Add("StatusName", typeof(string));
                dt_Result.Columns.Add("Price", typeof(string));
                dt_Result.Columns.Add("Hits", typeof(string));
                foreach (DataRow row in dt.Rows)
                {
                    DataRow dr = dt_Result.NewRow();
                    dr["Words"] = row["Words"].ToString();
                    dr["WordsID"] = row["ID"].ToString();
                    dr["Plans"] = row["planname"].ToString();
                    dr["PlansID"] = row["Plan_ID"].ToString();
                    dr["Groups"] = row["groupname"].ToString();
                    dr["GroupsID"] = row["Group_ID"].ToString();
                    dr["StatusID"] = row["Status"].ToString();
                    dr["StatusName"] = ChangeStateIDToName(row["Status"].ToString(), row["CanShow"].ToString());
                    dr["Status"] = dr["StatusName"];
                    dr["Price"] = row["Price"].ToString();
                    dr["Hits"] = row["Hits"].ToString();
                    dt_Result.Rows.Add(dr);
                }
                this.gridControlResult.DataSource = dt_Result;
                // Every result starts selected; the user can narrow the selection before adding.
                this.gridViewResult.SelectAll();
                this.lblCount.Text = string.Format("共找到{0}个关键词", dt_Result.Rows.Count);
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
                XtraMessageBox.Show("搜索关键词失败");
            }
        }

        /// <summary>
        /// 添加到任务：the selected results, or all of them when none is selected.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (dt_Result == null || dt_Result.Rows.Count == 0)
                {
                    XtraMessageBox.Show("没有可添加的关键词，请先搜索");
                    return;
                }
                if (OnSockReturnTaskSpeed != null && !OnSockReturnTaskSpeed(taskName))
                {
                    XtraMessageBox.Show("任务正在调价，无法添加关键词！");
                    return;
                }
                bool cover = this.chkIsCover.Checked;
                if (cover && taskView != null && taskView.RowCount > 0)
                {
                    if (XtraMessageBox.Show("覆盖将替换任务中现有的关键词，是否继续？", "确定操作", MessageBoxButtons.OKCancel) != DialogResult.OK)
                    {
                        return;
                    }
                }
                DataTable dt = dt_Result.Clone();
                int[] selectRows = this.gridViewResult.GetSelectedRows();
                if (selectRows.Length == 0)
                {
                    dt = dt_Result.Copy();
                }
                else
                {
                    foreach (int handle in selectRows)
                    {
                        DataRow row = this.gridViewResult.GetDataRow(handle);
                        if (row != null)
                        {
                            dt.ImportRow(row);
                        }
                    }
                }
                // "0" empties the task table first, "1" adds to it and updates rows already there.
                DBHelper.InsertIntoMyFile(dt, cover ? "0" : "1", taskIndex);
                dt_TaskInfo = dt;
                isCover = cover;
                IxtaLinSearch.frm.DialogResult = DialogResult.Yes;
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
                XtraMessageBox.Show("添加关键词失败,请重新操作！");
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            IxtaLinSearch.frm.DialogResult = DialogResult.No;
        }

        private void txtKeyword_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                btnSearch_Click(sender, e);
            }
        }

        /// <summary>
        /// Status code to the name shown in the task grid; 31 depends on CanShow.
        /// </summary>
        private string ChangeStateIDToName(string statusID, string CanShowID)
        {
            return ucgrid.ChangeStateIDToName(statusID, CanShowID);
        }

        private void SetAllControlsFont()
        {
            try
            {
                string fontName = "微软雅黑";
                Common.SetControlFont.SetXtraFormFont(this, fontName);
                Common.SetControlFont.SetLabelControlFont(this.labelControl1, fontName);
                Common.SetControlFont.SetLabelControlFont(this.lblCount, fontName);
                Common.SetControlFont.SetTextEditFont(this.txtKeyword, fontName);
                Common.SetControlFont.SetComboBoxEditFont(this.cmbMatchType, fontName);
                Common.SetControlFont.SetGridViewFont(this.gridViewResult, fontName);
                Common.SetControlFont.SetSimpleButtonFont(this.btnSearch, fontName);
                Common.SetControlFont.SetSimpleButtonFont(this.btnOK, fontName);
                Common.SetControlFont.SetSimpleButtonFont(this.btnCancel, fontName);
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }
    }
}
