/*
 * A modal dialog that lets the user split a grid's columns into shown and hidden sets, and saves
 * that split per login account. The caller passes a map from field name to caption, an index that
 * names the settings file, and the login item. On load, the dialog reads the matching XML file; if
 * none loads, it shows every column. The two lists hold only captions, which the arrow buttons
 * move between them. OK maps each caption back to its field names, fills the public dColumnSelect
 * and dColumnUnselect, writes them through WriteFile and sets the static bHasadjust flag.
 */
namespace TelteTor
{
    using TelteTor.Common;
    using TelteTor.Helper;
    using TelteTor.Login;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;

    public class AdjustColumn : XtraForm
    {
        private IContainer components;
        /// <summary>
        /// Maps field name to display caption for every column the dialog can show. The list items
        /// are captions, so entries are mapped back to fields by caption.
        /// </summary>
        private Dictionary<string, string> dFieldnameToCaption;
        /// <summary>
        /// 隐藏的列的集合
        /// </summary>
        public Dictionary<string, string> dColumnUnselect = new Dictionary<string, string>();
        /// <summary>
        /// 显示的列的集合
        /// </summary>
        public Dictionary<string, string> dColumnSelect = new Dictionary<string, string>();
        public static bool bHasadjust;
        private TelteTor.Login.LoginItem m_loginitem = new TelteTor.Login.LoginItem();
        /// <summary>
        /// Suffix for the settings file name: with "3", the file is SelectColumn3.xml under the
        /// account folder.
        /// </summary>
        private string iSelectIndex = "";
        private LabelControl labelControl3;
        private LabelControl labelControl1;
        private SimpleButton bCancel;
        private SimpleButton bOK;
        private SimpleButton bRighttoLeft;
        private SimpleButton bLefttoRight;
        private ListBoxControl listBoxControl2;
        private ListBoxControl listBoxControl1;

        /// <summary>
        /// SetAllControlsFont needs the controls that InitializeComponent creates, so it runs
        /// second. The arguments are only stored here; the load handler reads them later, when the
        /// form is shown.
        /// </summary>
        public AdjustColumn(Dictionary<string, string> dFieldnameToCaptiontemp, string _iSelectIndex, TelteTor.Login.LoginItem _m_loginitem)
        {
            
             this.InitializeComponent();
             this.SetAllControlsFont();

            this.dFieldnameToCaption = dFieldnameToCaptiontemp;
            this.iSelectIndex = _iSelectIndex;
            this.m_loginitem = _m_loginitem;            
        }


        private void bCancel_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void bLefttoRight_Click(object sender, EventArgs e)
        {
            try
            {
                // With nothing selected, the click does nothing. The caption is added to the
                // hidden list before it is removed from the shown one.
                if (this.listBoxControl1.SelectedItem != null)
                {
                    ListBoxControl control = this.listBoxControl2;
                    control.Items.Add(this.listBoxControl1.SelectedItem);
                    this.listBoxControl1.Items.Remove(this.listBoxControl1.SelectedItem);
                }
            }
            catch (Exception exception)
            {
                LogHelper.Write("Exception", exception.ToString());
            }
        }

        private void bOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Both dictionaries are cleared first because the load handler filled them from
                // the file, and they must end up holding only what the lists show now.
                this.dColumnUnselect.Clear();
                this.dColumnSelect.Clear();
                string key = string.Empty;
                for (int i = this.listBoxControl2.Items.Count - 1; i >= 0; i--)
                {
                    // Each caption is compared with every field, so a caption shared by several
                    // fields adds each of those fields.
                    foreach (string key_t in this.dFieldnameToCaption.Keys)
                    {
                        if (this.dFieldnameToCaption[key_t] == this.listBoxControl2.Items[i].ToString())
                        {
                            key =(key_t);
                            this.dColumnUnselect.Add(key,  this.dFieldnameToCaption[key_t]);
                        }
                    }
                }
                for (int j = 0; j < this.listBoxControl1.Items.Count; j++)
                {
                    foreach (string key_t in this.dFieldnameToCaption.Keys)
                    {
                        if (this.dFieldnameToCaption[key_t] == this.listBoxControl1.Items[j].ToString())
                        {
                            key = (key_t);
                            this.dColumnSelect.Add(key, this.dFieldnameToCaption[key_t]);
                        }
                    }
                }
                // This is reached only if both loops finish. If either loop throws, the error is
                // logged, nothing is written, bHasadjust is left unchanged and the dialog stays
                // open.
                this.WriteFile(iSelectIndex,this.m_loginitem);
                // Static and set only on OK, so callers can tell a saved change from a cancel or
                // close. The caller resets it before showing the dialog.
                bHasadjust = true;
                base.Close();
            }
            catch (Exception exception)
            {
                LogHelper.Write("Exception", exception.ToString());
            }
        }

        private void bRighttoLeft_Click(object sender, EventArgs e)
        {
            try
            {
                // Moves the selected hidden caption back to the shown list; with nothing selected,
                // the click does nothing.
                if (this.listBoxControl2.SelectedItem != null)
                {
                    ListBoxControl control = this.listBoxControl1;
                    control.Items.Add(this.listBoxControl2.SelectedItem);
                    this.listBoxControl2.Items.Remove(this.listBoxControl2.SelectedItem);
                }
            }
            catch (Exception exception)
            {
                LogHelper.Write("Exception", exception.ToString());
            }
        }

        private void AdjustColumn_Load(object sender, EventArgs e)
        {
            try
            {
                string loginname = string.Empty;
                // The account folder uses only the part of the login name before the first '@', so
                // "user@host" gives "user". WriteFile builds the same path, which lets a saved
                // file be found again here.
                if (this.m_loginitem.LoginName.Contains("@"))
                {
                    loginname = this.m_loginitem.LoginName.Split(new char[]{'@'})[0];
                }
                else
                {
                    loginname = this.m_loginitem.LoginName;
                }
                string filepath = string.Format(@"\{0}\{1}", "Account", loginname);
                string path = Application.StartupPath + filepath + @"\SelectColumnXML\SelectColumn" + iSelectIndex.ToString()+".xml";
                // When XMLLoad returns null, every caption goes to the shown list and the hidden
                // list stays empty.
                if (XMLProcess.XMLLoad(path) == null)
                {
                    foreach (string strFieldname in this.dFieldnameToCaption.Keys)
                    {
                        this.listBoxControl1.Items.Add(this.dFieldnameToCaption[strFieldname]);
                    }
                }
                else
                {
                    // GetNode fills the two public dictionaries from the file, so they hold the
                    // saved split until OK rebuilds them.
                    XMLProcess.GetNode(path, ref dColumnSelect, ref dColumnUnselect);
                    Dictionary<string, string>.Enumerator its=dColumnUnselect.GetEnumerator();
                    List<string> list1 = new List<string>();
                    while (its.MoveNext())
                    {
                        list1.Add(its.Current.Value);                        
                    }
                    its = dColumnSelect.GetEnumerator();
                    List<string> list2 = new List<string>();
                    while (its.MoveNext())
                    {
                        list2.Add(its.Current.Value);
                    }
                    
                    its = dFieldnameToCaption.GetEnumerator();
                    
                    // The loop walks the current field map, not the file. A caption goes to the
                    // shown list only if it is among the saved shown captions. Fields missing from
                    // the file therefore start hidden, and saved entries for fields no longer in
                    // the map are dropped.
                    while (its.MoveNext())
                    {
                        if (list2.Contains(its.Current.Value))
                        {
                            this.listBoxControl1.Items.Add(its.Current.Value);
                        }
                        else
                        {
                            this.listBoxControl2.Items.Add(its.Current.Value);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                LogHelper.Write("Exception", exception.ToString());
            }
        }
        /// <summary>
        /// 写文件
        /// </summary>
        private void WriteFile(string iSelectIndex, TelteTor.Login.LoginItem m_loginitem)
        {
            // The parameters shadow the fields of the same names. A failure here is logged, and
            // bOK_Click still sets bHasadjust and closes the dialog.
            try
            {
                string strXMLPath;
                string loginname = string.Empty;
                if (m_loginitem.LoginName.Contains("@"))
                {
                    loginname = m_loginitem.LoginName.Split(new char[] { '@' })[0];
                }
                else
                {
                    loginname = m_loginitem.LoginName;
                }
                string filepath = string.Format(@"\{0}\{1}", "Account", loginname);
                strXMLPath = Application.StartupPath + filepath + @"\SelectColumnXML\SelectColumn" + iSelectIndex.ToString() + ".xml";
                XMLProcess.GenerateXMLFile(strXMLPath, this.dColumnSelect, this.dColumnUnselect);
            }
            catch (Exception exception)
            {
                LogHelper.Write("Exception", exception.ToString());
            }
        }

        /// <summary>
        /// Sets the same font name on each listed control, so it must run after InitializeComponent
        /// has created them.
        /// </summary>
        private void SetAllControlsFont()
        {
            try
            {
                string fontname = "微软雅黑";
                SetControlFont.SetXtraFormFont(this, fontname);
                SetControlFont.SetListBoxControlFont(this.listBoxControl1, fontname);
                SetControlFont.SetListBoxControlFont(this.listBoxControl2, fontname);
                SetControlFont.SetSimpleButtonFont(this.bLefttoRight, fontname);
                SetControlFont.SetSimpleButtonFont(this.bRighttoLeft, fontname);
                SetControlFont.SetSimpleButtonFont(this.bOK, fontname);
                SetControlFont.SetSimpleButtonFont(this.bCancel, fontname);
                SetControlFont.SetLabelControlFont(this.labelControl1,fontname);
                SetControlFont.SetLabelControlFont(this.labelControl3,fontname);
            }
            catch (Exception exception)
            {
                LogHelper.Write("Exception", exception.ToString());
            }
        }

        
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the shown list on the left under labelControl3 and the hidden list on the right
        /// under labelControl1. The arrow buttons, OK and Cancel are stacked between the lists, and
        /// the click and load handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AdjustColumn));
            this.listBoxControl1 = new DevExpress.XtraEditors.ListBoxControl();
            this.listBoxControl2 = new DevExpress.XtraEditors.ListBoxControl();
            this.bLefttoRight = new DevExpress.XtraEditors.SimpleButton();
            this.bRighttoLeft = new DevExpress.XtraEditors.SimpleButton();
            this.bOK = new DevExpress.XtraEditors.SimpleButton();
            this.bCancel = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxControl2)).BeginInit();
            this.SuspendLayout();
            // 
            // listBoxControl1
            // 
            this.listBoxControl1.Location = new System.Drawing.Point(0, 23);
            this.listBoxControl1.Name = "listBoxControl1";
            this.listBoxControl1.Size = new System.Drawing.Size(135, 249);
            this.listBoxControl1.TabIndex = 0;
            // 
            // listBoxControl2
            // 
            this.listBoxControl2.Location = new System.Drawing.Point(213, 23);
            this.listBoxControl2.Name = "listBoxControl2";
            this.listBoxControl2.Size = new System.Drawing.Size(142, 249);
            this.listBoxControl2.TabIndex = 1;
            // 
            // bLefttoRight
            // 
            this.bLefttoRight.Location = new System.Drawing.Point(141, 38);
            this.bLefttoRight.Name = "bLefttoRight";
            this.bLefttoRight.Size = new System.Drawing.Size(66, 23);
            this.bLefttoRight.TabIndex = 2;
            this.bLefttoRight.Text = "=>";
            this.bLefttoRight.Click += new System.EventHandler(this.bLefttoRight_Click);
            // 
            // bRighttoLeft
            // 
            this.bRighttoLeft.Location = new System.Drawing.Point(141, 88);
            this.bRighttoLeft.Name = "bRighttoLeft";
            this.bRighttoLeft.Size = new System.Drawing.Size(66, 23);
            this.bRighttoLeft.TabIndex = 3;
            this.bRighttoLeft.Text = "<=";
            this.bRighttoLeft.Click += new System.EventHandler(this.bRighttoLeft_Click);
            // 
            // bOK
            // 
            this.bOK.Location = new System.Drawing.Point(141, 146);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(66, 23);
            this.bOK.TabIndex = 4;
            this.bOK.Text = "确定";
            this.bOK.Click += new System.EventHandler(this.bOK_Click);
            // 
            // bCancel
            // 
            this.bCancel.Location = new System.Drawing.Point(141, 204);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(66, 23);
            this.bCancel.TabIndex = 5;
            this.bCancel.Text = "取消";
            this.bCancel.Click += new System.EventHandler(this.bCancel_Click);
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(38, 3);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(36, 14);
            this.labelControl3.TabIndex = 8;
            this.labelControl3.Text = "显示列";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(255, 3);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(36, 14);
            this.labelControl1.TabIndex = 9;
            this.labelControl1.Text = "隐藏列";
            // 
            // AdjustColumn
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(355, 273);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.bCancel);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.bRighttoLeft);
            this.Controls.Add(this.bLefttoRight);
            this.Controls.Add(this.listBoxControl2);
            this.Controls.Add(this.listBoxControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "AdjustColumn";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "调整列";
            this.Load += new System.EventHandler(this.AdjustColumn_Load);
            ((System.ComponentModel.ISupportInitialize)(this.listBoxControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxControl2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
