using DevExpress.XtraGrid.Views.Grid;

namespace TelteTor.UserControl
{
    /// <summary>
    /// The grid row a context-menu item acts on, kept in the item's Tag.
    /// </summary>
    public class RowInfo
    {
        public RowInfo(GridView view, int rowHandle)
        {
            this.View = view;
            this.RowHandle = rowHandle;
        }

        public GridView View;

        public int RowHandle;
    }
}
