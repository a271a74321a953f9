// Stand-in for DevExpress, written for TelteTor, on plain System.Windows.Forms.
// Helpers (not part of the DevExpress surface) that turn bar links into ToolStrip items and show
// BarEditItem editors.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.StandIn.Internal
{
    internal sealed class BarViewInfo
    {
        public BarViewInfo(LinkPersistInfo link, bool inMenu) { Link = link; InMenu = inMenu; }
        public LinkPersistInfo Link { get; private set; }
        public bool InMenu { get; private set; }
    }

    internal static class BarBuilder
    {
        /// <summary>Replaces the items of a ToolStrip (or drop-down) by views of the links.</summary>
        public static void Fill(ToolStripItemCollection target, LinksInfo links, bool inMenu)
        {
            ToolStrip owner = target.Count > 0 ? target[0].Owner : null;
            if (owner != null) owner.SuspendLayout();
            ToolStripItem[] old = new ToolStripItem[target.Count];
            target.CopyTo(old, 0);
            target.Clear();
            foreach (ToolStripItem ti in old) ti.Dispose();
            foreach (LinkPersistInfo link in links.List)
            {
                if (link.Item == null) continue;
                target.Add(link.Item.CreateView(link, inMenu));
            }
            if (owner != null) owner.ResumeLayout();
        }

        public static void FillDropDown(ToolStripItemCollection target, LinksInfo links)
        {
            Fill(target, links, true);
        }
    }

    /// <summary>The control shown for one link of a BarEditItem: optional glyph and caption, then the editor.</summary>
    internal sealed class BarEditorPanel : Panel
    {
        private readonly BarEditItem item;
        private readonly LinkPersistInfo link;
        private readonly Label caption = new Label();
        private Control editor;
        private bool showing;

        public BarEditorPanel(BarEditItem item, LinkPersistInfo link)
        {
            this.item = item;
            this.link = link;
            caption.AutoSize = true;
            caption.TextAlign = ContentAlignment.MiddleLeft;
            caption.ImageAlign = ContentAlignment.MiddleLeft;
            caption.Click += delegate { item.RaiseItemClick(link); };
            Controls.Add(caption);
            Height = 22;
            CreateEditor();
        }

        public void CreateEditor()
        {
            if (editor != null) { Controls.Remove(editor); editor.Dispose(); editor = null; }
            RepositoryItem edit = item.Edit;
            RepositoryItemComboBox combo = edit as RepositoryItemComboBox;
            if (combo != null)
            {
                ComboBox cb = new ComboBox();
                cb.IntegralHeight = false;
                cb.DropDownStyle = combo.TextEditStyle == TextEditStyles.DisableTextEditor ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
                FillCombo(cb, combo);
                combo.ItemsChanged += delegate { if (!cb.IsDisposed) { FillCombo(cb, combo); ShowValue(item.EditValue); } };
                cb.SelectedIndexChanged += delegate
                {
                    if (showing) return;
                    combo.RaiseSelectedIndexChanged(item);
                    FromEditor(cb.SelectedItem);
                };
                cb.TextChanged += delegate
                {
                    if (showing || cb.DropDownStyle == ComboBoxStyle.DropDownList || cb.SelectedIndex >= 0) return;
                    FromEditor(cb.Text);
                };
                editor = cb;
            }
            else if (edit is RepositoryItemCheckEdit)
            {
                CheckBox chk = new CheckBox();
                chk.Text = "";
                chk.CheckedChanged += delegate { if (!showing) FromEditor(chk.Checked); };
                editor = chk;
            }
            else if (edit is RepositoryItemProgressBar)
            {
                ProgressBar pb = new ProgressBar();
                pb.Maximum = Math.Max(1, ((RepositoryItemProgressBar)edit).Maximum);
                edit.Changed += delegate { if (!pb.IsDisposed) pb.Maximum = Math.Max(1, ((RepositoryItemProgressBar)edit).Maximum); };
                editor = pb;
            }
            else if (edit is RepositoryItemMarqueeProgressBar)
            {
                editor = new MarqueeProgressBarControl();
            }
            else
            {
                TextBox tb = new TextBox();
                RepositoryItemTextEdit te = edit as RepositoryItemTextEdit;
                if (te != null) tb.PasswordChar = te.PasswordChar;
                if (edit != null) tb.ReadOnly = edit.ReadOnly || edit is RepositoryItemImageEdit;
                tb.TextChanged += delegate { if (!showing) FromEditor(tb.Text); };
                editor = tb;
            }
            editor.Click += delegate { item.RaiseItemClick(link); };
            editor.Width = item.Width;
            Controls.Add(editor);
            ShowValue(item.EditValue);
            UpdateCaption();
        }

        private static void FillCombo(ComboBox cb, RepositoryItemComboBox combo)
        {
            cb.BeginUpdate();
            cb.Items.Clear();
            cb.Items.AddRange(combo.Items.ToArray());
            cb.EndUpdate();
        }

        /// <summary>A value typed or picked by the user: EditValueChanging may cancel it.</summary>
        private void FromEditor(object value)
        {
            RepositoryItem edit = item.Edit;
            if (edit != null && !edit.RaiseEditValueChanging(item, item.EditValue, value))
            {
                ShowValue(item.EditValue);
                return;
            }
            item.SetEditValue(value, this);
        }

        public void ShowValue(object value)
        {
            if (editor == null || editor.IsDisposed) return;
            if (editor.IsHandleCreated && editor.InvokeRequired)
            {
                editor.BeginInvoke(new Action<object>(ShowValue), value);
                return;
            }
            showing = true;
            try
            {
                ComboBox cb = editor as ComboBox;
                CheckBox chk = editor as CheckBox;
                ProgressBar pb = editor as ProgressBar;
                if (cb != null)
                {
                    int idx = -1;
                    for (int i = 0; i < cb.Items.Count; i++)
                        if (object.Equals(cb.Items[i], value) || Convert.ToString(cb.Items[i]) == Convert.ToString(value)) { idx = i; break; }
                    cb.SelectedIndex = idx;
                    if (idx < 0 && cb.DropDownStyle != ComboBoxStyle.DropDownList) cb.Text = Convert.ToString(value);
                }
                else if (chk != null)
                {
                    bool b = false;
                    try { b = value != null && value != DBNull.Value && Convert.ToBoolean(value); } catch (FormatException) { } catch (InvalidCastException) { }
                    chk.Checked = b;
                }
                else if (pb != null)
                {
                    int v = 0;
                    try { v = value == null || value == DBNull.Value ? 0 : Convert.ToInt32(value); } catch (FormatException) { } catch (InvalidCastException) { } catch (OverflowException) { }
                    pb.Value = Math.Max(pb.Minimum, Math.Min(pb.Maximum, v));
                }
                else if (editor is TextBox)
                {
                    string s = value == null || value == DBNull.Value ? "" : Convert.ToString(value);
                    if (editor.Text != s) editor.Text = s;
                }
            }
            finally { showing = false; }
        }

        public void UpdateCaption()
        {
            string text = link != null && link.UserCaption != null ? link.UserCaption : item.Caption;
            caption.Text = text ?? "";
            caption.Image = item.Glyph;
            bool show = !string.IsNullOrEmpty(caption.Text) || item.Glyph != null;
            caption.Visible = show;
            if (item.Glyph != null && !string.IsNullOrEmpty(caption.Text))
            {
                caption.ImageAlign = ContentAlignment.MiddleLeft;
                caption.TextAlign = ContentAlignment.MiddleRight;
                caption.Padding = new Padding(0);
            }
            int x = 0;
            if (show)
            {
                Size pref = TextRenderer.MeasureText(caption.Text, caption.Font);
                int w = pref.Width + 4 + (item.Glyph != null ? item.Glyph.Width + 4 : 0);
                caption.AutoSize = false;
                caption.SetBounds(0, 0, w, Height);
                x = w + 2;
            }
            if (editor != null)
            {
                editor.Width = item.Width;
                int h = editor.Height;
                editor.Location = new Point(x, Math.Max(0, (Height - h) / 2));
                Width = x + editor.Width;
            }
        }
    }
}
