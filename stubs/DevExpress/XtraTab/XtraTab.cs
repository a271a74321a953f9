// Stand-in for DevExpress, written for TelteTor, on plain System.Windows.Forms.
// DevExpress.XtraTab: a tab control that paints its tab headers (with optional close buttons)
// and shows one page at a time. Pages hold only the controls the code adds to them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraTab.ViewInfo;

namespace DevExpress.XtraTab
{
    // 0 is the default (no close buttons); the code only names InAllTabPageHeaders.
    public enum ClosePageButtonShowMode { InAllTabPageHeaders = 2 }

    public interface IXtraTabPage
    {
        string Text { get; }
    }

    public class TabPageChangedEventArgs : EventArgs
    {
        internal TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page) { PrevPage = prevPage; Page = page; }
        internal XtraTabPage PrevPage { get; private set; }
        internal XtraTabPage Page { get; private set; }
    }

    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

    public class TabPageChangingEventArgs : EventArgs
    {
        internal TabPageChangingEventArgs(XtraTabPage prevPage, XtraTabPage page) { PrevPage = prevPage; Page = page; }
        internal XtraTabPage PrevPage { get; private set; }
        internal XtraTabPage Page { get; private set; }
    }

    public delegate void TabPageChangingEventHandler(object sender, TabPageChangingEventArgs e);

    public class XtraTabPage : Panel, IXtraTabPage
    {
        private DefaultBoolean showCloseButton = DefaultBoolean.True;

        public XtraTabPage()
        {
            Visible = false;
        }

        public DefaultBoolean ShowCloseButton
        {
            get { return showCloseButton; }
            set { showCloseButton = value; NotifyOwner(); }
        }

        internal XtraTabControl Owner { get; set; }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            NotifyOwner();
        }

        private void NotifyOwner()
        {
            XtraTabControl o = Owner;
            if (o != null) o.InvalidateHeader();
        }
    }

    public class XtraTabPageCollection : IEnumerable
    {
        private readonly List<XtraTabPage> pages = new List<XtraTabPage>();
        private readonly XtraTabControl owner;
        internal XtraTabPageCollection(XtraTabControl owner) { this.owner = owner; }

        /// <summary>Adds a page; adding a page that is already there does nothing.</summary>
        public void Add(XtraTabPage page)
        {
            if (page == null || pages.Contains(page)) return;
            pages.Add(page);
            owner.OnPageAdded(page);
        }

        public void AddRange(XtraTabPage[] items)
        {
            if (items == null) return;
            foreach (XtraTabPage p in items) Add(p);
        }

        public void Remove(XtraTabPage page)
        {
            int index = pages.IndexOf(page);
            if (index < 0) return;
            pages.RemoveAt(index);
            owner.OnPageRemoved(page, index);
        }

        public bool Contains(XtraTabPage page) { return pages.Contains(page); }
        public int Count { get { return pages.Count; } }
        public XtraTabPage this[int index] { get { return pages[index]; } }
        public IEnumerator GetEnumerator() { return pages.ToArray().GetEnumerator(); }
        internal List<XtraTabPage> List { get { return pages; } }
    }

    public class XtraTabControl : Control, ISupportInitialize
    {
        private readonly XtraTabPageCollection tabPages;
        private readonly AppearanceObject appearance = new AppearanceObject();
        private XtraTabPage selected;
        private ClosePageButtonShowMode closeMode;
        private int initCount;
        private int scrollFirst;
        private int hotClose = -1;
        private const int CloseSize = 12;

        public XtraTabControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint
                | ControlStyles.ResizeRedraw, true);
            tabPages = new XtraTabPageCollection(this);
            appearance.Changed += delegate { if (!appearance.BackColor.IsEmpty) BackColor = appearance.BackColor; };
        }

        public event EventHandler CloseButtonClick;
        public event TabPageChangedEventHandler SelectedPageChanged;
        public event TabPageChangingEventHandler SelectedPageChanging;

        public XtraTabPageCollection TabPages { get { return tabPages; } }
        public AppearanceObject Appearance { get { return appearance; } }

        public ClosePageButtonShowMode ClosePageButtonShowMode
        {
            get { return closeMode; }
            set { closeMode = value; InvalidateHeader(); }
        }

        /// <summary>The shown page; setting it raises SelectedPageChanging (before) and SelectedPageChanged (after).</summary>
        public XtraTabPage SelectedTabPage
        {
            get { return selected; }
            set
            {
                if (value != null && !tabPages.Contains(value)) return;
                Select(value);
            }
        }

        private void Select(XtraTabPage page)
        {
            if (page == selected) return;
            XtraTabPage prev = selected;
            bool raise = initCount == 0;
            if (raise)
            {
                TabPageChangingEventHandler changing = SelectedPageChanging;
                if (changing != null) changing(this, new TabPageChangingEventArgs(prev, page));
            }
            selected = page;
            foreach (XtraTabPage p in tabPages.List) if (p != page) p.Visible = false;
            if (page != null)
            {
                LayoutPage(page);
                page.Visible = true;
                page.BringToFront();
            }
            EnsureTabVisible();
            InvalidateHeader();
            if (raise)
            {
                TabPageChangedEventHandler changed = SelectedPageChanged;
                if (changed != null) changed(this, new TabPageChangedEventArgs(prev, page));
            }
        }

        internal void OnPageAdded(XtraTabPage page)
        {
            page.Owner = this;
            page.Visible = false;
            if (page.Parent != this) Controls.Add(page);
            LayoutPage(page);
            if (selected == null) Select(page);
            InvalidateHeader();
        }

        internal void OnPageRemoved(XtraTabPage page, int index)
        {
            page.Owner = null;
            if (page.Parent == this) Controls.Remove(page);
            if (page == selected)
            {
                XtraTabPage next = tabPages.Count == 0 ? null : tabPages[Math.Min(index, tabPages.Count - 1)];
                // The removed page is no longer current: the change goes from it to the neighbour.
                Select(next);
            }
            InvalidateHeader();
        }

        void ISupportInitialize.BeginInit() { initCount++; }
        void ISupportInitialize.EndInit() { if (initCount > 0) initCount--; PerformLayout(); Invalidate(); }

        internal void InvalidateHeader() { if (IsHandleCreated) Invalidate(new Rectangle(0, 0, Width, HeaderHeight + 1)); else Invalidate(); }

        private int HeaderHeight { get { return Math.Max(22, Font.Height + 9); } }

        private Rectangle PageArea
        {
            get { return new Rectangle(1, HeaderHeight, Math.Max(0, Width - 2), Math.Max(0, Height - HeaderHeight - 1)); }
        }

        private void LayoutPage(XtraTabPage page)
        {
            Rectangle r = PageArea;
            page.SetBounds(r.X, r.Y, r.Width, r.Height);
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            foreach (XtraTabPage p in tabPages.List) LayoutPage(p);
            base.OnLayout(levent);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            PerformLayout();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            PerformLayout();
        }

        private bool ShowsClose(XtraTabPage p)
        {
            return closeMode == ClosePageButtonShowMode.InAllTabPageHeaders && p.ShowCloseButton != DefaultBoolean.False;
        }

        /// <summary>Tab rectangles of all pages (scrolled so that scrollFirst is first).</summary>
        private List<Rectangle> TabRects(Graphics g)
        {
            List<Rectangle> r = new List<Rectangle>();
            int x = 2;
            for (int i = 0; i < tabPages.Count; i++)
            {
                XtraTabPage p = tabPages[i];
                int w = TextRenderer.MeasureText(g, p.Text ?? "", Font).Width + 14 + (ShowsClose(p) ? CloseSize + 6 : 0);
                w = Math.Max(40, w);
                r.Add(new Rectangle(x, 2, w, HeaderHeight - 2));
                x += w;
            }
            int shift = scrollFirst > 0 && scrollFirst < r.Count ? r[scrollFirst].X - 2 : 0;
            for (int i = 0; i < r.Count; i++) r[i] = new Rectangle(r[i].X - shift, r[i].Y, r[i].Width, r[i].Height);
            return r;
        }

        private bool Overflows(List<Rectangle> rects)
        {
            if (rects.Count == 0) return false;
            return rects[rects.Count - 1].Right > Width - 40 || scrollFirst > 0;
        }

        private Rectangle LeftArrow { get { return new Rectangle(Width - 38, 4, 17, HeaderHeight - 8); } }
        private Rectangle RightArrow { get { return new Rectangle(Width - 19, 4, 17, HeaderHeight - 8); } }

        private static Rectangle CloseRect(Rectangle tab)
        {
            return new Rectangle(tab.Right - CloseSize - 6, tab.Top + (tab.Height - CloseSize) / 2, CloseSize, CloseSize);
        }

        private void EnsureTabVisible()
        {
            int idx = selected == null ? -1 : tabPages.List.IndexOf(selected);
            if (idx < 0) return;
            if (idx < scrollFirst) scrollFirst = idx;
            using (Graphics g = CreateGraphics())
            {
                for (int guard = 0; guard < tabPages.Count; guard++)
                {
                    List<Rectangle> rects = TabRects(g);
                    if (!Overflows(rects) || rects[idx].Right <= Width - 40 || scrollFirst >= idx) break;
                    scrollFirst++;
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            int hh = HeaderHeight;
            List<Rectangle> rects = TabRects(g);
            bool overflow = Overflows(rects);
            Rectangle clip = new Rectangle(0, 0, overflow ? Width - 40 : Width, hh);
            using (Pen border = new Pen(Color.FromArgb(141, 178, 227)))
            {
                g.DrawLine(border, 0, hh - 1, Width, hh - 1);
                g.SetClip(clip);
                for (int i = 0; i < rects.Count; i++)
                {
                    XtraTabPage p = tabPages[i];
                    Rectangle r = rects[i];
                    bool sel = p == selected;
                    if (sel) r = new Rectangle(r.X, r.Y - 2, r.Width, r.Height + 2);
                    using (SolidBrush b = new SolidBrush(sel ? Color.White : Color.FromArgb(221, 232, 247)))
                        g.FillRectangle(b, r);
                    g.DrawRectangle(border, r.X, r.Y, r.Width - 1, sel ? r.Height : r.Height - 1);
                    if (sel) g.DrawLine(Pens.White, r.X + 1, hh - 1, r.Right - 2, hh - 1);
                    Rectangle tr = new Rectangle(r.X + 7, r.Y, r.Width - 14 - (ShowsClose(p) ? CloseSize + 6 : 0), r.Height);
                    TextRenderer.DrawText(g, p.Text ?? "", Font, tr, ForeColor,
                        TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
                    if (ShowsClose(p))
                    {
                        Rectangle cr = CloseRect(rects[i]);
                        if (hotClose == i) g.FillRectangle(Brushes.LightCoral, cr);
                        using (Pen x = new Pen(hotClose == i ? Color.White : Color.DimGray, 1.6f))
                        {
                            g.DrawLine(x, cr.Left + 3, cr.Top + 3, cr.Right - 3, cr.Bottom - 3);
                            g.DrawLine(x, cr.Right - 3, cr.Top + 3, cr.Left + 3, cr.Bottom - 3);
                        }
                    }
                }
                g.ResetClip();
                if (overflow)
                {
                    ControlPaint.DrawScrollButton(g, LeftArrow, ScrollButton.Left, scrollFirst > 0 ? ButtonState.Normal : ButtonState.Inactive);
                    ControlPaint.DrawScrollButton(g, RightArrow, ScrollButton.Right, ButtonState.Normal);
                }
                g.DrawRectangle(border, 0, hh - 1, Width - 1, Height - hh);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            int hot = -1;
            if (e.Y < HeaderHeight)
                using (Graphics g = CreateGraphics())
                {
                    List<Rectangle> rects = TabRects(g);
                    for (int i = 0; i < rects.Count; i++)
                        if (ShowsClose(tabPages[i]) && CloseRect(rects[i]).Contains(e.Location)) hot = i;
                }
            if (hot != hotClose) { hotClose = hot; InvalidateHeader(); }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (hotClose != -1) { hotClose = -1; InvalidateHeader(); }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left || e.Y >= HeaderHeight) return;
            using (Graphics g = CreateGraphics())
            {
                List<Rectangle> rects = TabRects(g);
                if (Overflows(rects))
                {
                    if (LeftArrow.Contains(e.Location)) { if (scrollFirst > 0) scrollFirst--; InvalidateHeader(); return; }
                    if (RightArrow.Contains(e.Location)) { if (scrollFirst < rects.Count - 1) scrollFirst++; InvalidateHeader(); return; }
                    if (e.X >= Width - 40) return;
                }
                for (int i = 0; i < rects.Count; i++)
                {
                    if (!rects[i].Contains(e.Location)) continue;
                    XtraTabPage p = tabPages[i];
                    if (ShowsClose(p) && CloseRect(rects[i]).Contains(e.Location))
                    {
                        EventHandler h = CloseButtonClick;
                        if (h != null) h(this, new ClosePageButtonEventArgs(p));
                    }
                    else SelectedTabPage = p;
                    return;
                }
            }
        }

        protected override Size DefaultSize { get { return new Size(300, 200); } }
    }
}

namespace DevExpress.XtraTab.ViewInfo
{
    public class ClosePageButtonEventArgs : EventArgs
    {
        internal ClosePageButtonEventArgs(IXtraTabPage page) { PrevPage = page; }
        public IXtraTabPage PrevPage { get; private set; }
    }
}
