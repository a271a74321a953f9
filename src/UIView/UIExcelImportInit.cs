/*
 * Drives a DevExpress tree list for choosing plan and group pairs, then matches keywords from an
 * imported text or Excel file against the stored keywords of those groups. InitTreelist loads
 * plans, groups and keywords into the public DataTables and builds a login, plan, group tree.
 * ChangeSGroups records checked group nodes in dt_SValue. GetKeyWordTask and EditTaskTables join
 * imported keywords to dKeywords by group ID and append deduplicated rows to a table the caller
 * supplies. dKeywords is filled only by InitTreelist, so that call has to come first. Plans with
 * Status "12" are drawn gray.
 */
using System;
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
using System.IO;
using TelteTor.Entity;
using TelteTor.Common;
using DevExpress.XtraEditors.Controls;
using TelteTor.Helper;
using TelteTor.Login;

namespace TelteTor.UIView
{
    class UIExcelImportInit
    {
        private TreeList treeList;
        public DataTable dPlans;
        public DataTable dGroups;
        public DataTable dKeywords;
        /// <summary>
        /// Holds one row per selected group, with its name and ID and its plan's name and ID;
        /// GetKeyWordTask iterates it to know which groups to search.
        /// </summary>
        public DataTable dt_SValue;
        LoginItem login;

        public System.Data.DataTable DT_SValue
        {
            get
            {
                return dt_SValue;
            }
            set
            {
                dt_SValue = value;
            }
        }

        /// <summary>
        /// Names of plans whose Status is "12"; InitTreelist rebuilds it and treeList_NodeCellStyle
        /// reads it.
        /// </summary>
        private List<string> lStatusunnormal = new List<string>();
        // 数据路径
        private string m_strDataPath = "";
        public string DataPath
        {
            get
            {
                return m_strDataPath;
            }
            set
            {
                m_strDataPath = value;
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="treeListTemp">树形列表</param>
        /// <param name="login">登录账号</param>
        public UIExcelImportInit(TreeList treeListTemp, LoginItem login)
        {
            this.login = login;
            // 初始化参数
            this.treeList = treeListTemp;
            // 初始化DataSet对象
            dPlans = new DataTable();
            dGroups = new DataTable();
            dt_SValue = new DataTable();
            dt_SValue.Columns.Add("GroupName", typeof(string));
            dt_SValue.Columns.Add("PlanName", typeof(string));
            dt_SValue.Columns.Add("GroupID", typeof(string));
            dt_SValue.Columns.Add("PlanID", typeof(string));
            // The handler is subscribed once per instance, so a second instance built on the same
            // tree adds a second handler.
            treeList.NodeCellStyle += new GetCustomNodeCellStyleEventHandler(treeList_NodeCellStyle);
        }
        /// <summary>
        /// 初始化Treelist
        /// </summary>
        public void InitTreelist(string loginName)
        {
            // Both the list and the nodes are cleared, so calling InitTreelist again rebuilds the
            // tree instead of appending duplicates.
            lStatusunnormal.Clear();
            treeList.Nodes.Clear();
            string connstr = CommonHelper.GetDefaultConnString();
            dPlans = DBHelper.GetPlans(null, connstr);
            dGroups = DBHelper.GetGroups(null, connstr); ;
            dKeywords = DBHelper.GetKeywords((SG_Keywords)null, connstr);
            // Node additions are batched between BeginUnboundLoad and EndUnboundLoad so the
            // control redraws once.
            treeList.BeginUnboundLoad();
            DataRow[] drs1 = dPlans.Select();
            DataRow[] drs2 = dGroups.Select();
            // With no plans the tree stays empty, without even the login root node.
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
                    // Column 0 holds the display name and column 1 the ID, which the other methods
                    // read back; the Tag repeats the plan ID.
                    nodepanme.Tag = drs1[i]["ID"].ToString();

                    for (int j = 0; j < drs2.Length; j++)
                    {
                        string strgname = drs2[j]["Name"].ToString();
                        string strgid = drs2[j]["ID"].ToString();
                        // Groups are attached by comparing Plan_ID with the plan ID as strings,
                        // scanning every group for every plan.
                        if (drs2[j]["Plan_ID"].ToString() == drs1[i]["ID"].ToString())
                        {
                            // Group nodes sit at level 2 under their plan node, which
                            // ChangeSGroups and EditTaskTables rely on.
                            TreeListNode nodegname = treeList.AppendNode(strgname, nodepanme.Id);
                            nodegname.SetValue(0, strgname);
                            nodegname.SetValue(1, strgid);
                        }
                    }
                    nodepanme.Expanded = false;
                }
                nodeLogin.Expanded = true;
            }
            treeList.EndUnboundLoad();
        }

        /// <summary>
        /// Sets the node and every descendant to the given state, depth first. Each child is
        /// written both by the direct assignment and by the recursive call, and the second write
        /// changes nothing.
        /// </summary>
        public void SetCheckedChildNodes(TreeListNode node, CheckState check)
        {
            if (node.CheckState != check)
                node.CheckState = check;
            for (int i = 0; i < node.Nodes.Count; i++)
            {
                node.Nodes[i].CheckState = check;
                SetCheckedChildNodes(node.Nodes[i], check);
            }
        }

        /// <summary>
        /// 判断父节点是否应该打勾
        /// </summary>
        /// <param name="node"></param>
        /// <param name="check"></param>
        public void SetCheckedParentNodes(TreeListNode node, CheckState check)
        {
            if (node.ParentNode != null)
            {
                bool b = false;
                // Scans all siblings, the node itself included, and one sibling in a different
                // state makes the parent Indeterminate. For example, checking one of two unchecked
                // children makes the parent Indeterminate, and checking the second makes it
                // Checked.
                for (int i = 0; i < node.ParentNode.Nodes.Count; i++)
                {
                    CheckState state = node.ParentNode.Nodes[i].CheckState;
                    if (!check.Equals(state))
                    {
                        b = !b;
                        break;
                    }
                }
                node.ParentNode.CheckState = b ? CheckState.Indeterminate : check;
                // The walk continues to the root with the original state, so a grandparent with an
                // Indeterminate child also becomes Indeterminate.
                SetCheckedParentNodes(node.ParentNode, check);
            }
        }

        /// <summary>
        /// 记录选中的推广组
        /// </summary>
        /// <param name="node"></param>
        /// <param name="check"></param>
        public void ChangeSGroups(TreeListNode node, CheckState check)
        {
            // Only group nodes (login 0, plan 1, group 2) are recorded. Rows are added here but
            // never removed, whatever the check value.
            if (node.Level == 2)
            {
                string ProName = node.GetValue(0).ToString();
                TreeListNode gNode = node;
                TreeListNode pNode = node.ParentNode;
                string GroupID = gNode.GetValue(1).ToString();
                string PlanID = pNode.GetValue(1).ToString();
                // A row counts as present when group name, group ID and plan ID all match, so
                // rechecking a group does not add a second row.
                DataRow[] drs = dt_SValue.Select("GroupName='" + EscapeFilter(ProName) + "' and GroupID='" + EscapeFilter(GroupID) + "' and PlanID='" + EscapeFilter(PlanID) + "'");
                if (drs.Length == 0)
                {
                    DataRow dr = dt_SValue.NewRow();
                    dr["GroupName"] = ProName;
                    dr["GroupID"] = gNode.GetValue(1).ToString();
                    dr["PlanID"] = pNode.GetValue(1).ToString();
                    dr["PlanName"] = pNode.GetValue(0).ToString();
                    dt_SValue.Rows.Add(dr);
                }
            }
        }

        /// <summary>
        /// 解析文件
        /// </summary>
        /// <param name="filepath">文件路径</param>
        public void GetKeyWordTask(string filepath, ref DataTable dt_temp)
        {
            FileInfo infile = new FileInfo(filepath);
            string filename = infile.Name.ToString();
            // The extension is everything from the last dot, lowercased: "kw.XLSX" gives point 2,
            // length 7 and ".xlsx". A name without a dot gives point -1, and Substring then throws
            // ArgumentOutOfRangeException.
            int point = filename.LastIndexOf(".");
            int length = filename.Length;
            string backname = filename.Substring(point, length - point).ToLower();
            // dtt is the same table as dt_SValue, so only groups recorded by ChangeSGroups are
            // searched.
            DataTable dtt = DT_SValue;
            //读取文件的实际数据
            DataTable dKeyWord = new DataTable();
            // A text file becomes a one-column table under the keyword header, with one row per
            // entry returned by TextExplian.importTextToList.
            if (backname == ".txt")
            {
                List<string> templist = TextExplian.importTextToList(filepath);
                dKeyWord.Columns.Add("关键词");
                if (templist != null && templist.Count != 0)
                {
                    for (int k = 0; k < templist.Count; k++)
                    {
                        DataRow dr = dKeyWord.NewRow();
                        dr[0] = templist[k].ToString();
                        dKeyWord.Rows.Add(dr);
                    }
                }
            }
            else if (backname == ".xls" || backname == ".xlsx")
            {
                DataSet ds_file = ExcelExplian.importExcelToDataSet(filepath);
                if (ds_file != null)
                {
                    dKeyWord = ds_file.Tables[0];
                    // The first column header must equal the keyword header exactly; otherwise the
                    // method returns and leaves dt_temp unchanged. Any other extension leaves
                    // dKeyWord empty, so nothing is added.
                    if (dKeyWord.Columns[0].ColumnName != "关键词")
                    {
                        return;
                    }
                }

            }
            // 按关键词排列整理
            if (dKeyWord != null && dKeyWord.Rows.Count != 0 && dKeyWord.Columns.Contains("关键词"))
            {
                // Only column 0 of each row is read as the keyword, whatever other columns the
                // sheet has.
                for (int i = 0; i < dKeyWord.Rows.Count; i++)
                {
                    //临时对应关键词
                    string key = dKeyWord.Rows[i][0].ToString();
                    for (int m = 0; m < dtt.Rows.Count; m++)
                    {

                        // dKeywords must already have been loaded by InitTreelist. EscapeFilter
                        // doubles any quotes in the keyword or group ID so the filter still
                        // parses.
                        DataRow[] drs = dKeywords.Select("Words='" + EscapeFilter(key) + "' and Group_ID='" + EscapeFilter(dtt.Rows[m]["GroupID"].ToString()) + "'");
                        if (drs != null && drs.Length != 0)
                        {

                            for (int n = 0; n < drs.Length; n++)
                            {
                                // Rows whose CanShow is "0" are skipped, and every other value, an
                                // empty one included, is accepted.
                                if (drs[n]["CanShow"].ToString() != "0")
                                {
                                    // dt_temp must already have the Words, WordsID, Plans, Groups,
                                    // PlansID, GroupsID, StatusID, StatusName and Price columns,
                                    // or these assignments throw.
                                    DataRow dr = dt_temp.NewRow();
                                    dr["Words"] = key;
                                    dr["WordsID"] = drs[n]["ID"].ToString();
                                    dr["Plans"] = dtt.Rows[m]["PlanName"].ToString();
                                    dr["Groups"] = dtt.Rows[m]["GroupName"].ToString();
                                    dr["PlansID"] = dtt.Rows[m]["PlanID"].ToString();
                                    dr["GroupsID"] = dtt.Rows[m]["GroupID"].ToString();
                                    string StatusID = drs[n]["Status"].ToString();
                                    dr["StatusID"] = StatusID;
                                    dr["StatusName"] = ChangeStateIDToName(StatusID, drs[n]["CanShow"].ToString());
                                    dr["Price"] = drs[n]["Price"].ToString();
                                    // A row is added only if no existing row has the same keyword,
                                    // plan, group, status label and price, so importing the same
                                    // file twice adds nothing new.
                                    if (dt_temp.Select("Words='" + EscapeFilter(dr["Words"].ToString()) + "' and Plans='" + EscapeFilter(dr["Plans"].ToString()) + "' and Groups='" + EscapeFilter(dr["Groups"].ToString()) + "' and StatusName='" + EscapeFilter(dr["StatusName"].ToString()) + "' and Price='" + EscapeFilter(dr["Price"].ToString()) + "'").Length == 0)
                                    {
                                        dt_temp.Rows.Add(dr);
                                    }
                                }
                            }

                        }
                    }
                }
            }
        }

        /// <summary>
        /// 解析文件
        /// </summary>
        /// <param name="filepath">文件路径</param>
        public void GetExcelTask(string filepath, ref DataTable dt_temp)
        {
            FileInfo infile = new FileInfo(filepath);
            string filename = infile.Name.ToString();
            int point = filename.LastIndexOf(".");
            int length = filename.Length;
            string backname = filename.Substring(point, length - point).ToLower();
            DataTable dtt = DT_SValue;
            //读取文件的实际数据
            DataTable dKeyWord = new DataTable();
            if (backname == ".txt")
            {
                List<string> templist = TextExplian.importTextToList(filepath);
                dKeyWord.Columns.Add("关键词");
                if (templist != null && templist.Count != 0)
                {
                    for (int k = 0; k < templist.Count; k++)
                    {
                        DataRow dr = dKeyWord.NewRow();
                        dr[0] = templist[k].ToString();
                        dKeyWord.Rows.Add(dr);
                    }
                }
            }
            else if (backname == ".xls" || backname == ".xlsx")
            {
                DataSet ds_file = ExcelExplian.importExcelToDataSet(filepath);
                if (ds_file != null)
                {
                    dKeyWord = ds_file.Tables[0];
                    if (dKeyWord.Columns[0].ColumnName != "关键词")
                    {
                        return;
                    }
                }
            }
            // Instead of joining, this method hands back the raw keyword table through the ref
            // parameter, and on success the caller's variable points at it.
            if (dKeyWord != null && dKeyWord.Rows.Count != 0 && dKeyWord.Columns.Contains("关键词"))
            {
                dt_temp = dKeyWord;
            }
            else
            {
                // Otherwise the caller's original table is emptied and the variable set to null,
                // so callers must check for null; a null dt_temp on entry makes Clear throw.
                dt_temp.Clear();
                dt_temp = null;
            }
        }

        public void EditTaskTables(bool IsInsertStopWord, TreeListNode node, DataTable dt_import, ref DataTable dt_temp)
        {
            // node must be a group node with a plan parent: column 0 holds the name and column 1
            // the ID.
            string GroupID = node.GetValue(1).ToString();
            string GroupName = node.GetValue(0).ToString();
            string PlanID = node.ParentNode.GetValue(1).ToString();
            string PlanName = node.ParentNode.GetValue(0).ToString();
            for (int i = 0; i < dt_import.Rows.Count; i++)
            {
                string key = dt_import.Rows[i][0].ToString();//获取Excel中的每一条关键词
                DataRow[] drs = dKeywords.Select("Words='" + EscapeFilter(key) + "' and Group_ID='" + EscapeFilter(GroupID) + "'");
                if (drs != null && drs.Length != 0)
                {

                    for (int j = 0; j < drs.Length; j++)
                    {
                        // Unlike GetKeyWordTask, only CanShow "1" passes here, unless
                        // IsInsertStopWord is set, which lets every matching row through.
                        if (IsInsertStopWord || drs[j]["CanShow"].ToString() == "1")
                        {
                            DataRow dr = dt_temp.NewRow();
                            dr["Words"] = key;
                            dr["WordsID"] = drs[j]["ID"].ToString();
                            dr["Plans"] = PlanName;
                            dr["Groups"] = GroupName;
                            dr["PlansID"] = PlanID;
                            dr["GroupsID"] = GroupID;
                            string StatusID = drs[j]["Status"].ToString();
                            dr["StatusID"] = StatusID;
                            dr["StatusName"] = ChangeStateIDToName(StatusID, drs[j]["CanShow"].ToString());
                            dr["Price"] = drs[j]["Price"];
                            dr["MobilePriceRate"] = drs[j]["MobilePriceRate"];
                            // MobilePrice is Price times MobilePriceRate, both parsed as float
                            // with the current culture: Price 2.5 and rate 1.2 give about 3.0. A
                            // DBNull or non-numeric value throws FormatException out of the
                            // method.
                            dr["MobilePrice"] = float.Parse(dr["Price"].ToString()) * float.Parse(dr["MobilePriceRate"].ToString());
                            dr["Hits"] = drs[j]["Hits"];
                            if (dt_temp.Select("Words='" + EscapeFilter(dr["Words"].ToString()) + "' and Plans='" + EscapeFilter(dr["Plans"].ToString()) + "' and Groups='" + EscapeFilter(dr["Groups"].ToString()) + "' and StatusName='" + EscapeFilter(dr["StatusName"].ToString()) + "' and Price='" + EscapeFilter(dr["Price"].ToString()) + "'").Length == 0)
                            {
                                // Any exception from Rows.Add is discarded, and that row is simply
                                // not added.
                                try
                                {
                                    dt_temp.Rows.Add(dr);
                                }
                                catch
                                {
                                }

                            }
                        }

                    }
                }
            }
        }

        /// <summary>
        /// 转义筛选表达式中的单引号
        /// </summary>
        private static string EscapeFilter(string value)
        {
            // Doubling single quotes keeps DataTable.Select filters valid, so O'Neil becomes
            // O''Neil; null is returned as null.
            return value == null ? value : value.Replace("'", "''");
        }

        private string ChangeStateIDToName(string statusID, string CanShowID)
        {
            // This label is kept for any code not listed below, a null code included.
            string name = "审核未通过";
            try
            {
                switch (statusID)
                {
                    case "35": name = "正常"; break;
                    case "32": name = "暂停"; break;
                    case "2": name = "搜索无效"; break;
                    case "3": name = "审核中"; break;
                    case "36": name = "计算机搜索无效"; break;
                    case "37": name = "移动设备搜索无效"; break;
                    // The result for code 31 depends on CanShowID: "0" or "3" give the label of
                    // code 36, "2" gives that of code 37, and anything else gives that of code 2.
                    case "31": if (CanShowID == "0" || CanShowID == "3")
                        {
                            name = "计算机搜索无效";
                        }
                        else if (CanShowID == "2")
                        {
                            name = "移动设备搜索无效";
                        }
                        else
                        {
                            name = "搜索无效";
                        }
                        break;
                }
                return name;
            }
            catch
            {
                return name;
            }
        }
        /// <summary>
        /// 将信息添加到My_File中
        /// </summary>
        /// <param name="dt_info">任务信息</param>
        /// <param name="type">类型</param>
        /// <param name="taskIndex">任务索引</param>
        public void InsertMyFileInfo(DataTable dt_info, string type, string taskIndex)
        {
            // A direct pass-through to DBHelper.InsertIntoMyFile with the same three arguments.
            DBHelper.InsertIntoMyFile(dt_info, type, taskIndex);
        }
        /// <summary>
        /// 生成数据库
        /// </summary>
        /// <param name="dt_TaskInfo">任务信息</param>
        /// <param name="login">登录账号</param>
        public void GenerateFileDB(DataTable dt_TaskInfo, LoginItem login)
        {
            // Uses the login argument, not the one stored by the constructor.
            GenerateMyfileTable GM = new GenerateMyfileTable(dt_TaskInfo);
            GM.GenerateData1(login);
        }

        public void treeList_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
        {
            // Matching uses only the column 0 text, so a login or group node whose name equals a
            // recorded plan name is grayed too.
            foreach (string c in lStatusunnormal)
            {
                if (e.Node.GetValue(0).ToString() == c)
                {
                    e.Appearance.ForeColor = Color.Gray;
                }
            }
        }
    }
}
