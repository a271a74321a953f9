using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using TelteTor.Helper;
using TelteTor.Login;
using TelteTor.UIView;
using TelteTor.View;

namespace TelteTor
{
    /// <summary>
    /// 导入关键词：从Excel（首列标题为“关键词”）或文本文件（每行一个关键词）读出关键词，在勾选的推广组中
    /// 找到账户里的同名关键词，写入当前任务表，并把结果交给调用者显示。
    /// </summary>
    public partial class IxtaLinExcelImport : DevExpress.XtraEditors.XtraForm
    {
        public static IxtaLinExcelImport frm = null;

        /// <summary>
        /// The task rows written by the import (Words, WordsID, Plans, Groups, PlansID, GroupsID,
        /// StatusID, StatusName, Price, MobilePriceRate, MobilePrice, Hits).
        /// </summary>
        public DataTable dt_TaskInfo;

        /// <summary>
        /// True when the import replaced the task's keywords, false when it added to them.
        /// </summary>
        public bool isCover = false;

        /// <summary>
        /// Asks the owner whether the task is idle (true) or being bid on (false).
        /// </summary>
        public delegate bool SockReturnTaskSpeed(string taskname);
        public event SockReturnTaskSpeed OnSockReturnTaskSpeed;

        private LoginItem loginitem;
        private string taskIndex;
        private string taskName;
        private GridView taskView;
        private SmartThreadPool.SmartThreadPool pool;
        private UIExcelImportInit importInit;

        public IxtaLinExcelImport(LoginItem _loginitem, string _taskIndex, string _taskName, GridView _taskView, SmartThreadPool.SmartThreadPool _pool)
        {
            InitializeComponent();
            SetAllControlsFont();
            loginitem = _loginitem;
            taskIndex = _taskIndex;
            taskName = _taskName;
            taskView = _taskView;
            pool = _pool;
        }

        private void IxtaLinExcelImport_Load(object sender, EventArgs e)
        {
            try
            {
                this.Text = "导入关键词【" + taskName + "】";
                // The plan and group tree, and the account's keywords the file is matched against.
                importInit = new UIExcelImportInit(this.treeList, loginitem);
                importInit.InitTreelist(loginitem.LoginName);
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }

        /// <summary>
        /// A checked node checks or clears its whole branch, and its parents follow.
        /// </summary>
        private void treeList_AfterCheckNode(object sender, NodeEventArgs e)
        {
            try
            {
                QueryExcelImportInit query = new QueryExcelImportInit();
                query.Node = e.Node;
                query.Check = e.Node.CheckState == CheckState.Indeterminate ? CheckState.Checked : e.Node.CheckState;
                importInit.SetCheckedChildNodes(query.Node, query.Check);
                importInit.SetCheckedParentNodes(query.Node, query.Check);
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog openFileDialog1 = new OpenFileDialog();
                openFileDialog1.Title = "导入关键词";
                openFileDialog1.Filter = "Excel 文件|*.xls;*.xlsx|文本文件|*.txt";
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    this.txtFilePath.Text = openFileDialog1.FileName;
                }
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            try
            {
                string filepath = this.txtFilePath.Text.Trim();
                if (filepath == "" || !File.Exists(filepath))
                {
                    XtraMessageBox.Show("请选择要导入的文件");
                    return;
                }
                if (Path.GetExtension(filepath) == "")
                {
                    XtraMessageBox.Show("请选择Excel文件（.xls、.xlsx）或文本文件（.txt）");
                    return;
                }
                System.Collections.Generic.List<TreeListNode> groups = new System.Collections.Generic.List<TreeListNode>();
                CollectCheckedGroups(this.treeList.Nodes, groups);
                if (groups.Count == 0)
                {
                    XtraMessageBox.Show("请选择推广组");
                    return;
                }
                if (OnSockReturnTaskSpeed != null && !OnSockReturnTaskSpeed(taskName))
                {
                    XtraMessageBox.Show("任务正在调价，无法导入关键词！");
                    return;
                }
                bool cover = this.chkIsCover.Checked;
                if (cover && taskView != null && taskView.RowCount > 0)
                {
                    if (XtraMessageBox.Show("覆盖导入将替换任务中现有的关键词，是否继续？", "确定操作", MessageBoxButtons.OKCancel) != DialogResult.OK)
                    {
                        return;
                    }
                }

                // The file's keywords: the first column headed 关键词 of an Excel sheet, or the
                // lines of a text file.
                DataTable dt_import = new DataTable();
                try
                {
                    importInit.GetExcelTask(filepath, ref dt_import);
                }
                catch (Exception ex)
                {
                    LogHelper.Write(this.GetType().ToString(), ex.ToString());
                    dt_import = null;
                }
                if (dt_import == null || dt_import.Rows.Count == 0)
                {
                    XtraMessageBox.Show("文件读取失败：Excel文件首列标题须为“关键词”，文本文件每行一个关键词");
                    return;
                }

                DataTable dt_temp = new DataTable();
                dt_temp.Columns.Add("Words", typeof(string));
                dt_temp.Columns.Add("WordsID", typeof(string));
                dt_temp.Columns.Add("Plans", typeof(string));
                dt_temp.Columns.Add("Groups", typeof(string));
                dt_temp.Columns.Add("PlansID", typeof(string));
                dt_temp.Columns.Add("GroupsID", typeof(string));
                dt_temp.Columns.Add("StatusID", typeof(string));
                dt_temp.Columns.Add("StatusName", typeof(string));
                dt_temp.Columns.Add("Price", typeof(string));
                dt_temp.Columns.Add("MobilePriceRate", typeof(string));
                dt_temp.Columns.Add("MobilePrice", typeof(string));
                dt_temp.Columns.Add("Hits", typeof(string));
                foreach (TreeListNode node in groups)
                {
                    importInit.EditTaskTables(this.chkInsertStopWord.Checked, node, dt_import, ref dt_temp);
                }
                if (dt_temp.Rows.Count == 0)
                {
                    XtraMessageBox.Show("所选推广组中没有找到文件中的关键词");
                    return;
                }

                // "0" empties the task table first, "1" adds to it and updates rows already there.
                importInit.InsertMyFileInfo(dt_temp, cover ? "0" : "1", taskIndex);
                dt_TaskInfo = dt_temp;
                isCover = cover;
                XtraMessageBox.Show(string.Format("成功导入{0}个关键词", dt_temp.Rows.Count));
                IxtaLinExcelImport.frm.DialogResult = DialogResult.Yes;
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
                XtraMessageBox.Show("导入关键词失败,请重新操作！");
            }
        }

        /// <summary>
        /// Group nodes sit at level 2 (login 0, plan 1).
        /// </summary>
        private void CollectCheckedGroups(TreeListNodes nodes, System.Collections.Generic.List<TreeListNode> groups)
        {
            foreach (TreeListNode node in nodes)
            {
                if (node.Level == 2 && node.CheckState == CheckState.Checked)
                {
                    groups.Add(node);
                }
                CollectCheckedGroups(node.Nodes, groups);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            IxtaLinExcelImport.frm.DialogResult = DialogResult.No;
        }

        private void SetAllControlsFont()
        {
            try
            {
                string fontName = "微软雅黑";
                Common.SetControlFont.SetXtraFormFont(this, fontName);
                Common.SetControlFont.SetLabelControlFont(this.labelControl1, fontName);
                Common.SetControlFont.SetLabelControlFont(this.labelControl2, fontName);
                Common.SetControlFont.SetTextEditFont(this.txtFilePath, fontName);
                Common.SetControlFont.SetTreeListFont(this.treeList, fontName);
                Common.SetControlFont.SetSimpleButtonFont(this.btnBrowse, fontName);
                Common.SetControlFont.SetSimpleButtonFont(this.btnImport, fontName);
                Common.SetControlFont.SetSimpleButtonFont(this.btnCancel, fontName);
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }
    }
}
