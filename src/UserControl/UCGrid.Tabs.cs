/*
 * Manages the task tabs of the keyword grid: the tab named "默认任务" uses the designer page
 * xtraTabPage1 with gridControlUC and gridViewUC, and every other task gets a runtime page hosting
 * a UCTaskGrid as its first control. Pages are found by Text (the task name) or by Tag (the task
 * index as a string), and several lookups build keys of the form "name&index". Selecting a page
 * repoints MainGrid and MainView, which the copy and remove handlers then act on. Timer ticks
 * check per-task schedule entries and pass due runs out through OnSockTaskTimer, while the other
 * events ask the owner whether a task is busy or must stop.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraTab;
using DevExpress.XtraTab.ViewInfo;
using DevExpress.XtraEditors.DXErrorProvider;
using System.Threading;
using TelteTor.Helper;
using TelteTor.Business;
using TelteTor.Model;
using TelteTor.View;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPrinting;
using DevExpress.Utils;
using DevExpress.Utils.Menu;

namespace TelteTor.UserControl
{
    public partial class UCGrid : DevExpress.XtraEditors.XtraUserControl
    {
        #region 列显示序列
        /// <summary>
        /// 列显示序号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gridView_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            // A drawing error is logged instead of being thrown out of the paint event.
            try
            {
                
                    // Right-aligns the indicator text so numbers of different lengths line up
                    // under the 50-pixel indicator width set for task grids.
                    e.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
                    if (e.Info.IsRowIndicator)
                    {
                        // Data rows are shown 1-based, so handle 0 shows "1" and handle 9 shows
                        // "10". Handles from -1 to -999 get a tinted background and a "G" prefix,
                        // so handle -3 shows "G-3". Handles of -1000 or lower keep the grid's
                        // default text.
                        if (e.RowHandle >= 0)
                            e.Info.DisplayText = (e.RowHandle + 1).ToString();
                        else if (e.RowHandle < 0 && e.RowHandle > -1000)
                        {
                            e.Info.Appearance.BackColor = Color.AntiqueWhite;
                            e.Info.DisplayText = "G" + e.RowHandle.ToString();
                        }

                    }
                
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }
        #endregion

        /// <summary>
        /// Copies the grid's primary sort column into the bound DataView's Sort, so the view's row
        /// order follows the header click. Nothing is done while the active view has no rows.
        /// </summary>
        private void gridView_EndSorting(object sender, EventArgs e)
        {
            if (MainView.RowCount == 0)
                return;
            // SortedColumns is in sort priority order, so element 0 is the column the user sorted
            // on last or first by priority.
            GridColumnReadOnlyCollection columns = (sender as GridView).SortedColumns;
            if (columns != null && columns.Count > 0)
            {
                GridColumn column = columns[0];

                if (column != null)
                {
                    string fieldName = string.Empty;
                    // FieldNameSortGroup takes precedence over FieldName when both are set.
                    if (!string.IsNullOrEmpty(column.FieldNameSortGroup))
                    {
                        fieldName = column.FieldNameSortGroup;
                    }
                    else if (!string.IsNullOrEmpty(column.FieldName))
                    {
                        fieldName = column.FieldName;
                    }

                    // These three fields stop here and are left to the grid's own sorting without
                    // touching DataView.Sort.
                    if (fieldName == "Price")
                        return;
                    if (fieldName == "CurrentPrice")
                        return;
                    if (fieldName == "QualityDegree")
                        return;

                    ColumnSortOrder order = column.SortOrder;
                    if (string.IsNullOrEmpty(fieldName) || order == ColumnSortOrder.None)
                        return;
                    // Only a DataView source can be re-sorted this way; a DataTable or any other
                    // source ends the handler.
                    DataView dv = MainView.DataSource as DataView;
                    if (dv == null)
                        return;

                    switch (order)
                    {
                        case ColumnSortOrder.Ascending:
                            // For example, field "Hits" sorted ascending gives the sort expression
                            // " Hits asc ".
                            dv.Sort = string.Format(" {0} asc ", fieldName);
                            break;
                        case ColumnSortOrder.Descending:
                            dv.Sort = string.Format(" {0} desc ", fieldName);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Passes this control's pool to whoever subscribed to OnReloginSocketVisory; nothing
        /// happens without a subscriber.
        /// </summary>
        private void frm_OnReloginSocketVisory()
        {
            if (OnReloginSocketVisory != null)
            {
                OnReloginSocketVisory(this.pool);
            }
        }

        /// <summary>
        /// Turns all the keyword-removal buttons and submenus on or off together, so no removal
        /// entry stays usable while the others are disabled.
        /// </summary>
        public void EnabledSelect(bool enabled)
        {
            btnItem_RemoveSelected.Enabled = enabled;
            btnItem_RemoveAll.Enabled = enabled;
            barSubItem_RemoveSame.Enabled = enabled;
            btnRemoveall.Enabled = enabled;
            btnRemoveselect.Enabled = enabled;
            barSubItem11.Enabled = enabled;
        }

        #region 添加选项卡与添加文件夹

        /// <summary>
        /// Adds a tab for tabname only when no page already has that Text, so calling it again with
        /// the same name does nothing.
        /// </summary>
        public void InsertXtraTabItem(string tabname, int iSelectIndex)
        {
            try
            {
                bool isexiststab = false;
                // The continue does not stop the scan; the flag just ends up true if any page
                // matches.
                for (int i = 0; i < xtraTabControl1.TabPages.Count; i++)
                {
                    if (xtraTabControl1.TabPages[i].Text == tabname)
                    {
                        isexiststab = true;
                        continue;
                    }
                }

                if (!isexiststab)
                {
                    // The default task reuses the designer page and its built-in grid, tags it
                    // "1", registers its timer and bid-adjust settings under index "1", and
                    // returns before any UCTaskGrid is built.
                    if (tabname == "默认任务")
                    {
                        xtraTabControl1.TabPages.Add(xtraTabPage1);
                        xtraTabPage1.Tag = "1";

                        TaskTimeInit.InsertTaskTimeInfoList(m_tasktimeinfolist.TasktimeIntoList, "1", tabname, this);
                        TaskTimeInit.InsertPriceAdjustInfoList(m_priceadjustsetlist.PriceadjustsetList, "1", tabname, this, LoginItem);
                        return;
                    }

                    // The page Tag holds the index as a string; it later feeds the "name&index"
                    // keys, the "SG_MyFile_index" table name, ResetColumns and the rename lookup.
                    XtraTabPage xt = new XtraTabPage();
                    xt.Tag = iSelectIndex.ToString();
                    if (!xtraTabControl1.TabPages.Contains(xt))
                    {
                        xtraTabControl1.TabPages.Add(xt);
                    }

                    // Text is what every lookup by task name compares against.
                    xt.Name = "xtraTP" + tabname;
                    xt.Text = tabname;
                    // The UCTaskGrid must be the page's first control, because GetActiveGridView,
                    // GetGridViews and GetGridViewByName cast Controls[0] directly.
                    UCTaskGrid ucgrid = new UCTaskGrid();
                    ucgrid.Name = "TaskGrid" + tabname;
                    ucgrid.Dock = System.Windows.Forms.DockStyle.Fill;
                    // The same handlers serve the default grid, so clicks, context menus, row
                    // numbers and sorting behave alike on every tab.
                    ucgrid.gridControlTask.MouseClick += new System.Windows.Forms.MouseEventHandler(gridControl_MouseClick);

                    ucgrid.gridViewTask.IndicatorWidth = 50;
                    ucgrid.gridViewTask.Name = "gridViewUC";
                    ucgrid.gridViewTask.OptionsCustomization.AllowFilter = false;
                    ucgrid.gridViewTask.OptionsCustomization.AllowQuickHideColumns = false;//不显示隐藏列数据
                    ucgrid.gridViewTask.OptionsMenu.EnableColumnMenu = false;
                    ucgrid.gridViewTask.OptionsView.ColumnAutoWidth = false;
                    ucgrid.gridViewTask.OptionsView.ShowGroupPanel = false;
                    ucgrid.gridViewTask.OptionsSelection.MultiSelect = true;
                    // Unlike the page Tag, the grid control's Tag holds the index as an int.
                    ucgrid.gridControlTask.Tag = iSelectIndex;
                    ucgrid.gridViewTask.RowCellClick += new RowCellClickEventHandler(gridView_RowCellClick);
                    ucgrid.gridViewTask.CustomDrawRowIndicator += new RowIndicatorCustomDrawEventHandler(gridView_CustomDrawRowIndicator);
                    ucgrid.gridViewTask.PopupMenuShowing += new PopupMenuShowingEventHandler(gridView1_PopupMenuShowing);
                    
                    ucgrid.gridViewTask.EndSorting += new EventHandler(gridView_EndSorting);
                    // The grid is on the page before settings are registered and ResetColumns runs
                    // against its view.
                    xt.Controls.Add(ucgrid);
                    // Timer and bid-adjust settings are registered under both the index and the
                    // name; RemoveXtratabItem later removes them by name only.
                    TaskTimeInit.InsertTaskTimeInfoList(m_tasktimeinfolist.TasktimeIntoList, iSelectIndex.ToString(), tabname, this);
                    TaskTimeInit.InsertPriceAdjustInfoList(m_priceadjustsetlist.PriceadjustsetList, iSelectIndex.ToString(), tabname, this, LoginItem);
                    ResetColumns(ucgrid.gridViewTask, xt.Tag.ToString());

                }
            }
            catch (Exception ex)
            {
                // An exception partway through is only logged, so a page may be left without a
                // grid or without its settings.
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }
        #endregion 

        /// <summary>
        /// Returns a one-entry dictionary for the selected tab, keyed "name&amp;index"; a task
        /// "Shoes" with Tag "5" gives the key "Shoes&amp;5". Any exception, such as a page without
        /// a Tag, is logged and yields null.
        /// </summary>
        public Dictionary<string, GridView> GetActiveGridView()
        {
            try
            {
                Dictionary<string, GridView> gvList = new Dictionary<string, GridView>();
                XtraTabPage xt = xtraTabControl1.SelectedTabPage;

                string tabname = xt.Text.Trim();
                string sourceid = xt.Tag.ToString().Trim();

                string Key = string.Format("{0}&{1}", tabname, sourceid);

                // The default tab maps to the designer view, since its page has no UCTaskGrid.
                if (xt.Text == "默认任务")
                {
                    gvList.Add(Key, gridViewUC);

                }
                else
                {
                    // Assumes the first control on the page is the UCTaskGrid added by
                    // InsertXtraTabItem.
                    UCTaskGrid ucgrid = (UCTaskGrid)xt.Controls[0];
                    gvList.Add(Key, ucgrid.gridViewTask);
                }
                return gvList;
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Builds one "name&amp;index" entry per tab. Dictionary.Add throws on a repeated key, and
        /// nothing here catches it; InsertXtraTabItem's name check keeps names distinct.
        /// </summary>
        public Dictionary<string, GridView> GetGridViews()
        {
            Dictionary<string, GridView> gvList = new Dictionary<string, GridView>();
            foreach (XtraTabPage xt in xtraTabControl1.TabPages)
            {
                string tabname = xt.Text.Trim();
                string sourceid = xt.Tag.ToString().Trim();

                string Key = string.Format("{0}&{1}", tabname, sourceid);

                if (tabname == "默认任务")
                {
                    gvList.Add(Key, gridViewUC);
                    continue;
                }
                UCTaskGrid ucgrid = (UCTaskGrid)xt.Controls[0];
                gvList.Add(Key, ucgrid.gridViewTask);
            }
            return gvList;
        }

        /// <summary>
        /// Same as GetGridViews but keeps only tabs whose trimmed Text equals taskname, so the
        /// result holds at most one entry while names stay distinct.
        /// </summary>
        public Dictionary<string, GridView> GetGridViews(string taskname)
        {
            Dictionary<string, GridView> gvList = new Dictionary<string, GridView>();
            foreach (XtraTabPage xt in xtraTabControl1.TabPages)
            {
                string tabname = xt.Text.Trim();
                string sourceid = xt.Tag.ToString().Trim();

                string Key = string.Format("{0}&{1}", tabname, sourceid);

                if (tabname == taskname)
                {

                    if (tabname == "默认任务")
                    {
                        gvList.Add(Key, gridViewUC);
                        continue;
                    }
                    UCTaskGrid ucgrid = (UCTaskGrid)xt.Controls[0];
                    gvList.Add(Key, ucgrid.gridViewTask);
                }
            }
            return gvList;
        }


        /// <summary>
        /// Returns the view of the last page whose trimmed Text equals name, or null when none
        /// matches. After a logged exception it returns whatever was found before the failure.
        /// </summary>
        public GridView GetGridViewByName(string name)
        {
            GridView sgView = null;
            try
            {
                foreach (XtraTabPage xt in xtraTabControl1.TabPages)
                {
                    string tabname = xt.Text.Trim();
                    if (tabname == "默认任务" && name == tabname)
                        sgView = gridViewUC;
                    else if (tabname == name)
                    {
                        UCTaskGrid ucgrid = (UCTaskGrid)xt.Controls[0];
                        sgView = ucgrid.gridViewTask;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
                return sgView;
            }
            return sgView;
        }

        /// <summary>
        /// The default task maps to "SG_MyFile" and any other task to "SG_MyFile_" plus its Tag, so
        /// Tag "5" gives "SG_MyFile_5". An empty string means no tab has that name.
        /// </summary>
        public string GetSgTableByName(string name)
        {
            string sgTable = string.Empty;
            foreach (XtraTabPage xt in xtraTabControl1.TabPages)
            {
                string tabname = xt.Text.Trim();
                if (tabname == "默认任务" && name == tabname)
                    sgTable = "SG_MyFile";
                else if (tabname == name)
                    sgTable = string.Format("SG_MyFile_{0}", xt.Tag.ToString().Trim());
            }
            return sgTable;
        }

        /// <summary>
        /// Tells the owner through OnSockTaskStopByName to stop the task, then removes every page
        /// with that Text and its settings. The default tab is never removed.
        /// </summary>
        public void RemoveXtratabItem(string tabname)
        {
            try
            {
                // OnSockTaskStopByName fires for any name, including "默认任务", though that tab is never
                // removed below.
                if (OnSockTaskStopByName != null)
                {
                    OnSockTaskStopByName(tabname);
                }

                if (tabname != "默认任务")
                {
                    // When the page being removed is the selected one and an OnEndSocketTabReplace
                    // subscriber exists, the owner is told to switch to the default task and
                    // myfilemana is pointed at index 1, matching xtraTabPage1's Tag.
                    if (xtraTabControl1.SelectedTabPage.Text == tabname)
                    {
                        if (endSocketTabReplaceRefresh != null)
                        {
                            endSocketTabReplaceRefresh("默认任务"); //切换到默认任务
                            myfilemana.Index = 1;
                            myfilemana.Myfiename = "默认任务";
                        }
                    }
                    // Walks the pages backwards, so removing one does not shift the indexes of
                    // pages still to be visited.
                    for (int i = xtraTabControl1.TabPages.Count - 1; i >= 0; i--)
                    {
                        XtraTabPage xt = xtraTabControl1.TabPages[i];
                        if (xt.Text == tabname)
                        {
                            // Each child grid is detached and disposed before its page is removed
                            // and disposed.
                            foreach (Control ucgrid in xt.Controls)
                            {
                                xt.Controls.Remove(ucgrid);
                                ucgrid.Dispose();
                            }
                            xtraTabControl1.TabPages.Remove(xt);
                            xt.Dispose();

                            // Timer and bid-adjust entries are keyed by name, so they are dropped
                            // with the page.
                            TaskTimeInit.RemoveTaskTimeInfoList(m_tasktimeinfolist.TasktimeIntoList, tabname);
                            TaskTimeInit.RemovePriceAdjustInfoList(m_priceadjustsetlist.PriceadjustsetList, tabname);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }

        }

        /// <summary>
        /// 获得当前激活的文件夹
        /// </summary>
        /// <returns></returns>
        public GridControl GetCurGridControl()
        {
            // The designer page always yields gridControlUC. Any other page yields the first
            // control whose runtime type name is "UCTaskGrid", and a page without one falls back
            // to gridControlUC.
            if (xtraTabControl1.SelectedTabPage == xtraTabPage1)
            {
                return gridControlUC;
            }
            foreach (Control t in xtraTabControl1.SelectedTabPage.Controls)
            {
                if (t.GetType().Name == "UCTaskGrid")
                {
                    UCTaskGrid ucgrid = (UCTaskGrid)t;
                    return ucgrid.gridControlTask;
                }
            }
            return gridControlUC;
        }

        /// <summary>
        /// 获得当前激活的文件夹
        /// </summary>
        /// <returns></returns>
        public GridView GetCurGridView()
        {
            // Same resolution as GetCurGridControl but returns the view. The fallback to
            // gridViewUC means callers never get null.
            if (xtraTabControl1.SelectedTabPage == xtraTabPage1)
            {
                return gridViewUC;
            }
            foreach (Control t in xtraTabControl1.SelectedTabPage.Controls)
            {
                if (t.GetType().Name == "UCTaskGrid")
                {
                    UCTaskGrid ucgrid = (UCTaskGrid)t;
                    return ucgrid.gridViewTask;
                }
            }
            return gridViewUC;
        }
        /// <summary>
        /// Copies the selected rows of the active view into dUCGridMyfile, renaming StatusName to
        /// Status, PromotPlan to Plans and PromotUnit to Groups. It then hands a copy of that table
        /// to OnCopydata.
        /// </summary>
        private void btnCopy_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                int[] rowIndex = MainView.GetSelectedRows();
                // Clearing first makes each copy replace the previous one instead of adding to it.
                dUCGridMyfile.Clear();
                foreach (int t in rowIndex)
                {
                    DataRow dr_presel = MainView.GetDataRow(t);
                    DataRow dr = dUCGridMyfile.NewRow();
                    dr["Words"] = dr_presel["Words"];
                    dr["Price"] = dr_presel["Price"];
                    dr["Status"] = dr_presel["StatusName"];
                    dr["WordsID"] = dr_presel["WordsID"];
                    dr["GroupsID"] = dr_presel["GroupsID"];
                    dr["Plans"] = dr_presel["PromotPlan"];
                    dr["PlansID"] = dr_presel["PlansID"];
                    dr["Groups"] = dr_presel["PromotUnit"];
                    dr["Hits"] = dr_presel["Hits"];
                    dUCGridMyfile.Rows.Add(dr);
                }
                if (OnCopydata != null)
                {
                    // A copy is passed so the subscriber's table is unaffected by the next Clear
                    // of dUCGridMyfile.
                    OnCopydata(dUCGridMyfile.Copy());
                }
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }

        /// <summary>
        /// Pasting is done entirely by the OnPastdata subscriber; without one the click does
        /// nothing.
        /// </summary>
        private void btnPast_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                if (OnPastdata != null)
                {
                    OnPastdata();
                }

            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }

        /// <summary>
        /// 获得优化师网页状态
        /// </summary>
        /// <param name="statusID"></param>
        public string ChangeStateIDToName(string statusID,string CanShowID)
        {
            // Any status ID not listed keeps this default text. For "31" the result depends on
            // CanShowID: "0" or "3" gives 计算机搜索无效, "2" gives 移动设备搜索无效, and anything else gives
            // 搜索无效. For example, ("31", "2") returns 移动设备搜索无效.
            string ret = "审核未通过";
            try
            {
                switch (statusID)
                {
                    case "35":
                        ret = "正常";
                        break;
                    case "32":
                        ret = "暂停";
                        break;
                    case "2":
                        ret = "搜索无效";
                        break;
                    case "3":
                        ret = "审核中";
                        break;
                    case "36":
                        ret = "计算机搜索无效";
                        break;
                    case "37":
                        ret = "移动设备搜索无效";
                        break;
                    case "31":
                        if (CanShowID == "0" || CanShowID == "3")
                        {
                            ret = "计算机搜索无效";
                        }
                        else if (CanShowID == "2")
                        {
                            ret = "移动设备搜索无效";
                        }
                        else
                        {
                            ret = "搜索无效";
                        }
                        break;
                    default:
                        break;
                }
                return ret;
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
                return ret;
            }
        }

        /// <summary>
        /// 获得匹配方式
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public string ChangeMatchModeIDToName(string ID)
        {
            // "0" maps to exact (精确), "2" to phrase (词组), and "1" or any unknown ID to broad (广泛).
            string mathID = "广泛";
            try
            {
                switch (ID)
                {
                    case "1":
                        mathID = "广泛";
                        break;
                    case "2":
                        mathID = "词组";
                        break;
                    case "0":
                        mathID = "精确";
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
            return mathID;
        }

        /// <summary>
        /// Removes every keyword shown in the active task grid. It first asks for confirmation,
        /// then checks that the task is neither adjusting bids nor checking rankings.
        /// </summary>
        private void btnRemoveall_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // RowCount counts the rows the view currently shows; with none there is nothing to
                // remove.
                int icount = MainView.RowCount;
                if (icount == 0)
                {
                    XtraMessageBox.Show("请先选择关键词保存至任务列表！");
                    return;
                }

                DialogResult dr = XtraMessageBox.Show("您确定移除全部关键词吗？", "确定操作", MessageBoxButtons.OKCancel);
                if (dr == DialogResult.OK)
                {
                    // A true result from OnSockReturnTaskSpeed means the task is idle. A false
                    // result blocks removal, because the task is adjusting bids. The close-button
                    // handler reads it the same way.
                    if (OnSockReturnTaskSpeed != null && !OnSockReturnTaskSpeed(xtraTabControl1.SelectedTabPage.Text))
                    {
                        XtraMessageBox.Show("任务正在调价，无法移除关键词！");
                        return;
                    }

                    // This check is reached only when the speed check did not block. A false
                    // result from OnSockReturnTaskISView means a rank check (查排名) is running.
                    if (OnSockReturnTaskISView != null && OnSockReturnTaskISView() == false)
                    {
                        XtraMessageBox.Show("查排名，无法移除关键词！");
                        return;
                    }

                    GenerateNewMyfileTable myfileservice = new GenerateNewMyfileTable(myfilemana);
                    StringBuilder wordsid = new StringBuilder();
                    // Collects the WordsId of every shown row; IDs 11 and 12 become "11,12" once
                    // the trailing comma is trimmed.
                    for (int i = 0; i < icount; i++)
                    {
                        DataRowView dr_remove = MainView.GetRow(i) as DataRowView;
                        wordsid.Append(dr_remove["WordsId"].ToString()).Append(",");
                    }
                    #region 移除关键词
                    // Only a successful service call unbinds the grid; on failure the rows stay
                    // visible and a message is shown.
                    if (myfileservice.RemoveTaskWords(wordsid.ToString().TrimEnd(',')))
                    {
                        MainGrid.DataSource = null;
                    }
                    else
                    {
                        XtraMessageBox.Show("移除关键词失败,请重新操作！");
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }

        /// <summary>
        /// Removes the selected keywords after the same confirmation and busy checks as
        /// btnRemoveall_ItemClick, then puts focus back near where it was.
        /// </summary>
        private void btnRemoveselect_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {

                if (MainView.SelectedRowsCount == 0)
                {
                    XtraMessageBox.Show("请选择要移除的关键词");
                    return;
                }

                // The focused handle is saved before the rows go away so focus can be restored
                // near the same place.
                int SelectionRowLocation = MainView.FocusedRowHandle;
                DialogResult dr = XtraMessageBox.Show("您确定移除选择的关键词吗？", "确定操作", MessageBoxButtons.OKCancel);
                if (dr == DialogResult.OK)
                {
                    if (OnSockReturnTaskSpeed != null && !OnSockReturnTaskSpeed(xtraTabControl1.SelectedTabPage.Text))
                    {
                        XtraMessageBox.Show("任务正在调价，无法移除关键词！");
                        return;
                    }

                    if (OnSockReturnTaskISView != null && OnSockReturnTaskISView() == false)
                    {
                        XtraMessageBox.Show("查排名，无法移除关键词！");
                        return;
                    }

                    GenerateNewMyfileTable myfileservice = new GenerateNewMyfileTable(myfilemana);
                    StringBuilder wordsid = new StringBuilder();
                    int[] rowIndex = MainView.GetSelectedRows();

                    // Rows are gathered first and removed afterwards, because removing while
                    // reading selected handles would shift the handles still to be read.
                    List<DataRow> dr_select_file = new List<DataRow>();
                    // The rows are removed from the bound DataTable before RemoveTaskWords is
                    // called. They stay removed from the grid whatever the service reports.
                    DataTable dt_selectview = MainGrid.DataSource as DataTable;
                    for (int i = 0; i < rowIndex.Length; i++)
                    {
                        DataRow dr_file = MainView.GetDataRow(rowIndex[i]);
                        wordsid.Append(dr_file["WordsId"].ToString()).Append(",");
                        dr_select_file.Add(dr_file);
                    }

                    foreach (DataRow t in dr_select_file)
                    {
                        dt_selectview.Rows.Remove(t);
                    }
                    #region 移除关键词
                    if (!myfileservice.RemoveTaskWords(wordsid.ToString().TrimEnd(',')))
                    {
                        XtraMessageBox.Show("操作失败！请重新操作。");
                    }
                    // Focus returns to the same position if it still exists, else to the last row.
                    // For example, with focus on handle 7 and 3 rows left, focus goes to handle 2;
                    // with no rows left it becomes -1.
                    if (SelectionRowLocation < MainView.RowCount)
                    {
                        MainView.FocusedRowHandle = SelectionRowLocation;
                    }
                    else
                    {
                        MainView.FocusedRowHandle = MainView.RowCount - 1;
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }

        private void xtraTabControl1_CloseButtonClick(object sender, EventArgs e)
        {
            // PrevPage is the page whose close button was clicked, which need not be the selected
            // page.
            IXtraTabPage tp = ((ClosePageButtonEventArgs)e).PrevPage;

            if (OnSockReturnTaskSpeed!=null)
            {
                // An idle task closes at once. A running task asks for confirmation first.
                // Nothing happens when OnSockReturnTaskSpeed has no subscriber.
                if (OnSockReturnTaskSpeed(tp.Text))
                {
                    this.RemoveXtratabItem(tp.Text);
                }
                else
                {
                    if (XtraMessageBox.Show("任务正在进行，是否确认关闭当前标签页", "确认", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        this.RemoveXtratabItem(tp.Text);
                    }
                }
            }           
        }

        /// <summary>
        /// Each schedule timer's Tag holds a task name. The loop handles only the first entry with
        /// that name, and only when OnSockTaskIsCanDoing allows the task. Every check that fails
        /// breaks out, so a tick starts at most one run.
        /// </summary>
        public void timerPrice_Tick(object sender, EventArgs e)
        {
            try
            {
                System.Windows.Forms.Timer t = (System.Windows.Forms.Timer)sender;

                foreach (TaskTimeInfo timeinfo in m_tasktimeinfolist.TasktimeIntoList)
                {
                    if (timeinfo.TaskName == t.Tag.ToString() && OnSockTaskIsCanDoing != null && OnSockTaskIsCanDoing(timeinfo.TaskName))
                    {
                        // Entries with timing off, or with a run already in progress, are skipped
                        // for this tick.
                        if (timeinfo.IsTiming == 0 || timeinfo.IsDoing == true)
                            break;

                        // Type 0 runs inside a time window. When IsTodayVaile is 0, the window is
                        // moved to today with the times of day kept, so a 09:00 begin time stored
                        // on an earlier date becomes today at 09:00.
                        if (timeinfo.TimingTaskType == 0)
                        {
                            if (timeinfo.IsTodayVaile == 0)
                            {
                                timeinfo.BeginTime = DateTime.Now.Date + timeinfo.BeginTime.TimeOfDay;
                                timeinfo.EndTime = DateTime.Now.Date + timeinfo.EndTime.TimeOfDay;
                            }

                            // A run waits until BeginTime when a begin time is set, and stops once
                            // EndTime has passed when an end time is set.
                            if (timeinfo.ISAssignBeginTime == 1)
                            {
                                if (timeinfo.BeginTime > DateTime.Now)
                                {
                                    break;
                                }
                            }

                            if (timeinfo.ISAssignEndTime == 1 && timeinfo.EndTime < DateTime.Now)
                            {
                                break;
                            }
                        }
                        else if (timeinfo.TimingTaskType == 1)
                        {
                            // Type 1 repeats every Times minutes. A nonzero SpaceTime caps the
                            // number of runs, so CurCount 3 with SpaceTime 3 stops further runs. A
                            // LastTime of 10:00 with Times 30 blocks runs before 10:30, and
                            // DateTime.MinValue means no earlier run, so one can start at once.
                            if (timeinfo.SpaceTime != 0)
                            {
                                if (timeinfo.CurCount >= timeinfo.SpaceTime)
                                    break;
                                if (timeinfo.LastTime != DateTime.MinValue && timeinfo.LastTime.AddMinutes(timeinfo.Times) > DateTime.Now)
                                    break;
                            }
                            else
                            {
                                if (timeinfo.LastTime != DateTime.MinValue)
                                {
                                    if (timeinfo.LastTime.AddMinutes(timeinfo.Times) > DateTime.Now)
                                        break;
                                }
                            }
                        }
                        // Reached only when no check above broke out of the loop.
                        SetOnSockTaskTimer(timeinfo);
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }

        /// <summary>
        /// Hands a due timed run to the main window (OnSockTaskTimer), which starts the bidding.
        /// </summary>
        public void SetOnSockTaskTimer(TaskTimeInfo timeinfo)
        {
            if (OnSockTaskTimer != null)
            {
                OnSockTaskTimer(timeinfo);
            }
        }

        /// <summary>
        /// 任务是否启用了定时调价
        /// </summary>
        public bool IsTimerUserd(string taskname)
        {
            // True when any entry for this task has IsTiming set to 1; duplicate entries for a
            // name do not change the result.
            foreach (TaskTimeInfo timeinfo in m_tasktimeinfolist.TasktimeIntoList)
            {
                if (timeinfo.TaskName == taskname && timeinfo.IsTiming == 1)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 清空任务表格中指定列的值（如开始调价前清除上次的排名和价格）
        /// </summary>
        public void ClearColumnValue(string[] columns, string taskname)
        {
            try
            {
                // Only views bound to a DataView are cleared, and columns missing from the table
                // are skipped. Every row of the underlying table is set to DBNull, including rows
                // the view's filter hides.
                foreach (GridView view in GetGridViews(taskname).Values)
                {
                    DataView dv = view.DataSource as DataView;
                    if (dv == null)
                    {
                        continue;
                    }
                    foreach (DataRow row in dv.Table.Rows)
                    {
                        foreach (string column in columns)
                        {
                            if (dv.Table.Columns.Contains(column))
                            {
                                row[column] = DBNull.Value;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }

        /// <summary>
        /// 清空所有任务表格的数据（同步数据前调用，打开任务时重新加载）
        /// </summary>
        public void ClearTaskGrid()
        {
            try
            {
                // Unbinds the default grid and every UCTaskGrid. The tabs stay in place and are
                // refilled when a task is opened again.
                gridControlUC.DataSource = null;
                foreach (XtraTabPage xt in xtraTabControl1.TabPages)
                {
                    foreach (Control t in xt.Controls)
                    {
                        UCTaskGrid ucgrid = t as UCTaskGrid;
                        if (ucgrid != null)
                        {
                            ucgrid.gridControlTask.DataSource = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }

        /// <summary>
        /// 任务改名后更新选项卡和任务设置。The tab is found by its Tag (the task index); the timer
        /// and bid-adjust entries are keyed by the task name, and the timer tick matches its Tag
        /// against that name.
        /// </summary>
        public void oUIInitOnEditTaskName(string taskindex, string newname)
        {
            try
            {
                // The page is matched by its Tag, because the name is what changes. The break
                // after the first match means only one page is renamed.
                foreach (XtraTabPage xt in xtraTabControl1.TabPages)
                {
                    if (xt.Tag == null || xt.Tag.ToString() != taskindex)
                    {
                        continue;
                    }
                    string oldname = xt.Text;
                    xt.Text = newname;
                    xt.Name = "xtraTP" + newname;
                    foreach (Control t in xt.Controls)
                    {
                        if (t is UCTaskGrid)
                        {
                            t.Name = "TaskGrid" + newname;
                        }
                    }
                    // myfilemana follows the rename only when it was tracking the old name.
                    if (myfilemana.Myfiename == oldname)
                    {
                        myfilemana.Myfiename = newname;
                    }

                    // The lists are renamed first so the loop below can find the entries under the
                    // new name.
                    TaskTimeInit.UpdateTaskTimeInfoList(m_tasktimeinfolist.TasktimeIntoList, oldname, newname);
                    TaskTimeInit.UpdatePriceAdjustInfoList(m_priceadjustsetlist.PriceadjustsetList, oldname, newname);
                    foreach (TaskTimeInfo timeinfo in m_tasktimeinfolist.TasktimeIntoList)
                    {
                        if (timeinfo.TaskName == newname)
                        {
                            if (timeinfo.CurrTimer != null)
                            {
                                // The timer Tag must match the new name, or timerPrice_Tick would
                                // no longer match it against any entry.
                                timeinfo.CurrTimer.Tag = newname;
                            }
                            // SG_TaskTime is read back by task name, so a saved entry is renamed
                            // there too.
                            if (timeinfo.TaskID != 0)
                            {
                                TaskTimeInit.UpdateTaskTimeInfo(timeinfo);
                            }
                        }
                    }
                    break;
                }
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }

        public event EndSocketTabReplace OnEndSocketTabReplace//标签离线时触发事件
        {
            // Wraps the private delegate endSocketTabReplaceRefresh, which is called with the new
            // tab's name after a selection change and with "默认任务" when the selected tab is
            // removed.
            add { endSocketTabReplaceRefresh += value; }
            remove { endSocketTabReplaceRefresh -= value; }
        }

        public event EndSocketTabReplace OnInSocketTabReplace//标签上线触发事件
        {
            // Wraps the private delegate endSocketTabReplaceSort, which is called with the
            // outgoing tab's name before the selection changes.
            add { endSocketTabReplaceSort += value; }
            remove { endSocketTabReplaceSort -= value; }
        }

        /// <summary>
        /// 切换保存在myfile中的文件夹
        /// </summary>
        /// <param name="tabname"></param>
        public GridControl SelectTab(string tabname, int iSelectIndex)
        {
            // When another page is selected, switches to the page with that Text. If none exists,
            // the tab is created and the method calls itself once more, which then finds the new
            // page.
            try
            {
                if (xtraTabControl1.SelectedTabPage.Text != tabname)
                {
                    bool isexiststab = false;
                    foreach (XtraTabPage tp in xtraTabControl1.TabPages)
                    {
                        if (tp.Text == tabname)
                        {
                            xtraTabControl1.SelectedTabPage = tp; //用索引切换的话第一次加载mygrid龙会报错
                            isexiststab = true;
                        }
                    }

                    if (!isexiststab)
                    {
                        this.InsertXtraTabItem(tabname, iSelectIndex);
                        SelectTab(tabname, iSelectIndex);
                    }
                }
                // Returns the UCTaskGrid's grid control on the selected page, or the designer grid
                // for the default page or on error.
                foreach (Control c in xtraTabControl1.SelectedTabPage.Controls)//得到选中标签的DataGrid
                {
                    if (c.GetType().Name == "UCTaskGrid")
                    {
                        UCTaskGrid ucgrid = (UCTaskGrid)c;

                        return ucgrid.gridControlTask;
                    }
                }
                return gridControlUC;
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
                return gridControlUC;
            }
        }


        /// <summary>
        /// Binds a copy, so edits in the grid do not reach the caller's table. A null dt_info is
        /// caught and logged, leaving the grid as it was.
        /// </summary>
        public void BindTabGridValue(GridControl _maingrid, DataTable dt_info)
        {
            try
            {
                _maingrid.DataSource = dt_info.Copy();
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }

        }
        #region 订阅事件
        private void xtraTabControl1_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {

            // Looks up the catalogue row for the tab name, doubling single quotes for the
            // DataTable filter syntax, so a name like Bob's becomes 'Bob''s'. With no row the
            // handler returns before MainGrid, MainView or the refresh event change. With several
            // rows myfilemana is left as it was, but the rest still runs.
            DataRow[] drs = myfilemesCatalogue.Select("Myfilename = '" + xtraTabControl1.SelectedTabPage.Text.Replace("'", "''") + "'");//更改myfilemāna的值
            if (drs.Length == 0)
            {
                return;
            }
            else if (drs.Length == 1)
            {
                myfilemana.Index = Convert.ToInt32(drs[0]["IndexID"]);
                myfilemana.Myfiename = xtraTabControl1.SelectedTabPage.Text;
            }

            // Columns are reset on the newly selected view before MainGrid and MainView are
            // repointed.
            ResetCurTempColumns(GetCurGridView(), xtraTabControl1.SelectedTabPage.Tag.ToString());
            if (xtraTabControl1.SelectedTabPage.Text == "默认任务")
            {
                MainGrid = gridControlUC;
                MainView = gridViewUC;
            }
            else//遍历当前Tab页的控件从其中取得DataGrid
            {
                foreach (Control t in this.xtraTabControl1.SelectedTabPage.Controls)
                {
                    // If taking the grid from the page fails, the default page is selected and the
                    // designer grid becomes the main grid.
                    try
                    {
                        if (t.GetType().Name == "UCTaskGrid")
                        {
                            UCTaskGrid ucgrid = (UCTaskGrid)t;

                            MainGrid = ucgrid.gridControlTask;
                            MainView = ucgrid.gridViewTask;
                        }
                    }
                    catch (Exception)
                    {
                        xtraTabControl1.SelectedTabPage = xtraTabPage1;
                        MainGrid = gridControlUC;
                        MainView = gridViewUC;
                    }
                }
            }
            // Subscribers get the name of the page that is now selected.
            if (endSocketTabReplaceRefresh != null)
            {
                endSocketTabReplaceRefresh(xtraTabControl1.SelectedTabPage.Text);
            }
        }

        private void xtraTabControl1_SelectedPageChanging(object sender, TabPageChangingEventArgs e)
        {
            // Changing fires before the switch, so SelectedTabPage is still the outgoing page
            // here.
            if (endSocketTabReplaceSort != null)
            {
                endSocketTabReplaceSort(xtraTabControl1.SelectedTabPage.Text);
            }
        }
        #endregion
    }
}
