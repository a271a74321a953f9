/*
 * Pairs a DevExpress tree-list node with a Windows Forms check state as two plain get/set
 * properties.
 */
using DevExpress.XtraTreeList.Nodes;
using System.Windows.Forms;

namespace TelteTor.View
{
    public class QueryExcelImportInit
    {
        TreeListNode _node;

        CheckState _check;

        public TreeListNode Node
        {
            get { return _node; }
            set { _node = value; }
        }

        public CheckState Check
        {
            get { return _check; }
            set { _check = value; }
        }
    }
}
