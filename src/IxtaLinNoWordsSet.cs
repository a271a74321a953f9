using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TelteTor.Helper;
using TelteTor.SystemSetting;

namespace TelteTor
{
    /// <summary>
    /// 禁止词设置：一个任务的禁止词列表及是否启用。Keywords that contain an enabled banned word
    /// are left out of bidding (NoWordsSearch).
    /// </summary>
    public partial class IxtaLinNoWordsSet : DevExpress.XtraEditors.XtraForm
    {
        public static IxtaLinNoWordsSet frm = null;

        /// <summary>
        /// The setting the dialog was opened with; after OK it is the edited copy.
        /// </summary>
        public NoWordsSetting m_NoWordsSetting;

        /// <summary>
        /// Raised on OK with the edited setting, so the owner can keep its list and file in step.
        /// </summary>
        public delegate void ReturnNWSet(NoWordsSetting m_NoWordsSetting);
        public event ReturnNWSet OnReturnNWSet;

        public IxtaLinNoWordsSet(NoWordsSetting _m_NoWordsSetting)
        {
            InitializeComponent();
            SetAllControlsFont();
            this.m_NoWordsSetting = _m_NoWordsSetting;
        }

        private void IxtaLinNoWordsSet_Load(object sender, EventArgs e)
        {
            try
            {
                this.Text = "禁止词设置【" + m_NoWordsSetting.Taskname + "】";
                this.chkIsAppNWSet.Checked = m_NoWordsSetting.IsAppNWSet;
                // One banned word per line.
                this.memoWords.Text = string.Join("\r\n", m_NoWordsSetting.NoWordsList.ToArray());
            }
            catch (Exception ex)
            {
                LogHelper.Write("Exception", ex.ToString());
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Blank lines and repeated words are dropped; the order typed is kept.
                List<string> words = new List<string>();
                foreach (string line in this.memoWords.Text.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string word = line.Trim();
                    if (word != "" && !words.Contains(word))
                    {
                        words.Add(word);
                    }
                }
                NoWordsSetting setting = new NoWordsSetting();
                setting.TaskIndex = m_NoWordsSetting.TaskIndex;
                setting.Taskname = m_NoWordsSetting.Taskname;
                setting.IsAppNWSet = this.chkIsAppNWSet.Checked;
                setting.NoWordsList = words;
                m_NoWordsSetting = setting;
                if (OnReturnNWSet != null)
                {
                    OnReturnNWSet(m_NoWordsSetting);
                }
                IxtaLinNoWordsSet.frm.DialogResult = DialogResult.Yes;
            }
            catch (Exception ex)
            {
                LogHelper.Write("Exception", ex.ToString());
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            IxtaLinNoWordsSet.frm.DialogResult = DialogResult.No;
        }

        private void SetAllControlsFont()
        {
            try
            {
                string fontName = "微软雅黑";
                Common.SetControlFont.SetXtraFormFont(this, fontName);
                Common.SetControlFont.SetLabelControlFont(this.labelControl1, fontName);
                Common.SetControlFont.SetMemoEditFont(this.memoWords, fontName);
                Common.SetControlFont.SetSimpleButtonFont(this.btnOK, fontName);
                Common.SetControlFont.SetSimpleButtonFont(this.btnCancel, fontName);
            }
            catch (Exception ex)
            {
                LogHelper.Write("Exception", ex.ToString());
            }
        }
    }
}
