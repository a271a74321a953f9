/*
 * Handles the main form's ribbon actions: bulk edits to grid columns, the data-sync dialog,
 * progress-bar toggles moved onto the UI thread, font setup, an embedded web console page, and
 * task catalogue navigation. A sync begins in btnSynchronizeData_ItemClick. It disables the ribbon
 * groups through SetFormEnableFalse and hands the work to an InitializeDatabase object whose
 * events call back into this form. Selecting the web page copies the session cookies into the
 * browser and loads a console. DocumentCompleted then either goes back home and re-prompts for
 * login when a username field appears, or hooks tab clicks to a repeating cache-clearing timer
 * kept in CacheTimer, which DeleteCache, DocumentTitleChanged and SelectedPageChanged each
 * dispose. The catalogue table from dbInit_OnCatalogue is sorted by IndexID, shared with oUIInit
 * and ucGrid1, and used to rebuild the nav items whose Tag holds the task index that the delete
 * and show-item handlers match on.
 */
namespace TelteTor
{
    using DevExpress.Utils;
    using DevExpress.XtraBars;
    using DevExpress.XtraBars.Ribbon;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.BandedGrid;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraNavBar;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Nodes;
    using DevExpress.XtraTreeList.Nodes.Operations;
    using TelteTor.Business;
    using TelteTor.Business.Http;
    using TelteTor.Common;
    using TelteTor.Core;
    using TelteTor.Entity;
    using TelteTor.Helper;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics;
    using System.Linq;
    using System.Net;
    using System.Threading;
    using System.Windows.Forms;

    public partial class IxtaLinMain : RibbonForm
    {
        /// <summary>
        /// Writes val into the PromotEquipment column of each data row the main view reports
        /// through DataRowCount, fetching each one by its view index with GetRow, so the value goes
        /// straight into the bound DataRowView.
        /// </summary>
        private void SelectAdliveModeChanged(string val)
        {
            for (int i = 0; i < this.ucGrid1.MainView.DataRowCount; i++)
            {
                DataRowView row = this.ucGrid1.MainView.GetRow(i) as DataRowView;
                row["PromotEquipment"] = val;
            }
        }

        /// <summary>
        /// Counterpart of SelectAdliveModeChanged for the region: writes val into the PromotArea
        /// column of every data row the main view exposes.
        /// </summary>
        private void SelectAreasChanged(string val)
        {
            for (int i = 0; i < this.ucGrid1.MainView.DataRowCount; i++)
            {
                DataRowView row = this.ucGrid1.MainView.GetRow(i) as DataRowView;
                row["PromotArea"] = val;
            }
        }

        /// <summary>
        /// Clears the task grid first, then shows NewCheckUContent modally; only a Yes result with
        /// a non-null SPlanIDList goes on to a sync. Any exception is only logged.
        /// </summary>
        private void btnSynchronizeData_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                this.ucGrid1.ClearTaskGrid();
                visoryProMessage = "";
                // The dialog is kept in the static NewCheckUContent.frm field, so other code can
                // still reach this instance and its SPlanIDList after it closes.
                NewCheckUContent.frm = new NewCheckUContent(this.loginItem);
                NewCheckUContent.frm.ShowDialog();
                if ((NewCheckUContent.frm.DialogResult == DialogResult.Yes) && (NewCheckUContent.frm.SPlanIDList != null))
                {
                    List<string> sPlanIDList = NewCheckUContent.frm.SPlanIDList;
                    // Example: the user picks no plans and leaves update-all off, so Count is 0
                    // and IsUpdateAll is false; the method returns here with the grid already
                    // cleared and no sync started.
                    if ((sPlanIDList.Count == 0) && !NewCheckUContent.frm.IsUpdateAll)
                    {
                        return;
                    }
                    // A full update clears the tree first, so nodes can be rebuilt from the fresh
                    // data instead of being added to the old ones.
                    if (NewCheckUContent.frm.IsUpdateAll)
                    {
                        this.treeList.ClearNodes();
                    }
                    // The progress bar is shown and the ribbon groups are disabled before the
                    // update starts, so settings cannot be changed while the sync runs.
                    this.barMarqueeProgressBar.Visibility = BarItemVisibility.Always;
                    SetFormEnableFalse();
                    InitializeDatabase o = new InitializeDatabase();
                    // All three handlers are attached before UpdateDatabase is called, so
                    // progress, end and relogin events raised during the update reach this form.
                    o.OnReadVisory += new InitializeDatabase.ReadSocketVisory(this.ReturnVisoryMessage);
                    o.OnReadVisoryIsEnd += new InitializeDatabase.ReadSocketVisory(this.ReturnVisoryMessageIsEnd);
                    o.OnReloginSocketVisory += new InitializeDatabase.ReloginSocketVisory(this.ReShowLoginDialog);
                    o.UpdateDatabase(this.loginItem, this.mainPool, sPlanIDList);
                    // Switches the navigation bar to its first group once the update has been
                    // started.
                    this.navBarControl1.ActiveGroup = this.navBarGroup1;
                }
            }
            catch (Exception exception)
            {
                LogHelper.WriteLog(exception.ToString());
            }
        }

        /// <summary>
        /// Clears the main grid view's selection; a failure is logged with this form's type name
        /// and is not rethrown.
        /// </summary>
        private void OnClearSelection()
        {
            try
            {
                this.ucGrid1.MainView.ClearSelection();
            }
            catch (Exception exception)
            {
                LogHelper.Write(base.GetType().ToString(), exception.ToString());
            }
        }

        /// <summary>
        /// Can be called from any thread. Off the UI thread it queues itself with BeginInvoke and
        /// returns at once, and the queued call then runs the else branch on the UI thread. It
        /// shows the progress bar and disables barButtonItem5 on ucGridSougou until OnEndInsert
        /// re-enables it.
        /// </summary>
        private void OnBeginInsert()
        {
            try
            {
                if (base.InvokeRequired)
                {
                    base.BeginInvoke(new OnInsertFileHandler(this.OnBeginInsert));
                }
                else
                {
                    this.barMarqueeProgressBar.Visibility = BarItemVisibility.Always;
                    this.ucGridSougou.barButtonItem5.Enabled = false;
                }
            }
            catch (Exception exception)
            {
                LogHelper.WriteLog(exception.ToString());
            }
        }

        /// <summary>
        /// Uses the same BeginInvoke pattern as OnBeginInsert, so iLoadtabCount is only incremented
        /// on the UI thread and needs no lock. It shows the progress bar but does not hide it.
        /// </summary>
        private void OnBeginloadtab()
        {
            try
            {
                if (base.InvokeRequired)
                {
                    base.BeginInvoke(new OnInsertFileHandler(this.OnBeginloadtab));
                }
                else
                {
                    this.iLoadtabCount++;
                    this.barMarqueeProgressBar.Visibility = BarItemVisibility.Always;
                }
            }
            catch (Exception exception)
            {
                LogHelper.WriteLog(exception.ToString());
            }
        }

        /// <summary>
        /// Reverses OnBeginInsert on the UI thread: it hides the progress bar and enables
        /// barButtonItem5 on ucGridSougou again.
        /// </summary>
        private void OnEndInsert()
        {
            try
            {
                if (base.InvokeRequired)
                {
                    base.BeginInvoke(new OnInsertFileHandler(this.OnEndInsert));
                }
                else
                {
                    this.barMarqueeProgressBar.Visibility = BarItemVisibility.Never;
                    this.ucGridSougou.barButtonItem5.Enabled = true;
                }
            }
            catch (Exception exception)
            {
                LogHelper.WriteLog(exception.ToString());
            }
        }

        private void ribbonControl_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                }
            }
            catch (Exception exception)
            {
                LogHelper.Write(base.GetType().ToString(), exception.ToString());
            }
        }

        /// <summary>
        /// Keeps the memo scrolled to its end. The caret is placed after the last character with a
        /// zero-length selection and then scrolled into view, so newly added text stays visible.
        /// </summary>
        private void memoEdit1_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.memoEdit1.Text != null)
                {
                    this.memoEdit1.Select(this.memoEdit1.Text.Length, 0);
                    this.memoEdit1.ScrollToCaret();
                }
            }
            catch (Exception exception)
            {
                LogHelper.Write(base.GetType().ToString(), exception.ToString());
            }
        }

        /// <summary>
        /// Applies one font family name to the form and then, one call at a time, to each listed
        /// repository item, bar item, nav element, ribbon part, container and tree list. All the
        /// calls share one try block, so an exception skips every call after it and is only logged.
        /// </summary>
        private void SetAllControlsFont()
        {
            try
            {
                string strFontType = "微软雅黑";
                SetControlFont.SetXtraFormFont(this, strFontType);
                SetControlFont.SetRepositoryItemComboBoxFont(this.repositoryItemComboBox1, strFontType);
                SetControlFont.SetRepositoryItemComboBoxFont(this.repositoryItemComboBox10, strFontType);
                SetControlFont.SetRepositoryItemComboBoxFont(this.repositoryItemComboBox11, strFontType);
                SetControlFont.SetRepositoryItemComboBoxFont(this.repositoryItemComboBox12, strFontType);
                SetControlFont.SetRepositoryItemComboBoxFont(this.repositoryItemComboBox13, strFontType);
                SetControlFont.SetRepositoryItemComboBoxFont(this.repositoryItemComboBox14, strFontType);
                SetControlFont.SetRepositoryItemComboBoxFont(this.repositoryItemComboBox15, strFontType);
                SetControlFont.SetRepositoryItemComboBoxFont(this.repositoryItemComboBox2, strFontType);
                SetControlFont.SetRepositoryItemComboBoxFont(this.repositoryItemComboBox3, strFontType);
                SetControlFont.SetRepositoryItemComboBoxFont(this.repositoryItemComboBox4, strFontType);
                SetControlFont.SetRepositoryItemComboBoxFont(this.repositoryItemComboBox5, strFontType);
                SetControlFont.SetRepositoryItemComboBoxFont(this.repositoryItemComboBox6, strFontType);
                SetControlFont.SetRepositoryItemComboBoxFont(this.repositoryItemComboBox7, strFontType);
                SetControlFont.SetRepositoryItemComboBoxFont(this.repositoryItemComboBox8, strFontType);
                SetControlFont.SetRepositoryItemComboBoxFont(this.repositoryItemComboBox9, strFontType);
                SetControlFont.SetBarEditItemFont(this.eitemArea, strFontType);
                SetControlFont.SetBarEditItemFont(this.eitemHeightPrice, strFontType);
                SetControlFont.SetBarEditItemFont(this.eitemLeastLimprice, strFontType);
                SetControlFont.SetBarEditItemFont(this.eitemLeft, strFontType);
                SetControlFont.SetBarEditItemFont(this.eitemLeftExceed, strFontType);
                SetControlFont.SetBarEditItemFont(this.eitemLeftLprice, strFontType);
                SetControlFont.SetBarEditItemFont(this.eitemLeftSort, strFontType);
                SetControlFont.SetBarEditItemFont(this.eitemLocalMode, strFontType);
                SetControlFont.SetBarEditItemFont(this.eitemProEqui, strFontType);
                SetControlFont.SetBarEditItemFont(this.eitemReview, strFontType);
                SetControlFont.SetBarEditItemFont(this.eitemRight, strFontType);
                SetControlFont.SetBarEditItemFont(this.eitemRightExceed, strFontType);
                SetControlFont.SetBarEditItemFont(this.eitemRightLprice, strFontType);
                SetControlFont.SetBarEditItemFont(this.eitemRightSort, strFontType);
                SetControlFont.SetBarEditItemFont(this.eitemSkipSort, strFontType);
                SetControlFont.SetBarEditItemFont(this.eitemSpeed, strFontType);
                SetControlFont.SetBarEditItemFont(this.eitemVitrualValue1, strFontType);
                SetControlFont.SetNavBarItemFont(this.navBarItem1, strFontType);
                SetControlFont.SetBarButtonGroupFont(this.fontStyleButtonGroup, strFontType);
                SetControlFont.SetRibbonPageFont(this.homeRibbonPage, strFontType);
                SetControlFont.SetBarButtonItemFont(this.iAbout, strFontType);
                SetControlFont.SetBarButtonItemFont(this.iBoldFontStyle, strFontType);
                SetControlFont.SetBarButtonItemFont(this.iCenterTextAlign, strFontType);
                SetControlFont.SetBarButtonItemFont(this.iFind, strFontType);
                SetControlFont.SetBarButtonItemFont(this.iHelp, strFontType);
                SetControlFont.SetBarButtonItemFont(this.iItalicFontStyle, strFontType);
                SetControlFont.SetBarButtonItemFont(this.iLeftTextAlign, strFontType);
                SetControlFont.SetBarButtonItemFont(this.iNew, strFontType);
                SetControlFont.SetBarButtonItemFont(this.iOpen, strFontType);
                SetControlFont.SetBarButtonItemFont(this.iRightTextAlign, strFontType);
                SetControlFont.SetBarButtonItemFont(this.iSave, strFontType);
                SetControlFont.SetBarButtonItemFont(this.iSaveAs, strFontType);
                SetControlFont.SetBarButtonItemFont(this.iUnderlinedFontStyle, strFontType);
                SetControlFont.SetBarButtonItemFont(this.btnAccountValid, strFontType);
                SetControlFont.SetBarButtonItemFont(this.btn_Version, strFontType);
                SetControlFont.SetBarButtonItemFont(this.btn_CustomerService, strFontType);
                SetControlFont.SetBarButtonItemFont(this.btnTaskViewRank, strFontType);
                SetControlFont.SetBarButtonItemFont(this.btnTaskAdjustPrice, strFontType);
                SetControlFont.SetBarButtonItemFont(this.btnTaskPause, strFontType);
                SetControlFont.SetBarButtonItemFont(this.btnTaskContinue, strFontType);
                SetControlFont.SetBarButtonItemFont(this.btnTaskStop, strFontType);
                SetControlFont.SetBarButtonItemFont(this.btnSynchronizeData, strFontType);
                SetControlFont.SetNavBarGroupFont(this.mailGroup, strFontType);
                SetControlFont.SetNavBarControlFont(this.navBarControl1, strFontType);
                SetControlFont.SetMemoEditFont(this.memoEdit1, strFontType);
                SetControlFont.SetNavBarGroupFont(this.navBarGroup1, strFontType);
                SetControlFont.SetNavBarGroupFont(this.navBarGroup2, strFontType);
                SetControlFont.SetNavBarGroupControlContainer(this.navBarGroupControlContainer1, strFontType);
                SetControlFont.SetApplicationMenuFont(this.nullMenu, strFontType);
                SetControlFont.SetPanelControlFont(this.panelControl1, strFontType);
                SetControlFont.SetPopupControlContainerFont(this.popupControlContainer2, strFontType);
                SetControlFont.SetRepositoryItemCheckedComboBoxEditFont(this.repositoryItemCheckedComboBoxEdit1, strFontType);
                SetControlFont.SetRepositoryItemCheckEditFont(this.repositoryItemCheckEdit1, strFontType);
                SetControlFont.SetRepositoryItemCheckEditFont(this.repositoryItemCheckEdit2, strFontType);
                SetControlFont.SetRepositoryItemCheckEditFont(this.repositoryItemCheckEdit3, strFontType);
                SetControlFont.SetRepositoryItemCheckEditFont(this.repositoryItemCheckEdit4, strFontType);
                SetControlFont.SetRepositoryItemCheckEditFont(this.repositoryItemCheckEdit5, strFontType);
                SetControlFont.SetRepositoryItemCheckEditFont(this.repositoryItemCheckEdit6, strFontType);
                SetControlFont.SetRepositoryItemImageEditFont(this.repositoryItemImageEdit1, strFontType);
                SetControlFont.SetRepositoryItemMarqueeProgressBarFont(this.repositoryItemMarqueeProgressBar1, strFontType);
                SetControlFont.SetRepositoryItemRadioGroupFont(this.repositoryItemRadioGroup1, strFontType);
                SetControlFont.SetRepositoryItemSearchLookUpEditFont(this.repositoryItemSearchLookUpEdit1, strFontType);
                SetControlFont.SetGridViewFont(this.repositoryItemSearchLookUpEdit1View, strFontType);
                SetControlFont.SetRepositoryItemTextEditFont(this.repositoryItemTextEdit1, strFontType);
                SetControlFont.SetRepositoryItemTextEditFont(this.repositoryItemTextEdit2, strFontType);
                SetControlFont.SetRepositoryItemTextEditFont(this.repositoryItemTextEdit3, strFontType);
                SetControlFont.SetRepositoryItemTextEditFont(this.repositoryItemTextEdit4, strFontType);
                SetControlFont.SetRepositoryItemTextEditFont(this.repositoryItemTextEdit5, strFontType);
                SetControlFont.SetRepositoryItemTextEditFont(this.repositoryItemTextEdit6, strFontType);
                SetControlFont.SetRibbonControlFont(this.ribbonControl, strFontType);
                SetControlFont.SetRibbonPageFont(this.ribbonPage1, strFontType);
                SetControlFont.SetRibbonStatusBarFont(this.ribbonStatusBar, strFontType);
                SetControlFont.SetSplitContainerControlFont(this.splitContainerControl, strFontType);
                SetControlFont.SetSplitContainerControlFont(this.splitContainerControl1, strFontType);
                SetControlFont.SetTreeListFont(this.treeList, strFontType);
                SetControlFont.SetTreeListColumnFont(this.treeListColumn1, strFontType);
                SetControlFont.SetBarSubItemFont(this.btnTaskStart, strFontType);
                SetControlFont.SetBarStaticItemFont(this.labelCite, strFontType);
                SetControlFont.SetBarStaticItemFont(this.labelPeiEr, strFontType);
                SetControlFont.SetBarEditItemFont(this.chLeastLimprice, strFontType);
            }
            catch (Exception exception)
            {
                LogHelper.Write(base.GetType().ToString(), exception.ToString());
            }
        }

        /// <summary>
        /// A subset of SetAllControlsFont that covers only labelCite and labelPeiEr, so these two
        /// status labels can be refreshed without touching the rest.
        /// </summary>
        private void SetSomeControlsFont()
        {
            try
            {
                string strFontType = "微软雅黑";
                SetControlFont.SetBarStaticItemFont(this.labelCite, strFontType);
                SetControlFont.SetBarStaticItemFont(this.labelPeiEr, strFontType);
            }
            catch (Exception exception)
            {
                LogHelper.Write(base.GetType().ToString(), exception.ToString());
            }
        }

        /// <summary>
        /// Selecting the web page raises SelectedPageChanged, which loads the console.
        /// _reloginSocketVisory is armed so that the first load of a login page re-shows the login
        /// dialog once.
        /// </summary>
        private void btnWebscan_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.ribbonControl.SelectedPage = this.webribbonPage;
            _reloginSocketVisory = new ReloginSocketVisory(this.ReShowLoginDialog);
        }

        /// <summary>
        /// Switches between two layouts. Any page other than webribbonPage hides the browser, shows
        /// the grid split container, expands the ribbon and stops the cache timer. The web page
        /// instead pushes the session into the browser and loads the console.
        /// </summary>
        private void ribbonControl_SelectedPageChanged(object sender, EventArgs e)
        {
            try
            {
                RibbonControl control = sender as RibbonControl;
                if (!object.ReferenceEquals(control.SelectedPage, this.webribbonPage))
                {
                    this.webBrowser.Visible = false;
                    control.Minimized = false;
                    this.splitContainerControl.Visible = true;
                    control.ShowExpandCollapseButton = DefaultBoolean.False;
                    // The timer is disposed and set to null so that cache clearing stops once the
                    // user leaves the web page and a later DeleteCache call starts a new timer.
                    if (this.CacheTimer != null)
                    {
                        this.CacheTimer.Dispose();
                        this.CacheTimer = null;
                    }
                }
                else
                {
                    this.webBrowser.AllowNavigation = true;
                    WindowApi.DelteCache();
                    // The five sync steps are chained: each step receives the string the previous
                    // one returned, and the first starts from an empty string. The cookie,
                    // original cookie and CASTGC values are copied from loginItem first.
                    SyncWebBrowerInfo sync = new SyncWebBrowerInfo();
                    sync.m_cookie = this.loginItem.Cookie;
                    sync.sOricook = this.loginItem.OriCookie;
                    sync.sCASTGC = this.loginItem.Castgc;
                    string s = sync.GetWebBrowerSetpOne("");
                    s = sync.GetWebBrowerSetpTwo(s);
                    s = sync.GetWebBrowerSetpThree(s);
                    s = sync.GetWebBrowerSetpFour(s);
                    s = sync.GetWebBrowerSetpFive(s);
                    // The login cookie is set for the console address before Navigate, so the
                    // first request can carry the session.
                    WindowApi.InternetSetCookie("http://xuri.p4p.sogou.com/index/init.action?http_request_head_menu_param=0", "", this.loginItem.Cookie);
                    // Each handler is removed before it is added, so selecting the web page again
                    // does not attach it twice and fire it twice per event.
                    this.webBrowser.FileDownload -= new EventHandler(this.webBrowser_FileDownload);
                    this.webBrowser.DocumentTitleChanged -= new EventHandler(this.webBrowser_DocumentTitleChanged);
                    this.webBrowser.DocumentCompleted -= new WebBrowserDocumentCompletedEventHandler(this.webBrowser_DocumentCompleted);
                    this.webBrowser.FileDownload += new EventHandler(this.webBrowser_FileDownload);
                    this.webBrowser.DocumentTitleChanged += new EventHandler(this.webBrowser_DocumentTitleChanged);
                    this.webBrowser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(this.webBrowser_DocumentCompleted);
                    this.webBrowser.Navigate("http://xuri.p4p.sogou.com/index/init.action?http_request_head_menu_param=0");
                    this.webBrowser.Visible = true;
                    // The ribbon is minimized to give the browser room, and the expand button is
                    // shown so the user can still open the ribbon.
                    control.Minimized = true;
                    this.splitContainerControl.Visible = false;
                    control.ShowExpandCollapseButton = DefaultBoolean.True;
                }
            }
            catch (Exception exception)
            {
                LogHelper.Write(base.GetType().ToString(), exception.ToString());
            }
        }

        /// <summary>
        /// Runs on any click in the loaded page. If the page contains a username element, the
        /// session is treated as lost: the login dialog is shown again and the home page is
        /// selected. Unlike the one-shot prompt in DocumentCompleted, this prompt can happen on
        /// every click.
        /// </summary>
        private void Document_Click(object sender, EventArgs e)
        {
            if (this.webBrowser.Document == null)
            {
            }
            else
            {
                HtmlElement elementById = this.webBrowser.Document.GetElementById("username");
                if (elementById != null)
                {
                    this.ReShowLoginDialog();
                    this.ribbonControl.SelectedPage = this.homeRibbonPage;
                }
            }
        }

        /// <summary>
        /// Walks the full element list of every frame in the current document through GETHeader. It
        /// returns early when there is no document or no frames.
        /// </summary>
        private void webBrowser_FileDownload(object sender, EventArgs e)
        {
            try
            {
                HtmlElementCollection all;
                if (this.webBrowser.Document == null)
                {
                    return;
                }
                HtmlWindowCollection frames = this.webBrowser.Document.Window.Frames;
                if (frames.Count == 0)
                {
                    return;
                }
                foreach (HtmlWindow window in frames)
                {
                    all = window.Document.All;
                    if (all != null)
                    {
                        this.GETHeader(all);
                    }
                }
            }
            catch (Exception exception)
            {
                LogHelper.Write(base.GetType().ToString(), exception.ToString());
            }
        }

        /// <summary>
        /// Clears the cache once and disposes any timer started by DeleteCache, so the repeated
        /// clearing lasts only until the document title next changes.
        /// </summary>
        private void webBrowser_DocumentTitleChanged(object sender, EventArgs e)
        {
            try
            {
                WindowApi.DelteCache();
                if (this.CacheTimer != null)
                {
                    this.CacheTimer.Dispose();
                    this.CacheTimer = null;
                }
            }
            catch (Exception exception)
            {
                LogHelper.Write(base.GetType().ToString(), exception.ToString());
            }
        }

        /// <summary>
        /// After each load, a page with a username element counts as the login page and sends the
        /// user back home. Otherwise the cache is cleared, the tab2 and tablist2 elements are
        /// hooked to DeleteCache, and the header is searched by GETHeader.
        /// </summary>
        private void webBrowser_DocumentCompleted(object sender, EventArgs e)
        {
            try
            {
                this.webBrowser.Document.Click += new HtmlElementEventHandler(this.Document_Click);
                if (this.webBrowser.Document == null)
                {
                    return;
                }
                HtmlElement elementById = this.webBrowser.Document.GetElementById("username");
                if (elementById != null)
                {
                    // _reloginSocketVisory is cleared after one call, so later loads of the login page
                    // do not re-prompt from here. Document_Click can still prompt.
                    if (_reloginSocketVisory != null)
                    {
                        _reloginSocketVisory();
                        _reloginSocketVisory = null;
                    }
                    this.ribbonControl.SelectedPage = this.homeRibbonPage;
                }
                else
                {
                    WindowApi.DelteCache();
                    HtmlElement element2 = this.webBrowser.Document.GetElementById("tab2");
                    if (element2 != null)
                    {
                        element2.Click += new HtmlElementEventHandler(this.DeleteCache);
                    }
                    HtmlElement element3 = this.webBrowser.Document.GetElementById("tablist2");
                    if (element3 != null)
                    {
                        element3.Click += new HtmlElementEventHandler(this.DeleteCache);
                    }
                    HtmlElement element4 = this.webBrowser.Document.GetElementById("header");
                    if (element4 != null)
                    {
                        HtmlElementCollection all = this.webBrowser.Document.GetElementById("header").All;
                        if (all != null)
                        {
                            this.GETHeader(all);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                LogHelper.Write(base.GetType().ToString(), exception.ToString());
            }
        }

        /// <summary>
        /// Searches the element tree depth-first and removes any element whose text or HTML is
        /// exactly "退出" by setting its OuterHtml to null. It returns true only when the match is in
        /// the collection passed to this call. A nested match is still removed, but the recursive
        /// call's result is ignored, so the outer loop goes on and ends with false. An empty
        /// collection or an exception gives false.
        /// </summary>
        private bool GETHeader(HtmlElementCollection hTabMainChild)
        {
            try
            {
                if (hTabMainChild.Count == 0)
                {
                    return false;
                }
                foreach (HtmlElement element in hTabMainChild)
                {
                    if (element.InnerText == null)
                    {
                        this.GETHeader(element.Children);
                    }
                    else
                    {
                        // The comparison is exact, so surrounding whitespace or extra markup
                        // around the text prevents a match.
                        if ((element.InnerText == "退出") || (element.InnerHtml == "退出"))
                        {
                            element.OuterHtml = null;
                            return true;
                        }
                        this.GETHeader(element.Children);
                    }
                }
            }
            catch (Exception exception)
            {
                LogHelper.Write(base.GetType().ToString(), exception.ToString());
            }
            return false;
        }

        /// <summary>
        /// The TimerCallback target for CacheTimer. It runs on a thread-pool thread, and obj is the
        /// null state passed in DeleteCache.
        /// </summary>
        private void Delete(object obj)
        {
            try
            {
                WindowApi.DelteCache();
            }
            catch (Exception exception)
            {
                LogHelper.Write(base.GetType().ToString(), exception.ToString());
            }
        }

        /// <summary>
        /// Starts a timer that clears the cache at once (due time 0) and then every 50 ms. Any
        /// existing timer is disposed first, so only one runs at a time; for example, clicking tab2
        /// twice restarts the cycle. The timer keeps running until DocumentTitleChanged or a switch
        /// away from the web page disposes it.
        /// </summary>
        private void DeleteCache(object sender, HtmlElementEventArgs e)
        {
            try
            {
                if (this.CacheTimer == null)
                {
                    this.CacheTimer = new System.Threading.Timer(new TimerCallback(this.Delete), null, 0, 50);
                }
                else
                {
                    this.CacheTimer.Dispose();
                    this.CacheTimer = new System.Threading.Timer(new TimerCallback(this.Delete), null, 0, 50);
                }
            }
            catch (Exception exception)
            {
                LogHelper.Write(base.GetType().ToString(), exception.ToString());
            }
        }

        /// <summary>
        /// Shows ChangeCite modally. Only a Yes result stores the new URL in loginItem.WebLinkPath
        /// and updates the labelCite caption; any other result leaves both unchanged.
        /// </summary>
        private void barBtnUpdateWeb_ItemClick(object sender, ItemClickEventArgs e)
        {
            ChangeCite cite = new ChangeCite(this.loginItem);
            if (cite.ShowDialog() == DialogResult.Yes)
            {
                this.loginItem.WebLinkPath = cite.URL;
                this.labelCite.Caption = string.Format("网址：{0}", cite.URL);
            }
        }

        /// <summary>
        /// Disables the same seven ribbon groups that SetFormEnableTrue enables again, so the two
        /// lists must stay in step when groups are added or removed.
        /// </summary>
        private void SetFormEnableFalse()
        {
            this.fileRibbonPageGroup.Enabled = false;
            this.skinsRibbonPageGroup.Enabled = false;
            this.ribbonPageGroupBaseconfig.Enabled = false;
            this.ribbonPageGroupRankconfig.Enabled = false;
            this.ribbonPageGroupHighconfig.Enabled = false;
            this.ribbonPageGroupweb.Enabled = false;
            this.ribbonPageGroupSavaconfig.Enabled = false;
        }

        private void SetFormEnableTrue()
        {
            this.fileRibbonPageGroup.Enabled = true;
            this.skinsRibbonPageGroup.Enabled = true;
            this.ribbonPageGroupBaseconfig.Enabled = true;
            this.ribbonPageGroupRankconfig.Enabled = true;
            this.ribbonPageGroupHighconfig.Enabled = true;
            this.ribbonPageGroupweb.Enabled = true;
            this.ribbonPageGroupSavaconfig.Enabled = true;
        }

        /// <summary>
        /// Opens the support page through the shell, which uses the system's default browser.
        /// </summary>
        private void btn_CustomerService_ItemClick(object sender, ItemClickEventArgs e)
        {
            Process.Start("http://www.vendor-support.example");
        }

        private void btn_Version_ItemClick(object sender, ItemClickEventArgs e)
        {
            TelteTorVersion version = new TelteTorVersion();
            version.ShowDialog();
        }

        /// <summary>
        /// Disposes any earlier instance held in the static AccountValie.frm before creating a new
        /// one, so only the latest dialog stays referenced. The dialog gets the shared mainPool and
        /// loginItem.
        /// </summary>
        private void btnAccountValid_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                if (AccountValie.frm != null)
                {
                    AccountValie.frm.Dispose();
                }
                AccountValie.frm = new AccountValie(this.mainPool, this.loginItem);
                AccountValie.frm.ShowDialog();
            }
            catch (Exception exception)
            {
                LogHelper.Write("Exception", exception.ToString());
            }
        }

        /// <summary>
        /// Relogin sequence: the thread pool is set up again first, then the global IsRelogin flag
        /// is cleared, and only then is the login dialog shown.
        /// </summary>
        private void IxtaLinMain_ShowReloginEvent()
        {
            this.InitThreadPool();
            CommonHelper.IsRelogin = false;
            this.ReShowLoginDialog();
        }

        /// <summary>
        /// Copies the editor's value as a string to both oUIInit and ucGrid1, so both hold the same
        /// local-mode setting.
        /// </summary>
        private void eitemLocalMode_EditValueChanged(object sender, EventArgs e)
        {
            this.oUIInit.sEitemLocalMode = this.eitemLocalMode.EditValue.ToString();
            this.ucGrid1.sEitemLocalMode = this.eitemLocalMode.EditValue.ToString();
        }

        /// <summary>
        /// Copies the area value to oUIInit and ucGrid1 in the same way as the local-mode handler.
        /// </summary>
        private void eitemArea_EditValueChanged(object sender, EventArgs e)
        {
            this.oUIInit.sEitemArea = this.eitemArea.EditValue.ToString();
            this.ucGrid1.sEitemArea = this.eitemArea.EditValue.ToString();
        }

        /// <summary>
        /// Off the UI thread, this uses Invoke rather than BeginInvoke, so the calling thread waits
        /// until the catalogue has been rebuilt. The rebuild sorts the table by IndexID, shares
        /// that one table with this form, oUIInit and ucGrid1, clears the nav group and the
        /// no-words list, then reads each task file and adds a nav item for it.
        /// </summary>
        private void dbInit_OnCatalogue(object info)
        {
            try
            {
                if (this.ucGrid1.InvokeRequired)
                {
                    OnCatalogueDelegate method = new OnCatalogueDelegate(this.dbInit_OnCatalogue);
                    this.ucGrid1.Invoke(method, new object[] { info });
                }
                else
                {
                    DataTable table = info as DataTable;
                    // Sorting the DefaultView and calling ToTable produces a new table in that
                    // order. For example, rows with IndexID 3 and 1 come out as 1 then 3, and the
                    // nav items are added in that order.
                    table.DefaultView.Sort = "IndexID asc";
                    table = table.DefaultView.ToTable();
                    this.myfilemesCatalogue = table;
                    this.oUIInit.myfilemesCatalogue = table;
                    this.ucGrid1.myfilemesCatalogue = table;
                    DataRow[] rowArray = table.Select();
                    this.navBarGroup2.ItemLinks.Clear();
                    this.ucGrid1.nowordssetlist.NoWordssetlist.Clear();
                    for (int i = 0; i < rowArray.Length; i++)
                    {
                        string myfilename = rowArray[i]["Myfilename"].ToString();
                        int taskIndex = Convert.ToInt32(rowArray[i]["IndexID"]);
                        this.ucGrid1.ReadFile(taskIndex.ToString(), myfilename);
                        NavBarItem item = new NavBarItem();
                        item.Caption = myfilename;
                        // The Tag holds the IndexID as an int; oUIInit_OnShowAddItem and
                        // btnDeletetask_ItemClick later use it to find this item.
                        item.Tag = taskIndex;
                        item.LinkClicked += new NavBarLinkEventHandler(this.navBarItem_LinkClicked);
                        this.navBarGroup2.ItemLinks.Add(new NavBarItemLink(item));
                    }
                }
            }
            catch (Exception exception)
            {
                LogHelper.Write(base.GetType().ToString(), exception.ToString());
            }
        }

        private void oUIInit_OnFefreshCatalog()
        {
            this.InitMyfileCatalogue();
        }

        /// <summary>
        /// An argument that is not a MyfileManager is ignored. Otherwise the first nav link whose
        /// Tag matches manager.Index is activated through navBarItem_LinkClicked with null event
        /// arguments, and its index and name are then copied into ucGrid1.myfilemana.
        /// </summary>
        private void oUIInit_OnShowAddItem(object myfilemes)
        {
            MyfileManager manager = myfilemes as MyfileManager;
            if (manager == null)
            {
            }
            else
            {
                foreach (NavBarItemLink link in this.navBarGroup2.ItemLinks)
                {
                    if (Convert.ToInt32(link.Item.Tag) == manager.Index)
                    {
                        this.navBarItem_LinkClicked(link.Item, null);
                        this.ucGrid1.myfilemana.Index = manager.Index;
                        this.ucGrid1.myfilemana.Myfiename = manager.Myfiename;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the task whose link is held in taskLinkHit. The default task, identified by its
        /// caption "默认任务", is refused, and so is a task that RankInstance reports as not complete.
        /// Exceptions are only logged.
        /// </summary>
        private void btnDeletetask_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                foreach (NavBarItemLink link in this.navBarGroup2.ItemLinks)
                {
                    if (link.Item.Tag == this.taskLinkHit.Link.Item.Tag)
                    {
                        MyfileManager argObj;
                        if (link.Item.Caption == "默认任务")
                        {
                            XtraMessageBox.Show("默认任务无法删除！");
                            return;
                        }
                        if (!this.RankInstance.GetTaskCompleteStatus(link.Item.Caption))
                        {
                            XtraMessageBox.Show("任务正在调价，无法删除！");
                            return;
                        }
                        // The nav link is removed first, then the task is deleted through oUIInit,
                        // its grid tab is removed by name, and the catalogue is reloaded.
                        argObj = new MyfileManager();
                        argObj.Index = Convert.ToInt32(link.Item.Tag);
                        argObj.Myfiename = link.Item.Caption;
                        this.navBarGroup2.ItemLinks.Remove(link.Item);
                        this.oUIInit.DeleteMyfile(argObj);
                        this.ucGrid1.RemoveXtratabItem(argObj.Myfiename);
                        this.InitMyfileCatalogue();
                        // The first remaining link is selected so the grid stops showing the
                        // deleted task.
                        this.navBarItem_LinkClicked(this.navBarGroup2.ItemLinks[0].Item, null);
                        // The XML config is deleted last, keyed by the removed link's tag; the tag
                        // can still be read because the link object is still referenced here.
                        DeleXmlConfig(link.Item.Tag.ToString());
                        // The loop stops here because ItemLinks was changed during the loop and
                        // only one task is deleted per click.
                        break;
                    }
                }
            }
            catch (Exception exception)
            {
                LogHelper.Write(base.GetType().ToString(), exception.ToString());
            }
        }
    }
}
