using DevExpress.XtraEditors;

namespace TelteTor
{
    namespace UserControl
    {
        /// <summary>
        /// The keyword grid of the account tree: the keywords of the ticked plans and groups, with a
        /// bar (add to task, select all, invert, copy) and a right-click menu. The main window binds
        /// the grid and UIInit handles the items.
        /// </summary>
        public partial class UCGridSougou : XtraUserControl
        {
            public UCGridSougou()
            {
                InitializeComponent();
            }
        }
    }
}
