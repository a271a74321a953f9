// Stand-in for DevExpress, written for TelteTor, on plain System.Windows.Forms.
// DevExpress.XtraEditors.Controls and .Mask: editor enums, editor buttons and item collections.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { NoBorder = 1, Simple = 2 }

    public enum ButtonPredefines { Combo = 1 }

    // The code only assigns (CheckStyles)(-1); no named value is used.
    public enum CheckStyles { }

    // 0 (clip) is the default; the code only names Stretch.
    public enum PictureSizeMode { Stretch = 1 }

    public enum TextEditStyles { Standard = 0, DisableTextEditor = 1 }

    public class EditorButton
    {
        public EditorButton() { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        internal ButtonPredefines Kind { get; private set; }
    }

    public class EditorButtonCollection
    {
        private readonly List<EditorButton> buttons = new List<EditorButton>();
        internal EditorButtonCollection() { }
        public void AddRange(EditorButton[] items) { if (items != null) buttons.AddRange(items); }
        internal int Count { get { return buttons.Count; } }
    }

    public class ComboBoxItemCollection
    {
        private readonly List<object> items = new List<object>();
        internal event EventHandler Changed;
        internal ComboBoxItemCollection() { }

        public int Add(object item)
        {
            items.Add(item);
            OnChanged();
            return items.Count - 1;
        }

        public void AddRange(object[] items)
        {
            if (items == null) return;
            this.items.AddRange(items);
            OnChanged();
        }

        public void AddRange(ICollection items)
        {
            if (items == null) return;
            foreach (object o in items) this.items.Add(o);
            OnChanged();
        }

        public void Clear()
        {
            items.Clear();
            OnChanged();
        }

        public bool Contains(object item)
        {
            foreach (object o in items)
                if (object.Equals(o, item)) return true;
            return false;
        }

        internal int Count { get { return items.Count; } }
        internal object this[int index] { get { return items[index]; } }
        internal object[] ToArray() { return items.ToArray(); }

        internal int IndexOfText(string text)
        {
            for (int i = 0; i < items.Count; i++)
                if (Convert.ToString(items[i]) == text) return i;
            return -1;
        }

        private void OnChanged()
        {
            EventHandler h = Changed;
            if (h != null) h(this, EventArgs.Empty);
        }
    }

    public class ListBoxItemCollection
    {
        private readonly System.Windows.Forms.ListBox.ObjectCollection inner;
        internal ListBoxItemCollection(System.Windows.Forms.ListBox.ObjectCollection inner) { this.inner = inner; }
        public int Add(object item) { return inner.Add(item); }
        public int Count { get { return inner.Count; } }
        public void Remove(object item) { inner.Remove(item); }
        public object this[int index] { get { return inner[index]; } }
    }

    public class ChangingEventArgs : CancelEventArgs
    {
        internal ChangingEventArgs(object oldValue, object newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }
        internal object OldValue { get; private set; }
        internal object NewValue { get; set; }
    }

    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);
}

namespace DevExpress.XtraEditors.Mask
{
    // 0 (no mask) is the default; the code only names Numeric.
    public enum MaskType { Numeric = 2 }

    public class MaskProperties
    {
        private string editMask;
        private MaskType maskType;
        internal event EventHandler Changed;
        internal MaskProperties() { }

        public string EditMask { get { return editMask; } set { editMask = value; OnChanged(); } }
        public MaskType MaskType { get { return maskType; } set { maskType = value; OnChanged(); } }

        private void OnChanged()
        {
            EventHandler h = Changed;
            if (h != null) h(this, EventArgs.Empty);
        }
    }
}
