using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace TelteTor.Common
{
    /// <summary>
    /// Puts the program's font family on its controls, keeping each control's size and style.
    /// </summary>
    public static class SetControlFont
    {
        private static void SetFont(Control control, string fontName)
        {
            control.Font = new Font(fontName, control.Font.Size, control.Font.Style);
        }

        public static void SetXtraFormFont(XtraForm form, string fontName)
        {
            SetFont(form, fontName);
        }

        public static void SetLabelControlFont(LabelControl label, string fontName)
        {
            SetFont(label, fontName);
        }

        public static void SetTextEditFont(TextEdit edit, string fontName)
        {
            SetFont(edit, fontName);
        }

        public static void SetSimpleButtonFont(SimpleButton button, string fontName)
        {
            SetFont(button, fontName);
        }

        public static void SetComboBoxEditFont(ComboBoxEdit edit, string fontName)
        {
            SetFont(edit, fontName);
        }

        public static void SetMarqueeProgressBarControlFont(MarqueeProgressBarControl bar, string fontName)
        {
            SetFont(bar, fontName);
        }
    }
}
