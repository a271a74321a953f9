// Stand-in for DevExpress, written for TelteTor, on plain System.Windows.Forms.
// DevExpress.XtraEditors forms, labels, buttons, panels, list boxes, split containers and the
// message box, each on its plain WinForms counterpart.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    public class XtraForm : Form
    {
        private readonly AppearanceObject appearance = new AppearanceObject();

        public XtraForm()
        {
            appearance.Changed += delegate { ApplyAppearance(); };
        }

        public AppearanceObject Appearance { get { return appearance; } }

        private void ApplyAppearance()
        {
            if (appearance.Font != null) Font = appearance.Font;
            if (!appearance.BackColor.IsEmpty) BackColor = appearance.BackColor;
            if (!appearance.ForeColor.IsEmpty) ForeColor = appearance.ForeColor;
        }
    }

    public class XtraUserControl : UserControl
    {
        /// <summary>
        /// The handle is made as soon as the parent has one, shown or not. Mono answers
        /// InvokeRequired with false for a control without a handle (one never shown), where
        /// .NET asks the parent; the program's work threads go by InvokeRequired.
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            Control parent = Parent;
            if (parent == null || IsHandleCreated) return;
            if (parent.IsHandleCreated)
            {
                CreateHandle();
                return;
            }
            EventHandler created = null;
            created = (sender, args) =>
            {
                parent.HandleCreated -= created;
                if (Parent == parent && !IsHandleCreated) CreateHandle();
            };
            parent.HandleCreated += created;
        }
    }

    public class XtraMessageBox
    {
        internal XtraMessageBox() { }

        public static DialogResult Show(string text)
        {
            return MessageBox.Show(text);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
        {
            return MessageBox.Show(text, caption, buttons);
        }
    }

    // Default (0) is horizontal auto-size, as in DevExpress; the code only names None.
    public enum LabelAutoSizeMode { None = 1 }

    public class LabelControl : Label
    {
        private readonly AppearanceObject appearance = new AppearanceObject();
        private LabelAutoSizeMode autoSizeMode;

        public LabelControl()
        {
            AutoSize = true;
            appearance.Changed += delegate { ApplyAppearance(); };
        }

        public AppearanceObject Appearance { get { return appearance; } }

        public LabelAutoSizeMode AutoSizeMode
        {
            get { return autoSizeMode; }
            set { autoSizeMode = value; AutoSize = value != LabelAutoSizeMode.None; }
        }

        private void ApplyAppearance()
        {
            if (appearance.Font != null) Font = appearance.Font;
            if (!appearance.ForeColor.IsEmpty) ForeColor = appearance.ForeColor;
            if (!appearance.BackColor.IsEmpty) BackColor = appearance.BackColor;
            TextAlign = appearance.ToContentAlignment(ContentAlignment.TopLeft);
        }

        // Mono's Label draws nothing when a line of text is taller than the label; a DevExpress
        // label draws it clipped, so the text is drawn here.
        protected override void OnPaint(PaintEventArgs e)
        {
            TextFormatFlags flags = TextFormatFlags.NoPadding | TextFormatFlags.WordBreak;
            int align = (int)TextAlign;
            if ((align & 0x222) != 0) flags |= TextFormatFlags.HorizontalCenter;
            if ((align & 0x444) != 0) flags |= TextFormatFlags.Right;
            if ((align & 0x070) != 0) flags |= TextFormatFlags.VerticalCenter;
            if ((align & 0x700) != 0) flags |= TextFormatFlags.Bottom;
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, Enabled ? ForeColor : SystemColors.GrayText, flags);
        }
    }

    public class SimpleButton : Button
    {
        public SimpleButton() { UseVisualStyleBackColor = true; }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        private readonly AppearanceObject appearance = new AppearanceObject();
        private BorderStyles borderStyle;
        private bool hasBorderStyle;

        public PanelControl()
        {
            base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            appearance.Changed += delegate
            {
                if (!appearance.BackColor.IsEmpty) BackColor = appearance.BackColor;
                if (!appearance.ForeColor.IsEmpty) ForeColor = appearance.ForeColor;
                if (appearance.Font != null) Font = appearance.Font;
            };
        }

        public AppearanceObject Appearance { get { return appearance; } }

        public new BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set
            {
                borderStyle = value;
                hasBorderStyle = true;
                base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None
                    : System.Windows.Forms.BorderStyle.FixedSingle;
            }
        }

        void ISupportInitialize.BeginInit() { SuspendLayout(); }
        void ISupportInitialize.EndInit() { ResumeLayout(true); }
    }

    public class ListBoxControl : ListBox, ISupportInitialize
    {
        private readonly ListBoxItemCollection items;

        public ListBoxControl()
        {
            IntegralHeight = false;
            BackColor = SystemColors.Window;
            items = new ListBoxItemCollection(base.Items);
        }

        public new ListBoxItemCollection Items { get { return items; } }

        void ISupportInitialize.BeginInit() { BeginUpdate(); }
        void ISupportInitialize.EndInit() { EndUpdate(); }
    }

    /// <summary>One side of a SplitContainerControl.</summary>
    public class SplitGroupPanel : Panel
    {
        internal SplitGroupPanel() { }
    }

    /// <summary>Two panels with a movable splitter between them (side by side unless Horizontal is false).</summary>
    public class SplitContainerControl : Control
    {
        private readonly SplitGroupPanel panel1 = new SplitGroupPanel();
        private readonly SplitGroupPanel panel2 = new SplitGroupPanel();
        private int splitterPosition = 100;
        private bool horizontal = true;
        private const int SplitterWidth = 5;
        private bool dragging;
        private int dragOffset;

        public SplitContainerControl()
        {
            SetStyle(ControlStyles.ResizeRedraw, true);
            Controls.Add(panel1);
            Controls.Add(panel2);
            LayoutPanels();
        }

        public SplitGroupPanel Panel1 { get { return panel1; } }
        public SplitGroupPanel Panel2 { get { return panel2; } }

        /// <summary>True: Panel1 left of Panel2; false: Panel1 above Panel2.</summary>
        public bool Horizontal
        {
            get { return horizontal; }
            set { horizontal = value; LayoutPanels(); }
        }

        public int SplitterPosition
        {
            get { return splitterPosition; }
            set { splitterPosition = Math.Max(0, value); LayoutPanels(); }
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            LayoutPanels();
            base.OnLayout(levent);
        }

        private int Extent { get { return horizontal ? ClientSize.Width : ClientSize.Height; } }

        private void LayoutPanels()
        {
            Size cs = ClientSize;
            int pos = Math.Max(0, Math.Min(splitterPosition, Math.Max(0, Extent - SplitterWidth)));
            if (horizontal)
            {
                panel1.SetBounds(0, 0, pos, cs.Height);
                panel2.SetBounds(pos + SplitterWidth, 0, Math.Max(0, cs.Width - pos - SplitterWidth), cs.Height);
            }
            else
            {
                panel1.SetBounds(0, 0, cs.Width, pos);
                panel2.SetBounds(0, pos + SplitterWidth, cs.Width, Math.Max(0, cs.Height - pos - SplitterWidth));
            }
            Cursor = horizontal ? Cursors.VSplit : Cursors.HSplit;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left) return;
            dragging = true;
            dragOffset = (horizontal ? e.X : e.Y) - splitterPosition;
            Capture = true;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!dragging) return;
            int p = (horizontal ? e.X : e.Y) - dragOffset;
            SplitterPosition = Math.Max(20, Math.Min(p, Extent - SplitterWidth - 20));
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            dragging = false;
            Capture = false;
        }

        protected override Size DefaultSize { get { return new Size(400, 300); } }
    }
}
