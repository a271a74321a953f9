/*
 * Handles the toolbar actions of a keyword grid. Users can select or invert rows, remove all or
 * the selected keywords through GenerateNewMyfileTable, download an Excel template, import
 * keywords through a modal dialog, export to xls, pdf, html or rtf, and edit per-task
 * negative-word settings. Every action works on MainGrid and MainView, which the constructor
 * points at the control's own grid, and reads the selected tab page, whose Text is used as the
 * task name and whose Tag as the task index. The host wires the public events, which this part
 * raises to ask whether a task is busy and to hand imported data back. Init has to run before
 * dUCGridMyfile is used, because it creates that table and its columns.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTreeList;
using DevExpress.XtraNavBar;
using TelteTor.Login;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using DevExpress.UserSkins;
using DevExpress.Utils.Win;
using TelteTor.Model;
using DevExpress.XtraExport;
using DevExpress.XtraPrinting.Export;
using System.Data.SQLite;
using DevExpress.XtraGrid.Export;
using SmartThreadPool;
using TelteTor.Business;

namespace TelteTor.UserControl
{
  public partial class UCGrid : DevExpress.XtraEditors.XtraUserControl
    {
        public TelteTor.Model.TaskTimeInfoList m_tasktimeinfolist = new TelteTor.Model.TaskTimeInfoList();
        public TelteTor.SystemSetting.PriceAdjustSetList m_priceadjustsetlist = new TelteTor.SystemSetting.PriceAdjustSetList();
 
  
        /// <summary>
        /// barNoWordSet_ItemClick searches this list for entries whose TaskIndex matches the
        /// selected tab's Tag, so a task with no entry here gets no dialog.
        /// </summary>
        public TelteTor.SystemSetting.NoWordsSetList nowordssetlist = new TelteTor.SystemSetting.NoWordsSetList();
        /// <summary>
        /// Passed to every GenerateNewMyfileTable that the remove handlers create, so both removals
        /// act through this one manager.
        /// </summary>
        public TelteTor.Entity.MyfileManager myfilemana = new TelteTor.Entity.MyfileManager();

        public string sEitemLocalMode = "";

        public string sEitemArea = "";

        private string currentRowKeyWords = "";
        private bool IsFirstRun = true;

        /// <summary>
        /// MainGrid and MainView are aliases for the designer's grid and view, and every toolbar
        /// handler reaches the grid only through them. The first tab page cannot be closed and is
        /// added here, so the tab control always has a selected page whose Text and Tag the
        /// handlers can read.
        /// </summary>
        public UCGrid()
        {
            InitializeComponent();
            this.SetSomeControlsFont();
            this.MainGrid = this.gridControlUC;
            this.MainView = this.gridViewUC;
            this.xtraTabPage1.ShowCloseButton = DevExpress.Utils.DefaultBoolean.False;
            this.xtraTabControl1.TabPages.Add(this.xtraTabPage1);
              
        }

        /// <summary>
        /// Pins the word columns to the left and builds the nine-column schema of dUCGridMyfile.
        /// Price is typed double and the other eight columns, Hits included, are typed string.
        /// </summary>
        public void Init()
        {
            Words.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.gridViewUC.OptionsSelection.MultiSelect = true; //支持多行选择
            ColumnWords.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            // System.Type.GetType("System.Double") and the similar calls resolve to the same
            // runtime types as typeof(double) and typeof(string).
            dUCGridMyfile = new System.Data.DataTable();
            dUCGridMyfile.Columns.Add("Words", System.Type.GetType("System.String"));
            dUCGridMyfile.Columns.Add("Price", System.Type.GetType("System.Double"));
            dUCGridMyfile.Columns.Add("Status", System.Type.GetType("System.String"));
            dUCGridMyfile.Columns.Add("WordsID", System.Type.GetType("System.String"));
            dUCGridMyfile.Columns.Add("GroupsID", System.Type.GetType("System.String"));
            dUCGridMyfile.Columns.Add("Plans", System.Type.GetType("System.String"));
            dUCGridMyfile.Columns.Add("PlansID", System.Type.GetType("System.String"));
            dUCGridMyfile.Columns.Add("Groups", System.Type.GetType("System.String"));
            dUCGridMyfile.Columns.Add("Hits", System.Type.GetType("System.String"));
        }

        /// <summary>
        /// The events below let the host answer questions about task state, supply data or receive
        /// requests. Each raise site in this part checks for null first, so a check whose event has
        /// no handler is skipped rather than failed.
        /// </summary>
        public delegate TelteTor.Entity.AdliveInfo GetAdliveInfoCallback();
        public event GetAdliveInfoCallback GetAdliveInfoEvent;

        public delegate void SockTaskStopByName(string taskname);
        public event SockTaskStopByName OnSockTaskStopByName;

        public delegate void EndSearch();
        public event EndSearch OnEndSearch;

        public delegate void GenerateFile(object supermessage);
        public event GenerateFile OnGenerateFile;

        public delegate void ReloginSocketVisory(SmartThreadPool.SmartThreadPool pool);
        public event ReloginSocketVisory OnReloginSocketVisory;

        /// <summary>
        /// Takes the task name, which is the selected tab's Text. The remove handlers treat a false
        /// answer as "the task is adjusting prices" and refuse to remove anything.
        /// </summary>
        public delegate bool SockReturnTaskSpeed(string taskname);
        public event SockReturnTaskSpeed OnSockReturnTaskSpeed;

        public delegate bool SockReturnTaskISView();
        public event SockReturnTaskISView OnSockReturnTaskISView;

        /// <summary>
        /// In RemoveAll this handler is never called: the code only tests whether it is wired, to
        /// decide whether the speed and rank-check callbacks are consulted.
        /// </summary>
        public delegate bool SockTaskIsDoing(string taskname);
        public event SockTaskIsDoing OnSockTaskIsCanDoing;

        /// <summary>
        /// Simple pass-through to _LoginItem; the import dialog receives this value when it is
        /// created.
        /// </summary>
        public TelteTor.Login.LoginItem LoginItem
        {
            get
            {
                return this._LoginItem;
            }
            set
            {
                this._LoginItem = value;
            }
        }

        /// <summary>
        /// Moves focus to the grid before selecting, so the selection happens in the grid the user
        /// is looking at; any exception is written to the log under this control's type name.
        /// </summary>
        private void btnItem_SelectAll_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                this.MainGrid.Focus();
                this.MainView.SelectAll();
            }
            catch (Exception ex)
            {
                TelteTor.Helper.LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }

        /// <summary>
        /// Inverts the selection in three cases. If every row is selected the selection is cleared,
        /// and if none is selected all rows are selected. Otherwise each row handle from 0 to
        /// RowCount-1 is flipped: with 5 rows and rows 1 and 3 selected, rows 0, 2 and 4 end up
        /// selected.
        /// </summary>
        private void btnItem_RevSelect_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                this.MainGrid.Focus();
                if (this.MainView.SelectedRowsCount == this.MainView.RowCount)
                {
                    this.MainView.ClearSelection();
                }
                else if (this.MainView.SelectedRowsCount == 0)
                {
                    this.MainView.SelectAll();
                }
                else
                {
                    for (int i = 0; i < this.MainView.RowCount; i++)
                    {
                        if (this.MainView.IsRowSelected(i))
                        {
                            this.MainView.UnselectRow(i);
                        }
                        else
                        {
                            this.MainView.SelectRow(i);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TelteTor.Helper.LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }

        /// <summary>
        /// Removes every keyword that the view currently shows, after a confirmation. It stops with
        /// a message when the grid is empty and when the host reports price adjustment or a rank
        /// check in progress. The WordsId values are sent to RemoveTaskWords as a single
        /// comma-joined string.
        /// </summary>
        private void btnItem_RemoveAll_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                int n = this.MainView.RowCount;
                if (n == 0)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("请先选择关键词保存至任务列表！");
                    return;
                }
                DialogResult result = DevExpress.XtraEditors.XtraMessageBox.Show("您确定移除全部关键词吗？", "确定操作", MessageBoxButtons.OKCancel);
                if (result == DialogResult.OK)
                {
                    // The price and rank-check checks only run when OnSockTaskIsCanDoing has a
                    // handler; without one, removal goes ahead unchecked.
                    if (this.OnSockTaskIsCanDoing != null)
                    {
                        if (this.OnSockReturnTaskSpeed != null)
                        {
                            if (!this.OnSockReturnTaskSpeed(this.xtraTabControl1.SelectedTabPage.Text))
                            {
                                DevExpress.XtraEditors.XtraMessageBox.Show("任务正在调价，无法移除关键词！");
                                return;
                            }
                        }
                        if (this.OnSockReturnTaskISView != null)
                        {
                            // The view callback returns false while a rank check (查排名) runs.
                            if (!this.OnSockReturnTaskISView())
                            {
                                DevExpress.XtraEditors.XtraMessageBox.Show("查排名，无法移除关键词！");
                                return;
                            }
                        }
                    }

                    TelteTor.Business.GenerateNewMyfileTable genfile = new TelteTor.Business.GenerateNewMyfileTable(myfilemana);

                    StringBuilder KeyWords = new StringBuilder();
                    // Handles 0..RowCount-1 cover the rows the view shows, in display order, so
                    // rows hidden by a filter are not included. For ids 12 and 15 the loop builds
                    // "12,15," and the TrimEnd call below turns it into "12,15".
                    for (int i = 0; i < n; i++)
                    {
                        System.Data.DataRowView thisRow = this.MainView.GetRow(i) as System.Data.DataRowView;
                        KeyWords.Append(thisRow["WordsId"].ToString()).Append(",");
                    }
                    if (genfile.RemoveTaskWords(KeyWords.ToString().TrimEnd(new char[] { ',' })))
                    {
                        // On success the grid is unbound rather than emptied row by row. If
                        // RemoveTaskWords returns false, the grid keeps its data and a message is
                        // shown.
                        this.MainGrid.DataSource = null;
                    }
                    else
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show("移除关键词失败,请重新操作！");
                    }
                }
            }
            catch (Exception ex)
            {
                TelteTor.Helper.LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }

        /// <summary>
        /// Removes only the selected keywords. Unlike RemoveAll, the price and rank-check checks
        /// run whenever their own callbacks are wired. The grid rows are removed from the bound
        /// DataTable before RemoveTaskWords is called, so a false result shows a message while the
        /// rows stay off the grid.
        /// </summary>
        private void btnItem_RemoveSelected_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                if (this.MainView.SelectedRowsCount == 0)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("请选择要移除的关键词");
                    return;
                }
                // The focused handle is saved before the confirmation so that focus can be put
                // back near the same place once rows are gone.
                int focusindex = this.MainView.FocusedRowHandle;
                DialogResult result = DevExpress.XtraEditors.XtraMessageBox.Show("您确定移除选择的关键词吗？", "确定操作", MessageBoxButtons.OKCancel);
                if (result == DialogResult.OK)
                {
                    if (this.OnSockReturnTaskSpeed != null)
                    {
                        if (!this.OnSockReturnTaskSpeed(this.xtraTabControl1.SelectedTabPage.Text))
                        {
                            DevExpress.XtraEditors.XtraMessageBox.Show("任务正在调价，无法移除关键词！");
                            return;
                        }
                    }

                    if (this.OnSockReturnTaskISView != null)
                    {
                        // The view callback returns false while a rank check (查排名) runs.
                        if (!this.OnSockReturnTaskISView())
                        {
                            DevExpress.XtraEditors.XtraMessageBox.Show("查排名，无法移除关键词！");
                            return;
                        }
                    }

                    TelteTor.Business.GenerateNewMyfileTable genfile = new TelteTor.Business.GenerateNewMyfileTable(myfilemana);

                    StringBuilder KeyWords = new StringBuilder();
                    // The selected handles are first turned into DataRow objects and only then
                    // removed. Removing rows while reading by handle would shift the later handles
                    // onto the wrong rows.
                    int[] selectedarry = this.MainView.GetSelectedRows();
                    List<System.Data.DataRow> datalist = new List<System.Data.DataRow>();
                    // The cast needs the grid to be bound directly to a DataTable; any other
                    // source fails here and is logged.
                    DataTable dtMygridcontrol = (DataTable)this.MainGrid.DataSource;
                    for (int i = 0; i < selectedarry.Length; i++)
                    {
                        System.Data.DataRow thisRow = this.MainView.GetDataRow(selectedarry[i]);
                        KeyWords.Append(thisRow["WordsId"].ToString()).Append(",");
                        datalist.Add(thisRow);
                    }
                    foreach (DataRow dr in datalist)
                    {
                        dtMygridcontrol.Rows.Remove(dr);
                    }
                    if (!genfile.RemoveTaskWords(KeyWords.ToString().TrimEnd(new char[] { ',' })))
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show("操作失败！请重新操作。");
                    }
                    // Restores focus, clamped to the new last row. Example: 10 rows with focus on
                    // 8, and 3 removed, leaves 7 rows; 8 is not below 7, so focus goes to 6. If
                    // every row is removed, the result is -1.
                    if (focusindex < this.MainView.RowCount)
                    {
                        this.MainView.FocusedRowHandle = focusindex;
                    }
                    else
                    {
                        this.MainView.FocusedRowHandle = this.MainView.RowCount - 1;
                    }
                }
            }
            catch (Exception ex)
            {
                TelteTor.Helper.LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }

        /// <summary>
        /// Copies the bundled template from the Templet folder under the application base directory
        /// to the chosen path, overwriting any file already there. An empty path means the user
        /// cancelled.
        /// </summary>
        private void btnItem_DownTemplet_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                string modelfile = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Templet", "keyword_templet.xls");
                if (!System.IO.File.Exists(modelfile))
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("系统文件缺失，请重新安装修复系统!");
                    return;
                }
                string savefile = this.ShowSaveFileDialog("下载模板", "Microsoft Excel|*.xls", "keyword_templet");
                if (savefile != "")
                {
                    System.IO.File.Copy(modelfile, savefile, true);
                }
            }
            catch (Exception ex)
            {
                TelteTor.Helper.LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }

        /// <summary>
        /// Raised elsewhere to reload a grid for a given task name and index.
        /// </summary>
        public delegate void RefreshDgvContent(DevExpress.XtraGrid.GridControl grid, string taskname, string taskindex);
        public event RefreshDgvContent OnRefreshDgvContent;

        /// <summary>
        /// Raised after a confirmed import with the imported table and the dialog's isCover flag,
        /// so the host can reload the given grid with the new data.
        /// </summary>
        public delegate void RefreshDgvViewData(DevExpress.XtraGrid.GridControl dgv,DataTable dt, bool isCover);
        public event RefreshDgvViewData OnRefreshDgvViewData;

        /// <summary>
        /// 导入关键词Excel
        /// </summary>
        private void btnItem_Import_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // The dialog is kept in a static field, so any earlier instance is disposed before
                // a new one replaces it.
                if (IxtaLinExcelImport.frm != null)
                {
                    IxtaLinExcelImport.frm.Dispose();
                }
                    DevExpress.XtraGrid.GridControl mygridControl = GetCurGridControl();
                    DevExpress.XtraGrid.Views.Grid.GridView mygridView = GetCurGridView();

                    // The dialog gets the login, the task index (tab Tag), the task name (tab
                    // Text), the current grid view and the pool. Its own speed check is relayed to
                    // the host through frm_OnSockReturnTaskSpeed.
                    IxtaLinExcelImport.frm = new IxtaLinExcelImport(this.LoginItem, this.xtraTabControl1.SelectedTabPage.Tag.ToString(), this.xtraTabControl1.SelectedTabPage.Text, mygridView,this.pool);
                    IxtaLinExcelImport.frm.OnSockReturnTaskSpeed += new IxtaLinExcelImport.SockReturnTaskSpeed(frm_OnSockReturnTaskSpeed);
                    IxtaLinExcelImport.frm.ShowDialog();

                    // Data goes back to the host only when the dialog closes with
                    // DialogResult.Yes; any other result discards the import.
                    if (IxtaLinExcelImport.frm.DialogResult == DialogResult.Yes)
                    {
                        if (this.OnRefreshDgvViewData != null)
                            this.OnRefreshDgvViewData(mygridControl, IxtaLinExcelImport.frm.dt_TaskInfo, IxtaLinExcelImport.frm.isCover);
                    }
            }
            catch (Exception ex)
            {
                TelteTor.Helper.LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }

        /// <summary>
        /// Relays the import dialog's speed question to the host, and answers false when the host
        /// has not wired OnSockReturnTaskSpeed.
        /// </summary>
        public bool frm_OnSockReturnTaskSpeed(string taskname)
        {
            if (this.OnSockReturnTaskSpeed != null)
            {
                return this.OnSockReturnTaskSpeed(taskname);
            }
            return false;
        }

        /// <summary>
        /// Each row the view shows is copied, in display order, into an ArrayList bound to the
        /// separate tempgridControl, and tempgridView is exported. The xls file therefore follows
        /// the current filter and sort, while MainView's layout stays untouched.
        /// TextExportMode.Value writes cell values rather than display text.
        /// </summary>
        private void btnItem_Excel_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                string savefile = this.ShowSaveFileDialog("Excel 文件", "Excel 文件|*.xls", "关键词导出文件");
                if (savefile != "")
                {
                    try
                    {
                        System.Collections.ArrayList dataList = new System.Collections.ArrayList();
                        for (int i = 0; i <this.MainView.RowCount; i++)
                        {
                            Object row = this.MainView.GetRow(i);
                            dataList.Add(row);
                        }
                        this.tempgridControl.DataSource = dataList;
                        DevExpress.XtraPrinting.ExportOptionsBase options = new DevExpress.XtraPrinting.XlsExportOptions(DevExpress.XtraPrinting.TextExportMode.Value, true,true,false,false);
                        tempgridView.Export(DevExpress.XtraPrinting.ExportTarget.Xls, savefile,options);
                    }
                    catch(Exception ex){

                        TelteTor.Helper.LogHelper.Write(this.GetType().ToString(), ex.ToString());
                    }
                    
                }
            }
            catch (Exception ex)
            {
                TelteTor.Helper.LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }

        private void btnItem_PDF_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                string savefile = this.ShowSaveFileDialog("PDF 文件", "PDF文件|*.pdf", "关键词导出文件");
                if (savefile != "")
                {
                    // The last column, by index in the Columns collection, is hidden only for the
                    // export call and shown again afterwards, so it never appears in the pdf.
                    int colCount = this.MainView.Columns.Count;
                    this.MainView.Columns[colCount - 1].Visible = false;
                    this.MainView.Export(DevExpress.XtraPrinting.ExportTarget.Pdf, savefile);
                    this.MainView.Columns[colCount - 1].Visible = true;
                }
            }
            catch (Exception ex)
            {
                TelteTor.Helper.LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }

        private void btnItem_Html_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                string savefile = this.ShowSaveFileDialog("Html 文件", "html 文件|*.html", "关键词导出文件");
                if (savefile != "")
                {
                    // Same scheme as the pdf export: the last column is hidden for the html export
                    // only.
                    int colCount = this.MainView.Columns.Count;
                    this.MainView.Columns[colCount - 1].Visible = false;
                    this.MainView.Export(DevExpress.XtraPrinting.ExportTarget.Html, savefile);
                    this.MainView.Columns[colCount - 1].Visible = true;

                }
            }
            catch (Exception ex)
            {
                TelteTor.Helper.LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }

        private void btnItem_RTF_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                string savefile = this.ShowSaveFileDialog("Rtf 文件", "Rtf 文件|*.rtf", "关键词导出文件");
                if (savefile != "")
                {
                    // Same scheme as the pdf export: the last column is hidden for the rtf export
                    // only.
                    int colCount = this.MainView.Columns.Count;
                    this.MainView.Columns[colCount - 1].Visible = false;
                    this.MainView.Export(DevExpress.XtraPrinting.ExportTarget.Rtf, savefile);
                    this.MainView.Columns[colCount - 1].Visible = true;
                }
            }
            catch (Exception ex)
            {
                TelteTor.Helper.LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }

        /// <summary>
        /// Returns the chosen path, or "" when the dialog is not confirmed with OK; every caller
        /// here tests for "" before writing anything. Exceptions go on to the caller, whose handler
        /// logs them.
        /// </summary>
        private string ShowSaveFileDialog(string title, string filter, string name)
        {
            try
            {
                SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                saveFileDialog1.Title = title;
                saveFileDialog1.FileName = name;
                saveFileDialog1.Filter = filter;
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    return saveFileDialog1.FileName;
                }
                else
                {
                    return "";
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The open-file counterpart, with the same contract: the chosen path on OK, "" otherwise.
        /// </summary>
        private string ShowOpenFileDialog(string title, string filter, string name)
        {
            try
            {
                OpenFileDialog saveFileDialog1 = new OpenFileDialog();
                saveFileDialog1.Title = title;
                saveFileDialog1.FileName = name;
                saveFileDialog1.Filter = filter;
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    return saveFileDialog1.FileName;
                }
                else
                {
                    return "";
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Walks every negative-word setting and opens the settings dialog for each one whose
        /// TaskIndex string equals the selected tab's Tag, so several matching entries open one
        /// dialog after another. The setting is written with WriteFile only when the dialog returns
        /// Yes.
        /// </summary>
        private void barNoWordSet_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                for (int i = 0; i < nowordssetlist.NoWordssetlist.Count; i++)
                {
                    TelteTor.SystemSetting.NoWordsSetting nwordsset = nowordssetlist.NoWordssetlist[i];
                    if (nwordsset.TaskIndex.ToString() == this.xtraTabControl1.SelectedTabPage.Tag.ToString())
                    {
                        if (IxtaLinNoWordsSet.frm != null)
                        {
                            try
                            {
                                // Errors from disposing the old dialog are swallowed, so a dialog
                                // that is already gone does not stop a new one from opening.
                                IxtaLinNoWordsSet.frm.Dispose();
                            }
                            catch { }
                        }
                        IxtaLinNoWordsSet.frm = new IxtaLinNoWordsSet(nwordsset);
                        // SetNoWords is wired before the dialog is shown, so the dialog can report
                        // changes through it while still open.
                        IxtaLinNoWordsSet.frm.OnReturnNWSet += new IxtaLinNoWordsSet.ReturnNWSet(SetNoWords);
                        IxtaLinNoWordsSet.frm.ShowDialog();
                        if (IxtaLinNoWordsSet.frm.DialogResult == DialogResult.Yes)
                        {
                            if (IxtaLinNoWordsSet.frm.m_NoWordsSetting != null)
                            {
                                // This only rebinds the local variable: the entry held in
                                // nowordssetlist is not replaced, and only WriteFile receives the
                                // edited setting.
                                nwordsset = IxtaLinNoWordsSet.frm.m_NoWordsSetting;
                            }
                        }
                        DialogResult result = IxtaLinNoWordsSet.frm.DialogResult;
                        if (result == DialogResult.Yes)
                        {
                            WriteFile(nwordsset);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TelteTor.Helper.LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }
            
        /// <summary>
        /// Events that hand a row out for copying and ask the host to paste; they are raised
        /// elsewhere in the class.
        /// </summary>
        public delegate void Copydata(object copyrow);
        public event Copydata OnCopydata;
        public delegate void Pastdata();
        public event Pastdata OnPastdata;

        public delegate void EndSocketTabReplace(string tabName);

        public delegate void SockTaskTimer(TelteTor.Model.TaskTimeInfo tasktimeinfo);

        /// <summary>
        /// Worker-thread results re-enter the grid and the log box on the UI thread through these.
        /// </summary>
        private delegate void AccessGrid(object obj);
        /// <summary>
        /// Used with AccessGrid to pass status text from worker threads to the UI thread.
        /// </summary>
        private delegate void PrintInfo(string msg);
    }
}
