using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using TelteTor.Helper;
using TelteTor.Login;
using TelteTor.View;

namespace TelteTor
{
    /// <summary>
    /// Chooses the plans to synchronise again: the account's plans under the account node. The
    /// account node ticked means the whole account (IsUpdateAll, with an empty plan list);
    /// otherwise SPlanIDList holds the IDs of the ticked plans.
    /// </summary>
    public partial class NewCheckUContent : XtraForm
    {
        public static NewCheckUContent frm;

        private LoginItem login;
        private UICheckUContentInit oUICheckUContentInit;

        /// <summary>
        /// The IDs of the plans to synchronise; set when the dialog returns Yes.
        /// </summary>
        public List<string> SPlanIDList;

        /// <summary>
        /// The whole account is synchronised.
        /// </summary>
        public bool IsUpdateAll;

        public NewCheckUContent(LoginItem login)
        {
            InitializeComponent();
            this.login = login;
            oUICheckUContentInit = new UICheckUContentInit(treeList, login);
        }

        private void NewCheckUContent_Load(object sender, EventArgs e)
        {
            try
            {
                oUICheckUContentInit.InitTreelist(login.LoginName);
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }

        /// <summary>
        /// A tick on the account node ticks every plan; a tick on a plan sets the account node to
        /// ticked, unticked or partly ticked after its plans.
        /// </summary>
        private void treeList_AfterCheckNode(object sender, NodeEventArgs e)
        {
            CheckState check = e.Node.CheckState == CheckState.Indeterminate ? CheckState.Checked : e.Node.CheckState;
            e.Node.CheckState = check;
            foreach (TreeListNode child in e.Node.Nodes)
            {
                child.CheckState = check;
            }
            TreeListNode parent = e.Node.ParentNode;
            if (parent != null)
            {
                bool same = true;
                foreach (TreeListNode sibling in parent.Nodes)
                {
                    if (sibling.CheckState != check)
                    {
                        same = false;
                        break;
                    }
                }
                parent.CheckState = same ? check : CheckState.Indeterminate;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                List<string> planIds = new List<string>();
                bool all = treeList.Nodes.Count == 0;
                foreach (TreeListNode root in treeList.Nodes)
                {
                    if (root.CheckState == CheckState.Checked)
                    {
                        all = true;
                    }
                    foreach (TreeListNode plan in root.Nodes)
                    {
                        if (plan.CheckState == CheckState.Checked && plan.Tag != null)
                        {
                            planIds.Add(plan.Tag.ToString());
                        }
                    }
                }
                if (all)
                {
                    IsUpdateAll = true;
                    SPlanIDList = new List<string>();
                }
                else
                {
                    if (planIds.Count == 0)
                    {
                        XtraMessageBox.Show("请选择要同步的推广计划");
                        return;
                    }
                    IsUpdateAll = false;
                    SPlanIDList = planIds;
                }
                this.DialogResult = DialogResult.Yes;
            }
            catch (Exception ex)
            {
                LogHelper.Write(this.GetType().ToString(), ex.ToString());
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
