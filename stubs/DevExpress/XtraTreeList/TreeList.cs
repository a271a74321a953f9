// Stand-in for DevExpress, written for TelteTor, on plain System.Windows.Forms.
// DevExpress.XtraTreeList: an unbound tree painted row by row, with expand buttons and tri-state
// check boxes. The first cell value (column 0) of each node is its shown text. A user click on a
// check box raises AfterCheckNode; setting CheckState from code does not.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public class NodeEventArgs : EventArgs
    {
        internal NodeEventArgs(TreeListNode node) { Node = node; }
        public TreeListNode Node { get; private set; }
    }

    public delegate void NodeEventHandler(object sender, NodeEventArgs e);

    public class GetCustomNodeCellStyleEventArgs : EventArgs
    {
        internal GetCustomNodeCellStyleEventArgs(TreeListNode node, AppearanceObject appearance)
        {
            Node = node;
            Appearance = appearance;
        }
        public AppearanceObject Appearance { get; private set; }
        public TreeListNode Node { get; private set; }
    }

    public delegate void GetCustomNodeCellStyleEventHandler(object sender, GetCustomNodeCellStyleEventArgs e);

    public class TreeListMultiSelection
    {
        private readonly List<TreeListNode> nodes;
        internal TreeListMultiSelection(List<TreeListNode> nodes) { this.nodes = nodes; }
        public IEnumerator GetEnumerator() { return nodes.GetEnumerator(); }
    }

    public class TreeList : Control, ISupportInitialize
    {
        private readonly TreeListNodes nodes;
        private readonly VScrollBar vscroll = new VScrollBar();
        private int loadCount;
        private int nextId;
        private int topIndex;
        private TreeListNode focused;
        private List<TreeListNode> visibleNodes = new List<TreeListNode>();
        private bool structureDirty = true;
        private const int Indent = 18;

        public TreeList()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint
                | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            BackColor = SystemColors.Window;
            nodes = new TreeListNodes(this, null);
            vscroll.Visible = false;
            vscroll.ValueChanged += delegate { topIndex = vscroll.Value; Invalidate(); };
            Controls.Add(vscroll);
        }

        public event NodeEventHandler AfterCheckNode;
        public event GetCustomNodeCellStyleEventHandler NodeCellStyle;

        public TreeListNodes Nodes { get { return nodes; } }

        /// <summary>Adds a node under parent (null: a root node); nodeData is the first cell value, or an array of cell values.</summary>
        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode)
        {
            TreeListNode node = new TreeListNode(this, nextId++);
            object[] values = nodeData as object[];
            if (values != null) for (int i = 0; i < values.Length; i++) node.SetValue(i, values[i]);
            else if (nodeData != null) node.SetValue(0, nodeData);
            (parentNode != null ? parentNode.Nodes : nodes).AddNode(node);
            return node;
        }

        public TreeListNode AppendNode(object nodeData, int parentNodeId)
        {
            return AppendNode(nodeData, parentNodeId < 0 ? null : FindNodeById(parentNodeId, nodes));
        }

        public void BeginUnboundLoad() { loadCount++; }

        public void EndUnboundLoad()
        {
            if (loadCount > 0) loadCount--;
            if (loadCount == 0) StructureChanged();
        }

        public void ClearNodes() { nodes.Clear(); }

        void ISupportInitialize.BeginInit() { loadCount++; }
        void ISupportInitialize.EndInit() { EndUnboundLoad(); }

        private static TreeListNode FindNodeById(int id, TreeListNodes list)
        {
            foreach (TreeListNode n in list.List)
            {
                if (n.Id == id) return n;
                TreeListNode f = FindNodeById(id, n.Nodes);
                if (f != null) return f;
            }
            return null;
        }

        internal void StructureChanged()
        {
            structureDirty = true;
            if (loadCount > 0) return;
            if (IsHandleCreated && InvokeRequired) { BeginInvoke(new MethodInvoker(StructureChanged)); return; }
            UpdateScroll();
            Invalidate();
        }

        internal void NodeChanged()
        {
            if (loadCount > 0) return;
            if (IsHandleCreated && InvokeRequired) { BeginInvoke(new MethodInvoker(Invalidate)); return; }
            Invalidate();
        }

        private List<TreeListNode> VisibleNodes
        {
            get
            {
                if (structureDirty)
                {
                    List<TreeListNode> l = new List<TreeListNode>();
                    AddVisible(nodes, l);
                    visibleNodes = l;
                    structureDirty = false;
                    if (focused != null && !l.Contains(focused)) focused = null;
                }
                return visibleNodes;
            }
        }

        private static void AddVisible(TreeListNodes list, List<TreeListNode> target)
        {
            foreach (TreeListNode n in list.List)
            {
                target.Add(n);
                if (n.Expanded) AddVisible(n.Nodes, target);
            }
        }

        private int RowHeight { get { return Math.Max(18, Font.Height + 4); } }
        private int Capacity { get { return Math.Max(1, ClientSize.Height / RowHeight); } }

        private void UpdateScroll()
        {
            int n = VisibleNodes.Count;
            bool need = n > Capacity;
            vscroll.SetBounds(ClientSize.Width - vscroll.Width, 0, vscroll.Width, ClientSize.Height);
            vscroll.Visible = need;
            if (need)
            {
                vscroll.Maximum = n - 1;
                vscroll.LargeChange = Capacity;
                topIndex = Math.Max(0, Math.Min(topIndex, n - Capacity));
                vscroll.Value = topIndex;
            }
            else topIndex = 0;
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            UpdateScroll();
        }

        private Rectangle ExpandBox(TreeListNode n, int y)
        {
            int x = 4 + n.Level * Indent;
            return new Rectangle(x, y + (RowHeight - 9) / 2, 9, 9);
        }

        private Rectangle CheckBoxRect(TreeListNode n, int y)
        {
            int x = 4 + n.Level * Indent + 14;
            return new Rectangle(x, y + (RowHeight - 13) / 2, 13, 13);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            if (loadCount > 0 && structureDirty) return;
            List<TreeListNode> list = VisibleNodes;
            int rh = RowHeight;
            int width = ClientSize.Width - (vscroll.Visible ? vscroll.Width : 0);
            for (int i = topIndex, y = 0; i < list.Count && y < ClientSize.Height; i++, y += rh)
            {
                TreeListNode n = list[i];
                AppearanceObject app = new AppearanceObject();
                GetCustomNodeCellStyleEventHandler h = NodeCellStyle;
                if (h != null)
                {
                    try { h(this, new GetCustomNodeCellStyleEventArgs(n, app)); } catch (Exception) { }
                }
                bool isFocused = n == focused;
                Rectangle row = new Rectangle(0, y, width, rh);
                if (isFocused)
                    using (SolidBrush b = new SolidBrush(Focused ? Color.FromArgb(173, 205, 245) : Color.FromArgb(215, 225, 240))) g.FillRectangle(b, row);
                else if (!app.BackColor.IsEmpty)
                    using (SolidBrush b = new SolidBrush(app.BackColor)) g.FillRectangle(b, row);
                if (n.Nodes.Count > 0)
                {
                    Rectangle eb = ExpandBox(n, y);
                    g.FillRectangle(Brushes.White, eb);
                    g.DrawRectangle(Pens.Gray, eb.X, eb.Y, eb.Width - 1, eb.Height - 1);
                    int cy = eb.Y + eb.Height / 2, cx = eb.X + eb.Width / 2;
                    g.DrawLine(Pens.Black, eb.X + 2, cy, eb.Right - 3, cy);
                    if (!n.Expanded) g.DrawLine(Pens.Black, cx, eb.Y + 2, cx, eb.Bottom - 3);
                }
                Rectangle cb = CheckBoxRect(n, y);
                ButtonState bs = n.CheckState == CheckState.Checked ? ButtonState.Checked : ButtonState.Normal;
                if (n.CheckState == CheckState.Indeterminate)
                {
                    ControlPaint.DrawCheckBox(g, cb, ButtonState.Normal | ButtonState.Flat);
                    g.FillRectangle(Brushes.DimGray, Rectangle.Inflate(cb, -3, -3));
                }
                else ControlPaint.DrawCheckBox(g, cb, bs | ButtonState.Flat);
                Rectangle tr = Rectangle.FromLTRB(cb.Right + 4, y, width, y + rh);
                object text = n.GetValue(0);
                TextRenderer.DrawText(g, text == null ? "" : Convert.ToString(text), app.GetFont(Font), tr,
                    app.GetForeColor(ForeColor), TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix);
            }
        }

        private TreeListNode NodeAt(int y)
        {
            int i = topIndex + y / RowHeight;
            List<TreeListNode> list = VisibleNodes;
            return i >= 0 && i < list.Count ? list[i] : null;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (!Focused) Focus();
            TreeListNode n = NodeAt(e.Y);
            if (n != null)
            {
                int y = (VisibleNodes.IndexOf(n) - topIndex) * RowHeight;
                focused = n;
                if (e.Button == MouseButtons.Left)
                {
                    if (n.Nodes.Count > 0 && Rectangle.Inflate(ExpandBox(n, y), 3, 3).Contains(e.Location))
                        n.Expanded = !n.Expanded;
                    else if (Rectangle.Inflate(CheckBoxRect(n, y), 2, 2).Contains(e.Location))
                        ToggleCheck(n);
                    else if (e.Clicks == 2 && n.Nodes.Count > 0)
                        n.Expanded = !n.Expanded;
                }
                Invalidate();
            }
            base.OnMouseDown(e);
        }

        /// <summary>A user check: unchecked or indeterminate becomes checked, checked becomes unchecked.</summary>
        private void ToggleCheck(TreeListNode n)
        {
            n.CheckState = n.CheckState == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked;
            NodeEventHandler h = AfterCheckNode;
            if (h != null) h(this, new NodeEventArgs(n));
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (!vscroll.Visible) return;
            int v = vscroll.Value - Math.Sign(e.Delta) * 3;
            vscroll.Value = Math.Max(0, Math.Min(v, vscroll.Maximum - vscroll.LargeChange + 1));
        }

        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up: case Keys.Down: case Keys.Left: case Keys.Right: case Keys.Space: return true;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            List<TreeListNode> list = VisibleNodes;
            if (list.Count == 0) return;
            int i = focused == null ? -1 : list.IndexOf(focused);
            switch (e.KeyCode)
            {
                case Keys.Up: i = Math.Max(0, i - 1); break;
                case Keys.Down: i = Math.Min(list.Count - 1, i + 1); break;
                case Keys.Left: if (focused != null && focused.Expanded) focused.Expanded = false; else if (focused != null && focused.ParentNode != null) i = list.IndexOf(focused.ParentNode); break;
                case Keys.Right: if (focused != null && focused.Nodes.Count > 0) focused.Expanded = true; break;
                case Keys.Space: if (focused != null) ToggleCheck(focused); break;
                default: return;
            }
            list = VisibleNodes;
            if (i >= 0 && i < list.Count)
            {
                focused = list[i];
                if (i < topIndex) topIndex = i;
                else if (i >= topIndex + Capacity) topIndex = i - Capacity + 1;
                UpdateScroll();
            }
            Invalidate();
            e.Handled = true;
        }

        protected override Size DefaultSize { get { return new Size(200, 300); } }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNode
    {
        private readonly TreeList owner;
        private readonly Dictionary<int, object> values = new Dictionary<int, object>();
        private readonly TreeListNodes nodes;
        private CheckState checkState;
        private bool expanded;

        internal TreeListNode(TreeList owner, int id)
        {
            this.owner = owner;
            Id = id;
            nodes = new TreeListNodes(owner, this);
        }

        public int Id { get; private set; }
        public TreeListNode ParentNode { get; internal set; }
        public TreeListNodes Nodes { get { return nodes; } }
        public object Tag { get; set; }

        public int Level
        {
            get
            {
                int l = 0;
                for (TreeListNode p = ParentNode; p != null; p = p.ParentNode) l++;
                return l;
            }
        }

        /// <summary>Set from code: no AfterCheckNode.</summary>
        public CheckState CheckState
        {
            get { return checkState; }
            set { checkState = value; owner.NodeChanged(); }
        }

        public bool Expanded
        {
            get { return expanded; }
            set
            {
                if (expanded == value) return;
                expanded = value;
                owner.StructureChanged();
            }
        }

        /// <summary>A cell value by column index (0 = the shown text).</summary>
        public object GetValue(object columnID)
        {
            object v;
            return values.TryGetValue(Key(columnID), out v) ? v : null;
        }

        public void SetValue(object columnID, object value)
        {
            values[Key(columnID)] = value;
            owner.NodeChanged();
        }

        private static int Key(object columnID)
        {
            if (columnID is int) return (int)columnID;
            if (columnID is TreeListColumn) return ((TreeListColumn)columnID).AbsoluteIndexInternal;
            if (columnID is IConvertible)
            {
                try { return Convert.ToInt32(columnID); } catch (Exception) { }
            }
            return columnID == null ? 0 : columnID.GetHashCode() | int.MinValue;
        }
    }

    public class TreeListNodes : IEnumerable
    {
        private readonly List<TreeListNode> list = new List<TreeListNode>();
        private readonly TreeList owner;
        private readonly TreeListNode parent;

        internal TreeListNodes(TreeList owner, TreeListNode parent)
        {
            this.owner = owner;
            this.parent = parent;
        }

        public int Count { get { return list.Count; } }
        public TreeListNode this[int index] { get { return list[index]; } }

        public void Clear()
        {
            list.Clear();
            owner.StructureChanged();
        }

        public IEnumerator GetEnumerator() { return list.ToArray().GetEnumerator(); }

        internal void AddNode(TreeListNode node)
        {
            node.ParentNode = parent;
            list.Add(node);
            owner.StructureChanged();
        }

        internal List<TreeListNode> List { get { return list; } }
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListColumn : Component
    {
        public TreeListColumn() { }
        internal int AbsoluteIndexInternal { get; set; }
    }
}
