// Stand-in for DevExpress, written for TelteTor, on plain System.Windows.Forms.
// DevExpress.XtraBars items: buttons, sub-menus, in-bar editors and static texts. An item can be
// shown by several links (toolbar, sub-menu, popup menu, ribbon group); each shown link is a
// ToolStripItem that the item keeps up to date when Caption, Glyph, Enabled or Visibility change.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.StandIn.Internal;

namespace DevExpress.XtraBars
{
    [Flags]
    public enum BarLinkUserDefines { Caption = 1, PaintStyle = 4 }

    // 0 is the default ("standard": glyph when there is one, else caption); the code only names CaptionGlyph.
    public enum BarItemPaintStyle { CaptionGlyph = 3 }

    public enum BarItemVisibility { Always = 0, Never = 1 }

    // 0 (none) and the docked sides are not named by the code; a bar that is not Standalone shows
    // in the manager's top dock control.
    public enum BarDockStyle { Standalone = 5 }

    public class ItemClickEventArgs : EventArgs
    {
        internal ItemClickEventArgs(BarItem item, LinkPersistInfo link)
        {
            Item = item;
            Link = link;
        }
        internal BarItem Item { get; private set; }
        internal LinkPersistInfo Link { get; private set; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class BarItem : Component
    {
        private bool enabled = true;
        private BarItemVisibility visibility;
        private string caption = "";
        private Image glyph;
        private BarItemPaintStyle paintStyle;
        private readonly StateAppearances itemAppearance = new StateAppearances();
        private readonly StateAppearances itemInMenuAppearance = new StateAppearances();
        private readonly List<ToolStripItem> views = new List<ToolStripItem>();

        public BarItem() { }

        public event ItemClickEventHandler ItemClick;

        public bool Enabled { get { return enabled; } set { enabled = value; UpdateViews(); } }
        public BarItemVisibility Visibility { get { return visibility; } set { visibility = value; UpdateViews(); } }
        public string Caption { get { return caption; } set { caption = value ?? ""; UpdateViews(); } }
        public Image Glyph { get { return glyph; } set { glyph = value; UpdateViews(); } }
        public BarItemPaintStyle PaintStyle { get { return paintStyle; } set { paintStyle = value; UpdateViews(); } }
        public int Id { get; set; }
        public StateAppearances ItemAppearance { get { return itemAppearance; } }
        public StateAppearances ItemInMenuAppearance { get { return itemInMenuAppearance; } }
        public Image LargeGlyph { get; set; }
        public string Name { get; set; }

        /// <summary>The manager or ribbon the item was registered with; the sender of ItemClick.</summary>
        internal object Owner { get; set; }

        internal void RaiseItemClick(LinkPersistInfo link)
        {
            if (!enabled) return;
            ItemClickEventHandler h = ItemClick;
            if (h != null) h(Owner ?? this, new ItemClickEventArgs(this, link));
        }

        /// <summary>Creates the ToolStripItem that shows this item for one link.</summary>
        internal virtual ToolStripItem CreateView(LinkPersistInfo link, bool inMenu)
        {
            ToolStripItem ti;
            if (inMenu) ti = new ToolStripMenuItem();
            else ti = new ToolStripButton();
            ti.Click += delegate { RaiseItemClick(link); };
            return Register(ti, link, inMenu);
        }

        internal ToolStripItem Register(ToolStripItem ti, LinkPersistInfo link, bool inMenu)
        {
            ti.Tag = new BarViewInfo(link, inMenu);
            views.RemoveAll(v => v.IsDisposed);
            views.Add(ti);
            UpdateView(ti);
            return ti;
        }

        internal ToolStripItem[] Views
        {
            get { views.RemoveAll(v => v.IsDisposed); return views.ToArray(); }
        }

        internal void UpdateViews()
        {
            views.RemoveAll(v => v.IsDisposed);
            foreach (ToolStripItem ti in views.ToArray()) UpdateView(ti);
        }

        internal virtual void UpdateView(ToolStripItem ti)
        {
            BarViewInfo info = ti.Tag as BarViewInfo;
            LinkPersistInfo link = info != null ? info.Link : null;
            bool inMenu = info != null && info.InMenu;
            Action apply = delegate
            {
                ti.Enabled = enabled;
                ti.Visible = visibility != BarItemVisibility.Never;
                ti.Text = link != null && link.UserCaption != null ? link.UserCaption : caption;
                ti.Image = glyph;
                BarItemPaintStyle style = link != null && link.UserPaintStyle.HasValue ? link.UserPaintStyle.Value : paintStyle;
                if (inMenu || style == BarItemPaintStyle.CaptionGlyph || glyph == null)
                    ti.DisplayStyle = glyph != null ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Text;
                else
                    ti.DisplayStyle = ToolStripItemDisplayStyle.Image;
                ti.ToolTipText = ti.Text;
            };
            ToolStrip owner = ti.Owner;
            if (owner != null && owner.IsHandleCreated && owner.InvokeRequired) owner.BeginInvoke(apply);
            else apply();
        }
    }

    public class BarButtonItem : BarItem
    {
        public BarButtonItem() { }
    }

    public class BarLargeButtonItem : BarButtonItem
    {
        public BarLargeButtonItem() { }

        internal override ToolStripItem CreateView(LinkPersistInfo link, bool inMenu)
        {
            ToolStripItem ti = base.CreateView(link, inMenu);
            if (!inMenu) ti.TextImageRelation = TextImageRelation.ImageAboveText;
            return ti;
        }
    }

    public class BarStaticItem : BarItem
    {
        public BarStaticItem() { }

        internal override ToolStripItem CreateView(LinkPersistInfo link, bool inMenu)
        {
            ToolStripLabel label = new ToolStripLabel();
            label.Click += delegate { RaiseItemClick(link); };
            return Register(label, link, inMenu);
        }
    }

    public class BarButtonGroup : BarItem
    {
        public BarButtonGroup() { }

        internal override ToolStripItem CreateView(LinkPersistInfo link, bool inMenu)
        {
            return Register(new ToolStripSeparator(), link, inMenu);
        }

        internal override void UpdateView(ToolStripItem ti) { ti.Visible = Visibility != BarItemVisibility.Never; }
    }

    public class MenuAppearance
    {
        private readonly StateAppearances appearanceMenu = new StateAppearances();
        internal MenuAppearance() { }
        public StateAppearances AppearanceMenu { get { return appearanceMenu; } }
    }

    public class BarSubItem : BarItem
    {
        private readonly LinksInfo links = new LinksInfo();
        private readonly MenuAppearance menuAppearance = new MenuAppearance();

        public BarSubItem()
        {
            links.Changed += delegate { RefreshDropDowns(); };
        }

        public LinksInfo LinksPersistInfo { get { return links; } }
        public MenuAppearance MenuAppearance { get { return menuAppearance; } }

        internal override ToolStripItem CreateView(LinkPersistInfo link, bool inMenu)
        {
            ToolStripDropDownItem ti = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
            ti.DropDown.Font = Control.DefaultFont;
            ti.DropDownOpening += delegate { BarBuilder.FillDropDown(ti.DropDownItems, links); };
            BarBuilder.FillDropDown(ti.DropDownItems, links);
            return Register(ti, link, inMenu);
        }

        private void RefreshDropDowns()
        {
            foreach (ToolStripItem v in Views)
            {
                ToolStripDropDownItem dd = v as ToolStripDropDownItem;
                if (dd != null && !dd.IsDisposed) BarBuilder.FillDropDown(dd.DropDownItems, links);
            }
        }
    }

    /// <summary>An editor shown inside a bar: a combo box, text box, check box or progress bar, by Edit.</summary>
    public class BarEditItem : BarItem
    {
        private RepositoryItem edit;
        private object editValue;
        private int width = 100;
        private readonly List<BarEditorPanel> editors = new List<BarEditorPanel>();

        public BarEditItem() { }

        public RepositoryItem Edit
        {
            get { return edit; }
            set { edit = value; RebuildEditors(); }
        }

        public object EditValue
        {
            get { return editValue; }
            set { SetEditValue(value, null); }
        }

        public event EventHandler EditValueChanged;

        public int Width { get { return width; } set { width = value; RebuildEditors(); } }

        /// <summary>Sets the value (from code, or from one of the shown editors) and shows it in the others.</summary>
        internal void SetEditValue(object value, BarEditorPanel source)
        {
            bool changed = !object.Equals(editValue, value);
            editValue = value;
            editors.RemoveAll(x => x.IsDisposed);
            foreach (BarEditorPanel p in editors.ToArray())
                if (p != source) p.ShowValue(value);
            if (changed)
            {
                EventHandler h = EditValueChanged;
                if (h != null) h(this, EventArgs.Empty);
            }
        }

        internal override ToolStripItem CreateView(LinkPersistInfo link, bool inMenu)
        {
            BarEditorPanel panel = new BarEditorPanel(this, link);
            editors.RemoveAll(x => x.IsDisposed);
            editors.Add(panel);
            ToolStripControlHost host = new ToolStripControlHost(panel);
            host.AutoSize = false;
            host.Size = panel.Size;
            host.Margin = new Padding(1, 1, 1, 1);
            return Register(host, link, inMenu);
        }

        internal override void UpdateView(ToolStripItem ti)
        {
            ToolStripControlHost host = ti as ToolStripControlHost;
            if (host == null) return;
            BarEditorPanel panel = host.Control as BarEditorPanel;
            ti.Visible = Visibility != BarItemVisibility.Never;
            ti.Enabled = Enabled;
            if (panel != null)
            {
                panel.UpdateCaption();
                host.Size = panel.Size;
            }
        }

        private void RebuildEditors()
        {
            editors.RemoveAll(x => x.IsDisposed);
            foreach (BarEditorPanel p in editors.ToArray()) p.CreateEditor();
            UpdateViews();
        }
    }
}
