/*
 * Shows keyword rows in a DevExpress grid and lets the user act on them: toolbar and menu handlers
 * refresh, clear or reprice rows, and double-clicks on certain columns open modal dialogs whose
 * results are written back into the DataTable behind MainView. The selected tab page drives most
 * actions. Its caption picks the SQLite table to clear, and its Tag is passed to the dialogs and
 * to the refresh handler as the task key. Database and XML paths are built per account under the
 * application folder from the login name up to any '@', and the SQLite connection string is kept
 * in the shared sConnString field. Per-task NoWordsSetting values are read from or written to one
 * XML file per task index, then merged into a shared list that NoWordsSearch also receives. Each
 * handler catches its own exceptions and logs them through LogHelper instead of showing them.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraBars.Localization;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.BandedGrid.Drawing;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using TelteTor.Common;
using TelteTor.Entity;
using TelteTor.Helper;
using TelteTor.SystemSetting;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Timers;
using System.Web;
using System.Windows.Forms;

namespace TelteTor
{
    namespace UserControl
    {
        public partial class UCGrid : XtraUserControl
        {
            /// <summary>
            /// 刷新事件
            /// </summary>
            private void OnViewRefreshRowClick(object sender, EventArgs e)
            {
                // Neither sender nor e is read, so barButtonRefresh_ItemClick can call this with
                // MainView and a null argument.
                try
                {
                    // The grid is detached first so that the rows of the previous tab are not
                    // shown while the OnRefreshDgvContent handler reloads it. With no handler,
                    // the grid stays empty.
                    MainGrid.DataSource = null;
                    // The caption and Tag of the selected tab are passed to the handler. A tab
                    // page without a Tag makes ToString throw here, and the outer catch logs that
                    // exception.
                    if (OnRefreshDgvContent != null)
                        OnRefreshDgvContent(MainGrid, xtraTabControl1.SelectedTabPage.Text, xtraTabControl1.SelectedTabPage.Tag.ToString());
                }
                catch (Exception ex)
                {
                    // The exception text is written under the runtime type name of this control,
                    // and the user gets no message, so a failed refresh shows only as an empty
                    // grid.
                    LogHelper.Write(this.GetType().ToString(), ex.ToString());
                }

            }

            /// <summary>
            /// 清空事件
            /// </summary>
            private void OnViewClearRowClick(object sender, EventArgs e)
            {
                // Clears both the visible grid and the stored rows of the selected tab's table,
                // but only after the user confirms.
                try
                {
                    // Any answer other than OK, including closing the box, leaves both the grid
                    // and the database as they were.
                    DialogResult ret = XtraMessageBox.Show("您确定清空吗？", "确定操作", MessageBoxButtons.OKCancel);
                    if (ret == System.Windows.Forms.DialogResult.OK)
                    {
                        // The grid is detached before the delete runs. ClearMyfile catches and
                        // logs its own errors, so this handler cannot tell whether the stored rows
                        // were really removed.
                        MainGrid.DataSource = null;
                        ClearMyfile();
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.Write(this.GetType().ToString(), ex.ToString());
                }
            }

            /// <summary>
            /// Collects the WordsID of every selected row, lets the ChangePrice dialog apply a new
            /// price, and on a Yes result copies that price into every bound row with one of those
            /// IDs. For example, selecting two rows with WordsID 12 and 40 builds the list [12,
            /// 40].
            /// </summary>
            private void OnViewUpdatePriceRowClick(object sender, EventArgs e)
            {
                try
                {
                    // With no login the button does nothing and shows no message.
                    if (_LoginItem == null)
                        return;
                    List<int> _list = new List<int>();
                    // GetSelectedRows returns row handles in the view. Each handle is mapped back
                    // to its DataRowView, so the cast assumes the view is bound to a DataView.
                    int[] Arr = MainView.GetSelectedRows();
                    for (int i = 0; i < Arr.Length; i++)
                    {
                        DataRowView dr = (DataRowView)MainView.GetRow(Arr[i]);

                        // The ID is parsed from its string form. A non-numeric value throws a
                        // FormatException, the outer catch logs it, and the whole operation stops
                        // before any dialog opens.
                        _list.Add(Convert.ToInt32(dr["WordsID"].ToString()));
                    }
                    // The list is created above and cannot be null here, so only the count
                    // matters: zero selected rows leads to the prompt in the else branch.
                    if (_list != null && _list.Count != 0)
                    {

                        // The dialog instance is kept in the static ChangePrice.frm, and cprice is
                        // read from that same instance after ShowDialog returns. The tab Tag is
                        // passed as the task key, so a tab without a Tag throws here.
                        ChangePrice.frm = new ChangePrice(_list, LoginItem, pool, xtraTabControl1.SelectedTabPage.Tag.ToString());
                        // A relogin request raised inside the dialog is forwarded to
                        // frm_OnReloginSocketVisory on this control while the dialog is open.
                        ChangePrice.frm.OnReloginSocketVisory += new ChangePrice.ReloginSocketVisory(frm_OnReloginSocketVisory);
                        ChangePrice.frm.ShowDialog();
                        // Only Yes updates the local table. OK, Cancel or closing the dialog
                        // leaves the grid values unchanged.
                        if (ChangePrice.frm.DialogResult == System.Windows.Forms.DialogResult.Yes)
                        {
                            #region 修改价格
                            // The update goes to the underlying DataTable rather than the view, so
                            // rows hidden by a filter on the DataView are updated too.
                            DataTable tt = ((DataView)MainView.DataSource).Table;
                            for (int Index = 0; Index < _list.Count; Index++)
                            {
                                // One ID can match several rows, and each match gets the new
                                // price. For ID 12 the filter reads WordsID='12'.
                                DataRow[] dr = tt.Select("WordsID='" + _list[Index] + "'");
                                if (dr.Length != 0)
                                {
                                    for (var i = 0; i < dr.Length; i++)
                                    {

                                        // Only the in-memory table changes here. The SQLite copy
                                        // is written by UpdateMyfile, which this method does not
                                        // call.
                                        dr[i]["Price"] = ChangePrice.frm.cprice;
                                    }
                                }

                            }


                            #endregion
                        }



                    }
                    else
                    {
                        XtraMessageBox.Show("请选择要修改价格的关键词");
                        return;

                    }
                }
                catch (Exception ex)
                {
                    LogHelper.Write(this.GetType().ToString(), ex.ToString());
                }
            }

            #region 更新我的文件价格
            /// <summary>
            /// Writes the dPrice field as the new Price of the SG_MYFILE row whose WordsID equals
            /// the lcpcId field, so both fields must be set before the call. Unlike ClearMyfile,
            /// the table name is fixed and does not follow the selected tab.
            /// </summary>
            public void UpdateMyfile()
            {
                try
                {
                    #region  更新我的文件价格
                    string sAccount = string.Empty;
                    string sFileName = "TelteTor.sqlite";
                    // The account folder uses the part of the login name before the first '@'. For
                    // example, "abc@d" gives "abc", and a name without '@' is used as it is.
                    if (_LoginItem.LoginName.Contains("@"))
                    {
                        sAccount = _LoginItem.LoginName.Split('@')[0];
                    }
                    else
                        sAccount = _LoginItem.LoginName;
                    // AccountDir has no leading separator, so the next line adds one between
                    // StartupPath and "Account".
                    string AccountDir = string.Format("{0}\\{1}", "Account", sAccount); //创建账户文件
                    // For the account "abc" this gives <StartupPath>\Account\abc\TelteTor.sqlite.
                    string DbPath = System.Windows.Forms.Application.StartupPath + string.Format("\\{0}\\{1}", AccountDir, sFileName);

                    // The connection string comes from CommonHelper and is stored in the shared
                    // sConnString field, overwriting any value another method left there. DbPath
                    // is used only for the existence check below.
                    sConnString = CommonHelper.GetDataBaseConnString(_LoginItem, "TelteTor.sqlite", ""); //SQLite链接字符串
                    // When the account database file does not exist, nothing is written and no
                    // error is logged.
                    if (System.IO.File.Exists(DbPath))
                    {
                        using (SQLiteConnection sconn = new SQLiteConnection(sConnString))
                        {
                            sconn.Open();
                            string sSql = "update SG_MYFILE set Price = @Price where WordsID = @WordsID";
                            using (SQLiteCommand smd = new SQLiteCommand(sSql, sconn))
                            {
                                // Both values are bound as parameters, so quotes or other special
                                // characters in them do not change the SQL text.
                                smd.Parameters.Add(new SQLiteParameter("@Price", dPrice));
                                smd.Parameters.Add(new SQLiteParameter("@WordsID", lcpcId));

                                // A failed update is logged by this inner catch, while connection
                                // errors reach the outer catch. An update that matches no row is
                                // not an error: the affected-row count is returned and ignored.
                                try
                                {
                                    smd.ExecuteNonQuery();
                                }
                                catch (Exception ex)
                                {
                                    LogHelper.Write(this.GetType().ToString(), ex.ToString());

                                }
                            }
                        }
                    }


                    #endregion
                }
                catch (Exception ex)
                {
                    LogHelper.Write(this.GetType().ToString(), ex.ToString());
                }

            }
            #endregion
            #region 清空我的文件全部文件
            /// <summary>
            /// Deletes every row of the selected task's table (SG_MYFILE or SG_MYFILE_n) for the
            /// current account only. The per-account path keeps other accounts' databases
            /// unaffected.
            /// </summary>
            public void ClearMyfile()
            {
                try
                {
                    #region  清空我的文件
                    // The account folder and database path are derived exactly as in UpdateMyfile,
                    // and only the existence of that file decides whether the delete runs.
                    string sAccount = string.Empty;
                    string sFileName = "TelteTor.sqlite";
                    if (_LoginItem.LoginName.Contains("@"))
                    {
                        sAccount = _LoginItem.LoginName.Split('@')[0];
                    }
                    else
                        sAccount = _LoginItem.LoginName;
                    string AccountDir = string.Format("{0}\\{1}", "Account", sAccount); //创建账户文件
                    string DbPath = System.Windows.Forms.Application.StartupPath + string.Format("\\{0}\\{1}", AccountDir, sFileName);

                    sConnString = CommonHelper.GetDataBaseConnString(_LoginItem, "TelteTor.sqlite", ""); ; //SQLite链接字符串
                    if (System.IO.File.Exists(DbPath))
                    {
                        using (SQLiteConnection sconn = new SQLiteConnection(sConnString))
                        {
                            sconn.Open();
                            // GetSgTableByName maps the selected tab's caption to a table name.
                            // The statement has no WHERE clause, so every row of that table is
                            // removed.
                            string sSql = "delete from " + GetSgTableByName(xtraTabControl1.SelectedTabPage.Text);
                            using (SQLiteCommand smd = new SQLiteCommand(sSql, sconn))
                            {
                                try
                                {
                                    // A failed delete is logged here and not rethrown, so
                                    // OnViewClearRowClick continues as if it had succeeded.
                                    smd.ExecuteNonQuery();
                                }
                                catch (Exception ex)
                                {
                                    LogHelper.Write(this.GetType().ToString(), ex.ToString());

                                }
                            }
                        }
                    }


                    #endregion
                }
                catch (Exception ex)
                {
                    LogHelper.Write(this.GetType().ToString(), ex.ToString());
                }

            }
            #endregion
            /// <summary>
            /// Reacts only to a left double-click. The column caption picks one of four actions:
            /// change match mode, change status, change price, or show the current ranking in an
            /// HTML view. Clicks on any other column do nothing.
            /// </summary>
            private void gridView_RowCellClick(object sender, RowCellClickEventArgs e)
            {
                try
                {
                    // This is the same value as e.Column.Caption; only the ranking branch reads
                    // it.
                    string describe = e.Column.Caption;

                    // Single clicks and right-button clicks return without doing anything.
                    if (e.Button == System.Windows.Forms.MouseButtons.Left && e.Clicks == 2)
                    {
                        // The table is fetched before the caption is checked, so a data source
                        // that is not a DataView throws an InvalidCastException for any
                        // double-click, and the outer catch logs it.
                        DataTable tt = ((DataView)MainView.DataSource).Table;
                        if (e.Column.Caption == "匹配模式")
                        {
                            #region 修改匹配模式
                            // Single quotes are doubled so the values can sit inside the quoted
                            // literals of the DataTable.Select filter. For example, O'Neil becomes
                            // O''Neil.
                            string words = MainView.GetRowCellValue(e.RowHandle, "Words").ToString().Replace("'", "''");
                            string planname1 = MainView.GetRowCellValue(e.RowHandle, "PromotPlan").ToString().Replace("'", "''");
                            string unitname1 = MainView.GetRowCellValue(e.RowHandle, "PromotUnit").ToString().Replace("'", "''");
                            // Rows are matched by keyword, plan and unit together. Several rows
                            // can match, but only the first one's WordsID is sent to the dialog,
                            // while every matched row is updated afterwards.
                            DataRow[] dr = tt.Select("Words='" + words + "' and PromotPlan='" + planname1 + "' and PromotUnit='" + unitname1 + "'");

                            List<Int32> _list = new List<int>();

                            // With no matching row the list stays empty and no dialog opens.
                            if (dr.Length != 0)
                                _list.Add(Convert.ToInt32(dr[0]["WordsID"]));
                            if (_list != null && _list.Count != 0)
                            {
                                // As with ChangePrice, the dialog lives in a static frm field, and
                                // cmode is read from that instance after it closes.
                                ChangeMode.frm = new ChangeMode(_list, LoginItem, pool, xtraTabControl1.SelectedTabPage.Tag.ToString());
                                ChangeMode.frm.OnReloginSocketVisory += new ChangeMode.ReloginSocketVisory(frm_OnReloginSocketVisory);
                                ChangeMode.frm.ShowDialog();
                                if (ChangeMode.frm.DialogResult == System.Windows.Forms.DialogResult.Yes)
                                {
                                    for (int Index = 0; Index < dr.Length; Index++)
                                    {
                                        // Each matched row gets the chosen match mode, and only in
                                        // the in-memory table.
                                        dr[Index]["MatchMode"] = ChangeMode.frm.cmode;

                                    }
                                }
                            }
                            #endregion
                        }
                        else if (e.Column.Caption == "状态")
                        {
                            #region 修改状态
                            // The status branch uses the same match by keyword, plan and unit as
                            // the match-mode branch, with ChangeStatus as the dialog.
                            string eword = MainView.GetRowCellValue(e.RowHandle, "Words").ToString().Replace("'", "''");
                            string planname1 = MainView.GetRowCellValue(e.RowHandle, "PromotPlan").ToString().Replace("'", "''");
                            string unitname1 = MainView.GetRowCellValue(e.RowHandle, "PromotUnit").ToString().Replace("'", "''");
                            DataRow[] dr = tt.Select("Words='" + eword + "' and PromotPlan='" + planname1 + "' and PromotUnit='" + unitname1 + "'");

                            List<Int32> _list = new List<int>();

                            if (dr.Length != 0)
                                _list.Add(Convert.ToInt32(dr[0]["WordsID"]));
                            if (_list != null && _list.Count != 0)
                            {
                                // The single WordsID, login, pool and the tab Tag as task key are
                                // passed in, the same arguments the other dialogs get.
                                ChangeStatus.frm = new ChangeStatus(_list, LoginItem, pool, xtraTabControl1.SelectedTabPage.Tag.ToString());
                                ChangeStatus.frm.OnReloginSocketVisory += new ChangeStatus.ReloginSocketVisory(frm_OnReloginSocketVisory);
                                ChangeStatus.frm.ShowDialog();
                                if (ChangeStatus.frm.DialogResult == System.Windows.Forms.DialogResult.Yes)
                                {
                                    for (int Index = 0; Index < dr.Length; Index++)
                                    {
                                        // A Yes result copies cstatus into StatusName of every
                                        // matched row.
                                        dr[Index]["StatusName"] = ChangeStatus.frm.cstatus;

                                    }
                                }
                            }
                            #endregion
                        }
                        else if (e.Column.Caption == "原价")
                        {
                            #region 修改价格
                            // The price branch repeats the same lookup and passes one WordsID to
                            // ChangePrice, like the toolbar price action but limited to the
                            // clicked keyword.
                            string words = MainView.GetRowCellValue(e.RowHandle, "Words").ToString().Replace("'", "''");
                            string planname1 = MainView.GetRowCellValue(e.RowHandle, "PromotPlan").ToString().Replace("'", "''");
                            string unitname1 = MainView.GetRowCellValue(e.RowHandle, "PromotUnit").ToString().Replace("'", "''");
                            DataRow[] dr = tt.Select("Words='" + words + "' and PromotPlan='" + planname1 + "' and PromotUnit='" + unitname1 + "'");

                            List<Int32> _list = new List<int>();

                            if (dr.Length != 0)
                                _list.Add(Convert.ToInt32(dr[0]["WordsID"]));
                            if (_list != null && _list.Count != 0)
                            {
                                ChangePrice.frm = new ChangePrice(_list, LoginItem, pool, xtraTabControl1.SelectedTabPage.Tag.ToString());
                                ChangePrice.frm.OnReloginSocketVisory += new ChangePrice.ReloginSocketVisory(frm_OnReloginSocketVisory);
                                ChangePrice.frm.ShowDialog();
                                if (ChangePrice.frm.DialogResult == System.Windows.Forms.DialogResult.Yes)
                                {
                                    for (int Index = 0; Index < dr.Length; Index++)
                                    {
                                        // Every row sharing the keyword, plan and unit gets
                                        // cprice, not only the clicked row.
                                        dr[Index]["Price"] = ChangePrice.frm.cprice;

                                    }
                                }
                            }
                            #endregion
                        }
                        else if (describe == "当前排名")
                        {
                            #region 快速查看当前排名

                            // The keyword is not escaped here because it is passed to HtmlView and
                            // not used in a filter string.
                            string words = MainView.GetRowCellValue(e.RowHandle, "Words").ToString();
                            // GetAdliveInfoEvent is optional. Without a handler, HtmlView receives
                            // null for the AdliveInfo argument.
                            AdliveInfo _AdliveInfo = GetAdliveInfoEvent != null ? GetAdliveInfoEvent() : null;

                            // HtmlView can set isCancel during construction, in which case the
                            // dialog is not shown.
                            HtmlView hv = new HtmlView(words, _AdliveInfo, _LoginItem, pool);
                            if (!hv.isCancel)
                                hv.ShowDialog();

                            #endregion
                        }


                    }

                   
                }
                catch (Exception ex)
                {
                    LogHelper.Write(this.GetType().ToString(), ex.ToString());
                }
            }


            /// <summary>
            /// 为每个任务生成一个文件，以taskIndex作为任务区别索引号
            /// </summary>
            /// <param name="m_NoWordsSetting">传入的参数</param>
            private void WriteFile(NoWordsSetting m_NoWordsSetting)
            {
                // Saves one task's NoWordsSetting to its own XML file in the account's
                // NoWordsSetDir folder, using the same account-name rule as the database methods.
                try
                {
                    #region 为每个任务生成一个文件，以taskIndex作为任务区别索引号
                    string nowords_path;
                    string sAccount = string.Empty;
                    if (_LoginItem.LoginName.Contains("@"))
                    {
                        sAccount = _LoginItem.LoginName.Split('@')[0];
                    }
                    else
                        sAccount = _LoginItem.LoginName;

                    string AccountDir = string.Format("\\{0}\\{1}", "Account", sAccount);
                    // For account "abc" and TaskIndex "3" this gives
                    // <StartupPath>\Account\abc\NoWordsSetDir\NoWordsSets3.xml. Two tasks with the
                    // same index share one file.
                    nowords_path = System.Windows.Forms.Application.StartupPath + AccountDir + "\\NoWordsSetDir\\NoWordsSets" + m_NoWordsSetting.TaskIndex.ToString() + ".xml";
                    // File creation and serialization are left to XMLProcess.CreateNWsXML, and any
                    // exception it throws is logged by the catch below.
                    XMLProcess.CreateNWsXML(nowords_path, m_NoWordsSetting);
                    #endregion
                }
                catch (Exception ex)
                {
                    LogHelper.Write(this.GetType().ToString(), ex.ToString());
                }

            }

            /// <summary>
            /// 为每个任务生成一个文件，以taskIndex作为任务区别索引号
            /// 调用此方法读取对应任务下设置
            /// </summary>
            /// <param name="_taskindex">任务索引号</param>
            /// <param name="_taskname">任务名称</param>
            public void ReadFile(string _taskindex, string _taskname)
            {
                // Loads one task's NoWordsSetting from the file WriteFile would write for the same
                // index, or builds defaults, then stores it in the shared list and hands that list
                // to NoWordsSearch.
                try
                {
                    #region 为每个任务生成一个文件，以taskIndex作为任务区别索引号
                    string nowords_path;
                    NoWordsSetting m_NoWordsSetting = new NoWordsSetting();
                    string sAccount = string.Empty;
                    if (_LoginItem.LoginName.Contains("@"))
                    {
                        sAccount = _LoginItem.LoginName.Split('@')[0];
                    }
                    else
                        sAccount = _LoginItem.LoginName;

                    string AccountDir = string.Format("\\{0}\\{1}", "Account", sAccount);
                    // The path is built exactly as in WriteFile, so a task index read back here
                    // finds the file saved under that index.
                    nowords_path = System.Windows.Forms.Application.StartupPath + AccountDir + "\\NoWordsSetDir\\NoWordsSets" + _taskindex.ToString() + ".xml";
                    // The caller's index and name are set before the read, so they stay as given
                    // unless ReadNWsXML, which receives the object by ref, replaces them.
                    m_NoWordsSetting.TaskIndex = _taskindex;
                    m_NoWordsSetting.Taskname = _taskname;
                    if (File.Exists(nowords_path))
                        XMLProcess.ReadNWsXML(nowords_path, ref m_NoWordsSetting);
                    else
                    {
                        // A task with no saved file starts with IsAppNWSet set to true and an
                        // empty word list instead of a null one.
                        m_NoWordsSetting.IsAppNWSet = true;
                        m_NoWordsSetting.NoWordsList = new List<string>();
                    }
                    // Replaces the entry with the same TaskIndex in nowordssetlist.NoWordssetlist
                    // or appends it, so repeated reads for one task keep a single entry.
                    EditNoWordsSetsInfo(nowordssetlist.NoWordssetlist, m_NoWordsSetting);
                    // The whole nowordssetlist object is assigned to NoWordsSearch, so changes
                    // made to it later through this control are seen there as well.
                    NoWordsSearch.nowordssetlist = nowordssetlist;
                    #endregion
                }
                catch (Exception ex)
                {
                    LogHelper.Write(this.GetType().ToString(), ex.ToString());
                }

            }

            /// <summary>
            ///为每个任务生成一个文件以“TaskIndex”作为任务区分的名称索引，修改其文件
            /// </summary>
            /// <param name="_m_nowordslist">参考的对象集合列表</param>
            /// <param name="_m_nowords">对象集合列表，根据“TaskIndex（任务号）”索引号进行修改，如果找到任务集合，替换之。如果没有找到任务集合做增加操作</param>

            public void EditNoWordsSetsInfo(List<NoWordsSetting> _m_nowordslist, NoWordsSetting _m_nowords)
            {

                // Replaces the first entry whose TaskIndex matches, or appends the setting when
                // none matches. For a list with indexes "1" and "2", an incoming "2" replaces the
                // second entry and "5" is added at the end. Only the first of several entries with
                // the same index is replaced. This method has no try block, so a null list throws
                // to the caller.
                bool bRet = false;
                for (int Index = 0; Index < _m_nowordslist.Count; Index++)
                {
                    // The stored index is compared in its string form with the incoming string, so
                    // "03" and "3" count as different tasks.
                    if (_m_nowordslist[Index].TaskIndex.ToString() == _m_nowords.TaskIndex)
                    {
                        _m_nowordslist[Index] = _m_nowords;
                        bRet = true;
                        break;
                    }
                }
                if (!bRet)
                {
                    _m_nowordslist.Add(_m_nowords);
                }

            }

            /// <summary>
            /// 刷新列表
            /// </summary>
            private void OnRefreshDgvValue()
            {
                try
                {
                    // The refresh is allowed unless the gate handler exists and returns false.
                    bool bValid = true;
                    // OnSockTaskIsCanDoing is an optional gate on the current file name. If it is
                    // null the refresh is allowed, and if it returns false the refresh is skipped
                    // silently.
                    if (OnSockTaskIsCanDoing != null)
                        bValid = OnSockTaskIsCanDoing(myfilemana.Myfiename);
                    if (!bValid)
                        return;
                    // OnEndSearch does the actual reload. If it is not set, the method does nothing
                    // after the check.
                    if (OnEndSearch != null)
                        OnEndSearch();
                }
                catch (Exception ex)    
                {
                    // Exceptions thrown by either event handler are logged here and do not reach
                    // the caller.
                    LogHelper.Write(this.GetType().ToString(), ex.ToString());
                }
            }

            /// <summary>
            /// 从我的文件中导出数据到Grid中
            /// </summary>
            private void OnGenerateFileDB(object supermessage)
            {
                try
                {
                    // Generation is allowed unless the gate handler exists and returns false for
                    // the current file name.
                    bool bValid = true;
                    // This is the same gate as for refresh, and supermessage is forwarded to
                    // OnGenerateFile unchanged.
                    if (OnSockTaskIsCanDoing != null)
                        bValid = OnSockTaskIsCanDoing(myfilemana.Myfiename);
                    if (!bValid)
                        return;
                    // Without an OnGenerateFile handler, nothing happens after the gate check and
                    // no error is reported.
                    if (OnGenerateFile != null)
                        OnGenerateFile(supermessage);

                }
                catch (Exception ex)
                {
                    LogHelper.Write(this.GetType().ToString(), ex.ToString());
                }
            }
            /// <summary>
            /// 设置全部控件字体
            /// </summary>
            private void SetAllControlsFont()
            {
                // Applies one font name to the control itself, its repository items, bar items,
                // sub-menus, bars, grid views, grid columns, the panel and the dock controls. The
                // calls run in order, so an exception in one skips all the calls after it, and the
                // catch logs it.
                try
                {
                    // The same literal font name is repeated in SetSomeControlsFont, so changing
                    // the font means editing both methods.
                    string sDefaultStyle = "微软雅黑";

                    // The user control itself is set first, before the individual bar and
                    // repository items that follow.
                    SetControlFont.SetXtraUserControlFont(this, sDefaultStyle);
                    SetControlFont.SetRepositoryItemCheckEditFont(this.repositoryItemCheckEdit7, sDefaultStyle);
                    SetControlFont.SetRepositoryItemCheckEditFont(this.repositoryItemCheckEdit1, sDefaultStyle);

                    SetControlFont.SetBarButtonItemFont(this.btnItem_SelectAll, sDefaultStyle);
                    SetControlFont.SetBarButtonItemFont(this.btnItem_RevSelect, sDefaultStyle);
                    SetControlFont.SetBarButtonItemFont(this.btnItem_RemoveAll, sDefaultStyle);
                    SetControlFont.SetBarButtonItemFont(this.btnItem_RemoveSelected, sDefaultStyle);
                    SetControlFont.SetBarButtonItemFont(this.btnItem_DownTemplet, sDefaultStyle);
                    SetControlFont.SetBarButtonItemFont(this.btnItem_Import, sDefaultStyle);
                    SetControlFont.SetBarButtonItemFont(this.btnItem_Excel, sDefaultStyle);
                    SetControlFont.SetBarButtonItemFont(this.btnItem_PDF, sDefaultStyle);
                    SetControlFont.SetBarButtonItemFont(this.btnItem_RTF, sDefaultStyle);
                    SetControlFont.SetBarButtonItemFont(this.btnItem_Html, sDefaultStyle);
                    SetControlFont.SetBarButtonItemFont(this.barNoWordSet, sDefaultStyle);
                    SetControlFont.SetBarButtonItemFont(this.barButtonItem2, sDefaultStyle);
                    SetControlFont.SetBarButtonItemFont(this.barItemCheck_Excel, sDefaultStyle);
                    SetControlFont.SetBarButtonItemFont(this.bSearch, sDefaultStyle);
                    SetControlFont.SetBarButtonItemFont(this.barButtonItem1, sDefaultStyle);
                    SetControlFont.SetBarButtonItemFont(this.barButtonItem3, sDefaultStyle);

                    SetControlFont.SetBarButtonItemFont(this.barUpdateChkKWsPrice, sDefaultStyle);
                    SetControlFont.SetBarButtonItemFont(this.barUpdateChkKWsMode, sDefaultStyle);
                    SetControlFont.SetBarButtonItemFont(this.barStartKWs, sDefaultStyle);
                    SetControlFont.SetBarButtonItemFont(this.barButtonViewRank, sDefaultStyle);
                    SetControlFont.SetBarButtonItemFont(this.barButtonRefresh, sDefaultStyle);
                    SetControlFont.SetBarButtonItemFont(this.barButtonClear, sDefaultStyle);
                    SetControlFont.SetBarButtonItemFont(this.barButtonChangePrice, sDefaultStyle);
                    SetControlFont.SetBarButtonItemFont(this.barButtonCopy, sDefaultStyle);
                    SetControlFont.SetBarButtonItemFont(this.btnCopy, sDefaultStyle);
                    SetControlFont.SetBarButtonItemFont(this.btnPast, sDefaultStyle);
                    SetControlFont.SetBarButtonItemFont(this.btnRemoveall, sDefaultStyle);
                    SetControlFont.SetBarButtonItemFont(this.btnRemoveselect, sDefaultStyle);
                    SetControlFont.SetBarButtonItemFont(this.barAutoPriceTimer, sDefaultStyle);

                    SetControlFont.SetBarSubItemFont(this.barSubItem2, sDefaultStyle);
                    SetControlFont.SetBarSubItemFont(this.barSubItem1, sDefaultStyle);
                    SetControlFont.SetBarSubItemFont(this.barSubItem3, sDefaultStyle);
                    SetControlFont.SetBarSubItemFont(this.barSubItem4, sDefaultStyle);
                    SetControlFont.SetBarSubItemFont(this.barSubItem5, sDefaultStyle);
                    SetControlFont.SetBarSubItemFont(this.barSubItem6, sDefaultStyle);
                    SetControlFont.SetBarSubItemFont(this.barSubItem7, sDefaultStyle);
                    SetControlFont.SetBarSubItemFont(this.barSubItem8, sDefaultStyle);
                    SetControlFont.SetBarSubItemFont(this.barKWsManage, sDefaultStyle);
                    SetControlFont.SetBarSubItemFont(this.barSubItem9, sDefaultStyle);

                    SetControlFont.SetBarSubItemFont(this.barSubItem10, sDefaultStyle);
                    // The bar itself, the large button, and the edit and repository items inside
                    // bar cells are each set with their own helper call.
                    SetControlFont.SetBarFont(this.bar_Select, sDefaultStyle);
                    SetControlFont.SetBarLargeButtonItemFont(this.barLargeButtonItem1, sDefaultStyle);
                    SetControlFont.SetBarEditItemFont(barEditItem1, sDefaultStyle);
                    SetControlFont.SetRepositoryItemImageEditFont(repositoryItemImageEdit1, sDefaultStyle);
                    // Both grid views and each grid column are set one by one.
                    SetControlFont.SetGridViewFont(tempgridView, sDefaultStyle);
                    SetControlFont.SetGridViewFont(MainView, sDefaultStyle);
                    SetControlFont.SetGridColumnFont(ColumnWords, sDefaultStyle);
                    SetControlFont.SetGridColumnFont(Words, sDefaultStyle);
                    SetControlFont.SetGridColumnFont(Price, sDefaultStyle);
                    SetControlFont.SetGridColumnFont(CurrentPrice, sDefaultStyle);
                    SetControlFont.SetGridColumnFont(Rank, sDefaultStyle);
                    SetControlFont.SetGridColumnFont(CurrentRank, sDefaultStyle);
                    SetControlFont.SetGridColumnFont(QualityBitmap, sDefaultStyle);
                    SetControlFont.SetGridColumnFont(Last, sDefaultStyle);
                    SetControlFont.SetGridColumnFont(Next, sDefaultStyle);
                    SetControlFont.SetGridColumnFont(PromotUnit, sDefaultStyle);
                    SetControlFont.SetGridColumnFont(PromotPlan, sDefaultStyle);
                    SetControlFont.SetGridColumnFont(MatchMode, sDefaultStyle);
                    SetControlFont.SetGridColumnFont(StatusName, sDefaultStyle);
                    SetControlFont.SetGridColumnFont(PromotEquipment, sDefaultStyle);
                    SetControlFont.SetGridColumnFont(PromotArea, sDefaultStyle);
                    SetControlFont.SetPanelFont(tempPanel, sDefaultStyle);
                    SetControlFont.SetRepositoryItemPictureEditFont(repositoryItemPictureEdit1, sDefaultStyle);
                    SetControlFont.SetRepositoryItemRadioGroupFont(repositoryItemRadioGroup1, sDefaultStyle);

                    // All four bar dock controls get the font, so docked toolbars on every side
                    // match.
                    SetControlFont.SetBarDockControlFont(barDockControlTop, sDefaultStyle);
                    SetControlFont.SetBarDockControlFont(barDockControlBottom, sDefaultStyle);
                    SetControlFont.SetBarDockControlFont(barDockControlLeft, sDefaultStyle);
                    SetControlFont.SetBarDockControlFont(barDockControlRight, sDefaultStyle);

                    // The search-type combo and the search text box are also set in
                    // SetSomeControlsFont.
                    SetControlFont.SetBarEditItemFont(comboSearchType, sDefaultStyle);
                    SetControlFont.SetBarEditItemFont(txtSearchValue, sDefaultStyle);

                }
                catch (Exception ex)
                {
                    LogHelper.Write(this.GetType().ToString(), ex.ToString());
                }

            }

            /// <summary>
            /// 设置部分控件字体
            /// </summary>
            private void SetSomeControlsFont()
            {
                // Sets the same font on the bar buttons and sub-menus of SetAllControlsFont, plus
                // the removal, copy-keyword and price-reset items that SetAllControlsFont does not
                // cover. The grid, columns, repository items, panel and dock controls are not
                // touched. As in SetAllControlsFont, one failing call stops the rest, and the
                // catch logs it.
                try
                {
                    string sDefaultStyle = "微软雅黑";


                    SetControlFont.SetBarButtonItemFont(this.btnItem_SelectAll, sDefaultStyle);
                    SetControlFont.SetBarButtonItemFont(this.btnItem_RevSelect, sDefaultStyle);
                    SetControlFont.SetBarButtonItemFont(this.btnItem_RemoveAll, sDefaultStyle);
                    SetControlFont.SetBarButtonItemFont(this.btnItem_RemoveSelected, sDefaultStyle);
                    SetControlFont.SetBarButtonItemFont(this.btnItem_DownTemplet, sDefaultStyle);
                    SetControlFont.SetBarButtonItemFont(this.btnItem_Import, sDefaultStyle);
                    SetControlFont.SetBarButtonItemFont(this.btnItem_Excel, sDefaultStyle);
                    SetControlFont.SetBarButtonItemFont(this.btnItem_PDF, sDefaultStyle);
                    SetControlFont.SetBarButtonItemFont(this.btnItem_RTF, sDefaultStyle);
                    SetControlFont.SetBarButtonItemFont(this.btnItem_Html, sDefaultStyle);
                    SetControlFont.SetBarButtonItemFont(this.barNoWordSet, sDefaultStyle);
                    SetControlFont.SetBarButtonItemFont(this.barButtonItem2, sDefaultStyle);
                    SetControlFont.SetBarButtonItemFont(this.barItemCheck_Excel, sDefaultStyle);
                    SetControlFont.SetBarButtonItemFont(this.bSearch, sDefaultStyle);
                    SetControlFont.SetBarButtonItemFont(this.barButtonItem1, sDefaultStyle);
                    SetControlFont.SetBarButtonItemFont(this.barButtonItem3, sDefaultStyle);

                    SetControlFont.SetBarButtonItemFont(this.barUpdateChkKWsPrice, sDefaultStyle);
                    SetControlFont.SetBarButtonItemFont(this.barUpdateChkKWsMode, sDefaultStyle);
                    SetControlFont.SetBarButtonItemFont(this.barStartKWs, sDefaultStyle);
                    SetControlFont.SetBarButtonItemFont(this.barButtonViewRank, sDefaultStyle);
                    SetControlFont.SetBarButtonItemFont(this.barButtonRefresh, sDefaultStyle);
                    SetControlFont.SetBarButtonItemFont(this.barButtonClear, sDefaultStyle);
                    SetControlFont.SetBarButtonItemFont(this.barButtonChangePrice, sDefaultStyle);
                    SetControlFont.SetBarButtonItemFont(this.barButtonCopy, sDefaultStyle);
                    SetControlFont.SetBarButtonItemFont(this.btnCopy, sDefaultStyle);
                    SetControlFont.SetBarButtonItemFont(this.btnPast, sDefaultStyle);
                    SetControlFont.SetBarButtonItemFont(this.btnRemoveall, sDefaultStyle);
                    SetControlFont.SetBarButtonItemFont(this.btnRemoveselect, sDefaultStyle);
                    SetControlFont.SetBarButtonItemFont(this.barAutoPriceTimer, sDefaultStyle);

                    SetControlFont.SetBarSubItemFont(this.barSubItem2, sDefaultStyle);
                    SetControlFont.SetBarSubItemFont(this.barSubItem1, sDefaultStyle);
                    SetControlFont.SetBarSubItemFont(this.barSubItem3, sDefaultStyle);
                    SetControlFont.SetBarSubItemFont(this.barSubItem4, sDefaultStyle);
                    SetControlFont.SetBarSubItemFont(this.barSubItem5, sDefaultStyle);
                    SetControlFont.SetBarSubItemFont(this.barSubItem6, sDefaultStyle);
                    SetControlFont.SetBarSubItemFont(this.barSubItem7, sDefaultStyle);
                    SetControlFont.SetBarSubItemFont(this.barSubItem8, sDefaultStyle);
                    SetControlFont.SetBarSubItemFont(this.barKWsManage, sDefaultStyle);
                    SetControlFont.SetBarSubItemFont(this.barSubItem9, sDefaultStyle);

                    SetControlFont.SetBarSubItemFont(this.barSubItem10, sDefaultStyle);
                    SetControlFont.SetBarSubItemFont(this.barSubItem10, sDefaultStyle);
                    // From here on come the removal and price-reset items, with their second set
                    // ending in "1", that only this method sets.
                    SetControlFont.SetBarButtonItemFont(this.btnBar_RemoveByHigh, sDefaultStyle);
                    SetControlFont.SetBarButtonItemFont(this.btnBar_RemoveByLow, sDefaultStyle);
                    SetControlFont.SetBarButtonItemFont(this.btnBar_RemoveByQuality, sDefaultStyle);
                    SetControlFont.SetBarSubItemFont(this.barSubItem_RemoveSame, sDefaultStyle);
                    SetControlFont.SetBarButtonItemFont(this.btnCopyKeyword, sDefaultStyle);


                    SetControlFont.SetBarSubItemFont(this.barSubItem11, sDefaultStyle);
                    SetControlFont.SetBarButtonItemFont(this.btnBar_RemoveByHigh1, sDefaultStyle);
                    SetControlFont.SetBarButtonItemFont(this.btnBar_RemoveByLow1, sDefaultStyle);
                    SetControlFont.SetBarButtonItemFont(this.btnBar_RemoveByQuality1, sDefaultStyle);
                    SetControlFont.SetBarSubItemFont(this.barSelKWResetPrice, sDefaultStyle);
                    SetControlFont.SetBarSubItemFont(this.barInParportion, sDefaultStyle);
                    SetControlFont.SetBarButtonItemFont(this.barInitialPrice, sDefaultStyle);

                    SetControlFont.SetBarSubItemFont(this.barSelKWResetPrice1, sDefaultStyle);
                    SetControlFont.SetBarSubItemFont(this.barInParportion1, sDefaultStyle);
                    SetControlFont.SetBarButtonItemFont(this.barInitialPrice1, sDefaultStyle);
                    // The two search edit items close this list just as they close the full list.
                    SetControlFont.SetBarEditItemFont(comboSearchType, sDefaultStyle);
                    SetControlFont.SetBarEditItemFont(txtSearchValue, sDefaultStyle);
                }
                catch (Exception ex)
                {
                    LogHelper.Write(this.GetType().ToString(), ex.ToString());
                }

            }

            /// <summary>
            /// Each toolbar handler below forwards to a row handler with MainView as sender and a
            /// null argument, and has its own catch around that call.
            /// </summary>
            private void barButtonViewRank_ItemClick(object sender, ItemClickEventArgs e)
            {
                try
                {
                    OnViewRankingRowClick(MainView, null);
                }
                catch (Exception ex)
                {
                    LogHelper.Write(this.GetType().ToString(), ex.ToString());
                }

            }

            /// <summary>
            /// Refresh reloads the grid for the selected tab through OnViewRefreshRowClick.
            /// </summary>
            private void barButtonRefresh_ItemClick(object sender, ItemClickEventArgs e)
            {
                try
                {
                    OnViewRefreshRowClick(MainView, null);
                }
                catch (Exception ex)
                {
                    LogHelper.Write(this.GetType().ToString(), ex.ToString());
                }

            }

            /// <summary>
            /// Clear goes through OnViewClearRowClick, so the confirmation box is shown before
            /// anything is deleted.
            /// </summary>
            private void barButtonClear_ItemClick(object sender, ItemClickEventArgs e)
            {
                try
                {
                    OnViewClearRowClick(MainView, null);
                }
                catch (Exception ex)
                {
                    LogHelper.Write(this.GetType().ToString(), ex.ToString());
                }

            }

            /// <summary>
            /// Price change acts on every selected row, unlike the double-click on the price
            /// column, which acts on one keyword.
            /// </summary>
            private void barButtonChangePrice_ItemClick(object sender, ItemClickEventArgs e)
            {
                try
                {
                    OnViewUpdatePriceRowClick(MainView, null);
                }
                catch (Exception ex)
                {
                    LogHelper.Write(this.GetType().ToString(), ex.ToString());
                }

            }

            private void barButtonCopy_ItemClick(object sender, ItemClickEventArgs e)
            {
                try
                {
                    // The text of the currentRowKeyWords field is placed on the clipboard.
                    // Clipboard access can throw when another process holds the clipboard, and
                    // such an exception is logged here.
                    System.Windows.Forms.Clipboard.SetData(DataFormats.Text, currentRowKeyWords);
                }
                catch (Exception ex)
                {
                    LogHelper.Write(this.GetType().ToString(), ex.ToString());
                }


            }


            /// <summary>
            /// Opens the popup menu on a right-click, but only when the pointer is over a data
            /// cell.
            /// </summary>
            private void gridControl_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
            {
                try
                {
                    //是鼠标右键
                    if (System.Windows.Forms.MouseButtons.Right == e.Button)
                    {
                        // The popup is placed at the pointer's screen position, while the hit test
                        // below uses e.Location, which is relative to the grid control.
                        System.Drawing.Point point = new System.Drawing.Point(Cursor.Position.X, Cursor.Position.Y);
                        DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hi = MainView.CalcHitInfo(e.Location);
                        // Right-clicks on headers, group rows or empty space show no menu.
                        if (hi.InRowCell)

                        {
                            // The first link of popupMenu1 is enabled each time before the menu is
                            // shown, so a state set elsewhere between clicks does not carry over
                            // to the next opening.
                            popupMenu1.LinksPersistInfo[0].Item.Enabled = true;

                            popupMenu1.ShowPopup(point);
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.Write(this.GetType().ToString(), ex.ToString());
                }

            }

        }

    }
}
