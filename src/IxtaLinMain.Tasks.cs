/*
 * Drives the keyword price-adjust and rank-check tasks of the main ribbon form. The task-menu and
 * ribbon buttons build a task's bid settings from the ribbon editors or from the per-task list in
 * ucGrid1, check the task's state in PoolControler, wire a fresh SogouNotifier to the callbacks
 * here, and hand the task grids to RankInstance. Results come back through those callbacks, which
 * move onto the UI thread and write ranks, prices and progress into the task grids and the
 * task-progress grid; the last keyword of a task completes it. loginItem.IsXML picks the API mode
 * or the web mode, and only the web mode clears its business queues and PauseUITimer on stop. The
 * state shared across these methods is ucGrid1's settings and timer lists, viewRankTasks and the
 * enabled state of the ribbon buttons.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraNavBar;
using DevExpress.XtraNavBar.ViewInfo;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using TelteTor.Entity;
using DevExpress.Data.Filtering;
using System.Timers;
using System.Configuration;
using DevExpress.XtraGrid.Views.Grid;
using TelteTor.View;


namespace TelteTor
{
    public partial class IxtaLinMain : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// 右键菜单处理——编辑任务
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnModyfytask_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Every exception in the lookup or the edit call is written to the log and is not
            // shown to the user.
            try
            {
                // taskLinkHit is the link under the right-click. The loop finds the same item
                // among the task links so that its current Caption and Tag are read.
                foreach (NavBarItemLink taskLink in navBarGroup2.ItemLinks)
                {
                    // Both Tags are typed object, so == compares them as references. This matches
                    // the hit link's own item.
                    if (taskLink.Item.Tag == this.taskLinkHit.Link.Item.Tag)
                    {
                        // The default task is recognised by its caption text alone, so a user task
                        // with that caption is refused as well.
                        if (taskLink.Item.Caption == "默认任务")
                        {
                            XtraMessageBox.Show("默认任务无法修改！");
                            return;
                        }

                        // GetTaskCompleteStatus is true when the task has no price or rank run in
                        // progress. A busy task is refused, because editing it while its grid is
                        // being written to would break the run.
                        if (!RankInstance.GetTaskCompleteStatus(taskLink.Item.Caption))
                        {
                            XtraMessageBox.Show("任务正在调价，无法修改！");
                            return;
                        }

                        if (!RankInstance.GetTaskCompleteStatus(taskLink.Item.Caption))
                        {
                            XtraMessageBox.Show("正在进行查排名，无法修改！");
                            return;
                        }
                        // Only the index, taken from the link Tag, and the name are passed on. The
                        // edit dialog finds everything else by itself.
                        Entity.MyfileManager Myfileoper = new MyfileManager();
                        // Convert.ToInt32 throws on a Tag that is not numeric. The exception lands
                        // in the catch below and the edit does not open.
                        Myfileoper.Index = Convert.ToInt32(taskLink.Item.Tag);
                        Myfileoper.Myfiename = taskLink.Item.Caption;
                       
                        this.oUIInit.ModifyMyfile(Myfileoper);
                        // Once the matching link has been handled, no other link is examined.
                        break;
                    }
                }

            }
            catch (Exception ex)
            {

                Helper.LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }

        /// <summary>
        /// Forwards a rename made in the edit dialog to the grid control. The grid updates its tab
        /// for the task index and keeps the two in step.
        /// </summary>
        private void oUIInit_OnEditTaskName(string taskindex, string newname)
        {
            this.ucGrid1.oUIInitOnEditTaskName(taskindex, newname);
        }

        private void oUIInit_OnCopydata(object copyrow)
        {
            // The "as" cast gives null when copyrow is not a DataTable, and that null is what the
            // grid receives as its copied rows.
            this.ucGrid1.dUCGridMyfile = copyrow as DataTable;
        }

        /// <summary>
        /// Reads every bid setting of the task on screen from the ribbon editors, persists it, and
        /// replaces that task's entry in the in-memory list. SetControlConfigValue does the
        /// reverse.
        /// </summary>
        private void btnSaveconfig_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                TelteTor.SystemSetting.PriceAdjustSetting priceadjustsetup = new TelteTor.SystemSetting.PriceAdjustSetting();
                // The selected tab's Tag holds the task index and its Text holds the task name.
                // Without a selected tab this throws, and the save is only logged.
                priceadjustsetup.TaskIndex = ucGrid1.xtraTabControl1.SelectedTabPage.Tag.ToString();
                priceadjustsetup.TaskName = ucGrid1.xtraTabControl1.SelectedTabPage.Text;
                priceadjustsetup.Region = eitemArea.EditValue.ToString();
                // GetSpeed turns the displayed speed text into its stored value.
                // SetControlConfigValue turns it back with UGetSpeed.
                priceadjustsetup.Speed = gettingpriceadjust.GetSpeed(eitemSpeed.EditValue.ToString());
                // Review is on only for the exact text 启用. Any other text counts as off.
                priceadjustsetup.Check = eitemReview.EditValue.ToString() == "启用" ? true : false;
                priceadjustsetup.Promotion = eitemProEqui.EditValue.ToString();
                // Local mode is off only for the exact text 禁用, so any other text, including an
                // empty one, counts as on. GetAdliveInfo instead tests for 启用.
                priceadjustsetup.IsLocal = eitemLocalMode.EditValue.ToString() == "禁用" ? false : true;

                try
                {
                    // Text that float.Parse rejects falls back to 0.5. For example, "abc" or an
                    // empty editor is saved as 0.5, which lies inside the 0.1 to 5 range the start
                    // checks require.
                    priceadjustsetup.InflatedValue = float.Parse(eitemVitrualValue1.EditValue.ToString());
                }
                catch
                {
                    priceadjustsetup.InflatedValue = 0.5f;
                }

                // Like local mode, the floor price is disabled only when the editor reads exactly
                // 禁用.
                priceadjustsetup.UseFloorPrice = chLeastLimprice.EditValue.ToString() == "禁用" ? false : true;

                try
                {
                    // Unparsable floor-price text is saved as 0. The start checks still accept 0,
                    // since they only refuse values below 0.
                    priceadjustsetup.FloorPrice = float.Parse(eitemLeastLimprice.EditValue.ToString());
                }
                catch
                {
                    priceadjustsetup.FloorPrice = 0f;
                }

                // The skip-rank setting is kept as the editor's raw text.
                priceadjustsetup.SkipRankSetting = eitemSkipSort.EditValue.ToString();

                // The left and right exceed settings are each converted from display text by
                // GetIAfterOver. UGetIAfterOver converts them back.
                priceadjustsetup.IAfterOver_L = gettingpriceadjust.GetIAfterOver(eitemLeftExceed.EditValue.ToString());
                priceadjustsetup.IAfterOver_R = gettingpriceadjust.GetIAfterOver(eitemRightExceed.EditValue.ToString());

                // The highest bids are stored as strings. The start checks later parse them with
                // float.Parse when a floor price is in use.
                priceadjustsetup.IHighestBid_L = eitemLeftLprice.EditValue.ToString();
                priceadjustsetup.IHighestBid_R = eitemRightLprice.EditValue.ToString();
                priceadjustsetup.IRank_L = gettingpriceadjust.GetIRank(eitemLeft.EditValue.ToString());
                priceadjustsetup.IRank_R = gettingpriceadjust.GetIRank(eitemRight.EditValue.ToString());

                // The settings are persisted first. Then the cached entry is replaced, so that
                // later runs calling InitGetSystemSetValue see the new values without reading them
                // again.
                TaskTimeInit.UpdatePriceAdjustInfo(priceadjustsetup, loginItem);
                // The match is by TaskName, and only the first match is replaced. If the task has
                // no entry yet, nothing is added here; InitGetSystemSetValue loads one on the next
                // run.
                for (int i = 0; i < ucGrid1.m_priceadjustsetlist.PriceadjustsetList.Count; i++)
                {
                    if (ucGrid1.m_priceadjustsetlist.PriceadjustsetList[i].TaskName == ucGrid1.xtraTabControl1.SelectedTabPage.Text)
                    {
                        ucGrid1.m_priceadjustsetlist.PriceadjustsetList[i] = priceadjustsetup;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Helper.LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }

        /// <summary>
        /// Timer callback for a scheduled task. It refreshes the grid, re-checks the saved bid
        /// settings and starts RunRanking1 over the task's grids. Unlike the button handlers, it
        /// returns silently on bad settings, so a timed run is skipped with no dialog.
        /// </summary>
        private void SetOnSockTaskTimer(TelteTor.Model.TaskTimeInfo m_tasktimeinfo)
        {
            try
            {
                // bHasrefresh is a static flag on UIInit. When it is false, the grid of the
                // selected task index is refreshed for the region and device chosen in the ribbon.
                // The flag is then reset below, so the next tick refreshes again unless something
                // sets it in between.
                if (!UIView.UIInit.bHasrefresh)
                {
                    string areaname = eitemArea.EditValue.ToString().Trim();
                    string mtype = eitemProEqui.EditValue.ToString().Trim();
                    oUIInit.RefreshDgvValue(this.ucGrid1.MainGrid, areaname, mtype, iSelectIndex);
                }


                UIView.UIInit.bHasrefresh = false;

                // The settings come from the task's own entry, loaded from its file when missing.
                // The ribbon values are not used, so a background task keeps the bids it was saved
                // with.
                TelteTor.SystemSetting.PriceAdjustSetting Setting = InitGetSystemSetValue(m_tasktimeinfo.TaskName);

                // Only the API mode validates prices here. The web mode passes the settings
                // through unchecked.
                if (loginItem.IsXML)
                {
                    //价格设置
                    if (Setting.InflatedValue < 0.1 || Setting.InflatedValue > 5)
                    {
                        // An inflated value outside 0.1 to 5 ends the tick with no message. For
                        // example, 0.05 or 6 is skipped.
                        return;
                    }
                    else
                    {
                        if (Setting.UseFloorPrice)
                        {
                            // With a floor price of 0.3 and bids "0.5" and "0.2", the test 0.3 >=
                            // 0.2 is true and the tick returns. A bid string that does not parse
                            // throws and is logged in the catch.
                            if (Setting.FloorPrice < 0 || Setting.FloorPrice >= float.Parse(Setting.IHighestBid_L) || Setting.FloorPrice >= float.Parse(Setting.IHighestBid_R))
                            {
                                return;
                            }
                        }
                        else
                        {
                            // With the floor price disabled, the common lower limit takes its
                            // place. This change goes to the entry returned by
                            // InitGetSystemSetValue.
                            Setting.FloorPrice = TelteTor.Helper.CommonHelper.LOWER_PRICE;
                        }
                    }
                }

                // Built from the ribbon here only to bind the controls. The region, device and
                // mode are overwritten from the task's own settings just before the run.
                TelteTor.Entity.AdliveInfo adliveInfo = GetAdliveInfo();
                // Progress controls are bound only when this task is the tab on screen, so a
                // background task does not take over the visible progress bar; it still gets its
                // own settings, which the API run reads.
                if (m_tasktimeinfo.TaskName == ucGrid1.xtraTabControl1.SelectedTabPage.Text)
                {
                    if (loginItem.IsXML)
                    {
                        RankInstance.SetControls(adliveInfo, Setting, ProgressBar_Words);
                    }
                    else
                    {
                        RankInstance.SetControls(ProgressBar_Words);
                    }
                }
                else if (loginItem.IsXML)
                {
                    RankInstance.SetControls(adliveInfo, Setting);
                }

                // All grid views of this task. An empty result means the task has no open grid,
                // and nothing runs.
                System.Collections.Generic.Dictionary<string, GridView> dicGridView = ucGrid1.GetGridViews(m_tasktimeinfo.TaskName);
                if (dicGridView == null || dicGridView.Count == 0)
                {
                    return;
                }

                // IsDoing is raised before the row and status checks below.
                m_tasktimeinfo.IsDoing = true;

                // Timing type 1 counts each fired run and stamps its time. Other timing types
                // leave the count and the time unchanged.
                if (m_tasktimeinfo.TimingTaskType == 1)
                {
                    m_tasktimeinfo.CurCount++;
                    m_tasktimeinfo.LastTime = DateTime.Now;
                }

                // The rows of all the task's views are summed. A task whose views are all empty or
                // null has nothing to adjust.
                int iRowsCount = 0;

                foreach (KeyValuePair<string, GridView> keyvalue in dicGridView)
                {
                    if (keyvalue.Value != null)
                    {
                        iRowsCount += keyvalue.Value.RowCount;
                    }
                }

                if (iRowsCount == 0)
                {
                    return;
                }
                // A task that is already running or paused in the pool is not started again by its
                // timer. Its earlier run keeps going.
                int currsatus = TelteTor.Business.PoolControler.CheckTask(m_tasktimeinfo.TaskName);
                if (currsatus == (int)TelteTor.Business.TaskStatus.Run || currsatus == TelteTor.Business.PoolControler.PoolStatus.Pause)
                {
                    return;
                }


                if (loginItem.IsXML)
                {
                    // The API mode logs a generic loading line, while the web mode names the task
                    // in its start line.
                    memoEdit1.Text += string.Format("{0}  正在努力加载数据请耐心等待...\r\n", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                }
                else
                {
                    memoEdit1.Text += string.Format("{0}  任务【{1}】开始调价\r\n", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), m_tasktimeinfo.TaskName);
                }


                // Each run gets its own notifier. The four handlers are attached before
                // RunRanking1, so no result arriving from the run is lost.
                TelteTor.Business.SogouNotifier notifier = new TelteTor.Business.SogouNotifier();
                notifier.Notifier += new TelteTor.Business.SogouNotifier.Notify(notifier_Notifier);
                notifier.CauseExceptionEvent += new TelteTor.Business.SogouNotifier.CauseException(notifier_Exception);
                notifier.SkipRankingEvent += new TelteTor.Business.SogouNotifier.SkipRanking(notifier_SkipRankingEvent);
                notifier.EventCurrentRank += new TelteTor.Business.SogouNotifier.NotifyCurrentRank(View_Event_CurrentRank);

                // The result columns of this task only are cleared before the run, so stale ranks,
                // prices and neighbours from an earlier run do not stay in view.
                ucGrid1.ClearColumnValue(new string[] { "Rank", "CurrentRank", "CurrentPrice", "Last", "Next" }, m_tasktimeinfo.TaskName);

                if (m_tasktimeinfo.TaskName == ucGrid1.xtraTabControl1.SelectedTabPage.Text)//如果是用户正在查看的页面则给与按钮状态设置
                {
                    // Sync and start are disabled, and pause and stop are enabled, while the task
                    // runs. Row selection in the grid is locked so that the keyword set does not
                    // change mid-run.
                    btnSynchronizeData.Enabled = false;
                    btnTaskStart.Enabled = false;
                    btnTaskPause.Enabled = true;
                    btnTaskStop.Enabled = true;
                    ucGrid1.EnabledSelect(false);
                }

                // The region, device and mode now come from the task's saved settings. In
                // non-local mode the IP and province code are looked up for that region.
                adliveInfo.IsLocalMode = Setting.IsLocal;
                adliveInfo.Province = Setting.Region;
                if (!adliveInfo.IsLocalMode)
                {
                    adliveInfo.IP = AdlineInstance.GetIPByArea(adliveInfo.Province);
                    adliveInfo.ProvinceCode = AdlineInstance.GetCodeByArea(adliveInfo.Province);
                }
                // Only the exact text 移动设备 selects the mobile result page.
                adliveInfo.IsMobile = Setting.Promotion == "移动设备" ? true : false;
                // RunRanking1 receives the task's timer entry as well as its grids, settings and
                // notifier.
                RankInstance.RunRanking1(dicGridView, notifier, m_tasktimeinfo, adliveInfo, Setting);
            }
            catch (Exception ex)
            {
                // A failure here is both appended to the visible log with a timestamp and written
                // to the log file. The other handlers only write the file.
                string strErrMsg = ex.ToString();
                memoEdit1.Text += DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "  " + strErrMsg + "\r\n";
                Helper.LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }

        /// <summary>
        /// 通知UI显示当前排名
        /// </summary>
        /// <param name="obj"></param>
        void View_Event_CurrentRank(object obj)
        {
            try
            {
                // UpdateRankInfo itself moves onto the UI thread when needed, so this handler can
                // be raised from a worker thread.
                UpdateRankInfo(obj);
            }
            catch (Exception ex)
            {
                Helper.LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }

        /// <summary>
        /// Stops a task's run for the grid control. The API mode only cancels it in RankInstance.
        /// The web mode also removes every item of the task from each business queue and from
        /// PauseUITimer, so that nothing queued for it is processed after the stop.
        /// </summary>
        private void ucGrid_OnSockTaskStopByName(string taskname)
        {
            if (loginItem.IsXML)
            {
                //第一类 任务调价
                RankInstance.Cancel(taskname);
            }
            else
            {
                //第二类 任务调价
                RankInstance.StopTask(taskname);

                Helper.LogHelper.Write(this.GetType().ToString(), "SendToKeyWordQueue Start");
                // Each queue is cleared for this task alone, between a start and an end log line.
                // If a call hangs or throws, the log shows which queue it was.
                TelteTor.BusinessQueue.SendToKeyWordQueue.GetInstance().ClearSomeTask(taskname);
                Helper.LogHelper.Write(this.GetType().ToString(), "SendToKeyWordQueue End");
                Helper.LogHelper.Write(this.GetType().ToString(), "UpgatedQueue Start");
                TelteTor.BusinessQueue.UpgatedQueue.GetInstance().ClearSomeTask(taskname);
                Helper.LogHelper.Write(this.GetType().ToString(), "UpgatedQueue End");

                Helper.LogHelper.Write(this.GetType().ToString(), "RankQueue Start");
                TelteTor.BusinessQueue.RankQueue.GetInstance().ClearSomeTask(taskname);
                Helper.LogHelper.Write(this.GetType().ToString(), "RankQueue End");

                Helper.LogHelper.Write(this.GetType().ToString(), "SendToRankQueue Start");
                // SendToRankQueue and PauseQueue are cleared by key with ClearKey, and the other
                // queues with ClearSomeTask.
                TelteTor.BusinessQueue.SendToRankQueue.GetInstance().ClearKey(taskname);
                Helper.LogHelper.Write(this.GetType().ToString(), "SendToRankQueue End");

                Helper.LogHelper.Write(this.GetType().ToString(), "PriceUpdateQueue Start");
                TelteTor.BusinessQueue.PriceUpdateQueue.GetInstance().ClearSomeTask(taskname);
                Helper.LogHelper.Write(this.GetType().ToString(), "PriceUpdateQueue End");

                Helper.LogHelper.Write(this.GetType().ToString(), "PriceQueue Start");
                TelteTor.BusinessQueue.PriceQueue.GetInstance().ClearSomeTask(taskname);
                Helper.LogHelper.Write(this.GetType().ToString(), "PriceQueue End");

                Helper.LogHelper.Write(this.GetType().ToString(), "FinishedQueue Start");
                TelteTor.BusinessQueue.FinishedQueue.GetInstance().ClearSomeTask(taskname);
                Helper.LogHelper.Write(this.GetType().ToString(), "FinishedQueue End");

                Helper.LogHelper.Write(this.GetType().ToString(), "PauseQueue Start");
                TelteTor.BusinessQueue.PauseQueue.GetInstance().ClearKey(taskname);
                Helper.LogHelper.Write(this.GetType().ToString(), "PauseQueue End");

                Helper.LogHelper.Write(this.GetType().ToString(), "PauseUITimer Start");
                // Removing the name from PauseUITimer keeps a later continue from handing back
                // paused keywords of the stopped task.
                TelteTor.RankAndPrice.PauseUITimer.GetInstance().DeleteTaskName(taskname);
                Helper.LogHelper.Write(this.GetType().ToString(), "PauseUITimer End");

            }
           
        }

        /// <summary>
        /// Task-menu start. It brings the task on screen, refuses a busy task, and adds or reuses
        /// the task's timer entry. A task with a timer is started by that timer. Any other task is
        /// validated and run at once with RunNewRanking.
        /// </summary>
        void btnRTaskStart_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                foreach (NavBarItemLink taskLink in navBarGroup2.ItemLinks)
                {
                    if (taskLink.Item.Tag == this.taskLinkHit.Link.Item.Tag)
                    {
                        // Selecting the link first makes the task the tab on screen. Its buttons
                        // and ribbon settings then belong to the task being started.
                        navBarItem_LinkClicked(taskLink.Item, null);

                        string taskname = taskLink.Item.Caption;
                        string taskid = taskLink.Item.Tag.ToString();
                        // A running (Run) or paused (Pause) task must be stopped before it can
                        // start again.
                        int currsatus = TelteTor.Business.PoolControler.CheckTask(taskname);
                        if (currsatus == TelteTor.Business.PoolControler.PoolStatus.Pause || currsatus == (int)TelteTor.Business.TaskStatus.Run)
                        {
                            XtraMessageBox.Show(string.Format("任务【{0}】尚未完成，不能重新开始!", taskname));
                            return;
                        }

                        // InsertTaskTimeInfoList makes sure the task has an entry in the timer
                        // list, so the loops below find it.
                        TaskTimeInit.InsertTaskTimeInfoList(ucGrid1.m_tasktimeinfolist.TasktimeIntoList, taskid, taskname, ucGrid1);
                        // When the task uses a timer, its timer is re-armed with IsDoing cleared.
                        // The break ends the handler, and the run then begins on the timer's next
                        // tick through SetOnSockTaskTimer.
                        if (ucGrid1.IsTimerUserd(taskname))
                        {
                            foreach (TelteTor.Model.TaskTimeInfo m_tasktimeinfo in ucGrid1.m_tasktimeinfolist.TasktimeIntoList)
                            {
                                if (m_tasktimeinfo.TaskName == taskname)
                                {
                                    m_tasktimeinfo.IsDoing = false;
                                    m_tasktimeinfo.CurrTimer.Enabled = true;
                                }
                            }
                            break;
                        }

                        // The task's saved settings are used, not the ribbon editors, so unsaved
                        // edits in the ribbon do not apply to this run.
                        TelteTor.SystemSetting.PriceAdjustSetting Setting = InitGetSystemSetValue(taskname);

                        if (loginItem.IsXML)
                        {
                            #region 价格设置

                            // Unlike the timer path, a bad value is reported, and the ribbon
                            // editor is emptied so that it must be entered again.
                            if (Setting.InflatedValue < 0.1 || Setting.InflatedValue > 5)
                            {
                                XtraMessageBox.Show("虚高容值范围为[0.1 - 5]，请重新设置！");
                                eitemVitrualValue1.EditValue = "";
                                return;
                            }
                            else
                            {
                                if (Setting.UseFloorPrice)
                                {
                                    // The same floor-price test as the timer path. For example,
                                    // floor 1.0 with bids "2" and "0.8" is refused because 1.0 >=
                                    // 0.8.
                                    if (Setting.FloorPrice < 0 || Setting.FloorPrice >= float.Parse(Setting.IHighestBid_L) || Setting.FloorPrice >= float.Parse(Setting.IHighestBid_R))
                                    {
                                        XtraMessageBox.Show("最低限价应大于 0 并小于出价。");
                                        return;
                                    }
                                }
                                else
                                {
                                    Setting.FloorPrice = TelteTor.Helper.CommonHelper.LOWER_PRICE;
                                }
                            }

                            #endregion
                        }

                        TelteTor.Entity.AdliveInfo adliveInfo = GetAdliveInfo();
                        //第二类
                        foreach (TelteTor.Model.TaskTimeInfo m_tasktimeinfo in ucGrid1.m_tasktimeinfolist.TasktimeIntoList)
                        {
                            if (m_tasktimeinfo.TaskName == taskname)
                            {
                                m_tasktimeinfo.IsDoing = false;
                                m_tasktimeinfo.CurrTimer.Enabled = true;
                            }
                        }

                        // In the API mode, RankInstance gets the region, the settings and the
                        // progress control. The web mode binds only the progress control.
                        if (loginItem.IsXML)
                        {
                            RankInstance.SetControls(adliveInfo, Setting, ProgressBar_Words);
                        }
                        else
                        {
                            RankInstance.SetControls(ProgressBar_Words);
                        }

                        // Only the task's single grid view is run here, unlike the timer path,
                        // which sums all the task's views.
                        GridView gridView = ucGrid1.GetGridViewByName(taskname);
                        if (gridView == null || gridView.RowCount == 0)
                        {
                            XtraMessageBox.Show("请选择关键词并保存到该任务列表");
                            return;
                        }
                        ucGrid1.ClearColumnValue(new string[] { "Rank", "CurrentRank", "CurrentPrice", "Last", "Next" }, taskname);
                        if (loginItem.IsXML)
                        {
                            memoEdit1.Text += string.Format("{0}  正在努力加载数据请耐心等待...\r\n", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                        }
                        else
                        {
                            memoEdit1.Text += string.Format("{0}  任务【{1}】开始调价\r\n", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), taskname);
                        }
                        TelteTor.Business.SogouNotifier notifier = new TelteTor.Business.SogouNotifier();
                        notifier.Notifier += new TelteTor.Business.SogouNotifier.Notify(notifier_Notifier);
                        notifier.CauseExceptionEvent += new TelteTor.Business.SogouNotifier.CauseException(notifier_Exception);
                        notifier.SkipRankingEvent += new TelteTor.Business.SogouNotifier.SkipRanking(notifier_SkipRankingEvent);
                        notifier.EventCurrentRank += new TelteTor.Business.SogouNotifier.NotifyCurrentRank(View_Event_CurrentRank);
                        // The pause button is not changed here, while stop is enabled.
                        btnSynchronizeData.Enabled = false;
                        btnTaskStart.Enabled = false;
                        btnTaskStop.Enabled = true;
                        ucGrid1.EnabledSelect(false);

                        // The task id comes from the link Tag and the name from its caption.
                        // RunNewRanking keys its run by this TaskInfo.
                        TaskInfo m_taskinfo = new TaskInfo();
                        m_taskinfo.TaskId = taskLink.Item.Tag.ToString();
                        m_taskinfo.TaskName = taskname;
                        RankInstance.RunNewRanking(m_taskinfo, gridView, notifier, adliveInfo, Setting);
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Helper.LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }

        }


        /// <summary>
        /// Task-menu pause. It is allowed only while the task is running, marks its row 已暂停, and
        /// switches the buttons to continue and stop.
        /// </summary>
        void btnRTaskPause_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                foreach (NavBarItemLink taskLink in navBarGroup2.ItemLinks)
                {
                    if (taskLink.Item.Tag == this.taskLinkHit.Link.Item.Tag)
                    {
                        string taskname = taskLink.Item.Caption;
                        int currsatus = TelteTor.Business.PoolControler.CheckTask(taskname);
                        // Any state other than Run is refused, including a task that is already
                        // paused.
                        if (currsatus != (int)TelteTor.Business.TaskStatus.Run)
                        {
                            XtraMessageBox.Show(string.Format("任务【{0}】尚未开始，不能暂停!", taskname));
                            return;
                        }

                        //第一类
                        TelteTor.Business.PoolControler.PauseTask(taskname);

                        //更改某一任务状态
                        RankInstance.ChangeTaskStatusByName(taskname, "已暂停");

                        ShowInfo(string.Format("任务【{0}】暂停中\r\n", taskname));

                        btnTaskContinue.Enabled = true;
                        btnTaskPause.Enabled = false;
                        btnTaskStop.Enabled = true;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Helper.LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }

        }

        /// <summary>
        /// Task-menu continue. It is allowed only for a paused task. It resumes the task in the
        /// pool and marks it 进行中.
        /// </summary>
        void btnRTaskContinue_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                foreach (NavBarItemLink taskLink in navBarGroup2.ItemLinks)
                {
                    if (taskLink.Item.Tag == this.taskLinkHit.Link.Item.Tag)
                    {
                        string taskname = taskLink.Item.Caption;
                        int currsatus = TelteTor.Business.PoolControler.CheckTask(taskname);
                        if (currsatus != TelteTor.Business.PoolControler.PoolStatus.Pause)
                        {
                            XtraMessageBox.Show(string.Format("任务【{0}】并未暂停，该命令无效!", taskname));
                            return;
                        }

                        //第一类
                        TelteTor.Business.PoolControler.ContinueTask(taskname);

                        RankInstance.ChangeTaskStatusByName(taskname, "进行中");

                        ShowInfo(string.Format("任务【{0}】进行中\r\n", taskname));


                        btnTaskContinue.Enabled = false;
                        btnTaskPause.Enabled = true;
                        btnTaskStop.Enabled = true;
                        // In the web mode, paused keywords wait in PauseQueue. PauseUITimer is
                        // pointed at RankInstance and started for this task so that it hands them
                        // back.
                        if (!loginItem.IsXML)
                        {
                            TelteTor.RankAndPrice.PauseUITimer.GetInstance().OptRanking = RankInstance;
                            TelteTor.RankAndPrice.PauseUITimer.GetInstance().Start(taskname);
                        }
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Helper.LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }

        }

        /// <summary>
        /// Task-menu stop for a running or paused task. It stops the task in the pool, disables its
        /// timer so that it does not fire again, marks it 被终止 and removes it from the rank-check
        /// set. It then does the same cancellation and queue cleanup as ucGrid_OnSockTaskStopByName
        /// before the buttons return to idle.
        /// </summary>
        void btnRTaskStop_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                foreach (NavBarItemLink taskLink in navBarGroup2.ItemLinks)
                {
                    if (taskLink.Item.Tag == this.taskLinkHit.Link.Item.Tag)
                    {
                        string taskname = taskLink.Item.Caption;
                        int currsatus = TelteTor.Business.PoolControler.CheckTask(taskname);

                        // A task that is neither paused nor running has nothing to stop.
                        if (currsatus != TelteTor.Business.PoolControler.PoolStatus.Pause && currsatus != (int)TelteTor.Business.TaskStatus.Run)
                        {
                            XtraMessageBox.Show(string.Format("任务【{0}】尚未开始，该命令无效!", taskname));
                            return;
                        }

                        TelteTor.Business.PoolControler.StopTask(taskname);
                        foreach (TelteTor.Model.TaskTimeInfo m_tasktimeinfo in ucGrid1.m_tasktimeinfolist.TasktimeIntoList)
                        {
                            if (m_tasktimeinfo.TaskName == taskname)
                            {
                                m_tasktimeinfo.IsDoing = false;
                                // Unlike start and complete, stop disables the timer itself, so a
                                // stopped scheduled task stays stopped.
                                m_tasktimeinfo.CurrTimer.Enabled = false;
                            }
                        }

                        // Marking the row 被终止 makes UpdateTaskProgress ignore any result of this
                        // task that still arrives.
                        RankInstance.ChangeTaskStatusByName(taskname, "被终止");
                        // Removing the task lets Task_OnSockReturnTaskISView report no rank check
                        // once the set is empty.
                        viewRankTasks.Remove(taskname);

                        ShowInfo(string.Format("任务【{0}】终止中\r\n", taskname));

                        if (loginItem.IsXML)
                        {
                            //第一类
                            RankInstance.Cancel(taskname);
                        }
                        else
                        {
                            RankInstance.StopTask(taskname);

                            Helper.LogHelper.Write(this.GetType().ToString(), "SendToKeyWordQueue Start");
                            // The same queue cleanup as in ucGrid_OnSockTaskStopByName, in the
                            // same order.
                            TelteTor.BusinessQueue.SendToKeyWordQueue.GetInstance().ClearSomeTask(taskname);
                            Helper.LogHelper.Write(this.GetType().ToString(), "SendToKeyWordQueue End");
                            Helper.LogHelper.Write(this.GetType().ToString(), "UpgatedQueue Start");
                            TelteTor.BusinessQueue.UpgatedQueue.GetInstance().ClearSomeTask(taskname);
                            Helper.LogHelper.Write(this.GetType().ToString(), "UpgatedQueue End");

                            Helper.LogHelper.Write(this.GetType().ToString(), "RankQueue Start");
                            TelteTor.BusinessQueue.RankQueue.GetInstance().ClearSomeTask(taskname);
                            Helper.LogHelper.Write(this.GetType().ToString(), "RankQueue End");

                            Helper.LogHelper.Write(this.GetType().ToString(), "SendToRankQueue Start");
                            TelteTor.BusinessQueue.SendToRankQueue.GetInstance().ClearKey(taskname);
                            Helper.LogHelper.Write(this.GetType().ToString(), "SendToRankQueue End");

                            Helper.LogHelper.Write(this.GetType().ToString(), "PriceUpdateQueue Start");
                            TelteTor.BusinessQueue.PriceUpdateQueue.GetInstance().ClearSomeTask(taskname);
                            Helper.LogHelper.Write(this.GetType().ToString(), "PriceUpdateQueue End");

                            Helper.LogHelper.Write(this.GetType().ToString(), "PriceQueue Start");
                            TelteTor.BusinessQueue.PriceQueue.GetInstance().ClearSomeTask(taskname);
                            Helper.LogHelper.Write(this.GetType().ToString(), "PriceQueue End");

                            Helper.LogHelper.Write(this.GetType().ToString(), "FinishedQueue Start");
                            TelteTor.BusinessQueue.FinishedQueue.GetInstance().ClearSomeTask(taskname);
                            Helper.LogHelper.Write(this.GetType().ToString(), "FinishedQueue End");

                            Helper.LogHelper.Write(this.GetType().ToString(), "PauseQueue Start");
                            TelteTor.BusinessQueue.PauseQueue.GetInstance().ClearKey(taskname);
                            Helper.LogHelper.Write(this.GetType().ToString(), "PauseQueue End");

                            Helper.LogHelper.Write(this.GetType().ToString(), "PauseUITimer Start");
                            TelteTor.RankAndPrice.PauseUITimer.GetInstance().DeleteTaskName(taskname);
                            Helper.LogHelper.Write(this.GetType().ToString(), "PauseUITimer End");
                        }

                        // All buttons return to idle and grid selection is unlocked, whatever
                        // other tasks may still be doing.
                        btnSynchronizeData.Enabled = true;
                        btnTaskStart.Enabled = true;
                        btnTaskPause.Enabled = false;
                        btnTaskStop.Enabled = false;
                        ucGrid1.EnabledSelect(true);


                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Helper.LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }

        }

        /// <summary>
        /// The task's pool status, or 0 when CheckTask throws, so a failed lookup reads as neither
        /// running nor paused.
        /// </summary>
        public int ReturnTaskStatusByName(string _taskname)
        {
            int retint = 0;
            try
            {
                retint = TelteTor.Business.PoolControler.CheckTask(_taskname);
            }
            catch (Exception ex)
            {
                Helper.LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }

            return retint;
        }

        #region 调价设置
        /// <summary>
        /// The region and device the ranks are read for, from the ribbon: local mode reads the
        /// local result page; otherwise the region's IP and code go with it.
        /// </summary>
        private TelteTor.Entity.AdliveInfo GetAdliveInfo()
        {
            // A failing editor, for example a null EditValue, is logged, and the object is
            // returned filled up to that point.
            TelteTor.Entity.AdliveInfo adliveInfo = new TelteTor.Entity.AdliveInfo();
            try
            {
                // Local mode is on only for the exact text 启用. btnSaveconfig treats anything but
                // 禁用 as on.
                adliveInfo.IsLocalMode = eitemLocalMode.EditValue.ToString() == "启用";
                adliveInfo.Province = eitemArea.EditValue.ToString();
                adliveInfo.IsMobile = eitemProEqui.EditValue.ToString() == "移动设备";
                // Only the non-local mode needs the region's IP and province code. The local mode
                // leaves them unset.
                if (!adliveInfo.IsLocalMode)
                {
                    adliveInfo.IP = AdlineInstance.GetIPByArea(adliveInfo.Province);
                    adliveInfo.ProvinceCode = AdlineInstance.GetCodeByArea(adliveInfo.Province);
                }
            }
            catch (Exception ex)
            {
                Helper.LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
            return adliveInfo;
        }

        /// <summary>
        /// The task's index: the Tag of its link in the task list; the default task's designer link
        /// has none and is index 1.
        /// </summary>
        private string GetTaskIndexByName(string taskname)
        {
            // The first link with this caption and a Tag wins. When no such link exists, "1" is
            // returned, so an unknown name also maps to index 1.
            foreach (NavBarItemLink taskLink in navBarGroup2.ItemLinks)
            {
                if (taskLink.Item.Caption == taskname && taskLink.Item.Tag != null)
                {
                    return taskLink.Item.Tag.ToString();
                }
            }
            return "1";
        }

        /// <summary>
        /// The bid settings of the task kept in ucGrid1.m_priceadjustsetlist; the defaults when the
        /// task has none there.
        /// </summary>
        private TelteTor.SystemSetting.PriceAdjustSetting InitGetSystemSetValueByTaskname(string taskname)
        {
            // The first entry whose TaskName equals the name is returned.
            foreach (TelteTor.SystemSetting.PriceAdjustSetting setting in ucGrid1.m_priceadjustsetlist.PriceadjustsetList)
            {
                if (setting.TaskName == taskname)
                {
                    return setting;
                }
            }
            // A task with no entry gets default settings that carry its name and index. These
            // defaults are not added to the list.
            TelteTor.SystemSetting.PriceAdjustSetting defaults = new TelteTor.SystemSetting.PriceAdjustSetting();
            defaults.TaskName = taskname;
            defaults.TaskIndex = GetTaskIndexByName(taskname);
            return defaults;
        }

        /// <summary>
        /// The bid settings of the task; a task not loaded yet is read from its settings file
        /// (Account\&lt;name&gt;\ConfigXML) into the list first.
        /// </summary>
        private TelteTor.SystemSetting.PriceAdjustSetting InitGetSystemSetValue(string taskname)
        {
            // The list is checked first, so a task's settings file is read only once. Later calls
            // find the loaded entry.
            bool loaded = false;
            foreach (TelteTor.SystemSetting.PriceAdjustSetting setting in ucGrid1.m_priceadjustsetlist.PriceadjustsetList)
            {
                if (setting.TaskName == taskname)
                {
                    loaded = true;
                    break;
                }
            }
            if (!loaded)
            {
                // InsertPriceAdjustInfoList is expected to add the task's entry to the list. If it
                // adds none, the lookup below falls back to defaults.
                TaskTimeInit.InsertPriceAdjustInfoList(ucGrid1.m_priceadjustsetlist.PriceadjustsetList, GetTaskIndexByName(taskname), taskname, ucGrid1, loginItem);
            }
            return InitGetSystemSetValueByTaskname(taskname);
        }

        /// <summary>
        /// Shows a task's bid settings in the ribbon editors; the inverse of btnSaveconfig. Local
        /// mode goes first, because changing it refills the region and device lists.
        /// </summary>
        private void SetControlConfigValue(TelteTor.SystemSetting.PriceAdjustSetting setting)
        {
            try
            {
                // The editors are written with the texts that btnSaveconfig and GetAdliveInfo test
                // for, so saving right after loading gives the same settings back.
                eitemLocalMode.EditValue = setting.IsLocal ? "启用" : "禁用";
                eitemArea.EditValue = setting.Region;
                eitemProEqui.EditValue = setting.Promotion;
                // The stored speed, ranks and exceed values go back through the UGet converters,
                // the inverses of the ones used when saving.
                eitemSpeed.EditValue = TaskTimeInit.UGetSpeed(setting.Speed);
                eitemReview.EditValue = setting.Check ? "启用" : "禁用";
                eitemLeft.EditValue = TaskTimeInit.UGetIRank(setting.IRank_L);
                eitemLeftLprice.EditValue = setting.IHighestBid_L;
                eitemLeftExceed.EditValue = TaskTimeInit.UGetIAfterOver(setting.IAfterOver_L);
                eitemRight.EditValue = TaskTimeInit.UGetIRank(setting.IRank_R);
                eitemRightLprice.EditValue = setting.IHighestBid_R;
                eitemRightExceed.EditValue = TaskTimeInit.UGetIAfterOver(setting.IAfterOver_R);
                // Numbers are written as text, which btnSaveconfig parses again with float.Parse.
                eitemVitrualValue1.EditValue = setting.InflatedValue.ToString();
                chLeastLimprice.EditValue = setting.UseFloorPrice ? "启用" : "禁用";
                eitemLeastLimprice.EditValue = setting.FloorPrice.ToString();
                eitemSkipSort.EditValue = setting.SkipRankSetting;
            }
            catch (Exception ex)
            {
                Helper.LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }

        /// <summary>
        /// The task buttons follow the state of the task on screen: running (1) allows pause and
        /// stop, paused (2) continue and stop, any other state starting.
        /// </summary>
        private void SetButtonStatusByActive(string taskname)
        {
            try
            {
                // For example, a running task enables pause and stop and disables sync, start,
                // continue and grid selection. A finished task, with any other status, enables
                // start, sync and selection only.
                int currsatus = TelteTor.Business.PoolControler.CheckTask(taskname);
                bool busy = currsatus == (int)TelteTor.Business.TaskStatus.Run || currsatus == TelteTor.Business.PoolControler.PoolStatus.Pause;
                btnSynchronizeData.Enabled = !busy;
                btnTaskStart.Enabled = !busy;
                btnTaskPause.Enabled = currsatus == (int)TelteTor.Business.TaskStatus.Run;
                btnTaskContinue.Enabled = currsatus == TelteTor.Business.PoolControler.PoolStatus.Pause;
                btnTaskStop.Enabled = busy;
                ucGrid1.EnabledSelect(!busy);
            }
            catch (Exception ex)
            {
                Helper.LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }
        #endregion

        #region 任务结果
        /// <summary>
        /// The row of the keyword in the task's grid; null when the task is not open or the
        /// keyword is not in it.
        /// </summary>
        private DataRow GetTaskWordRow(string taskname, long wordId)
        {
            // Rows are found through the task's open grid, so results for a closed task are
            // dropped.
            GridView view = ucGrid1.GetGridViewByName(taskname);
            if (view == null || view.GridControl == null)
            {
                return null;
            }
            // Only a grid bound to a DataTable can be searched. Any other data source gives null.
            DataTable dt = view.GridControl.DataSource as DataTable;
            if (dt == null)
            {
                return null;
            }
            foreach (DataRow row in dt.Rows)
            {
                // Deleted rows are skipped, since reading a field of a deleted DataRow throws. The
                // id is compared as a string, so a long 12 matches a cell holding 12 of any
                // numeric type.
                if (row.RowState != DataRowState.Deleted && row["WordsID"].ToString() == wordId.ToString())
                {
                    return row;
                }
            }
            return null;
        }

        /// <summary>
        /// The current rank (and, for a keyword, its current price) read before the price is
        /// changed, or by 查排名, into the 当前排名 column.
        /// </summary>
        private void UpdateRankInfo(object obj)
        {
            // Exceptions are logged and the row stays as it was.
            try
            {
                if (obj == null)
                {
                    return;
                }
                // Results arrive on worker threads. The call re-enters itself on the UI thread
                // through Invoke, because grid rows may only be changed there.
                if (this.InvokeRequired)
                {
                    this.Invoke(new AccessGrid(UpdateRankInfo), new object[] { obj });
                    return;
                }
                // A keyword result carries a rank and a price. A SimpleInfo carries a rank and,
                // optionally, its neighbours above and below.
                SG_Keywords word = obj as SG_Keywords;
                SimpleInfo info = obj as SimpleInfo;
                if (word != null)
                {
                    DataRow row = GetTaskWordRow(word.TaskName, word.ID);
                    if (row != null)
                    {
                        row["CurrentRank"] = word.RankInfo;
                        row["CurrentPrice"] = word.CurrentPrice;
                    }
                }
                else if (info != null)
                {
                    DataRow row = GetTaskWordRow(info.TaskName, info.WordId);
                    if (row != null)
                    {
                        row["CurrentRank"] = info.RankInfo;
                        // Null neighbours leave the Last and Next cells as they were, and do not
                        // clear them.
                        if (info.PreInfo != null)
                        {
                            row["Last"] = info.PreInfo;
                        }
                        if (info.NextInfo != null)
                        {
                            row["Next"] = info.NextInfo;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Helper.LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }

        /// <summary>
        /// The result of a finished keyword: its rank, price and neighbours in its task's grid.
        /// </summary>
        private void UpdateResultInfo(object obj)
        {
            // It does not switch threads itself. Its callers in this file call it only after
            // moving onto the UI thread.
            SG_Keywords word = obj as SG_Keywords;
            SimpleInfo info = obj as SimpleInfo;
            if (word != null)
            {
                DataRow row = GetTaskWordRow(word.TaskName, word.ID);
                if (row != null)
                {
                    // A keyword result writes its final rank, its price and both neighbours, so
                    // null neighbours do overwrite the cells.
                    row["Rank"] = word.RankInfo;
                    row["CurrentPrice"] = word.CurrentPrice;
                    row["Last"] = word.PreInfo;
                    row["Next"] = word.NextInfo;
                }
            }
            else if (info != null)
            {
                DataRow row = GetTaskWordRow(info.TaskName, info.WordId);
                if (row != null)
                {
                    // A SimpleInfo has no price, so CurrentPrice keeps the value written earlier.
                    row["Rank"] = info.RankInfo;
                    row["Last"] = info.PreInfo;
                    row["Next"] = info.NextInfo;
                }
            }
        }

        /// <summary>
        /// Counts a finished keyword in its task's row of the task-progress grid (count, progress,
        /// average seconds). The last keyword completes the task: 已完成, the pool entry, the timer
        /// entry, the buttons and the quota. Results of an earlier run (another key id) or of a
        /// stopped task are not counted.
        /// </summary>
        private void UpdateTaskProgress(object obj)
        {
            // The task name and run key id come from whichever result type arrives. Any other
            // object, or a null one, gives no name, and nothing is counted.
            SG_Keywords word = obj as SG_Keywords;
            SimpleInfo info = obj as SimpleInfo;
            string taskname = word != null ? word.TaskName : info != null ? info.TaskName : null;
            int keyid = word != null ? word.Curtaskkeyid : info != null ? info.Curtaskkeyid : 0;
            // gridView_TaskInfo is the task-progress grid, and its DataTable has one row per task.
            DataTable dt = gridView_TaskInfo.GridControl.DataSource as DataTable;
            if (taskname == null || dt == null)
            {
                return;
            }
            foreach (DataRow dr in dt.Rows)
            {
                if (dr["TaskName"].ToString() != taskname)
                {
                    continue;
                }
                string status = dr["CurrentStatus"].ToString();
                // Only the first row with this name is looked at. A result whose key id differs
                // from the row's current run, or that arrives after the task is done or stopped,
                // returns without counting.
                if (dr["CurTaskKeyid"].ToString() != keyid.ToString() || status == "已完成" || status == "被终止")
                {
                    return;
                }
                // For example, with WordCount 8 and 2 keywords done, the count becomes 3 and
                // progress is 3*100/8 = 37% by integer division. It is capped at 100%, and a
                // WordCount of 0 shows 100%.
                int complete = Convert.ToInt32(dr["CompleteCount"].ToString()) + 1;
                int total = Convert.ToInt32(dr["WordCount"].ToString());
                dr["CompleteCount"] = complete;
                dr["Progress"] = string.Format("{0}%", total > 0 ? Math.Min(100, complete * 100 / total) : 100);
                DateTime begin;
                // The average is the time since BeginTime divided by the count. For example, 30 s
                // after the start with 3 done shows 10.0. An unparsable BeginTime leaves the
                // average unchanged.
                if (DateTime.TryParse(dr["BeginTime"].ToString(), out begin))
                {
                    dr["AvgSeconds"] = ((DateTime.Now - begin).TotalSeconds / complete).ToString("F1");
                }
                // Reaching WordCount completes the task. A WordCount of 0 completes it on the
                // first result, since any count is then >= 0.
                if (complete >= total)
                {
                    dr["CurrentStatus"] = "已完成";
                    dr["EndTime"] = DateTime.Now.ToString();
                    // CompleteTask releases the task from the pool, so CheckTask no longer reports
                    // it as running and it can start again.
                    TelteTor.Business.PoolControler.CompleteTask(taskname);
                    viewRankTasks.Remove(taskname);
                    foreach (TelteTor.Model.TaskTimeInfo m_tasktimeinfo in ucGrid1.m_tasktimeinfolist.TasktimeIntoList)
                    {
                        if (m_tasktimeinfo.TaskName == taskname)
                        {
                            m_tasktimeinfo.IsDoing = false;
                        }
                    }
                    ShowInfo(string.Format("任务【{0}】完成\r\n", taskname));
                    // Buttons are reset only when the finished task is the one on screen. They
                    // always show that task's state.
                    if (ucGrid1.xtraTabControl1.SelectedTabPage.Text == taskname)
                    {
                        SetButtonStatusByActive(taskname);
                    }
                    // GetAccountQuota is called again after each completed task.
                    GetAccountQuota();
                }
                return;
            }
        }

        /// <summary>
        /// 关键词调价结果。A SimpleInfo that is not current is the rank read before the price
        /// changes; anything else is a finished keyword. Nothing is handed back to the raiser.
        /// </summary>
        object notifier_Notifier(object obj)
        {
            // Exceptions are logged, and null is still returned.
            try
            {
                if (obj == null)
                {
                    return null;
                }
                if (this.InvokeRequired)
                {
                    // Invoke runs the same method on the UI thread and returns its result, which
                    // is always null.
                    return this.Invoke(new Func<object, object>(notifier_Notifier), new object[] { obj });
                }
                SimpleInfo info = obj as SimpleInfo;
                // A SimpleInfo that is not current is an intermediate rank. It only fills the
                // CurrentRank column and does not count toward progress.
                if (info != null && !info.IsCurrent)
                {
                    UpdateRankInfo(info);
                    return null;
                }
                // Every other result is final. It is written into the keyword's row and then
                // counted for its task, which may complete the task.
                UpdateResultInfo(obj);
                UpdateTaskProgress(obj);
            }
            catch (Exception ex)
            {
                Helper.LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
            return null;
        }

        /// <summary>
        /// 查排名结果：the rank of one keyword, counted toward its task, or a message for the log.
        /// </summary>
        void notifier_ViewRank(object obj)
        {
            try
            {
                if (obj == null)
                {
                    return;
                }
                if (this.InvokeRequired)
                {
                    // This callback is wired only by the 查排名 button, and it moves onto the UI
                    // thread before touching the grids or the log.
                    this.Invoke(new AccessGrid(notifier_ViewRank), new object[] { obj });
                    return;
                }
                // The rank run also sends plain text. A string goes to the log and is not taken as
                // a result.
                if (obj is string)
                {
                    ShowInfo(obj.ToString());
                    return;
                }
                // A rank result fills CurrentRank and counts toward the task's progress. A rank
                // check can therefore complete its task as well.
                UpdateRankInfo(obj);
                UpdateTaskProgress(obj);
            }
            catch (Exception ex)
            {
                Helper.LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }

        /// <summary>
        /// A message of the running task (its start, a failed request) for the log.
        /// </summary>
        void notifier_Exception(object msg)
        {
            // Null messages are ignored. Any other object is shown through its ToString text.
            if (msg != null)
            {
                ShowInfo(msg.ToString());
            }
        }

        /// <summary>
        /// A keyword left alone by the skip-rank setting: logged, shown and counted as finished.
        /// </summary>
        void notifier_SkipRankingEvent(object obj)
        {
            try
            {
                if (obj == null)
                {
                    return;
                }
                // Raised from the run, so it re-enters itself on the UI thread first.
                if (this.InvokeRequired)
                {
                    this.Invoke(new AccessGrid(notifier_SkipRankingEvent), new object[] { obj });
                    return;
                }
                SG_Keywords word = obj as SG_Keywords;
                if (word != null)
                {
                    // Only a keyword result is logged by name. A SimpleInfo is still written and
                    // counted, but without a log line.
                    ShowInfo(string.Format("任务【{0}】关键词【{1}】已在设置的排名，跳过调价\r\n", word.TaskName, word.Words));
                }
                // A skipped keyword is recorded and counted like a finished one, so a task still
                // reaches its WordCount when keywords are skipped.
                UpdateResultInfo(obj);
                UpdateTaskProgress(obj);
            }
            catch (Exception ex)
            {
                Helper.LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }

        /// <summary>
        /// Every task of the API mode has finished: the buttons, the timers and the quota.
        /// </summary>
        private void AllTaskCompleted()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    // AccessThis is a parameterless delegate, so the method re-enters itself on
                    // the UI thread.
                    this.Invoke(new AccessThis(AllTaskCompleted));
                    return;
                }
                btnSynchronizeData.Enabled = true;
                btnTaskStart.Enabled = true;
                btnTaskPause.Enabled = false;
                btnTaskContinue.Enabled = false;
                btnTaskStop.Enabled = false;
                ucGrid1.EnabledSelect(true);
                // IsDoing is cleared on every timer entry, not only on those of one task. The
                // timers themselves stay enabled.
                foreach (TelteTor.Model.TaskTimeInfo m_tasktimeinfo in ucGrid1.m_tasktimeinfolist.TasktimeIntoList)
                {
                    m_tasktimeinfo.IsDoing = false;
                }
                GetAccountQuota();
            }
            catch (Exception ex)
            {
                Helper.LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }
        #endregion

        #region 任务列表回调
        /// <summary>
        /// Whether the task is free of a price or rank run (its row is complete, stopped or
        /// absent).
        /// </summary>
        private bool Task_OnSockReturnTaskSpeed(string taskname)
        {
            // Delegates to RankInstance, whose state covers both price and rank runs. A task with
            // no row also counts as free.
            return RankInstance.GetTaskCompleteStatus(taskname);
        }

        /// <summary>
        /// False while a 查排名 run is going on.
        /// </summary>
        private bool Task_OnSockReturnTaskISView()
        {
            // viewRankTasks holds the tasks of a 查排名 run. The 查排名 button adds them, and stop or
            // completion removes them.
            return viewRankTasks.Count == 0;
        }

        /// <summary>
        /// Whether the task may start: it is neither running (1) nor paused (2).
        /// </summary>
        private bool Task_OnSockTaskIsCanDoing(string taskname)
        {
            // Status 0, unknown or finished all count as free.
            int currsatus = TelteTor.Business.PoolControler.CheckTask(taskname);
            return currsatus != (int)TelteTor.Business.TaskStatus.Run && currsatus != TelteTor.Business.PoolControler.PoolStatus.Pause;
        }

        /// <summary>
        /// Keywords from an import or a search for a task grid, added or written over.
        /// </summary>
        private void ucGrid_OnRefreshDgvViewData(GridControl dgv, DataTable dt, bool isCover)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    // The three arguments are passed on unchanged to the UI-thread call.
                    this.Invoke(new Action<GridControl, DataTable, bool>(ucGrid_OnRefreshDgvViewData), dgv, dt, isCover);
                    return;
                }
                // isCover chooses between writing over the grid's rows and adding to them, as the
                // grid's insert does.
                oUIInit.InsertIntoGridView(dgv, dt, isCover);
            }
            catch (Exception ex)
            {
                Helper.LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }

        /// <summary>
        /// Another task's tab is on screen: its link is selected, its buttons and bid settings are
        /// shown, and it becomes the target of a paste.
        /// </summary>
        private void ucGrid_OnEndSocketTabReplace(string taskname)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action<string>(ucGrid_OnEndSocketTabReplace), taskname);
                    return;
                }
                // The first link with the tab's caption becomes selected. Its Tag gives the index,
                // and a link without a Tag, such as the default task's, gives 1, the same index
                // GetTaskIndexByName returns.
                foreach (NavBarItemLink taskLink in navBarGroup2.ItemLinks)
                {
                    if (taskLink.Item.Caption == taskname)
                    {
                        navBarGroup2.SelectedLink = taskLink;
                        iSelectIndex = taskLink.Item.Tag == null ? 1 : Convert.ToInt32(taskLink.Item.Tag);
                        break;
                    }
                }
                // The buttons follow the new task's pool state, and the ribbon editors show its
                // saved settings. A task seen for the first time is loaded from its settings file
                // here.
                SetButtonStatusByActive(taskname);
                SetControlConfigValue(InitGetSystemSetValue(taskname));
                // myfilemes names the task that paste and edit act on, so it is set to the new
                // index and name.
                oUIInit.myfilemes.Index = iSelectIndex;
                oUIInit.myfilemes.Myfiename = taskname;
            }
            catch (Exception ex)
            {
                Helper.LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }

        /// <summary>
        /// The tab that is being left; what belongs to it (settings, state) stays with the task,
        /// so nothing is to be done until the next tab is on screen.
        /// </summary>
        private void ucGrid_OnInSocketTabReplace(string taskname)
        {
        }
        #endregion

        #region 功能区任务按钮
        /// <summary>
        /// The grids of the open tasks that have keywords and are neither running nor paused.
        /// </summary>
        private Dictionary<string, GridView> GetIdleTaskViews()
        {
            Dictionary<string, GridView> dic = new Dictionary<string, GridView>();
            // Grid keys hold the task name before the first '&'. For example, the key "A&x"
            // belongs to task "A".
            foreach (KeyValuePair<string, GridView> kv in ucGrid1.GetGridViews())
            {
                string taskname = kv.Key.Split('&')[0];
                // Views that are null, have no rows, or belong to a running or paused task are
                // left out, so one button click never starts a busy task twice.
                if (kv.Value != null && kv.Value.RowCount > 0 && Task_OnSockTaskIsCanDoing(taskname))
                {
                    dic.Add(kv.Key, kv.Value);
                }
            }
            return dic;
        }

        /// <summary>
        /// 查排名：reads the current rank of every keyword of the open tasks.
        /// </summary>
        private void btnTaskViewRank_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Only idle tasks with keywords are checked. With none, the user is asked to save
                // keywords first.
                Dictionary<string, GridView> dic = GetIdleTaskViews();
                if (dic.Count == 0)
                {
                    XtraMessageBox.Show("请选择关键词并保存到该任务列表");
                    return;
                }
                // The settings of the task on screen bind the controls. The rank check itself gets
                // only the region info.
                TelteTor.SystemSetting.PriceAdjustSetting Setting = InitGetSystemSetValue(ucGrid1.xtraTabControl1.SelectedTabPage.Text);
                TelteTor.Entity.AdliveInfo adliveInfo = GetAdliveInfo();
                if (loginItem.IsXML)
                {
                    RankInstance.SetControls(adliveInfo, Setting, ProgressBar_Words);
                }
                else
                {
                    RankInstance.SetControls(ProgressBar_Words);
                }
                foreach (string key in dic.Keys)
                {
                    string taskname = key.Split('&')[0];
                    // Only CurrentRank is cleared, because a rank check writes no prices or
                    // neighbours.
                    ucGrid1.ClearColumnValue(new string[] { "CurrentRank" }, taskname);
                    // Each checked task is recorded once, so Task_OnSockReturnTaskISView reports a
                    // check in progress.
                    if (!viewRankTasks.Contains(taskname))
                    {
                        viewRankTasks.Add(taskname);
                    }
                }
                ShowInfo("正在查询排名，请耐心等待...\r\n");
                TelteTor.Business.SogouNotifier notifier = new TelteTor.Business.SogouNotifier();
                notifier.Notifier += new TelteTor.Business.SogouNotifier.Notify(notifier_Notifier);
                // Besides the usual handlers, CallbackEvent is wired to notifier_ViewRank, which
                // receives the rank results and the text messages of this run.
                notifier.CallbackEvent += new TelteTor.Business.SogouNotifier.Callback(notifier_ViewRank);
                notifier.CauseExceptionEvent += new TelteTor.Business.SogouNotifier.CauseException(notifier_Exception);
                notifier.SkipRankingEvent += new TelteTor.Business.SogouNotifier.SkipRanking(notifier_SkipRankingEvent);
                notifier.EventCurrentRank += new TelteTor.Business.SogouNotifier.NotifyCurrentRank(View_Event_CurrentRank);
                btnSynchronizeData.Enabled = false;
                btnTaskStart.Enabled = false;
                btnTaskPause.Enabled = true;
                btnTaskStop.Enabled = true;
                ucGrid1.EnabledSelect(false);
                RankInstance.ViewRanking(dic, notifier, adliveInfo);
            }
            catch (Exception ex)
            {
                Helper.LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }

        /// <summary>
        /// 调价：adjusts the prices of the open tasks with the bid settings of the task on screen.
        /// </summary>
        private void btnTaskAdjustPrice_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Every idle task with keywords is adjusted in one run.
                Dictionary<string, GridView> dic = GetIdleTaskViews();
                if (dic.Count == 0)
                {
                    XtraMessageBox.Show("请选择关键词并保存到该任务列表");
                    return;
                }
                // One set of settings, those of the task on screen, applies to every task in the
                // run. The other tasks' saved bids are not used.
                TelteTor.SystemSetting.PriceAdjustSetting Setting = InitGetSystemSetValue(ucGrid1.xtraTabControl1.SelectedTabPage.Text);
                if (loginItem.IsXML)
                {
                    // The same checks as the start of one task.
                    if (Setting.InflatedValue < 0.1 || Setting.InflatedValue > 5)
                    {
                        XtraMessageBox.Show("虚高容值范围为[0.1 - 5]，请重新设置！");
                        eitemVitrualValue1.EditValue = "";
                        return;
                    }
                    if (Setting.UseFloorPrice)
                    {
                        if (Setting.FloorPrice < 0 || Setting.FloorPrice >= float.Parse(Setting.IHighestBid_L) || Setting.FloorPrice >= float.Parse(Setting.IHighestBid_R))
                        {
                            XtraMessageBox.Show("最低限价应大于 0 并小于出价。");
                            return;
                        }
                    }
                    else
                    {
                        Setting.FloorPrice = TelteTor.Helper.CommonHelper.LOWER_PRICE;
                    }
                }
                TelteTor.Entity.AdliveInfo adliveInfo = GetAdliveInfo();
                if (loginItem.IsXML)
                {
                    RankInstance.SetControls(adliveInfo, Setting, ProgressBar_Words);
                }
                else
                {
                    RankInstance.SetControls(ProgressBar_Words);
                }
                foreach (string key in dic.Keys)
                {
                    // The result columns of each included task are cleared. The key is cut at '&'
                    // to get the task name.
                    ucGrid1.ClearColumnValue(new string[] { "Rank", "CurrentRank", "CurrentPrice", "Last", "Next" }, key.Split('&')[0]);
                }
                if (loginItem.IsXML)
                {
                    memoEdit1.Text += string.Format("{0}  正在努力加载数据请耐心等待...\r\n", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                }
                else
                {
                    memoEdit1.Text += string.Format("{0}  全部任务开始调价\r\n", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                }
                TelteTor.Business.SogouNotifier notifier = new TelteTor.Business.SogouNotifier();
                notifier.Notifier += new TelteTor.Business.SogouNotifier.Notify(notifier_Notifier);
                notifier.CauseExceptionEvent += new TelteTor.Business.SogouNotifier.CauseException(notifier_Exception);
                notifier.SkipRankingEvent += new TelteTor.Business.SogouNotifier.SkipRanking(notifier_SkipRankingEvent);
                notifier.EventCurrentRank += new TelteTor.Business.SogouNotifier.NotifyCurrentRank(View_Event_CurrentRank);
                btnSynchronizeData.Enabled = false;
                btnTaskStart.Enabled = false;
                btnTaskPause.Enabled = true;
                btnTaskStop.Enabled = true;
                ucGrid1.EnabledSelect(false);
                // RunRanking takes all the grids at once, unlike RunNewRanking, which takes one
                // task's grid.
                RankInstance.RunRanking(dic, notifier, adliveInfo, Setting);
            }
            catch (Exception ex)
            {
                Helper.LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }

        /// <summary>
        /// Pauses every running task.
        /// </summary>
        private void btnTaskPause_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // RankInstance pauses all of its work. The per-task status texts are not changed
                // here.
                RankInstance.Pause();
                ShowInfo("全部任务暂停中\r\n");
                btnTaskPause.Enabled = false;
                btnTaskContinue.Enabled = true;
                btnTaskStop.Enabled = true;
            }
            catch (Exception ex)
            {
                Helper.LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }

        /// <summary>
        /// Continues every paused task.
        /// </summary>
        private void btnTaskContinue_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // The paused tasks are collected before Continue is called, so the list holds the
                // tasks that were paused at the click. Only those get PauseUITimer restarted
                // below.
                List<string> paused = new List<string>();
                foreach (string key in ucGrid1.GetGridViews().Keys)
                {
                    string taskname = key.Split('&')[0];
                    if (TelteTor.Business.PoolControler.CheckTask(taskname) == TelteTor.Business.PoolControler.PoolStatus.Pause)
                    {
                        paused.Add(taskname);
                    }
                }
                RankInstance.Continue();
                ShowInfo("全部任务进行中\r\n");
                btnTaskContinue.Enabled = false;
                btnTaskPause.Enabled = true;
                btnTaskStop.Enabled = true;
                // The web mode's paused keywords wait in PauseQueue until PauseUITimer hands
                // them back, as when one task continues.
                if (!loginItem.IsXML)
                {
                    TelteTor.RankAndPrice.PauseUITimer.GetInstance().OptRanking = RankInstance;
                    foreach (string taskname in paused)
                    {
                        TelteTor.RankAndPrice.PauseUITimer.GetInstance().Start(taskname);
                    }
                }
            }
            catch (Exception ex)
            {
                Helper.LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }

        /// <summary>
        /// Stops every running or paused task, as the task menu's stop does for one.
        /// </summary>
        private void btnTaskStop_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // The busy tasks are collected first. Cancel below affects the whole pool, and
                // these names are needed afterwards to mark the rows and disable the timers.
                List<string> busy = new List<string>();
                foreach (string key in ucGrid1.GetGridViews().Keys)
                {
                    string taskname = key.Split('&')[0];
                    int currsatus = TelteTor.Business.PoolControler.CheckTask(taskname);
                    if (currsatus == (int)TelteTor.Business.TaskStatus.Run || currsatus == TelteTor.Business.PoolControler.PoolStatus.Pause)
                    {
                        busy.Add(taskname);
                    }
                }
                // A global pause would hold the next run, so it is lifted before the tasks are
                // cancelled.
                TelteTor.Business.PoolControler.Pause = false;
                // Cancel is called on the whole pool, not per task. Each task is then also stopped
                // through ucGrid_OnSockTaskStopByName.
                TelteTor.Business.PoolControler.Cancel();
                foreach (string taskname in busy)
                {
                    foreach (TelteTor.Model.TaskTimeInfo m_tasktimeinfo in ucGrid1.m_tasktimeinfolist.TasktimeIntoList)
                    {
                        if (m_tasktimeinfo.TaskName == taskname)
                        {
                            m_tasktimeinfo.IsDoing = false;
                            // As with the single stop, the timer is disabled so that a scheduled
                            // task does not start again after a stop-all.
                            m_tasktimeinfo.CurrTimer.Enabled = false;
                        }
                    }
                    RankInstance.ChangeTaskStatusByName(taskname, "被终止");
                    viewRankTasks.Remove(taskname);
                    ShowInfo(string.Format("任务【{0}】终止中\r\n", taskname));
                    // This runs the mode-specific cancellation and, in the web mode, the queue
                    // cleanup for the task.
                    ucGrid_OnSockTaskStopByName(taskname);
                }
                // The buttons end in the idle state even if no task was busy.
                btnSynchronizeData.Enabled = true;
                btnTaskStart.Enabled = true;
                btnTaskPause.Enabled = false;
                btnTaskContinue.Enabled = false;
                btnTaskStop.Enabled = false;
                ucGrid1.EnabledSelect(true);
            }
            catch (Exception ex)
            {
                Helper.LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }
        #endregion

        #region BarItem 背景色

        /// <summary>
        /// Custom drawing of a task link that is hot, pressed or selected. Normal and disabled
        /// links fall back to the default drawing, because Handled stays false for them.
        /// </summary>
        private void navBarControl1_CustomDrawLink(object sender, CustomDrawNavBarElementEventArgs e)
        {
            NavLinkInfoArgs linkInfo = e.ObjectInfo as NavLinkInfoArgs;
            if ((linkInfo.State != ObjectState.Normal) && (linkInfo.State != ObjectState.Disabled))
            {
                // A vertical gradient from a pale yellow to a deeper yellow across the link's
                // bounds.
                LinearGradientBrush brush
                    = new LinearGradientBrush(e.ObjectInfo.Bounds,
                        Color.FromArgb(253, 247, 219), Color.FromArgb(245, 221, 107),
                        LinearGradientMode.Vertical);
                // A triangular blend with its peak at 0.5 makes the deeper colour sit at the
                // middle and fade back to the pale one at both edges.
                brush.SetBlendTriangularShape(0.5f);
                e.Graphics.FillRectangle(brush, e.ObjectInfo.Bounds);
                // The background is filled first, so the caption is drawn on top of it, inside the
                // link's caption rectangle.
                e.Appearance.DrawString(e.Cache, linkInfo.Link.Caption, linkInfo.CaptionRectangle);

                Pen customPen = new Pen(Color.FromArgb(255, 214, 172));
                e.Cache.DrawRectangle(customPen, e.ObjectInfo.Bounds);
                // Handled tells the nav bar that this link is fully drawn, so its own painting
                // does not cover the gradient.
                e.Handled = true;
            }
        }

        #endregion
    }
}
