using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraNavBar;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;

namespace TelteTor.Common
{
    /// <summary>
    /// Puts the program's font family on its controls, keeping each control's size and style.
    /// Bar items, nav bar elements and grid columns carry their font in an appearance; types that
    /// have no font of their own (bars, ribbon pages, menus, repository items, views, tree columns)
    /// are left as they are.
    /// </summary>
    public static class SetControlFont
    {
        private static void SetFont(Control control, string fontName)
        {
            control.Font = new Font(fontName, control.Font.Size, control.Font.Style);
        }

        /// <summary>An appearance without a font of its own takes the size and style of the default font.</summary>
        private static void SetFont(AppearanceObject appearance, string fontName)
        {
            Font font = appearance.Font ?? Control.DefaultFont;
            appearance.Font = new Font(fontName, font.Size, font.Style);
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

        public static void SetXtraUserControlFont(XtraUserControl control, string fontName)
        {
            SetFont(control, fontName);
        }

        public static void SetMemoEditFont(MemoEdit edit, string fontName)
        {
            SetFont(edit, fontName);
        }

        public static void SetListBoxControlFont(ListBoxControl list, string fontName)
        {
            SetFont(list, fontName);
        }

        public static void SetPanelControlFont(PanelControl panel, string fontName)
        {
            SetFont(panel, fontName);
        }

        public static void SetPanelFont(Panel panel, string fontName)
        {
            SetFont(panel, fontName);
        }

        public static void SetPopupControlContainerFont(PopupControlContainer container, string fontName)
        {
            SetFont(container, fontName);
        }

        public static void SetSplitContainerControlFont(SplitContainerControl container, string fontName)
        {
            SetFont(container, fontName);
        }

        public static void SetTreeListFont(TreeList tree, string fontName)
        {
            SetFont(tree, fontName);
        }

        public static void SetTreeListColumnFont(TreeListColumn column, string fontName)
        {
        }

        public static void SetNavBarControlFont(NavBarControl navBar, string fontName)
        {
            SetFont(navBar, fontName);
        }

        public static void SetNavBarGroupControlContainer(NavBarGroupControlContainer container, string fontName)
        {
            SetFont(container, fontName);
        }

        public static void SetNavBarGroupFont(NavBarGroup group, string fontName)
        {
            SetFont(group.Appearance, fontName);
        }

        public static void SetNavBarItemFont(NavBarItem item, string fontName)
        {
            SetFont(item.Appearance, fontName);
        }

        public static void SetRibbonControlFont(RibbonControl ribbon, string fontName)
        {
            SetFont(ribbon, fontName);
        }

        public static void SetRibbonStatusBarFont(RibbonStatusBar statusBar, string fontName)
        {
            SetFont(statusBar, fontName);
        }

        public static void SetRibbonPageFont(RibbonPage page, string fontName)
        {
        }

        public static void SetApplicationMenuFont(ApplicationMenu menu, string fontName)
        {
        }

        public static void SetBarDockControlFont(BarDockControl dockControl, string fontName)
        {
            SetFont(dockControl, fontName);
        }

        public static void SetBarFont(Bar bar, string fontName)
        {
        }

        public static void SetBarButtonItemFont(BarButtonItem item, string fontName)
        {
            SetFont(item.ItemAppearance.Normal, fontName);
        }

        public static void SetBarLargeButtonItemFont(BarLargeButtonItem item, string fontName)
        {
            SetFont(item.ItemAppearance.Normal, fontName);
        }

        public static void SetBarButtonGroupFont(BarButtonGroup item, string fontName)
        {
            SetFont(item.ItemAppearance.Normal, fontName);
        }

        public static void SetBarSubItemFont(BarSubItem item, string fontName)
        {
            SetFont(item.ItemAppearance.Normal, fontName);
            SetFont(item.MenuAppearance.AppearanceMenu.Normal, fontName);
        }

        public static void SetBarEditItemFont(BarEditItem item, string fontName)
        {
            SetFont(item.ItemAppearance.Normal, fontName);
        }

        public static void SetBarStaticItemFont(BarStaticItem item, string fontName)
        {
            SetFont(item.ItemAppearance.Normal, fontName);
        }

        public static void SetGridViewFont(GridView view, string fontName)
        {
        }

        public static void SetGridColumnFont(GridColumn column, string fontName)
        {
            SetFont(column.AppearanceCell, fontName);
            SetFont(column.AppearanceHeader, fontName);
        }

        public static void SetRepositoryItemComboBoxFont(RepositoryItemComboBox item, string fontName)
        {
        }

        public static void SetRepositoryItemTextEditFont(RepositoryItemTextEdit item, string fontName)
        {
        }

        public static void SetRepositoryItemCheckEditFont(RepositoryItemCheckEdit item, string fontName)
        {
        }

        public static void SetRepositoryItemCheckedComboBoxEditFont(RepositoryItemCheckedComboBoxEdit item, string fontName)
        {
        }

        public static void SetRepositoryItemImageEditFont(RepositoryItemImageEdit item, string fontName)
        {
        }

        public static void SetRepositoryItemPictureEditFont(RepositoryItemPictureEdit item, string fontName)
        {
        }

        public static void SetRepositoryItemMarqueeProgressBarFont(RepositoryItemMarqueeProgressBar item, string fontName)
        {
        }

        public static void SetRepositoryItemRadioGroupFont(RepositoryItemRadioGroup item, string fontName)
        {
        }

        public static void SetRepositoryItemSearchLookUpEditFont(RepositoryItemSearchLookUpEdit item, string fontName)
        {
        }
    }
}
