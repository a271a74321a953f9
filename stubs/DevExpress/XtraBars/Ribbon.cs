// Stand-in for DevExpress, written for TelteTor, on plain System.Windows.Forms.
// DevExpress.XtraBars.Ribbon: a ribbon made of a row of page tabs and, below it, the groups of
// the selected page, each a tool strip of its item links with the group caption underneath.
// Items raise ItemClick like bar items. Also the ribbon form, status bar and application menu.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.StandIn.Internal;

namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonForm : XtraForm
    {
        public RibbonForm() { }
    }

    public class ApplicationMenu : PopupMenu
    {
        public ApplicationMenu(IContainer container) : base(container) { }
    }

    /// <summary>Item links of a ribbon page group or status bar.</summary>
    public class RibbonPageGroupItemLinkCollection : IEnumerable
    {
        private readonly List<LinkPersistInfo> links = new List<LinkPersistInfo>();
        internal event EventHandler Changed;
        internal RibbonPageGroupItemLinkCollection() { }

        public void Add(BarItem item)
        {
            if (item == null) return;
            links.Add(new LinkPersistInfo(item));
            OnChanged();
        }

        public void AddRange(BarItem[] items)
        {
            if (items == null) return;
            foreach (BarItem i in items) if (i != null) links.Add(new LinkPersistInfo(i));
            OnChanged();
        }

        public IEnumerator GetEnumerator() { return links.ToArray().GetEnumerator(); }
        internal List<LinkPersistInfo> List { get { return links; } }

        private void OnChanged()
        {
            EventHandler h = Changed;
            if (h != null) h(this, EventArgs.Empty);
        }
    }

    public class RibbonPageGroup : Component
    {
        private readonly RibbonPageGroupItemLinkCollection itemLinks = new RibbonPageGroupItemLinkCollection();
        private bool enabled = true;
        private string text = "";
        internal event EventHandler Changed;

        public RibbonPageGroup()
        {
            itemLinks.Changed += delegate { OnChanged(); };
        }

        public bool Enabled { get { return enabled; } set { enabled = value; OnChanged(); } }
        public string Text { get { return text; } set { text = value ?? ""; OnChanged(); } }
        public RibbonPageGroupItemLinkCollection ItemLinks { get { return itemLinks; } }

        private void OnChanged()
        {
            EventHandler h = Changed;
            if (h != null) h(this, EventArgs.Empty);
        }
    }

    public class RibbonPageGroupCollection : IEnumerable
    {
        private readonly List<RibbonPageGroup> groups = new List<RibbonPageGroup>();
        internal event EventHandler Changed;
        internal RibbonPageGroupCollection() { }

        public void Add(RibbonPageGroup group) { AddRange(new[] { group }); }

        public void AddRange(RibbonPageGroup[] items)
        {
            if (items == null) return;
            foreach (RibbonPageGroup g in items)
            {
                if (g == null || groups.Contains(g)) continue;
                groups.Add(g);
                g.Changed += delegate { OnChanged(); };
            }
            OnChanged();
        }

        public IEnumerator GetEnumerator() { return groups.ToArray().GetEnumerator(); }
        internal List<RibbonPageGroup> List { get { return groups; } }

        private void OnChanged()
        {
            EventHandler h = Changed;
            if (h != null) h(this, EventArgs.Empty);
        }
    }

    public class RibbonPage : Component
    {
        private readonly RibbonPageGroupCollection groups = new RibbonPageGroupCollection();
        private string text = "";
        internal event EventHandler Changed;

        public RibbonPage()
        {
            groups.Changed += delegate { OnChanged(); };
        }

        public string Text { get { return text; } set { text = value ?? ""; OnChanged(); } }
        public RibbonPageGroupCollection Groups { get { return groups; } }

        private void OnChanged()
        {
            EventHandler h = Changed;
            if (h != null) h(this, EventArgs.Empty);
        }
    }

    public class RibbonPageCollection : IEnumerable
    {
        private readonly List<RibbonPage> pages = new List<RibbonPage>();
        private readonly RibbonControl owner;
        internal RibbonPageCollection(RibbonControl owner) { this.owner = owner; }

        public void Add(RibbonPage page) { AddRange(new[] { page }); }

        public void AddRange(RibbonPage[] items)
        {
            if (items == null) return;
            foreach (RibbonPage p in items)
            {
                if (p == null || pages.Contains(p)) continue;
                pages.Add(p);
                p.Changed += delegate { owner.OnPageChanged(p); };
            }
            owner.OnPagesChanged();
        }

        public IEnumerator GetEnumerator() { return pages.ToArray().GetEnumerator(); }
        internal List<RibbonPage> List { get { return pages; } }
    }

    /// <summary>The ribbon: page tabs on top and the selected page's groups below (hidden while Minimized).</summary>
    public class RibbonControl : Control, ISupportInitialize
    {
        private readonly RibbonPageCollection pages;
        private readonly BarItems items;
        private readonly ToolStrip tabStrip = new ToolStrip();
        private readonly FlowLayoutPanel groupArea = new FlowLayoutPanel();
        private readonly ToolStripButton expandButton = new ToolStripButton();
        private RibbonPage selectedPage;
        private bool minimized;
        private DefaultBoolean showExpandCollapseButton = DefaultBoolean.True;
        private int initCount;
        private const int GroupAreaHeight = 92;

        public RibbonControl()
        {
            pages = new RibbonPageCollection(this);
            items = new BarItems(this);
            Dock = DockStyle.Top;
            tabStrip.GripStyle = ToolStripGripStyle.Hidden;
            tabStrip.Font = Control.DefaultFont;
            tabStrip.Dock = DockStyle.Top;
            tabStrip.CanOverflow = false;
            expandButton.Alignment = ToolStripItemAlignment.Right;
            expandButton.Click += delegate { Minimized = !Minimized; };
            groupArea.Dock = DockStyle.Fill;
            groupArea.WrapContents = false;
            // Groups wider than the window scroll sideways; the area keeps room for the scroll bar.
            groupArea.AutoScroll = true;
            groupArea.BackColor = Color.FromArgb(223, 233, 245);
            groupArea.Padding = new Padding(2);
            Controls.Add(groupArea);
            Controls.Add(tabStrip);
            UpdateHeight();
        }

        public event EventHandler SelectedPageChanged;

        public RibbonPageCollection Pages { get { return pages; } }
        public BarItems Items { get { return items; } }

        /// <summary>The shown page; setting it (or clicking a tab) raises SelectedPageChanged.</summary>
        public RibbonPage SelectedPage
        {
            get { return selectedPage; }
            set
            {
                if (value == selectedPage) return;
                selectedPage = value;
                RebuildTabs();
                RebuildGroups();
                EventHandler h = SelectedPageChanged;
                if (h != null) h(this, EventArgs.Empty);
            }
        }

        public bool Minimized
        {
            get { return minimized; }
            set { minimized = value; UpdateHeight(); RebuildTabs(); }
        }

        public DefaultBoolean ShowExpandCollapseButton
        {
            get { return showExpandCollapseButton; }
            set { showExpandCollapseButton = value; RebuildTabs(); }
        }

        void ISupportInitialize.BeginInit() { initCount++; }

        void ISupportInitialize.EndInit()
        {
            if (initCount > 0) initCount--;
            if (initCount == 0) { UpdateHeight(); RebuildTabs(); RebuildGroups(); }
        }

        internal void OnPagesChanged()
        {
            if (selectedPage == null && pages.List.Count > 0) selectedPage = pages.List[0];
            RebuildTabs();
            RebuildGroups();
        }

        internal void OnPageChanged(RibbonPage page)
        {
            RebuildTabs();
            if (page == selectedPage) RebuildGroups();
        }

        private void UpdateHeight()
        {
            groupArea.Visible = !minimized;
            Height = tabStrip.PreferredSize.Height + (minimized ? 0 : GroupAreaHeight + SystemInformation.HorizontalScrollBarHeight);
        }

        private void RebuildTabs()
        {
            if (initCount > 0) return;
            if (IsHandleCreated && InvokeRequired) { BeginInvoke(new MethodInvoker(RebuildTabs)); return; }
            tabStrip.SuspendLayout();
            tabStrip.Items.Clear();
            foreach (RibbonPage p in pages.List)
            {
                RibbonPage page = p;
                ToolStripButton b = new ToolStripButton(p.Text);
                b.Checked = p == selectedPage;
                b.Click += delegate { SelectedPage = page; };
                tabStrip.Items.Add(b);
            }
            expandButton.Text = minimized ? "\u25BC" : "\u25B2";
            expandButton.ToolTipText = minimized ? "Expand" : "Collapse";
            if (showExpandCollapseButton != DefaultBoolean.False) tabStrip.Items.Add(expandButton);
            tabStrip.ResumeLayout();
        }

        private void RebuildGroups()
        {
            if (initCount > 0) return;
            if (IsHandleCreated && InvokeRequired) { BeginInvoke(new MethodInvoker(RebuildGroups)); return; }
            groupArea.SuspendLayout();
            foreach (Control c in groupArea.Controls.Cast()) c.Dispose();
            groupArea.Controls.Clear();
            if (selectedPage != null)
                foreach (RibbonPageGroup g in selectedPage.Groups.List)
                    groupArea.Controls.Add(new RibbonGroupPanel(g, GroupAreaHeight - 6));
            groupArea.ResumeLayout();
        }
    }

    /// <summary>The status bar at the bottom of a ribbon form; shows its item links.</summary>
    public class RibbonStatusBar : Control
    {
        private readonly RibbonPageGroupItemLinkCollection itemLinks = new RibbonPageGroupItemLinkCollection();
        private readonly StatusStrip strip = new StatusStrip();

        public RibbonStatusBar()
        {
            Dock = DockStyle.Bottom;
            strip.Dock = DockStyle.Fill;
            strip.SizingGrip = false;
            strip.Font = Control.DefaultFont;
            Controls.Add(strip);
            Height = Math.Max(22, Font.Height + 10);
            itemLinks.Changed += delegate { Rebuild(); };
        }

        public RibbonPageGroupItemLinkCollection ItemLinks { get { return itemLinks; } }

        private void Rebuild()
        {
            strip.Items.Clear();
            foreach (LinkPersistInfo l in itemLinks.List) strip.Items.Add(l.Item.CreateView(l, false));
        }
    }
}

namespace DevExpress.StandIn.Internal
{
    internal static class ControlCollectionExtensions
    {
        public static Control[] Cast(this Control.ControlCollection c)
        {
            Control[] a = new Control[c.Count];
            c.CopyTo(a, 0);
            return a;
        }
    }

    /// <summary>One ribbon group: its items in a tool strip and the caption below.</summary>
    internal sealed class RibbonGroupPanel : Panel
    {
        private readonly DevExpress.XtraBars.Ribbon.RibbonPageGroup group;
        private readonly ToolStrip strip = new ToolStrip();
        private readonly Label caption = new Label();

        public RibbonGroupPanel(DevExpress.XtraBars.Ribbon.RibbonPageGroup group, int height)
        {
            this.group = group;
            Height = height;
            Margin = new Padding(2, 0, 2, 0);
            BorderStyle = BorderStyle.FixedSingle;
            strip.GripStyle = ToolStripGripStyle.Hidden;
            strip.Font = Control.DefaultFont;
            strip.Dock = DockStyle.Fill;
            strip.LayoutStyle = ToolStripLayoutStyle.Flow;
            strip.ImageScalingSize = new Size(24, 24);
            strip.RenderMode = ToolStripRenderMode.System;
            strip.BackColor = Color.FromArgb(236, 242, 250);
            caption.Dock = DockStyle.Bottom;
            caption.Height = 16;
            caption.TextAlign = ContentAlignment.MiddleCenter;
            caption.ForeColor = Color.FromArgb(62, 106, 170);
            caption.BackColor = Color.FromArgb(221, 231, 245);
            Controls.Add(strip);
            Controls.Add(caption);
            Fill();
        }

        private void Fill()
        {
            strip.Items.Clear();
            foreach (DevExpress.XtraBars.LinkPersistInfo l in group.ItemLinks.List)
            {
                ToolStripItem ti = l.Item.CreateView(l, false);
                if (ti is ToolStripButton || ti is ToolStripDropDownButton) ti.TextImageRelation = TextImageRelation.ImageBeforeText;
                strip.Items.Add(ti);
            }
            caption.Text = group.Text;
            Enabled = group.Enabled;
            int w = 8;
            foreach (ToolStripItem ti in strip.Items) w += ti.GetPreferredSize(Size.Empty).Width + ti.Margin.Horizontal;
            Width = Math.Max(Math.Max(60, TextRenderer.MeasureText(group.Text, Font).Width + 12), Math.Min(w, 420));
        }
    }
}
