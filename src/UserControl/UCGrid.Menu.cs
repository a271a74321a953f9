/*
 * Implements the grid's bar-menu and right-click actions: choosing visible columns, exporting the
 * selected rows to Excel, bulk edits of match mode, status and price, the task timer, removing
 * duplicate keywords, filtering by keyword, copying keywords and checking ranks. Most edit actions
 * collect the WordsID of MainView's selected rows and open a modal dialog held in that dialog's
 * static frm field. On a Yes result they write the dialog's value back into the DataTable behind
 * MainView. Column choices are applied to both MainView and tempgridView, and the export binds the
 * selected rows to tempgridView. Rank checks pass the selected keywords to a business object, on
 * the XML or Ajax path depending on LoginItem.IsXML; results come back through
 * Notifier_CallbackEvent and reach the memo and grid through Invoke when called off the UI thread.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Card;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.Utils;
using TelteTor.Business;
using TelteTor.Entity;
using TelteTor.Helper;
using TelteTor.Login;
using TelteTor.Model;
using TelteTor.RankAndPrice;
using TelteTor.SystemSetting;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraPrinting;
using HtmlAgilityPack;
using DevExpress.XtraEditors.Repository;
using SmartThreadPool;
using DevExpress.Utils.Menu;

namespace TelteTor.UserControl
{
    public partial class UCGrid : DevExpress.XtraEditors.XtraUserControl
    {
        #region 初始化菜单功能

        /// <summary>
        /// Opens the column chooser for the current tab with every column except those captioned
        /// Mark and 关键词, keyed by field name. A duplicate field name makes Dictionary.Add throw,
        /// which is logged below, and then no dialog is shown.
        /// </summary>
        private void barButtonItem2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                Dictionary<string, string> dulikeyinfo = new Dictionary<string, string>();
                for (int j = 0; j < MainView.Columns.Count; j++)
                {
                    if (MainView.Columns[j].Caption != "Mark" && MainView.Columns[j].Caption != "关键词")
                    {
                        dulikeyinfo.Add(MainView.Columns[j].FieldName, MainView.Columns[j].Caption);
                    }
                }
                AdjustColumn f = new AdjustColumn(dulikeyinfo, xtraTabControl1.SelectedTabPage.Tag.ToString(), _LoginItem);
                AdjustColumn.bHasadjust = false;
                f.ShowDialog();
                // This tests a static flag on AdjustColumn, not the instance f. The flag is reset
                // above, so it tells whether this dialog saved a selection, and nothing else.
                if (!AdjustColumn.bHasadjust)
                {
                    return;
                }
                else
                {
                    Dictionary<string, string>.Enumerator iter = f.dColumnSelect.GetEnumerator();
                    // Every column except Words is hidden first and only the chosen ones are shown
                    // again below, so a column left out of the selection stays hidden.
                    foreach (GridColumn gc in MainView.Columns)
                    {
                        if (gc.Name != "Words")
                        {
                            gc.Visible = false;
                            gc.VisibleIndex = -1;
                        }
                    }

                    // tempgridView is changed in step with MainView so that an Excel export shows
                    // the same chosen columns; its keyword column is named ColumnWords rather than
                    // Words.
                    foreach (GridColumn gc in tempgridView.Columns)
                    {
                        if (gc.Name != "ColumnWords")
                        {
                            gc.Visible = false;
                            gc.VisibleIndex = -1;
                        }
                    }


                    List<GridColumn> lg = new List<GridColumn>();
                    List<GridColumn> temlg = new List<GridColumn>();
                    while (iter.MoveNext())
                    {

                        lg.Add(this.MainView.Columns[iter.Current.Key.ToString()]);
                        // The selection names MainView's QualityBitmap column, while tempgridView
                        // shows quality as its QualityDegree column, so that one key is mapped
                        // across.
                        if (iter.Current.Key.ToString() != "QualityBitmap")
                        {
                            temlg.Add(this.tempgridView.Columns[iter.Current.Key.ToString()]);
                        }
                        else
                        {
                            temlg.Add(this.tempgridView.Columns["QualityDegree"]);
                        }
                    }

                    // Each column is set to visible position 1, which puts it ahead of those
                    // placed before it, so walking from the last entry to the first leaves them in
                    // dColumnSelect's enumeration order right after the first visible column.
                    // Example: A, B, C gives C, then B C, then A B C.
                    for (int i = lg.Count - 1; i >= 0; i--)
                    {
                        lg[i].Visible = true;
                        lg[i].VisibleIndex = 1;
                    }
                    // The same reversed placement for tempgridView, with QualityDegree standing
                    // where QualityBitmap was chosen.
                    for (int j = temlg.Count - 1; j >= 0; j--)
                    {
                        temlg[j].Visible = true;
                        temlg[j].VisibleIndex = 1;
                    }

                }
            }
            catch (Exception r)
            {
                LogHelper.Write(this.GetType().ToString(), r.ToString());
            }
        }

        /// <summary>
        /// Applies the setting to the in-memory list first and only then writes it with WriteFile,
        /// so if the list edit throws nothing is written. Failures are only logged, so the caller
        /// cannot tell whether the file was saved.
        /// </summary>
        public void SetNoWords(NoWordsSetting _m_NoWordSet)
        {
            try
            {
                EditNoWordsSetsInfo(nowordssetlist.NoWordssetlist, _m_NoWordSet);
                WriteFile(_m_NoWordSet);
            }
            catch (Exception e)
            {
                LogHelper.Write(this.GetType().ToString(), e.ToString());
            }
        }



        /// <summary>
        /// Exports only MainView's selected rows, and does so through tempgridView, so the file
        /// follows that grid's column layout and not MainView's.
        /// </summary>
        private void barItemCheck_Excel_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                string exportfile = ShowSaveFileDialog("Excel 文件", "Excel 文件|*.xls", "关键词导出文件");
                // An empty string from ShowSaveFileDialog means no file was chosen, and then
                // nothing is exported.
                if (exportfile != "")
                {
                    ArrayList listAll = new ArrayList();
                    // With no selected row the list stays empty and the export still runs with no
                    // data.
                    int[] selectrows = MainView.GetSelectedRows();
                    for (int i = 0; i < selectrows.Length; i++)
                    {
                        object obj = MainView.GetRow(selectrows[i]);
                        listAll.Add(obj);
                    }

                    // Rebinding replaces whatever tempgridControl showed before. The row objects
                    // are the ones MainView returns, added in selection order.
                    tempgridControl.DataSource = listAll;
                    // TextExportMode.Value writes the cell values rather than their display text.
                    ExportOptionsBase exportXlsxOptions = new XlsExportOptions(TextExportMode.Value, true, true, false, false);
                    tempgridView.Export(ExportTarget.Xls, exportfile, exportXlsxOptions);
                }

            }
            catch (Exception w)
            {
                LogHelper.Write(this.GetType().ToString(), w.ToString());
            }

        }

        /// <summary>
        /// 关键词查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bSearch_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // The dialog stays in a static field after it closes so that its results can be
                // read below. An earlier instance is disposed only when the next search opens.
                if (IxtaLinSearch.frm != null)
                {
                    IxtaLinSearch.frm.Dispose();
                }
                //取出当前Tab页面表格
                DevExpress.XtraGrid.GridControl currentgridcontrol = GetCurGridControl();
                DevExpress.XtraGrid.Views.Grid.GridView currentgridview = GetCurGridView();
                // The dialog receives this control, the tab's Tag and Text, the current view and
                // the shared pool, and its SockReturnTaskSpeed event is routed to
                // frm_OnSockReturnTaskSpeed.
                IxtaLinSearch.frm = new IxtaLinSearch(this, LoginItem, xtraTabControl1.SelectedTabPage.Tag.ToString(), xtraTabControl1.SelectedTabPage.Text, currentgridview, pool);
                IxtaLinSearch.frm.OnSockReturnTaskSpeed += new IxtaLinSearch.SockReturnTaskSpeed(frm_OnSockReturnTaskSpeed);
                IxtaLinSearch.frm.ShowDialog();

                // OnRefreshDgvViewData is raised with the grid that was current when the dialog
                // opened. If the user switches tabs later, the result still goes to the original
                // grid.
                if (IxtaLinSearch.frm.DialogResult == DialogResult.Yes && OnRefreshDgvViewData != null)
                {
                    OnRefreshDgvViewData(currentgridcontrol, IxtaLinSearch.frm.dt_TaskInfo, IxtaLinSearch.frm.isCover);
                }
            }
            catch (Exception r)
            {
                LogHelper.Write(this.GetType().ToString(), r.ToString());
            }
        }


        /// <summary>
        /// 修改匹配模式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barUpdateChkKWsMode_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // Collects the WordsID of each selected row in selection order. A row that is not
                // a DataRowView, or an ID that does not convert to Int32, throws; the action is
                // then logged and no dialog opens.
                List<int> keyRowIDs = new List<int>();
                int[] selectRows = MainView.GetSelectedRows();
                for (int i = 0; i < selectRows.Length; i++)
                {
                    DataRowView curRowView = MainView.GetRow(selectRows[i]) as DataRowView;
                    keyRowIDs.Add(Convert.ToInt32(curRowView["WordsID"].ToString()));
                }
                // keyRowIDs is never null here, so the count is the test that matters, and an
                // empty selection only shows a prompt.
                if (keyRowIDs != null && keyRowIDs.Count != 0)
                {
                    // The dialog receives the IDs, the login, the pool and the tab's Tag, and
                    // exposes the chosen mode as cmode after it closes.
                    ChangeMode.frm = new ChangeMode(keyRowIDs, LoginItem, pool, xtraTabControl1.SelectedTabPage.Tag.ToString());
                    ChangeMode.frm.OnReloginSocketVisory += new ChangeMode.ReloginSocketVisory(frm_OnReloginSocketVisory);
                    ChangeMode.frm.ShowDialog();
                    if (ChangeMode.frm.DialogResult == DialogResult.Yes)
                    {
                        // Rows are changed in the DataTable behind the view, so every row with a
                        // selected WordsID is updated, including rows hidden by the keyword
                        // filter.
                        DataTable dt = (MainView.DataSource as DataView).Table;
                        for (int i = 0; i < keyRowIDs.Count; i++)
                        {
                            // For ID 12 the filter is WordsID='12'. An ID with no row gives an
                            // empty array and is skipped.
                            DataRow[] DR = dt.Select("WordsID='" + keyRowIDs[i] + "'");
                            if (DR != null && DR.Length > 0)
                            {
                                for (int j = 0; j < DR.Length; j++)
                                {
                                    DR[j]["MatchMode"] = ChangeMode.frm.cmode;
                                }
                            }
                        }
                    }
                }
                else
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("请选择要修改匹配模式的关键词");
                }
            }
            catch (Exception u)
            {
                LogHelper.Write(this.GetType().ToString(), u.ToString());
            }
        }

        /// <summary>
        /// 修改状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barStartKWs_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                List<int> keyRowIDs = new List<int>();
                int[] selectRows = MainView.GetSelectedRows();
                for (int i = 0; i < selectRows.Length; i++)
                {
                    DataRowView curRowView = MainView.GetRow(selectRows[i]) as DataRowView;
                    keyRowIDs.Add(Convert.ToInt32(curRowView["WordsID"].ToString()));
                }
                if (keyRowIDs != null && keyRowIDs.Count != 0)
                {
                    // Same flow as the match-mode edit: on Yes, cstatus goes into StatusName of
                    // every row whose WordsID was selected, and any other result leaves the grid
                    // unchanged.
                    ChangeStatus.frm = new ChangeStatus(keyRowIDs, LoginItem, pool, xtraTabControl1.SelectedTabPage.Tag.ToString());
                    ChangeStatus.frm.OnReloginSocketVisory += new ChangeStatus.ReloginSocketVisory(frm_OnReloginSocketVisory);
                    ChangeStatus.frm.ShowDialog();
                    if (ChangeStatus.frm.DialogResult == DialogResult.Yes)
                    {
                        DataTable dt = (MainView.DataSource as DataView).Table;
                        for (int i = 0; i < keyRowIDs.Count; i++)
                        {
                            DataRow[] DR = dt.Select("WordsID='" + keyRowIDs[i] + "'");
                            if (DR != null && DR.Length > 0)
                            {
                                for (int j = 0; j < DR.Length; j++)
                                {
                                    DR[j]["StatusName"] = ChangeStatus.frm.cstatus;
                                }
                            }
                        }
                    }
                }
                else
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("请选择要开始|暂停的关键词");
                }
            }
            catch (Exception r)
            {
                LogHelper.Write(this.GetType().ToString(), r.ToString());
            }
        }

        //修改价格
        private void barUpdateChkKWsPrice_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                List<int> keyRowIDs = new List<int>();
                int[] selectRows = MainView.GetSelectedRows();
                for (int i = 0; i < selectRows.Length; i++)
                {
                    DataRowView curRowView = MainView.GetRow(selectRows[i]) as DataRowView;
                    keyRowIDs.Add(Convert.ToInt32(curRowView["WordsID"].ToString()));
                }
                if (keyRowIDs != null && keyRowIDs.Count != 0)
                {
                    // Same flow again: on Yes, the single value cprice is written to Price of
                    // every row with a selected WordsID.
                    ChangePrice.frm = new ChangePrice(keyRowIDs, LoginItem, pool, xtraTabControl1.SelectedTabPage.Tag.ToString());
                    ChangePrice.frm.OnReloginSocketVisory += new ChangePrice.ReloginSocketVisory(frm_OnReloginSocketVisory);
                    ChangePrice.frm.ShowDialog();
                    if (ChangePrice.frm.DialogResult == DialogResult.Yes)
                    {
                        DataTable dt = (MainView.DataSource as DataView).Table;
                        for (int i = 0; i < keyRowIDs.Count; i++)
                        {
                            DataRow[] DR = dt.Select("WordsID='" + keyRowIDs[i] + "'");
                            if (DR != null && DR.Length > 0)
                            {
                                for (int j = 0; j < DR.Length; j++)
                                {
                                    DR[j]["Price"] = ChangePrice.frm.cprice;
                                }
                            }
                        }
                    }
                }
                else
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("请选择要修改价格的关键词");
                }
            }
            catch (Exception r)
            {
                LogHelper.Write(this.GetType().ToString(), r.ToString());
            }
        }


        // 自动任务定时
        private void barAutoPriceTimer_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Unlike the other handlers this one has no try/catch, so an exception here is not
            // logged by it.
            if (TaskTimeSet.frm != null)
            {
                TaskTimeSet.frm.Dispose();
            }
            // Timer settings are matched to the tab by its Text, not its Tag. Only the first entry
            // with that name is edited, and with no match nothing opens.
            for (int i = 0; i < m_tasktimeinfolist.TasktimeIntoList.Count; i++)
            {
                if (m_tasktimeinfolist.TasktimeIntoList[i].TaskName == xtraTabControl1.SelectedTabPage.Text
                && m_tasktimeinfolist.TasktimeIntoList[i].TaskName == xtraTabControl1.SelectedTabPage.Text)
                {
                    TaskTimeSet.frm = new TaskTimeSet(m_tasktimeinfolist.TasktimeIntoList[i]);
                    TaskTimeSet.frm.ShowDialog();
                    if (TaskTimeSet.frm.DialogResult == DialogResult.Yes)
                    {
                        // The edited settings replace the list entry in memory only; nothing in
                        // this method writes them out.
                        m_tasktimeinfolist.TasktimeIntoList[i] = TaskTimeSet.frm.m_tasktimeinfo;
                    }
                    // Disposed right after use, unlike the search dialog, because its result has
                    // already been copied into the list.
                    TaskTimeSet.frm.Dispose();
                    return;
                }
            }
        }

        /// <summary>
        /// 选中词按比例调价（初始出价）
        /// </summary>
        private void barInitialPrice_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                List<int> keyRowIDs = new List<int>();
                int[] selectRows = MainView.GetSelectedRows();
                for (int i = 0; i < selectRows.Length; i++)
                {
                    DataRowView curRowView = MainView.GetRow(selectRows[i]) as DataRowView;
                    keyRowIDs.Add(Convert.ToInt32(curRowView["WordsID"].ToString()));
                }
                // Only the count is checked. An empty selection shows the same prompt as the price
                // edit.
                if (keyRowIDs.Count != 0)
                {
                    InitialPrice.frm = new InitialPrice(keyRowIDs, LoginItem, pool, xtraTabControl1.SelectedTabPage.Tag.ToString());
                    InitialPrice.frm.OnReloginSocketVisory += new InitialPrice.ReloginSocketVisory(frm_OnReloginSocketVisory);
                    InitialPrice.frm.ShowDialog();
                    // On Yes the dialog has reloaded the task rows of these keywords, so their new
                    // prices are copied into the grid by WordsID.
                    if (InitialPrice.frm.DialogResult == DialogResult.Yes && InitialPrice.frm.dtCurInfo != null)
                    {
                        DataTable dt = (MainView.DataSource as DataView).Table;
                        // Each returned row updates every grid row with its WordsID. A returned ID
                        // that is not in the grid matches nothing and changes nothing.
                        foreach (DataRow curRow in InitialPrice.frm.dtCurInfo.Rows)
                        {
                            DataRow[] DR = dt.Select("WordsID='" + curRow["WordsID"].ToString() + "'");
                            for (int j = 0; j < DR.Length; j++)
                            {
                                DR[j]["Price"] = curRow["Price"];
                            }
                        }
                    }
                }
                else
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("请选择要修改价格的关键词");
                }
            }
            catch (Exception r)
            {
                LogHelper.Write(this.GetType().ToString(), r.ToString());
            }
        }

        /// <summary>
        /// 复制选中关键词
        /// </summary>
        private void btnCopyKeyword_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // The selected rows give one keyword per line. With no selection the keyword
                // under the last right click is copied, as the hidden 复制 item does.
                System.Text.StringBuilder words = new System.Text.StringBuilder();
                int[] selectRows = MainView.GetSelectedRows();
                for (int i = 0; i < selectRows.Length; i++)
                {
                    object word = MainView.GetRowCellValue(selectRows[i], "Words");
                    if (word != null)
                    {
                        // Every keyword, the last one included, ends with \r\n. Rows whose Words
                        // cell is null are left out.
                        words.Append(word.ToString()).Append("\r\n");
                    }
                }
                string text = words.Length != 0 ? words.ToString() : currentRowKeyWords;
                // With neither a selection nor a stored keyword, the clipboard is left as it was.
                if (text != "")
                {
                    System.Windows.Forms.Clipboard.SetData(DataFormats.Text, text);
                }
            }
            catch (Exception r)
            {
                LogHelper.Write(this.GetType().ToString(), r.ToString());
            }
        }

        #region 移除重复关键词
        /// <summary>
        /// 按质量度：每组重复词保留质量度最高的一个
        /// </summary>
        private void btnBar_RemoveByQuality_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            RemoveDisTinctWords(true, "desc");
        }

        /// <summary>
        /// 按初始价格较高：每组重复词保留价格最高的一个
        /// </summary>
        private void btnBar_RemoveByHigh_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            RemoveDisTinctWords(false, "desc");
        }

        /// <summary>
        /// 按初始价格较低：每组重复词保留价格最低的一个
        /// </summary>
        private void btnBar_RemoveByLow_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            RemoveDisTinctWords(false, "asc");
        }

        /// <summary>
        /// The business layer keeps, for each word that occurs more than once, the row with the
        /// minimum ("asc") or maximum ("desc") value and deletes the others from the task table;
        /// the tab is then reloaded from the database.
        /// </summary>
        private void RemoveDisTinctWords(bool byQuality, string sortname)
        {
            try
            {
                // An empty grid is rejected before the confirmation, since there is nothing to
                // deduplicate.
                if (MainView.RowCount == 0)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("请先选择关键词保存至任务列表！");
                    return;
                }
                DialogResult result = DevExpress.XtraEditors.XtraMessageBox.Show("您确定移除重复关键词吗？", "确定操作", MessageBoxButtons.OKCancel);
                if (result != DialogResult.OK)
                {
                    return;
                }
                // The subscriber is asked with the tab's Text, and a false answer blocks the
                // removal. With no subscriber the check is skipped. Both checks run after the user
                // confirms, so they see the state at the moment of removal.
                if (OnSockReturnTaskSpeed != null && !OnSockReturnTaskSpeed(xtraTabControl1.SelectedTabPage.Text))
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("任务正在调价，无法移除关键词！");
                    return;
                }
                // The same rule for a running rank query: a false answer blocks, and no subscriber
                // lets the removal go on.
                if (OnSockReturnTaskISView != null && !OnSockReturnTaskISView())
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("查排名，无法移除关键词！");
                    return;
                }
                // The helper works on myfilemana and is given MainGrid. sortname decides whether
                // the minimum or the maximum value in each duplicate group survives.
                GenerateNewMyfileTable genfile = new GenerateNewMyfileTable(myfilemana);
                bool bRet = byQuality ? genfile.RemoveTaskWordsDisTinctByQuality(sortname, MainGrid)
                                      : genfile.RemoveTaskWordsDisTinctByPrice(sortname, MainGrid);
                if (bRet)
                {
                    // On success the tab is reloaded through the refresh menu handler, called with
                    // MainView as sender and no event args.
                    OnViewRefreshRowClick(MainView, null);
                }
                else
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("移除关键词失败,请重新操作！");
                }
            }
            catch (Exception r)
            {
                LogHelper.Write(this.GetType().ToString(), r.ToString());
            }
        }
        #endregion

        #region 关键词筛选
        private void comboSearchType1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The bar item takes the new value after this event, so the filter is applied once
            // the current message has been handled.
            this.BeginInvoke(new MethodInvoker(FilterWords));
        }

        /// <summary>
        /// Clicking the search box also schedules a filter pass, deferred in the same way.
        /// </summary>
        private void txtSearchValue1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.BeginInvoke(new MethodInvoker(FilterWords));
        }

        private void repositoryItemTextEdit1_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            // EditValueChanging comes before txtSearchValue holds the typed text.
            this.BeginInvoke(new MethodInvoker(FilterWords));
        }

        /// <summary>
        /// Shows only the rows of the current tab whose keyword contains (模糊匹配) or equals
        /// (全字匹配) the text in the search box; an empty box shows every row.
        /// </summary>
        private void FilterWords()
        {
            try
            {
                // Filtering goes through the DataView's RowFilter, so a grid bound to anything
                // else is left unfiltered.
                DataView dv = MainView.DataSource as DataView;
                if (dv == null)
                {
                    return;
                }
                // Leading and trailing spaces are ignored. A null or blank box gives an empty
                // filter, which clears any earlier one.
                string value = txtSearchValue.EditValue == null ? "" : txtSearchValue.EditValue.ToString().Trim();
                string filter = "";
                if (value != "")
                {
                    string type = comboSearchType.EditValue == null ? "" : comboSearchType.EditValue.ToString();
                    // Any match type other than 全字匹配, including none, falls through to a contains
                    // match.
                    if (type == "全字匹配")
                    {
                        // Quotes are doubled for the expression, so it's becomes Words = 'it''s'.
                        filter = "Words = '" + value.Replace("'", "''") + "'";
                    }
                    else
                    {
                        // Wildcard characters are bracketed so that they match themselves.
                        System.Text.StringBuilder like = new System.Text.StringBuilder();
                        // Example: 50% becomes Words LIKE '%50[%]%', so the percent sign matches
                        // literally and only the outer % signs act as wildcards.
                        foreach (char c in value)
                        {
                            if (c == '*' || c == '%' || c == '[' || c == ']')
                                like.Append('[').Append(c).Append(']');
                            else if (c == '\'')
                                like.Append("''");
                            else
                                like.Append(c);
                        }
                        filter = "Words LIKE '%" + like.ToString() + "%'";
                    }
                }
                // Assigning RowFilter makes the view filter again, so the assignment is skipped
                // when the text is unchanged, for example after typing only a trailing space.
                if (dv.RowFilter != filter)
                {
                    dv.RowFilter = filter;
                }
            }
            catch (Exception r)
            {
                LogHelper.Write(this.GetType().ToString(), r.ToString());
            }
        }
        #endregion

        #endregion
        #region 右键菜单
        private void UCGrid_Load(object sender, EventArgs e)
        {
            // Subscribed on load so that every change in the search editor, not only a committed
            // value, schedules FilterWords.
            this.txtSearchValue.Edit.EditValueChanging += repositoryItemTextEdit1_EditValueChanging;
        }

        /// <summary>
        /// 重新设置当前列
        /// </summary>
        /// <param name="tabpageindex"></param>
        public void ResetColumns(GridView curGridView, string tabpageindex)
        {
            try
            {
                // A null view means the default gridViewUC.
                if (curGridView == null)
                {
                    curGridView = gridViewUC;
                }
                string xml;

                #region 生成XML文件路径
                string strCampaignName = string.Empty;
                // Only the part of the login name before the first '@' names the account folder.
                if (_LoginItem.LoginName.Contains("@"))
                {
                    strCampaignName = _LoginItem.LoginName.Split('@')[0];
                }
                else
                {
                    strCampaignName = _LoginItem.LoginName;
                }
                string strPath = string.Format("\\{0}\\{1}", "Account", strCampaignName);
                // Example: login sales on tab 3 reads
                // StartupPath\Account\sales\SelectColumnXML\SelectColumn3.xml.
                xml = Application.StartupPath + strPath + "\\SelectColumnXML\\SelectColumn" + tabpageindex.ToString() + ".xml";
                #endregion

                // If no file loads, the view keeps its current columns.
                if (XMLProcess.XMLLoad(xml) != null)
                {
                    Dictionary<string, string> dGridClumnToVisible = new Dictionary<string, string>();
                    Dictionary<string, string> SelectColumns = new Dictionary<string, string>();
                    //获取节点
                    XMLProcess.GetNode(xml, ref SelectColumns, ref dGridClumnToVisible);

                    Dictionary<string, string>.Enumerator iter = SelectColumns.GetEnumerator();
                    // The same rebuild as the column chooser: everything except Words is hidden,
                    // then the saved keys are placed at visible position 1 from last to first so
                    // that they keep their saved order.
                    foreach (GridColumn gc in curGridView.Columns)
                    {
                        if (gc.Name != "Words")
                        {
                            gc.Visible = false;
                            gc.VisibleIndex = -1;
                        }
                    }

                    List<GridColumn> lg = new List<GridColumn>();
                    while (iter.MoveNext())
                    {
                        lg.Add(curGridView.Columns[iter.Current.Key.ToString()]);
                    }

                    for (int i = lg.Count - 1; i >= 0; i--)
                    {
                        lg[i].Visible = true;
                        lg[i].VisibleIndex = 1;
                    }
                }
            }
            catch (Exception r)
            {
                LogHelper.Write(this.GetType().ToString(), r.ToString());
                // Unlike the menu handlers, this method logs the exception and then throws it on
                // to the caller.
                throw r;
            }
        }

        /// <summary>
        /// 重新设置当前列
        /// </summary>
        /// <param name="tabpageindex"></param>
        private void ResetCurTempColumns(GridView curGridView, string tabpageindex)
        {
            // Reads the same per-account, per-tab file as ResetColumns, but always applies it to
            // tempgridView, whose keyword column is ColumnWords.
            try
            {
                string xml;

                #region 生成XML文件路径
                string strCampaignName = string.Empty;
                if (_LoginItem.LoginName.Contains("@"))
                {
                    strCampaignName = _LoginItem.LoginName.Split('@')[0];
                }
                else
                {
                    strCampaignName = _LoginItem.LoginName;
                }
                string strPath = string.Format("\\{0}\\{1}", "Account", strCampaignName);
                xml = Application.StartupPath + strPath + "\\SelectColumnXML\\SelectColumn" + tabpageindex.ToString() + ".xml";
                #endregion

                if (XMLProcess.XMLLoad(xml) != null)
                {
                    Dictionary<string, string> dGridClumnToVisible = new Dictionary<string, string>();
                    Dictionary<string, string> SelectColumns = new Dictionary<string, string>();
                    //获取节点
                    XMLProcess.GetNode(xml, ref SelectColumns, ref dGridClumnToVisible);

                    Dictionary<string, string>.Enumerator iter = SelectColumns.GetEnumerator();
                    foreach (GridColumn gc in tempgridView.Columns)
                    {
                        if (gc.Name != "ColumnWords")
                        {
                            gc.Visible = false;
                            gc.VisibleIndex = -1;
                        }
                    }

                    List<GridColumn> lg = new List<GridColumn>();
                    while (iter.MoveNext())
                    {
                        // QualityBitmap is mapped to QualityDegree as in the column chooser, so
                        // the export grid matches MainView.
                        if (iter.Current.Key.ToString() != "QualityBitmap")
                        {
                            lg.Add(tempgridView.Columns[iter.Current.Key.ToString()]);
                        }
                        else
                        {
                            lg.Add(tempgridView.Columns["QualityDegree"]);
                        }

                    }

                    for (int i = lg.Count - 1; i >= 0; i--)
                    {
                        lg[i].Visible = true;
                        lg[i].VisibleIndex = 1;
                    }
                }
            }
            catch (Exception r)
            {
                LogHelper.Write(this.GetType().ToString(), r.ToString());
                throw r;
            }
        }

        private void gridView1_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            GridView view = sender as GridView;
            // Only row menus update the stored keyword. Other menu types leave the earlier value
            // in place.
            if (e.MenuType == GridMenuType.Row)
            {
                int hitRow = e.HitInfo.RowHandle;
                // The keyword under the cursor is stored for the row menu items. A right-click
                // outside any data row can make GetRowCellValue return null, and then an empty
                // string is stored.
                currentRowKeyWords = Convert.ToString(view.GetRowCellValue(hitRow, view.Columns["Words"]));
            }
        }

        /// <summary>
        /// Builds a Rows submenu with a single delete item. The RowInfo tag carries the view and
        /// row handle to OnDeleteRowClick.
        /// </summary>
        DXMenuItem CreateRowSubMenu(GridView view, int rowHandle)
        {
            try
            {
                DXSubMenuItem menu = new DXSubMenuItem("Rows");
                DXMenuItem itemDelete = new DXMenuItem("&Delete Row", new EventHandler(OnDeleteRowClick));
                itemDelete.Tag = new RowInfo(view, rowHandle);
                menu.Items.Add(itemDelete);

                return menu;
            }
            catch (Exception r)
            {
                // The catch only rethrows, so a failure reaches the code that builds the menu.
                throw r;
            }
        }
        /// <summary>
        /// The tag records the row handle from when the menu was built, but OnViewRankingRowClick
        /// works on the current selection and does not read it.
        /// </summary>
        DXMenuItem CreateRowMenu(GridView view, int rowHandle)
        {
            try
            {
                DXMenuItem itemViewRanking = new DXMenuItem("查看当前排名", new EventHandler(OnViewRankingRowClick));
                itemViewRanking.Tag = new RowInfo(view, rowHandle);

                return itemViewRanking;
            }
            catch (Exception r)
            {
                throw r;
            }
        }

        /// <summary>
        /// Tagged with the view and row handle in the same way; a click goes to
        /// OnViewRefreshRowClick.
        /// </summary>
        DXMenuItem CreateRowMenuRefresh(GridView view, int rowHandle)
        {
            try
            {
                DXMenuItem itemViewRefresh = new DXMenuItem("刷新", new EventHandler(OnViewRefreshRowClick));
                itemViewRefresh.Tag = new RowInfo(view, rowHandle);

                return itemViewRefresh;
            }
            catch (Exception r)
            {
                throw r;
            }
        }

        /// <summary>
        /// Same RowInfo tagging; a click goes to OnViewClearRowClick.
        /// </summary>
        DXMenuItem CreateRowMenuClear(GridView view, int rowHandle)
        {
            try
            {
                DXMenuItem itemViewClear = new DXMenuItem("清空", new EventHandler(OnViewClearRowClick));
                itemViewClear.Tag = new RowInfo(view, rowHandle);

                return itemViewClear;
            }
            catch (Exception r)
            {
                throw r;
            }
        }
        /// <summary>
        /// Same RowInfo tagging; a click goes to OnViewUpdatePriceRowClick.
        /// </summary>
        DXMenuItem CreateRowMenuUpdatePrice(GridView view, int rowHandle)
        {
            try
            {
                DXMenuItem itemViewClear = new DXMenuItem("更改价格", new EventHandler(OnViewUpdatePriceRowClick));
                itemViewClear.Tag = new RowInfo(view, rowHandle);

                return itemViewClear;
            }
            catch (Exception r)
            {
                throw r;
            }
        }
        void OnDeleteRowClick(object sender, EventArgs e)
        {
            try
            {
                DXMenuItem item = sender as DXMenuItem;
                // Deletes through the view stored in the tag, using the row handle captured when
                // the menu item was created.
                RowInfo info = item.Tag as RowInfo;
                info.View.DeleteRow(info.RowHandle);
            }
            catch (Exception r)
            {
                LogHelper.Write(this.GetType().ToString(), r.ToString());
            }
        }
        /// <summary>
        /// The login type decides which rank check runs. Both read MainView's selected rows and
        /// report through Notifier_CallbackEvent.
        /// </summary>
        void OnViewRankingRowClick(object sender, EventArgs e)
        {
            try
            {
                // 判断登录方式
                if (LoginItem.IsXML)
                {
                    this.ViewRankingRowClickXml();
                    return;
                }
                this.ViewRankingRowClickAjax();
            }
            catch (Exception r)
            {
                LogHelper.Write(this.GetType().ToString(), r.ToString());
            }
        }

        #region xml
        void ViewRankingRowClickXml()
        {
            int[] selectrows = this.MainView.GetSelectedRows();
            // Queue.Synchronized wraps the queue so that it can be shared across threads.
            Queue queueRows = Queue.Synchronized(new Queue());
            AdliveInfo item = null;
            // The AdliveInfo is fetched from the subscriber once and the same object is attached
            // to every keyword. With no subscriber it stays null.
            if (GetAdliveInfoEvent != null)
            {
                item = GetAdliveInfoEvent();
            }
            for (int i = 0; i < selectrows.Length; i++)
            {
                object o = this.MainView.GetRow(selectrows[i]);
                DataRowView drv = o as DataRowView;
                SimpleInfo curRows = new SimpleInfo();
                curRows.Cite = this.LoginItem.WebLinkPath;
                // RowHandle here is the position within the selection, not the grid's row handle.
                curRows.RowHandle = i;
                curRows.Word = drv.Row["Words"].ToString();
                long temp = 0;
                // A WordsID that fails to parse leaves WordId at 0.
                long.TryParse(drv["WordsID"].ToString(), out temp);
                curRows.WordId = temp;
                curRows.AdliveInfo = item;
                queueRows.Enqueue(curRows);
            }

            if (queueRows.Count == 0)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请选择关键词！");
            }
            else
            {
                string showinfo = string.Format(
                    "已选择" + queueRows.Count + "个关键词，开始更新排名 ...\r\n");
                // The same timestamped memo line that ShowInfo writes, written directly because a
                // click handler runs on the UI thread.
                MemoPrint.Text = MemoPrint.Text + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "  " + showinfo;//信息打印加时间
                MemoPrint.Select(MemoPrint.Text.Length, 0);
                MemoPrint.ScrollToCaret();

                // A new business object and subscription are made on every click. searchRank is
                // kept in a field because NotifyXmlCallBackEvent reads its Count to detect the end
                // of the run.
                this.searchRank = new SogouSearchRankingBusiness(this.pool, this.LoginItem);
                this.searchRank.Notifier.CallbackEvent += new SogouNotifier.Callback(Notifier_CallbackEvent);
                this.searchRank.Serach(queueRows);

            }
        }
        #endregion

        #region ajax
        void ViewRankingRowClickAjax()
        {
            int[] selectrows = this.MainView.GetSelectedRows();
            // The Ajax path builds SG_Keywords items in an ArrayList. As in the XML path,
            // RowHandle is the position within the selection and a failed ID parse gives 0.
            ArrayList arrCmpWithSogou = new ArrayList();
            AdliveInfo item = null;
            if (GetAdliveInfoEvent != null)
            {
                item = GetAdliveInfoEvent();
            }
            for (int i = 0; i < selectrows.Length; i++)
            {
                object o = this.MainView.GetRow(selectrows[i]);
                DataRowView drv = o as DataRowView;

                SG_Keywords curRows = new SG_Keywords();
                curRows.Cite = this.LoginItem.WebLinkPath;
                curRows.RowHandle = i;
                curRows.Words = drv.Row["Words"].ToString();
                long temp = 0;
                long.TryParse(drv["WordsID"].ToString(), out temp);
                curRows.ID = temp;
                curRows.AdliveInfo = item;
                arrCmpWithSogou.Add(curRows);
            }

            if (arrCmpWithSogou.Count == 0)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请选择关键词！");
            }
            else
            {
                string showinfo = string.Format(
                    "已选择" + arrCmpWithSogou.Count + "个关键词，开始更新排名 ...\r\n");
                MemoPrint.Text = MemoPrint.Text + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "  " + showinfo;//信息打印加时间
                MemoPrint.Select(MemoPrint.Text.Length, 0);
                MemoPrint.ScrollToCaret();

                // RankSingleBusiness gets the whole list up front and DoWork runs on the shared
                // pool, so the click returns at once. Results then arrive through
                // Notifier_CallbackEvent, possibly off the UI thread, which is why the update
                // methods check InvokeRequired.
                this.m_rankSingle = new RankSingleBusiness(arrCmpWithSogou, this.LoginItem);
                this.m_rankSingle.Notifier.CallbackEvent += new SogouNotifier.Callback(Notifier_CallbackEvent);

                this.pool.QueueWorkItem(() =>
                {
                    this.m_rankSingle.DoWork();
                }
                );
            }
        }
        #endregion

        /// <summary>
        /// LoginItem.IsXML is read again on each callback to choose the matching result type.
        /// </summary>
        void Notifier_CallbackEvent(object obj)
        {
            try
            {
                // 判断登录方式
                if (LoginItem.IsXML)
                {
                    this.NotifyXmlCallBackEvent(obj);
                    return;
                }
                this.NotifyAjaxCallBackEvent(obj);
            }
            catch (Exception r)
            {
                LogHelper.Write(this.GetType().ToString(), r.ToString());
            }
        }

        #region xml
        void NotifyXmlCallBackEvent(object obj)
        {
            // A null or non-SimpleInfo object leaves item null. The formatting then throws inside
            // the try, and the exception text goes to the memo rather than to the log.
            SimpleInfo item = obj as SimpleInfo;
            try
            {
                string showinfo = string.Format(
                        "获取关键词“{0}”的当前排名是：{1}。\r\n", item.Word, item.RankInfo);
                this.ShowInfo(showinfo);
                this.UpdateXmlRankInfo(item);            // delegate 通知主线程修改rank，nextprice，lastprice 的值

                // searchRank.Count reaching 0 is taken as the end of the run and prints the
                // completion line.
                if (searchRank.Count == 0)
                {
                    this.ShowInfo(string.Format(
                        "更新排名已完成。\r\n"));
                }
            }
            catch (System.Exception e)
            {
                this.ShowInfo(e.ToString() + "\r\n");
            }
        }
        #endregion

        #region ajax
        void NotifyAjaxCallBackEvent(object obj)
        {
            // In the Ajax path a null object signals the end of the run, and each non-null object
            // carries one keyword's rank.
            if (obj != null)
            {
                // An object of another type gives a null item and throws here.
                // Notifier_CallbackEvent's catch then logs it.
                SG_Keywords item = obj as SG_Keywords;

                string showinfo = string.Format(
                        "获取关键词“{0}”的当前排名是：{1}。\r\n", item.Words, item.RankInfo);
                this.ShowInfo(showinfo);
                this.UpdateAjaxRankInfo(item);            // delegate 通知主线程修改rank，nextprice，lastprice 的值
                return;
            }
            string exitinfo = string.Format(
                               "更新排名完成。\r\n");
            this.ShowInfo(exitinfo);
        }
        #endregion

        /// <summary>
        /// 更新当前显示视图排名
        /// </summary>
        /// <param name="obj"></param>
        private void UpdateXmlRankInfo(object obj)
        {
            try
            {
                if (obj == null)
                {
                    return;
                }

                SimpleInfo item = obj as SimpleInfo;

                // From another thread the method re-enters itself on the UI thread through Invoke,
                // which waits until the update has finished.
                if (this.MainGrid.InvokeRequired)
                {
                    AccessGrid ac = new AccessGrid(this.UpdateXmlRankInfo);
                    this.Invoke(ac, new object[] { item });
                }
                else
                {
                    ArrayList arr = new ArrayList();

                    // The DataView is copied into a list of DataRowView. Only rows that pass the
                    // current RowFilter are enumerated, so a keyword hidden by FilterWords keeps
                    // its old rank.
                    arr.AddRange((ICollection)this.MainView.DataSource);
                    for (int i = 0; i < arr.Count; i++)
                    {
                        DataRowView drv = arr[i] as DataRowView;
                        // IDs are compared as strings, and only the first matching row is updated.
                        if (drv["WordsId"].ToString() == item.WordId.ToString())
                        {
                            drv["Rank"] = item.RankInfo;
                            drv["Last"] = item.PreInfo;
                            drv["Next"] = item.NextInfo;
                            break;
                        }
                    }
                }

            }
            catch (Exception r)
            {
                LogHelper.Write(this.GetType().ToString(), r.ToString());
            }
        }

        /// <summary>
        /// Works like UpdateXmlRankInfo but matches rows on SG_Keywords.ID.
        /// </summary>
        private void UpdateAjaxRankInfo(object obj)
        {
            try
            {
                if (obj == null)
                {
                    return;
                }

                SG_Keywords item = obj as SG_Keywords;

                if (this.MainGrid.InvokeRequired)
                {
                    AccessGrid ac = new AccessGrid(this.UpdateAjaxRankInfo);
                    this.Invoke(ac, new object[] { item });
                }
                else
                {
                    ArrayList arr = new ArrayList();

                    arr.AddRange((ICollection)this.MainView.DataSource);
                    for (int i = 0; i < arr.Count; i++)
                    {
                        DataRowView drv = arr[i] as DataRowView;
                        if (drv["WordsId"].ToString() == item.ID.ToString())
                        {
                            drv["Rank"] = item.RankInfo;
                            drv["Last"] = item.PreInfo;
                            drv["Next"] = item.NextInfo;
                            break;
                        }
                    }
                }

            }
            catch (Exception r)
            {
                LogHelper.Write(this.GetType().ToString(), r.ToString());
            }
        }


        /// <summary>
        /// Marshals itself onto the UI thread when needed, then appends one timestamped line to the
        /// memo.
        /// </summary>
        void ShowInfo(string msg)
        {
            try
            {
                if (this.MemoPrint.InvokeRequired)
                {
                    PrintInfo PI = new PrintInfo(this.ShowInfo);
                    this.Invoke(PI, new object[] { msg });
                }
                else
                {
                    this.MemoPrint.Text = this.MemoPrint.Text + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") +
                        "  " + msg;//信息打印加时间
                    // Putting the caret at the end before ScrollToCaret keeps the newest line in
                    // view.
                    this.MemoPrint.Select(this.MemoPrint.Text.Length, 0);
                    this.MemoPrint.ScrollToCaret();
                }
            }
            catch (Exception r)
            {
                LogHelper.Write(this.GetType().ToString(), r.ToString());
            }
        }
        #endregion
    }
}
