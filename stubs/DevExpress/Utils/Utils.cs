// Stand-in for DevExpress, written for TelteTor, on plain System.Windows.Forms.
// DevExpress.Utils: appearance objects (plain stored values that owners apply when painting),
// the alignment enums, and the state appearances of bar items.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True = 0, False = 1 }

    public enum FormatType { Numeric = 1 }

    public enum HorzAlignment { Near = 1, Center = 2, Far = 3 }

    public enum VertAlignment { Center = 2 }

    public enum WordWrap { Wrap = 1, NoWrap = 2 }

    public class AppearanceOptions
    {
        internal AppearanceOptions() { }
        public bool UseBackColor { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        private HorzAlignment hAlignment;
        private VertAlignment vAlignment;
        private WordWrap wordWrap;
        internal event EventHandler Changed;

        internal TextOptions() { }

        public HorzAlignment HAlignment
        {
            get { return hAlignment; }
            set { hAlignment = value; HasHAlignment = true; OnChanged(); }
        }

        public VertAlignment VAlignment
        {
            get { return vAlignment; }
            set { vAlignment = value; HasVAlignment = true; OnChanged(); }
        }

        public WordWrap WordWrap
        {
            get { return wordWrap; }
            set { wordWrap = value; HasWordWrap = true; OnChanged(); }
        }

        internal bool HasHAlignment;
        internal bool HasVAlignment;
        internal bool HasWordWrap;

        private void OnChanged()
        {
            EventHandler h = Changed;
            if (h != null) h(this, EventArgs.Empty);
        }
    }

    public class AppearanceObject
    {
        private Color backColor = Color.Empty;
        private Color foreColor = Color.Empty;
        private Color backColor2 = Color.Empty;
        private Color borderColor = Color.Empty;
        private Font font;
        private readonly AppearanceOptions options = new AppearanceOptions();
        private readonly TextOptions textOptions = new TextOptions();

        internal event EventHandler Changed;

        internal AppearanceObject()
        {
            textOptions.Changed += delegate { OnChanged(); };
        }

        public Color BackColor { get { return backColor; } set { backColor = value; OnChanged(); } }
        public Color ForeColor { get { return foreColor; } set { foreColor = value; OnChanged(); } }
        public Color BackColor2 { get { return backColor2; } set { backColor2 = value; OnChanged(); } }
        public Color BorderColor { get { return borderColor; } set { borderColor = value; OnChanged(); } }
        public Font Font { get { return font; } set { font = value; OnChanged(); } }
        public AppearanceOptions Options { get { return options; } }
        public TextOptions TextOptions { get { return textOptions; } }

        /// <summary>Draws the text into the rectangle with this appearance's font, colour and alignment.</summary>
        public void DrawString(Drawing.GraphicsCache cache, string text, Rectangle bounds)
        {
            if (cache == null || cache.Graphics == null || text == null) return;
            Font f = font ?? Control.DefaultFont;
            Color c = foreColor.IsEmpty ? SystemColors.ControlText : foreColor;
            using (StringFormat sf = CreateStringFormat(StringAlignment.Near, StringAlignment.Center))
            using (SolidBrush b = new SolidBrush(c))
            {
                cache.Graphics.DrawString(text, f, b, bounds, sf);
            }
        }

        internal Font GetFont(Font fallback) { return font ?? fallback; }
        internal Color GetForeColor(Color fallback) { return foreColor.IsEmpty ? fallback : foreColor; }
        internal Color GetBackColor(Color fallback) { return backColor.IsEmpty ? fallback : backColor; }

        internal StringFormat CreateStringFormat(StringAlignment defaultH, StringAlignment defaultV)
        {
            StringFormat sf = new StringFormat();
            sf.Alignment = textOptions.HasHAlignment ? ToAlignment(textOptions.HAlignment) : defaultH;
            sf.LineAlignment = textOptions.HasVAlignment ? StringAlignment.Center : defaultV;
            if (!textOptions.HasWordWrap || textOptions.WordWrap == WordWrap.NoWrap)
                sf.FormatFlags |= StringFormatFlags.NoWrap;
            sf.Trimming = StringTrimming.EllipsisCharacter;
            return sf;
        }

        internal static StringAlignment ToAlignment(HorzAlignment h)
        {
            switch (h)
            {
                case HorzAlignment.Center: return StringAlignment.Center;
                case HorzAlignment.Far: return StringAlignment.Far;
                default: return StringAlignment.Near;
            }
        }

        internal ContentAlignment ToContentAlignment(ContentAlignment fallback)
        {
            if (!textOptions.HasHAlignment && !textOptions.HasVAlignment) return fallback;
            HorzAlignment h = textOptions.HasHAlignment ? textOptions.HAlignment : HorzAlignment.Near;
            bool middle = textOptions.HasVAlignment || fallback == ContentAlignment.MiddleLeft
                || fallback == ContentAlignment.MiddleCenter || fallback == ContentAlignment.MiddleRight;
            if (middle)
                return h == HorzAlignment.Center ? ContentAlignment.MiddleCenter
                    : h == HorzAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
            return h == HorzAlignment.Center ? ContentAlignment.TopCenter
                : h == HorzAlignment.Far ? ContentAlignment.TopRight : ContentAlignment.TopLeft;
        }

        /// <summary>Copies the set values of this appearance onto another one (used for per-cell styles).</summary>
        internal void CopyTo(AppearanceObject target)
        {
            target.backColor = backColor;
            target.foreColor = foreColor;
            target.backColor2 = backColor2;
            target.borderColor = borderColor;
            target.font = font;
        }

        private void OnChanged()
        {
            EventHandler h = Changed;
            if (h != null) h(this, EventArgs.Empty);
        }
    }

    public class StateAppearances
    {
        private readonly AppearanceObject disabled = new AppearanceObject();
        private readonly AppearanceObject hovered = new AppearanceObject();
        private readonly AppearanceObject normal = new AppearanceObject();
        private readonly AppearanceObject pressed = new AppearanceObject();
        internal event EventHandler Changed;

        internal StateAppearances()
        {
            EventHandler h = delegate { EventHandler c = Changed; if (c != null) c(this, EventArgs.Empty); };
            disabled.Changed += h; hovered.Changed += h; normal.Changed += h; pressed.Changed += h;
        }

        public AppearanceObject Disabled { get { return disabled; } }
        public AppearanceObject Hovered { get { return hovered; } }
        public AppearanceObject Normal { get { return normal; } }
        public AppearanceObject Pressed { get { return pressed; } }
    }

    public class FormatInfo
    {
        internal FormatInfo() { }
        public string FormatString { get; set; }
        public FormatType FormatType { get; set; }

        /// <summary>Formats a value with FormatString when it is set and the value is numeric or a date.</summary>
        internal string Format(object value)
        {
            if (value == null || value == DBNull.Value) return "";
            string fs = FormatString;
            if (string.IsNullOrEmpty(fs)) return Convert.ToString(value);
            try
            {
                IFormattable f = value as IFormattable;
                if (f != null && !(value is string)) return f.ToString(fs, null);
                if (value is string && FormatType == FormatType.Numeric)
                {
                    decimal d;
                    if (decimal.TryParse((string)value, out d)) return d.ToString(fs);
                }
            }
            catch (FormatException) { }
            return Convert.ToString(value);
        }
    }
}

namespace DevExpress.Utils.Drawing
{
    // Normal and Disabled are the names the code uses; hot (1) and pressed (2) are used by the stand-in only.
    public enum ObjectState { Normal = 0, Disabled = 4 }

    public class GraphicsCache
    {
        internal GraphicsCache(Graphics g) { Graphics = g; }
        internal Graphics Graphics { get; private set; }

        public void DrawRectangle(Pen pen, Rectangle r)
        {
            if (Graphics == null || pen == null) return;
            Graphics.DrawRectangle(pen, r.X, r.Y, Math.Max(0, r.Width - 1), Math.Max(0, r.Height - 1));
        }
    }

    public class ObjectInfoArgs
    {
        internal ObjectInfoArgs() { }
        public Rectangle Bounds { get; internal set; }
        public ObjectState State { get; internal set; }
    }
}

namespace DevExpress.Utils.Menu
{
    public class DXMenuItem
    {
        private readonly EventHandler click;
        public DXMenuItem(string caption, EventHandler click)
        {
            Caption = caption;
            this.click = click;
        }
        internal DXMenuItem(string caption) { Caption = caption; }
        internal string Caption { get; set; }
        public object Tag { get; set; }

        internal virtual ToolStripItem CreateToolStripItem()
        {
            ToolStripMenuItem mi = new ToolStripMenuItem(Caption);
            mi.Click += delegate { if (click != null) click(this, EventArgs.Empty); };
            return mi;
        }
    }

    public class DXMenuItemCollection : System.Collections.IEnumerable
    {
        private readonly System.Collections.Generic.List<DXMenuItem> items = new System.Collections.Generic.List<DXMenuItem>();
        internal DXMenuItemCollection() { }
        public void Add(DXMenuItem item) { if (item != null) items.Add(item); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
        internal System.Collections.Generic.List<DXMenuItem> List { get { return items; } }
    }

    public class DXSubMenuItem : DXMenuItem
    {
        private readonly DXMenuItemCollection items = new DXMenuItemCollection();
        public DXSubMenuItem(string caption) : base(caption) { }
        public DXMenuItemCollection Items { get { return items; } }

        internal override ToolStripItem CreateToolStripItem()
        {
            ToolStripMenuItem mi = new ToolStripMenuItem(Caption);
            foreach (DXMenuItem child in items.List) mi.DropDownItems.Add(child.CreateToolStripItem());
            return mi;
        }
    }
}

namespace DevExpress.LookAndFeel
{
    public class UserLookAndFeel
    {
        private static readonly UserLookAndFeel defaultLookAndFeel = new UserLookAndFeel();
        internal UserLookAndFeel() { }
        public static UserLookAndFeel Default { get { return defaultLookAndFeel; } }
        /// <summary>Skins are not drawn by the stand-in; the name is only remembered.</summary>
        public void SetSkinStyle(string skinName) { SkinName = skinName; }
        internal string SkinName { get; private set; }
    }
}

namespace DevExpress.Data
{
    public enum ColumnSortOrder { None = 0, Ascending = 1, Descending = 2 }
}
