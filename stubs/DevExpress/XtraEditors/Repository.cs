// Stand-in for DevExpress, written for TelteTor, on plain System.Windows.Forms.
// DevExpress.XtraEditors.Repository: editor settings ("repository items"). Editors own one each
// (Properties); bar edit items and grid columns are given one. Owners listen to Changed and
// re-apply the settings that matter for display and input.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        private readonly FormatInfo displayFormat = new FormatInfo();
        private readonly FormatInfo editFormat = new FormatInfo();
        private string nullText;
        private bool readOnly;
        private BorderStyles borderStyle;
        private bool hasBorderStyle;
        private int initCount;

        internal event EventHandler Changed;

        public RepositoryItem() { AutoHeight = true; }

        public event ChangingEventHandler EditValueChanging;

        public FormatInfo DisplayFormat { get { return displayFormat; } }
        public FormatInfo EditFormat { get { return editFormat; } }
        public string NullText { get { return nullText; } set { nullText = value; OnChanged(); } }
        public bool ReadOnly { get { return readOnly; } set { readOnly = value; OnChanged(); } }
        public bool AutoHeight { get; set; }
        public BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; hasBorderStyle = true; OnChanged(); }
        }
        public string Name { get; set; }

        internal bool HasBorderStyle { get { return hasBorderStyle; } }

        void ISupportInitialize.BeginInit() { initCount++; }
        void ISupportInitialize.EndInit() { if (initCount > 0) initCount--; OnChanged(); }

        /// <summary>Raises EditValueChanging; returns false when a handler cancelled the change.</summary>
        internal bool RaiseEditValueChanging(object sender, object oldValue, object newValue)
        {
            ChangingEventHandler h = EditValueChanging;
            if (h == null) return true;
            ChangingEventArgs e = new ChangingEventArgs(oldValue, newValue);
            h(sender, e);
            return !e.Cancel;
        }

        internal void OnChanged()
        {
            if (initCount > 0) return;
            EventHandler h = Changed;
            if (h != null) h(this, EventArgs.Empty);
        }

        internal BorderStyle GetWinFormsBorder(BorderStyle fallback)
        {
            if (!hasBorderStyle) return fallback;
            return borderStyle == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None
                : System.Windows.Forms.BorderStyle.FixedSingle;
        }

        /// <summary>Text shown for a value: NullText for null/empty, DisplayFormat otherwise.</summary>
        internal string GetDisplayText(object value)
        {
            if ((value == null || value == DBNull.Value) && nullText != null) return nullText;
            return displayFormat.Format(value);
        }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private char passwordChar;
        private readonly MaskProperties mask = new MaskProperties();

        public RepositoryItemTextEdit() { mask.Changed += delegate { OnChanged(); }; }

        public char PasswordChar { get { return passwordChar; } set { passwordChar = value; OnChanged(); } }
        public MaskProperties Mask { get { return mask; } }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        private ScrollBars scrollBars = ScrollBars.Vertical;
        public RepositoryItemMemoEdit() { }
        public ScrollBars ScrollBars { get { return scrollBars; } set { scrollBars = value; OnChanged(); } }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        private TextEditStyles textEditStyle;
        private readonly EditorButtonCollection buttons = new EditorButtonCollection();
        public RepositoryItemButtonEdit() { }
        public TextEditStyles TextEditStyle { get { return textEditStyle; } set { textEditStyle = value; OnChanged(); } }
        public EditorButtonCollection Buttons { get { return buttons; } }
    }

    public class RepositoryItemTimeEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemTimeEdit() { }
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        private readonly ComboBoxItemCollection items = new ComboBoxItemCollection();

        public RepositoryItemComboBox() { items.Changed += delegate { OnItemsChanged(); }; }

        public ComboBoxItemCollection Items { get { return items; } }

        public event EventHandler SelectedIndexChanged;

        internal event EventHandler ItemsChanged;

        internal void RaiseSelectedIndexChanged(object sender)
        {
            EventHandler h = SelectedIndexChanged;
            if (h != null) h(sender, EventArgs.Empty);
        }

        private void OnItemsChanged()
        {
            EventHandler h = ItemsChanged;
            if (h != null) h(this, EventArgs.Empty);
        }
    }

    public class RepositoryItemImageEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemImageEdit() { }
    }

    public class RepositoryItemCheckedComboBoxEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemCheckedComboBoxEdit() { }
    }

    public class RepositoryItemSearchLookUpEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemSearchLookUpEdit() { }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string caption = "Check";
        public RepositoryItemCheckEdit() { }
        public string Caption { get { return caption; } set { caption = value; OnChanged(); } }
        public CheckStyles CheckStyle { get; set; }
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        private PictureSizeMode sizeMode;
        public RepositoryItemPictureEdit() { }
        public PictureSizeMode SizeMode { get { return sizeMode; } set { sizeMode = value; OnChanged(); } }
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        public RepositoryItemRadioGroup() { }
    }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        private int maximum = 100;
        public RepositoryItemProgressBar() { }
        public int Maximum { get { return maximum; } set { maximum = value; OnChanged(); } }
    }

    public class RepositoryItemMarqueeProgressBar : RepositoryItem
    {
        public RepositoryItemMarqueeProgressBar() { }
    }

    public class RepositoryItemCollection
    {
        private readonly List<RepositoryItem> items = new List<RepositoryItem>();
        internal RepositoryItemCollection() { }
        public void AddRange(RepositoryItem[] items) { if (items != null) this.items.AddRange(items); }
        internal List<RepositoryItem> List { get { return items; } }
    }
}
