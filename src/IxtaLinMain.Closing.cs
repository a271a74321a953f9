using System;
using System.IO;
using System.Windows.Forms;
using TelteTor.Helper;
using TelteTor.CpcService;
using TelteTor.Login;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraGrid.Views.Grid;
using TelteTor.UIView;
using TelteTor.Common;
using TelteTor.Entity;
using TelteTor.Model;
using System.Data;
using DevExpress.XtraTreeList;
using System.Linq;
using DevExpress.XtraEditors;
using Common;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using TelteTor.SystemSetting;

namespace TelteTor
{
    public partial class IxtaLinMain : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        private delegate void AccessGrid(Object obj);
        private delegate void AccessThis();
        private delegate void CrossThreadControlOperation();
        private delegate void CrossThreadOperationControl();
        private delegate void OnCatalogueDelegate(object obj);
        public delegate void OnInsertFileHandler();
        private delegate void OnRefreshTaskGrid(string taskName, string time, string taskid);
        private delegate void PrintInfo(string msg);
        public delegate void ReloginSocketVisory();
        public delegate void SetFormLabValue(object messageType);
        private delegate void ShowLoginDelegate();
        private void eitemProEqui_EditValueChanged(object sender, EventArgs e)
        {
            oUIInit.sadliveMode = eitemProEqui.EditValue.ToString();
        }
        public delegate void FinishLoadtab();
        public delegate void DelegateBindList(System.Data.DataTable dt_table);
        private void IxtaLinMain_OnFinishLoadtab()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new FinishLoadtab(IxtaLinMain_OnFinishLoadtab));
                    return;
                }
                barMarqueeProgressBar.Visibility = BarItemVisibility.Never;
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(ex.ToString());
            }
        }
        private void EndLoadtab(SmartThreadPool.IWorkItemResult wir)
        {
            if (_finishLoadtab != null)
            {
                iLoadtabCount--;
                if (iLoadtabCount == 0)
                {
                    _finishLoadtab.Invoke();
                }
            }
        }

        private void IxtaLinMain_FormClosing(object sender, FormClosingEventArgs e)
        {

            if (IsCompulsoryExit)
            {
                SaveUserSysConfig();
                return;
            }
            if (m_SysCloseSetInfo.IsPrompt == 0)
            {
                if (SysCloseSet.frm != null)
                {
                    SysCloseSet.frm.Dispose();
                }
                SysCloseSet.frm = new SysCloseSet(m_SysCloseSetInfo);
                SysCloseSet.frm.ShowDialog();
                if (SysCloseSet.frm.DialogResult == System.Windows.Forms.DialogResult.Yes)
                {
                    m_SysCloseSetInfo = SysCloseSet.frm.cur_SysCloseSetInfo;
                    SaveUserSysConfig();
                    if (m_SysCloseSetInfo.ExitType == 0)
                    {
                        this.Visible = false;
                        e.Cancel = true;
                        return;
                    }
                    else
                    {
                        SaveUserSysConfig();
                        return;
                    }
                }
                else
                {
                    e.Cancel = true;
                    return;
                }
            }

            if (m_SysCloseSetInfo.ExitType == 0 && e.CloseReason == CloseReason.UserClosing)
            {
                this.Visible = false;
                e.Cancel = true;
                return;
            }
            else
            {
                SaveUserSysConfig();
                return;
            }

        }

        private void IxtaLinMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            notifyIcon1.Visible = false;
            SaveUserSysConfig();
        }
        private void DeleXmlConfig(string _taskindex)
        {
            try
            {
                string pinyin = string.Empty;
                if (loginItem.LoginName.Contains("@"))
                {
                    pinyin = loginItem.LoginName.Split('@')[0];
                }
                else
                {
                    pinyin = loginItem.LoginName;
                }
                string exePath = @"\" + "Account" + @"\" + pinyin;
                string strXMlPathMacth = Application.StartupPath + exePath + @"\NoWordsSetDir\" + "NoWordsSets" + _taskindex.ToString() + ".xml";
                string strXmlSelectCol = Application.StartupPath + exePath + @"\SelectColumnXML\" + "SelectColumn" + _taskindex.ToString() + ".xml";
                string strXMlPath = string.Empty;
                string strXMlPathMobile = string.Empty;
                if (loginItem.IsXML)
                {
                    strXMlPath = Application.StartupPath + exePath + @"\ConfigXML\" + "ConfigXML" + _taskindex.ToString() + ".xml";
                }
                else
                {
                    strXMlPath = Application.StartupPath + exePath + @"\ConfigXML\" + "ConfigAjaxXML" + _taskindex.ToString() + ".xml";
                }

                if (strXMlPath != "")
                {
                    if (File.Exists(strXMlPath))
                    {
                        try
                        {
                            File.Delete(strXMlPath);
                        }
                        catch (Exception ex)
                        {
                            LogHelper.Write(this.GetType().ToString(), ex.ToString());
                        }
                    }
                }
                if (strXMlPathMobile != "")
                {
                    if (File.Exists(strXMlPathMobile))
                    {
                        try
                        {
                            File.Delete(strXMlPathMobile);
                        }
                        catch (Exception ex)
                        {
                            LogHelper.Write(this.GetType().ToString(), ex.ToString());
                        }
                    }
                }

                if (strXMlPathMacth != "")
                {
                    if (File.Exists(strXMlPathMacth))
                    {
                        try
                        {
                            File.Delete(strXMlPathMacth);
                        }
                        catch (Exception ex)
                        {
                            LogHelper.Write(this.GetType().ToString(), ex.ToString());
                        }
                    }
                }
                if (strXmlSelectCol != "")
                {
                    if (File.Exists(strXmlSelectCol))
                    {
                        try
                        {
                            File.Delete(strXmlSelectCol);
                        }
                        catch (Exception ex)
                        {
                            LogHelper.Write(this.GetType().ToString(), ex.ToString());
                        }
                    }
                }


            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }
        private void SaveUserSysConfig()
        {
            try
            {
                if (inif == null)
                {
                    inif = new global::Common.IniFiles(configPath);
                }
                inif.WriteString(Seaction, "txtUsername", loginItem.LoginName);
                inif.WriteString(Seaction, "txtTreeWidth", this.splitContainerControl.SplitterPosition.ToString());
                inif.WriteString(Seaction, "txtExitType", m_SysCloseSetInfo.ExitType.ToString());
                inif.WriteString(Seaction, "txtIsPrompt", m_SysCloseSetInfo.IsPrompt.ToString());
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }
        /// <summary>
        /// Appends a line to the log with the time; callable from any thread.
        /// </summary>
        private void ShowInfo(string msg)
        {
            try
            {
                if (this.memoEdit1.InvokeRequired)
                {
                    PrintInfo PI = new PrintInfo(this.ShowInfo);
                    this.Invoke(PI, new object[] { msg });
                }
                else
                {
                    if (!msg.EndsWith("\n"))
                    {
                        msg += "\r\n";
                    }
                    this.memoEdit1.Text = this.memoEdit1.Text + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "  " + msg;
                }
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }

        private void 显示程序ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Maximized;
            this.Visible = true;
        }
        #region 关闭设置
        private void 关闭设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (SysCloseSet.frm != null)
            {
                SysCloseSet.frm.Dispose();
            }
            SysCloseSet.frm = new SysCloseSet(m_SysCloseSetInfo);
            SysCloseSet.frm.ShowDialog();
            if (SysCloseSet.frm.DialogResult == System.Windows.Forms.DialogResult.Yes)
            {
                m_SysCloseSetInfo = SysCloseSet.frm.cur_SysCloseSetInfo;
                SaveUserSysConfig();
            }
        }
        #endregion
        private void 退出程序ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            IsCompulsoryExit = true;
            this.Close();
        }

        private void notifyIcon1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.WindowState = FormWindowState.Maximized;
                this.Visible = true;
            }
        }

	}
}
