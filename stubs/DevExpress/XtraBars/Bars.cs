// Stand-in for DevExpress, written for TelteTor, on plain System.Windows.Forms.
// DevExpress.XtraBars bars: BarManager, Bar (shown as a ToolStrip in its dock control), links,
// dock controls and popup menus (shown as a ContextMenuStrip).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.StandIn.Internal;

namespace DevExpress.XtraBars
{
    /// <summary>A link to a BarItem inside a bar, sub-menu or popup menu, optionally overriding caption or paint style.</summary>
    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) { Item = item; }

        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, BarItemPaintStyle paintStyle)
        {
            Item = item;
            if ((userDefine & BarLinkUserDefines.PaintStyle) != 0) UserPaintStyle = paintStyle;
        }

        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, string caption)
        {
            Item = item;
            if ((userDefine & BarLinkUserDefines.Caption) != 0) UserCaption = caption;
        }

        public BarItem Item { get; private set; }
        internal string UserCaption { get; private set; }
        internal BarItemPaintStyle? UserPaintStyle { get; private set; }
    }

    public class LinksInfo : IEnumerable
    {
        private readonly List<LinkPersistInfo> links = new List<LinkPersistInfo>();
        internal event EventHandler Changed;
        internal LinksInfo() { }

        public void AddRange(LinkPersistInfo[] items)
        {
            if (items == null) return;
            foreach (LinkPersistInfo l in items) if (l != null && l.Item != null) links.Add(l);
            EventHandler h = Changed;
            if (h != null) h(this, EventArgs.Empty);
        }

        public LinkPersistInfo this[int index] { get { return links[index]; } }

        internal int Count { get { return links.Count; } }
        IEnumerator IEnumerable.GetEnumerator() { return links.GetEnumerator(); }
        internal List<LinkPersistInfo> List { get { return links; } }
    }

    public class OptionsBar
    {
        internal OptionsBar() { }
        public bool DisableClose { get; set; }
        public bool DrawBorder { get; set; }
        public bool UseWholeRow { get; set; }
    }

    public class Bar
    {
        private readonly LinksInfo links = new LinksInfo();
        private readonly OptionsBar optionsBar = new OptionsBar();
        private BarDockStyle dockStyle;
        private StandaloneBarDockControl standalone;
        private ToolStrip strip;

        public Bar()
        {
            links.Changed += delegate { Rebuild(); };
        }

        public LinksInfo LinksPersistInfo { get { return links; } }
        public BarDockStyle DockStyle { get { return dockStyle; } set { dockStyle = value; Rebuild(); } }
        public StandaloneBarDockControl StandaloneBarDockControl
        {
            get { return standalone; }
            set { standalone = value; Rebuild(); }
        }
        public string BarName { get; set; }
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public OptionsBar OptionsBar { get { return optionsBar; } }
        public string Text { get; set; }

        internal BarManager Manager { get; set; }

        /// <summary>Shows the bar as a ToolStrip in its dock control (standalone control, or the manager's top dock).</summary>
        internal void Rebuild()
        {
            if (Manager == null || Manager.IsInitializing) return;
            BarDockControl target = dockStyle == BarDockStyle.Standalone && standalone != null ? standalone : Manager.TopDockControl;
            if (target == null) return;
            if (strip == null)
            {
                strip = new ToolStrip();
                strip.GripStyle = ToolStripGripStyle.Hidden;
                strip.CanOverflow = true;
                strip.Dock = System.Windows.Forms.DockStyle.Top;
                strip.Stretch = true;
                strip.Font = Control.DefaultFont;
                strip.Text = Text;
            }
            BarBuilder.Fill(strip.Items, links, false);
            target.AttachStrip(strip);
        }
    }

    public class Bars
    {
        private readonly List<Bar> bars = new List<Bar>();
        private readonly BarManager manager;
        internal Bars(BarManager manager) { this.manager = manager; }

        public void AddRange(Bar[] items)
        {
            if (items == null) return;
            foreach (Bar b in items)
            {
                if (b == null || bars.Contains(b)) continue;
                bars.Add(b);
                b.Manager = manager;
                b.Rebuild();
            }
        }

        internal List<Bar> List { get { return bars; } }
    }

    public class BarItems
    {
        private readonly List<BarItem> items = new List<BarItem>();
        private readonly object owner;
        internal BarItems(object owner) { this.owner = owner; }

        public void AddRange(BarItem[] items)
        {
            if (items == null) return;
            foreach (BarItem i in items)
            {
                if (i == null) continue;
                this.items.Add(i);
                i.Owner = owner;
            }
        }
    }

    public class BarDockControls
    {
        private readonly List<BarDockControl> controls = new List<BarDockControl>();
        internal BarDockControls() { }
        public void Add(BarDockControl control) { if (control != null && !controls.Contains(control)) controls.Add(control); }
        internal List<BarDockControl> List { get { return controls; } }
    }

    public class BarManager : Component, ISupportInitialize
    {
        private readonly Bars bars;
        private readonly BarDockControls dockControls = new BarDockControls();
        private readonly BarItems items;
        private readonly RepositoryItemCollection repositoryItems = new RepositoryItemCollection();
        private int initCount;

        public BarManager(IContainer container)
        {
            if (container != null) container.Add(this);
            bars = new Bars(this);
            items = new BarItems(this);
        }

        public Bars Bars { get { return bars; } }
        public Control Form { get; set; }
        public bool AllowQuickCustomization { get; set; }
        public bool AllowShowToolbarsPopup { get; set; }
        public BarDockControls DockControls { get { return dockControls; } }
        public BarItems Items { get { return items; } }
        public int MaxItemId { get; set; }
        public RepositoryItemCollection RepositoryItems { get { return repositoryItems; } }

        internal bool IsInitializing { get { return initCount > 0; } }

        internal BarDockControl TopDockControl
        {
            get
            {
                foreach (BarDockControl c in dockControls.List)
                    if (!(c is StandaloneBarDockControl) && c.Dock == DockStyle.Top) return c;
                return null;
            }
        }

        void ISupportInitialize.BeginInit() { initCount++; }

        void ISupportInitialize.EndInit()
        {
            if (initCount > 0) initCount--;
            if (initCount == 0)
                foreach (Bar b in bars.List) b.Rebuild();
        }
    }

    /// <summary>An area that shows bars. The four docked areas of a manager are empty unless a bar docks there.</summary>
    public class BarDockControl : Control
    {
        public BarDockControl()
        {
            TabStop = false;
        }

        internal virtual void AttachStrip(ToolStrip strip)
        {
            strip.Dock = DockStyle.Top;
            MoveHere(strip);
            FitHeight();
        }

        internal void MoveHere(ToolStrip strip)
        {
            BarDockControl old = strip.Parent as BarDockControl;
            if (old == this) return;
            Controls.Add(strip);
            if (old != null) old.FitHeight();
        }

        /// <summary>Docked top/bottom areas take the height of the bars they hold (0 when empty).</summary>
        internal virtual void FitHeight()
        {
            if (Dock != DockStyle.Top && Dock != DockStyle.Bottom) return;
            int h = 0;
            foreach (Control c in Controls) h += c.Height;
            Height = h;
        }
    }

    public class StandaloneBarDockControl : BarDockControl
    {
        private readonly AppearanceObject appearance = new AppearanceObject();

        public StandaloneBarDockControl()
        {
            appearance.Changed += delegate { ApplyBackColor(); };
        }

        public AppearanceObject Appearance { get { return appearance; } }

        internal override void AttachStrip(ToolStrip strip)
        {
            strip.Dock = DockStyle.Fill;
            MoveHere(strip);
            ApplyBackColor();
        }

        internal override void FitHeight() { }

        private void ApplyBackColor()
        {
            if (appearance.BackColor.IsEmpty) return;
            BackColor = appearance.BackColor;
            foreach (Control c in Controls)
            {
                ToolStrip ts = c as ToolStrip;
                if (ts == null) continue;
                ts.RenderMode = ToolStripRenderMode.System;
                ts.BackColor = appearance.BackColor;
            }
        }
    }

    public class PopupMenu : Component, ISupportInitialize
    {
        private readonly LinksInfo links = new LinksInfo();
        private ContextMenuStrip menu;

        public PopupMenu(IContainer container)
        {
            if (container != null) container.Add(this);
        }

        public LinksInfo LinksPersistInfo { get { return links; } }
        public BarManager Manager { get; set; }
        public string Name { get; set; }

        /// <summary>Shows the menu of the links at a screen point.</summary>
        public void ShowPopup(Point screenPoint)
        {
            if (menu == null) menu = new ContextMenuStrip { Font = Control.DefaultFont };
            BarBuilder.Fill(menu.Items, links, true);
            menu.Show(screenPoint);
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        protected override void Dispose(bool disposing)
        {
            if (disposing && menu != null) { menu.Dispose(); menu = null; }
            base.Dispose(disposing);
        }
    }

    /// <summary>A container of controls that a bar item can drop down; a plain panel here.</summary>
    public class PopupControlContainer : Panel
    {
        public PopupControlContainer() { Visible = false; }
    }
}
