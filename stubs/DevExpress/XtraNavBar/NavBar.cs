// Stand-in for DevExpress, written for TelteTor, on plain System.Windows.Forms.
// DevExpress.XtraNavBar: a painted side bar of groups; the active group shows its item links.
// Clicking a link raises the item's LinkClicked (sender = the NavBarItem); clicking a group
// header makes it the active group (ActiveGroupChanged). CustomDrawLink lets code paint links.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraNavBar.ViewInfo;

namespace DevExpress.XtraNavBar
{
    public class NavElement : Component
    {
        private readonly AppearanceObject appearance = new AppearanceObject();
        private string caption = "";

        internal NavElement()
        {
            appearance.Changed += delegate { OnChanged(); };
        }

        public AppearanceObject Appearance { get { return appearance; } }
        public string Caption { get { return caption; } set { caption = value ?? ""; OnChanged(); } }
        public object Tag { get; set; }

        internal event EventHandler Changed;

        internal void OnChanged()
        {
            EventHandler h = Changed;
            if (h != null) h(this, EventArgs.Empty);
        }
    }

    public class NavBarLinkEventArgs : EventArgs
    {
        internal NavBarLinkEventArgs(NavBarItemLink link) { Link = link; }
        internal NavBarItemLink Link { get; private set; }
    }

    public delegate void NavBarLinkEventHandler(object sender, NavBarLinkEventArgs e);

    public class NavBarItem : NavElement
    {
        public NavBarItem() { }

        public event NavBarLinkEventHandler LinkClicked;

        internal void RaiseLinkClicked(NavBarItemLink link)
        {
            NavBarLinkEventHandler h = LinkClicked;
            if (h != null) h(this, new NavBarLinkEventArgs(link));
        }
    }

    public class NavBarItemLink
    {
        public NavBarItemLink(NavBarItem item) { Item = item; }
        public NavBarItem Item { get; private set; }
        public string Caption { get { return Item != null ? Item.Caption : ""; } }
        internal NavBarGroup Group { get; set; }
    }

    public class NavBarGroupEventArgs : EventArgs
    {
        public NavBarGroupEventArgs(NavBarGroup group) { Group = group; }
        public NavBarGroup Group { get; private set; }
    }

    public delegate void NavBarGroupEventHandler(object sender, NavBarGroupEventArgs e);

    public class NavLinkCollection : IEnumerable
    {
        private readonly List<NavBarItemLink> links = new List<NavBarItemLink>();
        private readonly NavBarGroup group;
        internal NavLinkCollection(NavBarGroup group) { this.group = group; }

        public NavBarItemLink Add(NavBarItemLink link)
        {
            if (link == null) return null;
            link.Group = group;
            links.Add(link);
            if (link.Item != null) link.Item.Changed += OnItemChanged;
            group.OnLinksChanged();
            return link;
        }

        public void Clear()
        {
            foreach (NavBarItemLink l in links) if (l.Item != null) l.Item.Changed -= OnItemChanged;
            links.Clear();
            group.OnLinksChanged();
        }

        /// <summary>Removes the links of an item.</summary>
        public void Remove(NavBarItem item)
        {
            links.RemoveAll(l => l.Item == item);
            if (item != null) item.Changed -= OnItemChanged;
            group.OnLinksChanged();
        }

        public NavBarItemLink this[int index] { get { return links[index]; } }

        public IEnumerator GetEnumerator() { return links.ToArray().GetEnumerator(); }

        internal List<NavBarItemLink> List { get { return links; } }

        private void OnItemChanged(object sender, EventArgs e) { group.OnLinksChanged(); }
    }

    /// <summary>How a group shows its content: its item links, or the controls of its ControlContainer.</summary>
    public enum NavBarGroupStyle { Default = 0, ControlContainer = 5 }

    public class NavBarGroup : NavElement
    {
        private readonly NavLinkCollection itemLinks;
        private NavBarItemLink selectedLink;
        private NavBarGroupStyle groupStyle;
        private NavBarGroupControlContainer controlContainer;

        public NavBarGroup()
        {
            itemLinks = new NavLinkCollection(this);
        }

        public NavLinkCollection ItemLinks { get { return itemLinks; } }

        public NavBarItemLink SelectedLink
        {
            get { return selectedLink; }
            set { selectedLink = value; OnLinksChanged(); }
        }

        public int SelectedLinkIndex
        {
            get { return selectedLink == null ? -1 : itemLinks.List.IndexOf(selectedLink); }
            set { SelectedLink = value >= 0 && value < itemLinks.List.Count ? itemLinks.List[value] : null; }
        }

        public NavBarGroupStyle GroupStyle
        {
            get { return groupStyle; }
            set { groupStyle = value; if (NavBar != null) NavBar.LayoutContainers(); }
        }

        /// <summary>The panel shown below the group's header while the group is active (GroupStyle ControlContainer).</summary>
        public NavBarGroupControlContainer ControlContainer
        {
            get { return controlContainer; }
            set { controlContainer = value; if (NavBar != null) NavBar.LayoutContainers(); }
        }

        internal NavBarControl NavBar { get; set; }

        internal void OnLinksChanged()
        {
            if (selectedLink != null && !itemLinks.List.Contains(selectedLink)) selectedLink = null;
            NavBarControl nb = NavBar;
            if (nb != null) nb.InvalidateSafe();
        }
    }

    /// <summary>The groups of a NavBarControl.</summary>
    public class NavBarGroupCollection : IEnumerable
    {
        private readonly List<NavBarGroup> groups = new List<NavBarGroup>();
        private readonly NavBarControl owner;
        internal NavBarGroupCollection(NavBarControl owner) { this.owner = owner; }

        public NavBarGroup Add(NavBarGroup group)
        {
            if (group == null || groups.Contains(group)) return group;
            groups.Add(group);
            group.NavBar = owner;
            group.Changed += delegate { owner.InvalidateSafe(); };
            owner.OnGroupsChanged();
            return group;
        }

        public void AddRange(NavBarGroup[] items)
        {
            if (items == null) return;
            foreach (NavBarGroup g in items) Add(g);
        }

        public IEnumerator GetEnumerator() { return groups.ToArray().GetEnumerator(); }
        internal int Count { get { return groups.Count; } }
        internal NavBarGroup this[int index] { get { return groups[index]; } }
        internal List<NavBarGroup> List { get { return groups; } }
    }

    /// <summary>A container for controls shown in a group; a plain panel here.</summary>
    public class NavBarGroupControlContainer : Panel
    {
        public NavBarGroupControlContainer() { }
    }

    public class NavBarControl : Control, ISupportInitialize
    {
        private readonly NavBarGroupCollection groups;
        private NavBarGroup activeGroup;
        private NavBarItemLink hotLink;
        private NavBarItemLink pressedLink;
        private int scroll;

        public NavBarControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint
                | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            groups = new NavBarGroupCollection(this);
            BackColor = Color.FromArgb(233, 240, 250);
        }

        public event NavBarGroupEventHandler ActiveGroupChanged;
        public event CustomDrawNavBarElementEventHandler CustomDrawLink;

        public NavBarGroupCollection Groups { get { return groups; } }

        /// <summary>The group whose links are shown; setting it raises ActiveGroupChanged.</summary>
        public NavBarGroup ActiveGroup
        {
            get { return activeGroup; }
            set
            {
                if (value == activeGroup) return;
                activeGroup = value;
                scroll = 0;
                LayoutContainers();
                Invalidate();
                NavBarGroupEventHandler h = ActiveGroupChanged;
                if (h != null && value != null) h(this, new NavBarGroupEventArgs(value));
            }
        }

        public NavBarHitInfo CalcHitInfo(Point pt)
        {
            NavBarHitInfo hi = new NavBarHitInfo();
            foreach (var e in Layout())
            {
                if (!e.Bounds.Contains(pt)) continue;
                if (e.Link != null) { hi.Link = e.Link; hi.InLink = true; }
                else hi.Group = e.Group;
                break;
            }
            return hi;
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { Invalidate(); }

        internal void OnGroupsChanged()
        {
            if (activeGroup == null && groups.Count > 0) activeGroup = groups[0];
            LayoutContainers();
            InvalidateSafe();
        }

        /// <summary>Shows the control container of the active group in the space between the group headers; hides the others.</summary>
        internal void LayoutContainers()
        {
            if (IsDisposed) return;
            if (IsHandleCreated && InvokeRequired) { BeginInvoke(new MethodInvoker(LayoutContainers)); return; }
            int idx = activeGroup == null ? -1 : groups.List.IndexOf(activeGroup);
            foreach (NavBarGroup g in groups.List)
            {
                NavBarGroupControlContainer c = g.ControlContainer;
                if (c == null) continue;
                bool show = g == activeGroup && g.GroupStyle == NavBarGroupStyle.ControlContainer;
                if (show)
                {
                    int top = (idx + 1) * GroupHeight;
                    int bottom = ClientSize.Height - (groups.Count - idx - 1) * GroupHeight;
                    c.SetBounds(0, top, ClientSize.Width, Math.Max(0, bottom - top));
                }
                c.Visible = show;
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            LayoutContainers();
        }

        internal void InvalidateSafe()
        {
            if (IsDisposed) return;
            if (IsHandleCreated && InvokeRequired) { try { BeginInvoke(new MethodInvoker(Invalidate)); } catch (InvalidOperationException) { } }
            else Invalidate();
        }

        private int GroupHeight { get { return Math.Max(24, Font.Height + 10); } }
        private int LinkHeight { get { return Math.Max(22, Font.Height + 8); } }

        private struct Element
        {
            public Rectangle Bounds;
            public NavBarGroup Group;
            public NavBarItemLink Link;
        }

        /// <summary>Group headers on top, the active group's links below its header, the other headers at the bottom.</summary>
        private List<Element> Layout()
        {
            List<Element> r = new List<Element>();
            int w = ClientSize.Width, gh = GroupHeight, lh = LinkHeight;
            int idx = activeGroup == null ? -1 : groups.List.IndexOf(activeGroup);
            int y = 0;
            for (int i = 0; i < groups.Count && (idx < 0 || i <= idx); i++)
            {
                r.Add(new Element { Bounds = new Rectangle(0, y, w, gh), Group = groups[i] });
                y += gh;
            }
            int below = idx < 0 ? 0 : groups.Count - idx - 1;
            int bottomStart = ClientSize.Height - below * gh;
            if (idx >= 0)
            {
                int ly = y + 4 - scroll;
                foreach (NavBarItemLink l in activeGroup.ItemLinks.List)
                {
                    Rectangle b = new Rectangle(4, ly, w - 8, lh);
                    if (b.Bottom > y && b.Top < bottomStart) r.Add(new Element { Bounds = b, Group = activeGroup, Link = l });
                    ly += lh + 2;
                }
                for (int i = idx + 1; i < groups.Count; i++)
                    r.Add(new Element { Bounds = new Rectangle(0, bottomStart + (i - idx - 1) * gh, w, gh), Group = groups[i] });
            }
            return r;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            GraphicsCache cache = new GraphicsCache(g);
            foreach (Element el in Layout())
            {
                if (el.Link == null)
                {
                    using (var b = new System.Drawing.Drawing2D.LinearGradientBrush(el.Bounds, Color.FromArgb(227, 239, 255), Color.FromArgb(175, 210, 255), 90f))
                        g.FillRectangle(b, el.Bounds);
                    g.DrawRectangle(Pens.SteelBlue, el.Bounds.X, el.Bounds.Y, el.Bounds.Width - 1, el.Bounds.Height - 1);
                    using (Font bold = new Font(el.Group.Appearance.GetFont(Font), FontStyle.Bold))
                        TextRenderer.DrawText(g, el.Group.Caption, bold, Rectangle.Inflate(el.Bounds, -8, 0), Color.FromArgb(21, 66, 139),
                            TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
                    continue;
                }
                NavBarItemLink link = el.Link;
                NavLinkInfoArgs info = new NavLinkInfoArgs();
                info.Bounds = el.Bounds;
                info.Link = link;
                info.CaptionRectangle = Rectangle.FromLTRB(el.Bounds.Left + 8, el.Bounds.Top, el.Bounds.Right - 4, el.Bounds.Bottom);
                info.State = !Enabled ? ObjectState.Disabled : link == pressedLink ? (ObjectState)2 : link == hotLink ? (ObjectState)1 : ObjectState.Normal;
                AppearanceObject app = new AppearanceObject();
                if (link.Item != null) link.Item.Appearance.CopyTo(app);
                CustomDrawNavBarElementEventHandler h = CustomDrawLink;
                if (h != null)
                {
                    CustomDrawNavBarElementEventArgs args = new CustomDrawNavBarElementEventArgs(info, g, cache, app);
                    try { h(this, args); } catch (Exception) { }
                    if (args.Handled) continue;
                }
                bool sel = link.Group != null && link.Group.SelectedLink == link;
                Color back = app.BackColor;
                if (!back.IsEmpty) using (SolidBrush b = new SolidBrush(back)) g.FillRectangle(b, el.Bounds);
                else if (sel) using (SolidBrush b = new SolidBrush(Color.FromArgb(255, 231, 162))) g.FillRectangle(b, el.Bounds);
                else if (info.State != ObjectState.Normal) using (SolidBrush b = new SolidBrush(Color.FromArgb(255, 244, 200))) g.FillRectangle(b, el.Bounds);
                if (sel) g.DrawRectangle(Pens.DarkGoldenrod, el.Bounds.X, el.Bounds.Y, el.Bounds.Width - 1, el.Bounds.Height - 1);
                TextRenderer.DrawText(g, link.Caption, app.GetFont(Font), info.CaptionRectangle, app.GetForeColor(Color.FromArgb(30, 57, 91)),
                    TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            NavBarItemLink hot = CalcHitInfo(e.Location).Link;
            if (hot != hotLink) { hotLink = hot; Invalidate(); }
            Cursor = hot != null ? Cursors.Hand : Cursors.Default;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (hotLink != null) { hotLink = null; Invalidate(); }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                pressedLink = CalcHitInfo(e.Location).Link;
                Invalidate();
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            NavBarHitInfo hi = CalcHitInfo(e.Location);
            NavBarItemLink pressed = pressedLink;
            pressedLink = null;
            Invalidate();
            base.OnMouseUp(e);
            if (e.Button != MouseButtons.Left) return;
            if (hi.InLink && hi.Link == pressed)
            {
                if (hi.Link.Group != null) hi.Link.Group.SelectedLink = hi.Link;
                if (hi.Link.Item != null) hi.Link.Item.RaiseLinkClicked(hi.Link);
            }
            else if (hi.Group != null && pressed == null)
                ActiveGroup = hi.Group;
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (activeGroup == null) return;
            int total = activeGroup.ItemLinks.List.Count * (LinkHeight + 2);
            scroll = Math.Max(0, Math.Min(Math.Max(0, total - (ClientSize.Height - groups.Count * GroupHeight)), scroll - Math.Sign(e.Delta) * LinkHeight * 3));
            Invalidate();
        }

        protected override Size DefaultSize { get { return new Size(160, 300); } }
    }
}

namespace DevExpress.XtraNavBar.ViewInfo
{
    public class NavLinkInfoArgs : ObjectInfoArgs
    {
        internal NavLinkInfoArgs() { }
        public Rectangle CaptionRectangle { get; internal set; }
        public NavBarItemLink Link { get; internal set; }
    }

    public class CustomDrawNavBarElementEventArgs : EventArgs
    {
        internal CustomDrawNavBarElementEventArgs(ObjectInfoArgs info, Graphics graphics, GraphicsCache cache, AppearanceObject appearance)
        {
            ObjectInfo = info;
            Graphics = graphics;
            Cache = cache;
            Appearance = appearance;
        }
        public ObjectInfoArgs ObjectInfo { get; private set; }
        public Graphics Graphics { get; private set; }
        public GraphicsCache Cache { get; private set; }
        public AppearanceObject Appearance { get; private set; }
        public bool Handled { get; set; }
    }

    public delegate void CustomDrawNavBarElementEventHandler(object sender, CustomDrawNavBarElementEventArgs e);

    public class NavBarHitInfo
    {
        internal NavBarHitInfo() { }
        public bool InLink { get; internal set; }
        public NavBarItemLink Link { get; internal set; }
        internal NavBarGroup Group { get; set; }
    }
}
