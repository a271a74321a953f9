// Stand-in for DevExpress, written for TelteTor, on plain System.Windows.Forms.
// DevExpress.XtraEditors editors. Each editor is a Control that hosts one plain WinForms control
// (TextBox, ComboBox, CheckBox) or paints itself (PictureEdit, MarqueeProgressBarControl).
// Keyboard and mouse events of the hosted control are raised on the editor, with the editor as
// sender, so handlers subscribed on the editor see them.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class BaseEdit : Control
    {
        private object editValue;
        private Control inner;

        internal BaseEdit()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            // The editor itself is not a tab stop: the hosted control is, in the editor's place.
            TabStop = false;
            ContextMenuChanged += delegate { if (inner != null) inner.ContextMenu = ContextMenu; };
        }

        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get { return GetEditValueCore(); }
            set { SetEditValueCore(value); }
        }

        internal virtual object GetEditValueCore() { return editValue; }

        /// <summary>Stores the value, shows it, and raises EditValueChanged when it changed.</summary>
        internal virtual void SetEditValueCore(object value)
        {
            object old = editValue;
            editValue = value;
            ShowEditValue(value);
            if (!object.Equals(old, value)) OnEditValueChanged();
        }

        /// <summary>Stores a value that came from the hosted control (user input), without re-showing it.</summary>
        internal void StoreEditValueFromInput(object value)
        {
            object old = editValue;
            editValue = value;
            if (!object.Equals(old, value)) OnEditValueChanged();
        }

        internal object RawEditValue { get { return editValue; } }

        internal virtual void ShowEditValue(object value) { }

        internal void OnEditValueChanged()
        {
            EventHandler h = EditValueChanged;
            if (h != null) h(this, EventArgs.Empty);
        }

        internal Control Inner { get { return inner; } }

        /// <summary>Puts a hosted control into the editor and forwards its input events.</summary>
        internal void Host(Control c)
        {
            inner = c;
            // Laid out by hand (OnLayout): Mono keeps a docked multi-line TextBox at one line's height.
            c.KeyPress += delegate (object s, KeyPressEventArgs e) { OnKeyPress(e); };
            c.KeyDown += delegate (object s, KeyEventArgs e) { OnKeyDown(e); };
            c.KeyUp += delegate (object s, KeyEventArgs e) { OnKeyUp(e); };
            c.MouseClick += delegate (object s, MouseEventArgs e) { OnMouseClick(Translate(e)); };
            c.MouseDoubleClick += delegate (object s, MouseEventArgs e) { OnMouseDoubleClick(Translate(e)); };
            c.MouseDown += delegate (object s, MouseEventArgs e) { OnMouseDown(Translate(e)); };
            c.MouseUp += delegate (object s, MouseEventArgs e) { OnMouseUp(Translate(e)); };
            c.Click += delegate { OnClick(EventArgs.Empty); };
            c.DoubleClick += delegate { OnDoubleClick(EventArgs.Empty); };
            Controls.Add(c);
        }

        private MouseEventArgs Translate(MouseEventArgs e)
        {
            return new MouseEventArgs(e.Button, e.Clicks, e.X + inner.Left, e.Y + inner.Top, e.Delta);
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (inner != null)
            {
                Rectangle r = ClientRectangle;
                inner.SetBounds(r.X, r.Y, r.Width, r.Height);
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            PerformLayout();
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            if (inner != null && inner.CanFocus && !inner.Focused) inner.Focus();
        }

        protected override Size DefaultSize { get { return new Size(100, 20); } }
    }

    public class TextEdit : BaseEdit
    {
        private readonly RepositoryItemTextEdit properties;
        internal TextBox Box;
        private int suppressText;

        public TextEdit() : this(new RepositoryItemTextEdit()) { }

        internal TextEdit(RepositoryItemTextEdit properties)
        {
            this.properties = properties;
            properties.Changed += delegate { ApplyProperties(); };
            CreateHosted();
            base.SetEditValueCore("");
        }

        /// <summary>Creates the hosted control; ComboBoxEdit hosts a ComboBox instead of a TextBox.</summary>
        internal virtual void CreateHosted()
        {
            Box = new TextBox();
            Box.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            Box.TextChanged += delegate { OnInnerTextChanged(); };
            Box.KeyPress += OnBoxKeyPress;
            ConfigureBox(Box);
            Host(Box);
            ApplyProperties();
        }

        public RepositoryItemTextEdit Properties { get { return properties; } }

        public override string Text
        {
            get { return Inner != null ? Inner.Text : base.Text; }
            set
            {
                if (Inner == null) { base.Text = value; return; }
                Inner.Text = value ?? "";
            }
        }

        internal void SetInnerTextQuietly(string text)
        {
            suppressText++;
            try { if (Inner.Text != text) Inner.Text = text; }
            finally { suppressText--; }
            OnTextChanged(EventArgs.Empty);
        }

        internal virtual void OnInnerTextChanged()
        {
            if (suppressText > 0) return;
            StoreEditValueFromInput(ParseText(Inner.Text));
            OnTextChanged(EventArgs.Empty);
        }

        internal virtual void ConfigureBox(TextBox box) { }

        /// <summary>Converts typed text to the edit value (a string here; a DateTime for TimeEdit).</summary>
        internal virtual object ParseText(string text) { return text; }

        internal virtual string FormatValue(object value)
        {
            if (value == null || value == DBNull.Value) return "";
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        internal override void ShowEditValue(object value)
        {
            if (Inner == null) return;
            SetInnerTextQuietly(FormatValue(value));
        }

        internal virtual void ApplyProperties()
        {
            if (Box == null) return;
            Box.PasswordChar = properties.PasswordChar;
            Box.ReadOnly = properties.ReadOnly;
            Box.BorderStyle = properties.GetWinFormsBorder(System.Windows.Forms.BorderStyle.Fixed3D);
            if (properties.Mask.MaskType == DevExpress.XtraEditors.Mask.MaskType.Numeric)
                Box.TextAlign = HorizontalAlignment.Right;
        }

        /// <summary>A numeric mask lets only digits, one separator and a sign through.</summary>
        private void OnBoxKeyPress(object sender, KeyPressEventArgs e)
        {
            if (properties.Mask.MaskType != DevExpress.XtraEditors.Mask.MaskType.Numeric) return;
            char c = e.KeyChar;
            if (char.IsControl(c) || char.IsDigit(c)) return;
            string sep = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            if ((c.ToString() == sep || c == '.') && Box.Text.IndexOf(c) < 0) return;
            if (c == '-' && Box.SelectionStart == 0 && Box.Text.IndexOf('-') < 0) return;
            e.Handled = true;
        }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit() : base(new RepositoryItemMemoEdit()) { }

        internal override void ConfigureBox(TextBox box)
        {
            box.Multiline = true;
            box.AutoSize = false;
            box.WordWrap = true;
            box.AcceptsReturn = true;
        }

        public new RepositoryItemMemoEdit Properties { get { return (RepositoryItemMemoEdit)base.Properties; } }

        internal override void ApplyProperties()
        {
            base.ApplyProperties();
            if (Box != null && Box.Multiline) Box.ScrollBars = Properties.ScrollBars;
        }

        public void Select(int start, int length)
        {
            Box.Select(Math.Max(0, Math.Min(start, Box.TextLength)), length);
        }

        public void ScrollToCaret() { Box.ScrollToCaret(); }

        protected override Size DefaultSize { get { return new Size(100, 96); } }
    }

    public class ComboBoxEdit : TextEdit
    {
        internal ComboBox Combo;
        private bool filling;

        public ComboBoxEdit() : base(new RepositoryItemComboBox()) { }

        public new RepositoryItemComboBox Properties { get { return (RepositoryItemComboBox)base.Properties; } }

        internal override void CreateHosted()
        {
            Combo = new ComboBox();
            Combo.DropDownStyle = ComboBoxStyle.DropDown;
            Combo.IntegralHeight = false;
            Combo.TextChanged += delegate { OnInnerTextChanged(); };
            Combo.SelectedIndexChanged += delegate
            {
                if (filling) return;
                Properties.RaiseSelectedIndexChanged(this);
                EventHandler h = SelectedValueChanged;
                if (h != null) h(this, EventArgs.Empty);
            };
            Combo.KeyPress += delegate (object s, KeyPressEventArgs e)
            {
                // DisableTextEditor: the value can only be picked from the list.
                if (Properties.TextEditStyle == TextEditStyles.DisableTextEditor || Properties.ReadOnly)
                {
                    e.Handled = true;
                    if (!Combo.DroppedDown && e.KeyChar == ' ') Combo.DroppedDown = true;
                }
            };
            Combo.KeyDown += delegate (object s, KeyEventArgs e)
            {
                if ((Properties.TextEditStyle == TextEditStyles.DisableTextEditor || Properties.ReadOnly)
                    && (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back))
                    e.Handled = true;
            };
            Host(Combo);
            Properties.ItemsChanged += delegate { FillItems(); };
            FillItems();
        }

        private void FillItems()
        {
            string text = Combo.Text;
            filling = true;
            try
            {
                Combo.BeginUpdate();
                Combo.Items.Clear();
                Combo.Items.AddRange(Properties.Items.ToArray());
                Combo.EndUpdate();
                if (Combo.Text != text) SetInnerTextQuietly(text);
            }
            finally { filling = false; }
        }

        public int SelectedIndex
        {
            get { return Combo.SelectedIndex; }
            set
            {
                if (value < 0 || value >= Combo.Items.Count)
                {
                    Combo.SelectedIndex = -1;
                    Combo.Text = "";
                }
                else Combo.SelectedIndex = value;
            }
        }

        public event EventHandler SelectedValueChanged;

        internal override void ApplyProperties() { }
    }

    public class TimeEdit : TextEdit
    {
        private const string DefaultFormat = "HH:mm:ss";

        public TimeEdit() : base(new RepositoryItemTimeEdit())
        {
            base.SetEditValueCore(DateTime.Today);
        }

        public new RepositoryItemTimeEdit Properties { get { return (RepositoryItemTimeEdit)base.Properties; } }

        private string TimeFormat
        {
            get
            {
                string f = Properties.Mask.EditMask;
                if (string.IsNullOrEmpty(f)) f = Properties.EditFormat.FormatString;
                return string.IsNullOrEmpty(f) ? DefaultFormat : f;
            }
        }

        internal override string FormatValue(object value)
        {
            if (value is DateTime) return ((DateTime)value).ToString(TimeFormat, CultureInfo.InvariantCulture);
            return base.FormatValue(value);
        }

        internal override object ParseText(string text)
        {
            DateTime t;
            if (DateTime.TryParseExact(text, TimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.NoCurrentDateDefault, out t)
                || DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.NoCurrentDateDefault, out t))
            {
                object old = RawEditValue;
                DateTime date = old is DateTime ? ((DateTime)old).Date : DateTime.Today;
                return date + t.TimeOfDay;
            }
            return RawEditValue;   // unparsable text keeps the last good time
        }

        internal override void CreateHosted()
        {
            base.CreateHosted();
            // Leaving the box shows the parsed time again in the edit format.
            Box.Leave += delegate { ShowEditValue(RawEditValue); };
        }
    }

    public class CheckEdit : BaseEdit
    {
        private readonly RepositoryItemCheckEdit properties = new RepositoryItemCheckEdit();
        private readonly CheckBox box = new CheckBox();

        public CheckEdit()
        {
            box.AutoSize = false;
            box.TextAlign = ContentAlignment.MiddleLeft;
            box.Text = properties.Caption;
            box.CheckedChanged += delegate
            {
                StoreEditValueFromInput(box.Checked);
                EventHandler h = CheckedChanged;
                if (h != null) h(this, EventArgs.Empty);
            };
            properties.Changed += delegate { box.Text = properties.Caption; box.AutoCheck = !properties.ReadOnly; };
            Host(box);
            base.SetEditValueCore(false);
        }

        public RepositoryItemCheckEdit Properties { get { return properties; } }

        public bool Checked
        {
            get { return box.Checked; }
            set { box.Checked = value; }
        }

        public CheckState CheckState
        {
            get { return box.CheckState; }
        }

        public event EventHandler CheckedChanged;

        internal override void ShowEditValue(object value)
        {
            bool b = false;
            if (value is bool) b = (bool)value;
            else if (value != null && value != DBNull.Value)
            {
                try { b = Convert.ToBoolean(value, CultureInfo.InvariantCulture); } catch (FormatException) { } catch (InvalidCastException) { }
            }
            box.Checked = b;
        }

        protected override Size DefaultSize { get { return new Size(75, 19); } }
    }

    public class PictureEdit : BaseEdit
    {
        private readonly RepositoryItemPictureEdit properties = new RepositoryItemPictureEdit();

        public PictureEdit()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            BackColor = SystemColors.Window;
            properties.Changed += delegate { Invalidate(); };
        }

        public RepositoryItemPictureEdit Properties { get { return properties; } }

        public Image Image
        {
            get { return RawEditValue as Image; }
            set { EditValue = value; }
        }

        internal override void ShowEditValue(object value)
        {
            if (!IsHandleCreated || !InvokeRequired) Invalidate();
            else BeginInvoke(new MethodInvoker(Invalidate));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle r = ClientRectangle;
            Image img = Image;
            if (img != null)
            {
                try
                {
                    if (properties.SizeMode == PictureSizeMode.Stretch)
                        e.Graphics.DrawImage(img, r);
                    else
                        e.Graphics.DrawImage(img, new Rectangle(r.X + 1, r.Y + 1, img.Width, img.Height));
                }
                catch (ArgumentException) { }
                catch (InvalidOperationException) { }
            }
            ControlPaint.DrawBorder(e.Graphics, r, SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }
    }

    public class MarqueeProgressBarControl : BaseEdit
    {
        private readonly RepositoryItemMarqueeProgressBar properties = new RepositoryItemMarqueeProgressBar();
        private readonly Timer timer = new Timer();
        private int offset;

        public MarqueeProgressBarControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            timer.Interval = 60;
            timer.Tick += delegate { offset += 6; Invalidate(); };
            base.SetEditValueCore(0);
        }

        public RepositoryItemMarqueeProgressBar Properties { get { return properties; } }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            UpdateTimer();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            UpdateTimer();
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            timer.Stop();
            base.OnHandleDestroyed(e);
        }

        private void UpdateTimer()
        {
            if (Visible && IsHandleCreated) timer.Start(); else timer.Stop();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle r = ClientRectangle;
            e.Graphics.Clear(SystemColors.Control);
            if (r.Width <= 2 || r.Height <= 2) return;
            int block = Math.Max(20, r.Width / 4);
            int span = r.Width + block;
            int x = (offset % span) - block;
            Rectangle bar = new Rectangle(x, r.Y + 1, block, r.Height - 2);
            using (var brush = new System.Drawing.Drawing2D.LinearGradientBrush(
                new Rectangle(bar.X, bar.Y, Math.Max(1, bar.Width), Math.Max(1, bar.Height)),
                Color.FromArgb(120, 190, 90), Color.FromArgb(40, 150, 40), 0f))
            {
                e.Graphics.FillRectangle(brush, bar);
            }
            ControlPaint.DrawBorder(e.Graphics, r, SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) timer.Dispose();
            base.Dispose(disposing);
        }

        protected override Size DefaultSize { get { return new Size(100, 18); } }
    }
}
