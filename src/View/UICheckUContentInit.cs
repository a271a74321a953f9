/*
 * Builds a two-level tree of the login and its plans from the database, without groups, and uses a
 * cell-style handler to gray plans whose Status is "12". Each call to InitTreelist clears the tree
 * and the list of gray names and rebuilds both. The handler reads that list every time a cell is
 * styled.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraNavBar;
using System.Data;
using System.Drawing;
using TelteTor.DataAccess;
using TelteTor.Business;
using DevExpress.XtraTreeList;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Nodes;
using TelteTor.Entity;
using TelteTor.Common;
using DevExpress.XtraEditors.Controls;
using TelteTor.UIView;
using TelteTor.Helper;
using TelteTor.Login;

namespace TelteTor.View
{
    class UICheckUContentInit
    {
        // 界面元素
        private TreeList treeList;

        public DataTable dPlans;
        LoginItem login;
        private List<string> lStatusunnormal = new List<string>();
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="treeListTemp">树形列表</param>
        /// <param name="login">登录账号</param>
        public UICheckUContentInit(TreeList treeListTemp,LoginItem login)
        {
            this.login = login;
            // 初始化参数
            this.treeList = treeListTemp;
            // 初始化DataSet对象
            dPlans = new DataTable();
            // Attached once per instance; the handler reads lStatusunnormal, which stays empty
            // until InitTreelist runs.
            treeList.NodeCellStyle += new GetCustomNodeCellStyleEventHandler(treeList_NodeCellStyle);
        }

        public void treeList_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
        {
            // Compares only the column 0 text, so the login node is also grayed if its name equals
            // such a plan name.
            foreach (string c in lStatusunnormal)
            {
                if (e.Node.GetValue(0).ToString() == c)
                {
                    e.Appearance.ForeColor = Color.Gray;
                }
            }
        }

        /// <summary>
        /// 初始化Treelist
        /// </summary>
        public void InitTreelist(string loginName)
        {
            lStatusunnormal.Clear();
            treeList.Nodes.Clear();
            string connstr = CommonHelper.GetDefaultConnString();
            dPlans = DBHelper.GetPlans(null,connstr);
            treeList.BeginUnboundLoad();
            DataRow[] drs1 = dPlans.Select();
            // No plans means no nodes at all, not even the login root.
            if (drs1.Length > 0)
            {
                TreeListNode nodeLogin = treeList.AppendNode(loginName, null);
                nodeLogin.SetValue(0, loginName);
                for (int i = 0; i < drs1.Length; i++)
                {
                    string strpname = drs1[i]["Name"].ToString();
                    string strpid = drs1[i]["ID"].ToString();
                    TreeListNode nodepanme = treeList.AppendNode(strpname, nodeLogin);

                    if (drs1[i]["Status"].ToString() == "12")
                    {
                        lStatusunnormal.Add(strpname);
                    }
                    nodepanme.SetValue(0, strpname);
                    nodepanme.SetValue(1, strpid);
                    // Column 1 and the Tag both hold the plan ID, and each plan starts collapsed
                    // under an expanded login node.
                    nodepanme.Tag = drs1[i]["ID"].ToString();
                    nodepanme.Expanded = false;
                }
                nodeLogin.Expanded = true;
            }
            treeList.EndUnboundLoad();
        }
    }
}
