// Stand-in for DevExpress, written for TelteTor, on plain System.Windows.Forms.
// DevExpress.XtraGrid.Views: BaseView and GridView. The view binds to the grid's data source
// (a DataTable is shown through its DefaultView, which BaseView.DataSource returns), keeps row
// handles as indices in that list (0..RowCount-1 in shown order), selection, focused row,
// sorting by header click, and paints the grid with headers, row indicators, cells, format
// conditions and scroll bars.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.Drawing;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPrinting;
using DevExpress.StandIn.Internal;

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowFilterPanelMode { Never = 2 }

    public class BaseView : Component, ISupportInitialize
    {
        private GridControl gridControl;

        internal BaseView() { }

        /// <summary>The bound list: for a DataTable source its DefaultView; null when nothing is bound.</summary>
        public object DataSource { get { return List; } }

        public GridControl GridControl
        {
            get { return gridControl; }
            set
            {
                if (gridControl == value) return;
                gridControl = value;
                OnDataSourceChanged();
            }
        }

        public int RowCount { get { IList l = List; return l != null ? SafeCount(l) : 0; } }

        public string Name { get; set; }

        public void Export(ExportTarget target, string filePath)
        {
            Export(target, filePath, null);
        }

        public void Export(ExportTarget target, string filePath, ExportOptionsBase options)
        {
            GridExporter.Export(this as GridView, target, filePath, options);
        }

        internal virtual IList List { get { return null; } }
        internal virtual void OnDataSourceChanged() { }

        internal static int SafeCount(IList l)
        {
            try { return l.Count; } catch (Exception) { return 0; }
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { OnDataSourceChanged(); }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    using DevExpress.XtraGrid.Views.Base;

    public class GridOptionsView
    {
        private readonly GridView view;
        private bool columnAutoWidth = true;
        internal GridOptionsView(GridView view) { this.view = view; ShowGroupPanel = true; }
        public bool ColumnAutoWidth { get { return columnAutoWidth; } set { columnAutoWidth = value; view.InvalidateGrid(); } }
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
        public bool ShowGroupPanel { get; set; }
    }

    public class GridOptionsCustomization
    {
        internal GridOptionsCustomization() { AllowFilter = true; AllowQuickHideColumns = true; }
        public bool AllowFilter { get; set; }
        public bool AllowQuickHideColumns { get; set; }
    }

    public class GridOptionsMenu
    {
        internal GridOptionsMenu() { EnableColumnMenu = true; }
        public bool EnableColumnMenu { get; set; }
    }

    public class GridOptionsSelection
    {
        private readonly GridView view;
        private bool multiSelect;
        internal GridOptionsSelection(GridView view) { this.view = view; }
        public bool MultiSelect { get { return multiSelect; } set { multiSelect = value; view.OnMultiSelectChanged(); } }
    }

    // Only Row is named by the code; 0 stands for a column header menu.
    public enum GridMenuType { Row = 3 }

    public class RowCellClickEventArgs : MouseEventArgs
    {
        internal RowCellClickEventArgs(MouseEventArgs e, int rowHandle, GridColumn column)
            : base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
        {
            RowHandle = rowHandle;
            Column = column;
        }
        public GridColumn Column { get; private set; }
        public int RowHandle { get; private set; }
    }

    public delegate void RowCellClickEventHandler(object sender, RowCellClickEventArgs e);

    public class RowIndicatorCustomDrawEventArgs : EventArgs
    {
        internal RowIndicatorCustomDrawEventArgs(int rowHandle, IndicatorObjectInfoArgs info, AppearanceObject appearance)
        {
            RowHandle = rowHandle;
            Info = info;
            Appearance = appearance;
        }
        public IndicatorObjectInfoArgs Info { get; private set; }
        public int RowHandle { get; private set; }
        public AppearanceObject Appearance { get; private set; }
    }

    public delegate void RowIndicatorCustomDrawEventHandler(object sender, RowIndicatorCustomDrawEventArgs e);

    public class PopupMenuShowingEventArgs : EventArgs
    {
        internal PopupMenuShowingEventArgs(GridMenuType menuType, GridHitInfo hitInfo)
        {
            MenuType = menuType;
            HitInfo = hitInfo;
        }
        public GridHitInfo HitInfo { get; private set; }
        public GridMenuType MenuType { get; private set; }
    }

    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    public class GridView : BaseView
    {
        private readonly GridColumnCollection columns;
        private readonly List<GridColumn> visibleColumns = new List<GridColumn>();
        private readonly StyleFormatConditionCollection formatConditions = new StyleFormatConditionCollection();
        private readonly GridOptionsView optionsView;
        private readonly GridOptionsCustomization optionsCustomization = new GridOptionsCustomization();
        private readonly GridOptionsMenu optionsMenu = new GridOptionsMenu();
        private readonly GridOptionsSelection optionsSelection;
        private readonly List<GridColumn> sortedColumns = new List<GridColumn>();
        private readonly object sync = new object();
        private readonly SortedSet<int> selected = new SortedSet<int>();
        private int indicatorWidth = -1;
        private int focusedRow = InvalidRow;
        private int anchorRow = InvalidRow;
        private IList list;
        private IBindingList bindingList;
        private int topRow;
        private int hOffset;
        private GridColumn resizing;
        private int resizeStartX, resizeStartWidth;
        private GridColumn pressedHeader;
        private bool updatingScroll;

        internal const int InvalidRow = int.MinValue;

        public GridView()
        {
            columns = new GridColumnCollection(this);
            optionsView = new GridOptionsView(this);
            optionsSelection = new GridOptionsSelection(this);
        }

        // ---- events ----
        public event RowCellClickEventHandler RowCellClick;
        public event RowIndicatorCustomDrawEventHandler CustomDrawRowIndicator;
        public event EventHandler EndSorting;
        public event PopupMenuShowingEventHandler PopupMenuShowing;

        // ---- options ----
        public GridColumnCollection Columns { get { return columns; } }
        public StyleFormatConditionCollection FormatConditions { get { return formatConditions; } }
        public int IndicatorWidth { get { return indicatorWidth; } set { indicatorWidth = value; InvalidateGrid(); } }
        public GridOptionsView OptionsView { get { return optionsView; } }
        public GridOptionsCustomization OptionsCustomization { get { return optionsCustomization; } }
        public GridOptionsMenu OptionsMenu { get { return optionsMenu; } }
        public GridOptionsSelection OptionsSelection { get { return optionsSelection; } }
        public GridColumnReadOnlyCollection SortedColumns { get { return new GridColumnReadOnlyCollection(new List<GridColumn>(sortedColumns)); } }

        // ---- data ----
        public int DataRowCount { get { return RowCount; } }

        internal override IList List { get { return list; } }

        internal override void OnDataSourceChanged()
        {
            if (bindingList != null) bindingList.ListChanged -= OnListChanged;
            list = null;
            bindingList = null;
            object ds = GridControl != null ? GridControl.DataSource : null;
            DataTable table = ds as DataTable;
            DataSet set = ds as DataSet;
            if (table != null) list = table.DefaultView;
            else if (set != null) list = set.Tables.Count > 0 ? set.Tables[0].DefaultView : null;
            else if (ds is IListSource) list = ((IListSource)ds).GetList();
            else list = ds as IList;
            bindingList = list as IBindingList;
            if (bindingList != null) bindingList.ListChanged += OnListChanged;
            lock (sync)
            {
                selected.Clear();
                topRow = 0;
                int n = RowCount;
                focusedRow = n > 0 ? 0 : InvalidRow;
                anchorRow = focusedRow;
                if (n > 0 && !optionsSelection.MultiSelect) selected.Add(0);
                if (n > 0 && optionsSelection.MultiSelect) selected.Add(0);
            }
            ReapplySort();
            InvalidateGrid();
        }

        /// <summary>Keeps selection and focus on the same rows while rows are added or deleted.</summary>
        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            lock (sync)
            {
                int n = RowCount;
                switch (e.ListChangedType)
                {
                    case ListChangedType.ItemAdded:
                        Shift(e.NewIndex, +1);
                        break;
                    case ListChangedType.ItemDeleted:
                        selected.Remove(e.NewIndex);
                        Shift(e.NewIndex + 1, -1);
                        if (focusedRow > e.NewIndex) focusedRow--;
                        break;
                    case ListChangedType.Reset:
                    case ListChangedType.ItemMoved:
                        selected.Clear();
                        break;
                }
                if (n == 0) { focusedRow = InvalidRow; selected.Clear(); }
                else if (focusedRow == InvalidRow || focusedRow >= n) focusedRow = Math.Max(0, Math.Min(focusedRow == InvalidRow ? 0 : focusedRow, n - 1));
                if (selected.Count == 0 && focusedRow >= 0 && e.ListChangedType != ListChangedType.ItemChanged) selected.Add(focusedRow);
                selected.RemoveWhere(h => h >= n);
            }
            InvalidateGrid();
        }

        private void Shift(int from, int delta)
        {
            List<int> moved = new List<int>();
            foreach (int h in selected) if (h >= from) moved.Add(h);
            foreach (int h in moved) selected.Remove(h);
            foreach (int h in moved) selected.Add(h + delta);
            if (delta > 0 && focusedRow >= from) focusedRow += delta;
        }

        public object GetRow(int rowHandle)
        {
            IList l = list;
            if (l == null || rowHandle < 0) return null;
            try { return rowHandle < l.Count ? l[rowHandle] : null; }
            catch (Exception) { return null; }
        }

        public DataRow GetDataRow(int rowHandle)
        {
            object row = GetRow(rowHandle);
            DataRowView drv = row as DataRowView;
            if (drv != null) return drv.Row;
            return row as DataRow;
        }

        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            return GetValue(GetRow(rowHandle), fieldName);
        }

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            return column == null ? null : GetRowCellValue(rowHandle, column.FieldName);
        }

        internal static object GetValue(object row, string fieldName)
        {
            if (row == null || string.IsNullOrEmpty(fieldName)) return null;
            try
            {
                DataRowView drv = row as DataRowView;
                if (drv != null)
                {
                    DataColumnCollection cols = drv.Row.Table.Columns;
                    if (!cols.Contains(fieldName)) return null;
                    if (drv.Row.RowState == DataRowState.Detached && drv.Row.Table.Rows.IndexOf(drv.Row) < 0 && !drv.IsNew) return null;
                    return drv[fieldName];
                }
                DataRow dr = row as DataRow;
                if (dr != null) return dr.Table.Columns.Contains(fieldName) ? dr[fieldName] : null;
                PropertyDescriptor pd = TypeDescriptor.GetProperties(row).Find(fieldName, true);
                return pd != null ? pd.GetValue(row) : null;
            }
            catch (Exception) { return null; }
        }

        /// <summary>Deletes the row from the bound list (for a DataView, the DataRow is deleted).</summary>
        public void DeleteRow(int rowHandle)
        {
            object row = GetRow(rowHandle);
            if (row == null) return;
            DataRowView drv = row as DataRowView;
            if (drv != null) drv.Delete();
            else if (list != null && !list.IsReadOnly && !list.IsFixedSize) list.RemoveAt(rowHandle);
            if (!(list is IBindingList)) OnListChanged(this, new ListChangedEventArgs(ListChangedType.ItemDeleted, rowHandle));
        }

        // ---- focus and selection ----
        public int FocusedRowHandle
        {
            get { return focusedRow; }
            set
            {
                lock (sync)
                {
                    int n = RowCount;
                    if (n == 0) { focusedRow = InvalidRow; }
                    else
                    {
                        int v = value < 0 ? 0 : Math.Min(value, n - 1);
                        if (value == InvalidRow) v = 0;
                        focusedRow = v;
                        anchorRow = v;
                        if (!optionsSelection.MultiSelect) { selected.Clear(); selected.Add(v); }
                    }
                }
                MakeRowVisible(focusedRow);
                InvalidateGrid();
            }
        }

        public int[] GetSelectedRows()
        {
            lock (sync)
            {
                int n = RowCount;
                List<int> r = new List<int>();
                foreach (int h in selected) if (h >= 0 && h < n) r.Add(h);
                return r.ToArray();
            }
        }

        public int SelectedRowsCount { get { return GetSelectedRows().Length; } }

        public bool IsRowSelected(int rowHandle) { lock (sync) return selected.Contains(rowHandle); }

        public void SelectRow(int rowHandle)
        {
            if (rowHandle < 0 || rowHandle >= RowCount) return;
            lock (sync)
            {
                if (!optionsSelection.MultiSelect) selected.Clear();
                selected.Add(rowHandle);
            }
            InvalidateGrid();
        }

        public void UnselectRow(int rowHandle)
        {
            lock (sync) selected.Remove(rowHandle);
            InvalidateGrid();
        }

        /// <summary>Selects the rows from start to end, both included.</summary>
        public void SelectRows(int startRowHandle, int endRowHandle)
        {
            int n = RowCount;
            int a = Math.Max(0, Math.Min(startRowHandle, endRowHandle));
            int b = Math.Min(n - 1, Math.Max(startRowHandle, endRowHandle));
            lock (sync)
            {
                if (!optionsSelection.MultiSelect) { selected.Clear(); if (b >= a) selected.Add(b); }
                else for (int i = a; i <= b; i++) selected.Add(i);
            }
            InvalidateGrid();
        }

        public void SelectAll()
        {
            if (!optionsSelection.MultiSelect) return;
            int n = RowCount;
            lock (sync) for (int i = 0; i < n; i++) selected.Add(i);
            InvalidateGrid();
        }

        public void ClearSelection()
        {
            lock (sync) selected.Clear();
            InvalidateGrid();
        }

        internal void OnMultiSelectChanged()
        {
            lock (sync)
            {
                if (!optionsSelection.MultiSelect)
                {
                    selected.Clear();
                    if (focusedRow >= 0) selected.Add(focusedRow);
                }
            }
            InvalidateGrid();
        }

        // ---- hit test ----
        public GridHitInfo CalcHitInfo(Point pt)
        {
            GridHitInfo hi = new GridHitInfo();
            hi.RowHandle = InvalidRow;
            if (GridControl == null) return hi;
            Rectangle data = DataArea;
            if (!data.Contains(pt)) return hi;
            int headerH = HeaderHeight;
            if (pt.Y < data.Top + headerH)
            {
                hi.InColumnHeader = true;
                hi.Column = ColumnAt(pt.X);
                return hi;
            }
            int row = topRow + (pt.Y - data.Top - headerH) / RowHeight;
            if (row < 0 || row >= RowCount) return hi;
            hi.RowHandle = row;
            hi.InRow = true;
            if (pt.X < IndicatorW) { hi.InRowIndicator = true; return hi; }
            hi.Column = ColumnAt(pt.X);
            hi.InRowCell = hi.Column != null;
            return hi;
        }

        // ---- columns ----
        internal List<GridColumn> VisibleColumnsList { get { return visibleColumns; } }

        internal void OnColumnsAdded(List<GridColumn> added)
        {
            List<GridColumn> pending = new List<GridColumn>();
            foreach (GridColumn c in added)
            {
                c.View = this;
                if (c.PendingVisibleIndex >= 0) pending.Add(c);
            }
            pending.Sort((a, b) => a.PendingVisibleIndex.CompareTo(b.PendingVisibleIndex));
            foreach (GridColumn c in pending)
            {
                int idx = Math.Min(c.PendingVisibleIndex, visibleColumns.Count);
                visibleColumns.Remove(c);
                visibleColumns.Insert(idx, c);
                c.PendingVisibleIndex = -1;
            }
            InvalidateGrid();
        }

        internal void SetVisibleIndex(GridColumn c, int index)
        {
            visibleColumns.Remove(c);
            if (index >= 0) visibleColumns.Insert(Math.Min(index, visibleColumns.Count), c);
            InvalidateGrid();
        }

        /// <summary>Visible columns in display order: fixed-left ones first.</summary>
        internal List<GridColumn> DisplayColumns
        {
            get
            {
                List<GridColumn> r = new List<GridColumn>();
                foreach (GridColumn c in visibleColumns) if (c.Fixed == FixedStyle.Left) r.Add(c);
                foreach (GridColumn c in visibleColumns) if (c.Fixed != FixedStyle.Left) r.Add(c);
                return r;
            }
        }

        // ---- sorting ----
        private void ToggleSort(GridColumn c)
        {
            ColumnSortOrder next = c.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
            foreach (GridColumn o in columns.List) if (o != c) o.SortOrder = ColumnSortOrder.None;
            c.SortOrder = next;
            sortedColumns.Clear();
            sortedColumns.Add(c);
            ApplySort();
            EventHandler h = EndSorting;
            if (h != null) h(this, EventArgs.Empty);
            InvalidateGrid();
        }

        private void ReapplySort()
        {
            if (sortedColumns.Count > 0) ApplySort();
        }

        /// <summary>Sorts the shown rows: a DataView is sorted through its Sort (by FieldNameSortGroup, else FieldName).</summary>
        private void ApplySort()
        {
            DataView dv = list as DataView;
            if (dv == null || sortedColumns.Count == 0) return;
            GridColumn c = sortedColumns[0];
            string field = c.SortFieldName;
            if (string.IsNullOrEmpty(field) || dv.Table == null || !dv.Table.Columns.Contains(field)) return;
            if (dv.Table.Columns[field].DataType == typeof(Image) || dv.Table.Columns[field].DataType == typeof(byte[])) return;
            try
            {
                dv.Sort = "[" + field.Replace("]", "\\]") + "] " + (c.SortOrder == ColumnSortOrder.Descending ? "DESC" : "ASC");
            }
            catch (Exception) { }
        }

        // ---- layout ----
        internal void InvalidateGrid()
        {
            GridControl g = GridControl;
            if (g != null) g.InvalidateSafe();
        }

        private Font GridFont { get { return GridControl != null ? GridControl.Font : Control.DefaultFont; } }
        internal int RowHeight { get { return Math.Max(20, GridFont.Height + 6); } }
        private int HeaderHeight { get { return Math.Max(22, GridFont.Height + 8); } }
        private int IndicatorW { get { return indicatorWidth > 0 ? indicatorWidth : 14; } }

        private Rectangle DataArea
        {
            get
            {
                GridControl g = GridControl;
                if (g == null) return Rectangle.Empty;
                Rectangle r = g.ClientRectangle;
                if (g.VScroll.Visible) r.Width -= g.VScroll.Width;
                if (g.HScroll.Visible) r.Height -= g.HScroll.Height;
                return r;
            }
        }

        private int VisibleRowCapacity
        {
            get { return Math.Max(1, (DataArea.Height - HeaderHeight) / RowHeight); }
        }

        private int ColumnWidth(GridColumn c, int scale, int total)
        {
            if (!optionsView.ColumnAutoWidth || total <= 0) return c.Width;
            return Math.Max(10, (int)((long)c.Width * scale / total));
        }

        /// <summary>Column rectangles in control coordinates (x only); fixed columns do not scroll.</summary>
        private List<KeyValuePair<GridColumn, Rectangle>> ColumnRects()
        {
            List<KeyValuePair<GridColumn, Rectangle>> r = new List<KeyValuePair<GridColumn, Rectangle>>();
            List<GridColumn> cols = DisplayColumns;
            Rectangle data = DataArea;
            int total = 0;
            foreach (GridColumn c in cols) total += c.Width;
            int avail = Math.Max(0, data.Width - IndicatorW);
            int x = data.Left + IndicatorW;
            int fixedEnd = x;
            foreach (GridColumn c in cols)
            {
                int w = ColumnWidth(c, avail, total);
                bool isFixed = c.Fixed == FixedStyle.Left;
                int left = isFixed ? x : x - (optionsView.ColumnAutoWidth ? 0 : hOffset);
                r.Add(new KeyValuePair<GridColumn, Rectangle>(c, new Rectangle(left, 0, w, 0)));
                x += w;
                if (isFixed) fixedEnd = x;
            }
            return r;
        }

        private int FixedRight()
        {
            int x = DataArea.Left + IndicatorW;
            foreach (var kv in ColumnRects()) if (kv.Key.Fixed == FixedStyle.Left) x = Math.Max(x, kv.Value.Right);
            return x;
        }

        private GridColumn ColumnAt(int x)
        {
            int fixedRight = FixedRight();
            foreach (var kv in ColumnRects())
            {
                if (kv.Key.Fixed != FixedStyle.Left && x < fixedRight) continue;
                if (x >= kv.Value.Left && x < kv.Value.Right) return kv.Key;
            }
            return null;
        }

        private int ContentWidth
        {
            get
            {
                int w = IndicatorW;
                foreach (GridColumn c in visibleColumns) w += c.Width;
                return w;
            }
        }

        internal void UpdateScrollBars()
        {
            GridControl g = GridControl;
            if (g == null || updatingScroll) return;
            updatingScroll = true;
            try
            {
                Rectangle client = g.ClientRectangle;
                int n = RowCount;
                int rowsFit = Math.Max(1, (client.Height - HeaderHeight) / RowHeight);
                bool needH = !optionsView.ColumnAutoWidth && ContentWidth > client.Width;
                if (needH) rowsFit = Math.Max(1, (client.Height - HeaderHeight - g.HScroll.Height) / RowHeight);
                bool needV = n > rowsFit;
                if (needV && !optionsView.ColumnAutoWidth) needH = ContentWidth > client.Width - g.VScroll.Width;
                int vw = needV ? g.VScroll.Width : 0;
                int hh = needH ? g.HScroll.Height : 0;
                g.VScroll.SetBounds(client.Width - g.VScroll.Width, 0, g.VScroll.Width, Math.Max(0, client.Height - hh));
                g.HScroll.SetBounds(0, client.Height - g.HScroll.Height, Math.Max(0, client.Width - vw), g.HScroll.Height);
                g.VScroll.Visible = needV;
                g.HScroll.Visible = needH;
                int cap = VisibleRowCapacity;
                topRow = Math.Max(0, Math.Min(topRow, Math.Max(0, n - cap)));
                if (needV)
                {
                    g.VScroll.Minimum = 0;
                    g.VScroll.Maximum = Math.Max(0, n - 1);
                    g.VScroll.LargeChange = Math.Max(1, cap);
                    g.VScroll.SmallChange = 1;
                    g.VScroll.Value = Math.Min(topRow, Math.Max(0, g.VScroll.Maximum));
                }
                else topRow = 0;
                if (needH)
                {
                    int visW = client.Width - vw;
                    g.HScroll.Minimum = 0;
                    g.HScroll.Maximum = Math.Max(0, ContentWidth - 1);
                    g.HScroll.LargeChange = Math.Max(1, visW);
                    g.HScroll.SmallChange = 20;
                    hOffset = Math.Max(0, Math.Min(hOffset, ContentWidth - visW));
                    g.HScroll.Value = Math.Min(hOffset, g.HScroll.Maximum);
                }
                else hOffset = 0;
            }
            finally { updatingScroll = false; }
        }

        internal void OnScroll()
        {
            GridControl g = GridControl;
            if (g == null || updatingScroll) return;
            if (g.VScroll.Visible) topRow = g.VScroll.Value;
            if (g.HScroll.Visible) hOffset = g.HScroll.Value;
            g.Invalidate();
        }

        private void MakeRowVisible(int row)
        {
            if (row < 0) return;
            int cap = VisibleRowCapacity;
            if (row < topRow) topRow = row;
            else if (row >= topRow + cap) topRow = row - cap + 1;
        }

        // ---- painting ----
        internal void Paint(Graphics g)
        {
            GridControl gc = GridControl;
            g.Clear(gc.BackColor);
            Rectangle data = DataArea;
            int headerH = HeaderHeight, rowH = RowHeight, indW = IndicatorW;
            Font font = GridFont;
            List<KeyValuePair<GridColumn, Rectangle>> cols = ColumnRects();
            int fixedRight = FixedRight();
            using (Pen grid = new Pen(Color.FromArgb(216, 216, 216)))
            using (Pen dark = new Pen(SystemColors.ControlDark))
            using (SolidBrush headerBrush = new SolidBrush(Color.FromArgb(235, 236, 239)))
            {
                // header
                g.FillRectangle(headerBrush, data.Left, data.Top, data.Width, headerH);
                g.DrawLine(dark, data.Left, data.Top + headerH - 1, data.Right, data.Top + headerH - 1);
                g.DrawLine(dark, data.Left + indW - 1, data.Top, data.Left + indW - 1, data.Top + headerH);
                foreach (bool fixedPass in new[] { false, true })
                    foreach (var kv in cols)
                    {
                        bool isFixed = kv.Key.Fixed == FixedStyle.Left;
                        if (isFixed != fixedPass) continue;
                        Rectangle r = new Rectangle(kv.Value.Left, data.Top, kv.Value.Width, headerH);
                        Rectangle clip = isFixed ? data : Rectangle.FromLTRB(fixedRight, data.Top, data.Right, data.Bottom);
                        if (r.Right < clip.Left || r.Left > clip.Right) continue;
                        g.SetClip(clip);
                        g.FillRectangle(headerBrush, r);
                        g.DrawLine(dark, r.Right - 1, r.Top + 2, r.Right - 1, r.Bottom - 3);
                        DrawHeaderText(g, kv.Key, r, font);
                        g.ResetClip();
                    }
                // rows
                int n = RowCount;
                int y = data.Top + headerH;
                SortedSet<int> sel;
                lock (sync) sel = new SortedSet<int>(selected);
                bool focused = gc.ContainsFocus;
                for (int row = topRow; row < n && y < data.Bottom; row++, y += rowH)
                {
                    object rowObj = GetRow(row);
                    Rectangle rowRect = new Rectangle(data.Left + indW, y, data.Width - indW, rowH);
                    bool isSel = sel.Contains(row);
                    bool isFocusedRow = row == focusedRow;
                    Color back = isSel ? (focused ? Color.FromArgb(173, 205, 245) : Color.FromArgb(210, 222, 240)) : gc.BackColor;
                    if (isFocusedRow && isSel) back = focused ? Color.FromArgb(140, 185, 240) : Color.FromArgb(195, 210, 235);
                    using (SolidBrush b = new SolidBrush(back)) g.FillRectangle(b, rowRect);
                    foreach (bool fixedPass in new[] { false, true })
                        foreach (var kv in cols)
                        {
                            bool isFixed = kv.Key.Fixed == FixedStyle.Left;
                            if (isFixed != fixedPass) continue;
                            Rectangle cell = new Rectangle(kv.Value.Left, y, kv.Value.Width, rowH);
                            Rectangle clip = isFixed ? data : Rectangle.FromLTRB(fixedRight, data.Top, data.Right, data.Bottom);
                            if (cell.Right < clip.Left || cell.Left > clip.Right) continue;
                            g.SetClip(Rectangle.Intersect(clip, new Rectangle(data.Left + indW, data.Top + headerH, data.Width - indW, data.Height - headerH)));
                            if (isFixed) using (SolidBrush b = new SolidBrush(back)) g.FillRectangle(b, cell);
                            DrawCell(g, kv.Key, rowObj, cell, font, back, isSel);
                            g.DrawLine(grid, cell.Right - 1, cell.Top, cell.Right - 1, cell.Bottom - 1);
                            g.ResetClip();
                        }
                    g.DrawLine(grid, data.Left + indW, y + rowH - 1, data.Right, y + rowH - 1);
                    DrawIndicator(g, row, new Rectangle(data.Left, y, indW, rowH), font, headerBrush, dark, isFocusedRow);
                }
                // indicator column below the last row
                if (y < data.Bottom)
                {
                    g.FillRectangle(headerBrush, data.Left, y, indW, data.Bottom - y);
                }
                g.DrawLine(dark, data.Left + indW - 1, data.Top + headerH, data.Left + indW - 1, data.Bottom);
                if (cols.Count == 0)
                {
                    // nothing to show
                }
                g.DrawRectangle(dark, 0, 0, gc.ClientSize.Width - 1, gc.ClientSize.Height - 1);
            }
        }

        private void DrawHeaderText(Graphics g, GridColumn c, Rectangle r, Font font)
        {
            Rectangle tr = Rectangle.Inflate(r, -4, 0);
            if (c.SortOrder != ColumnSortOrder.None)
            {
                int ax = r.Right - 12, ay = r.Top + r.Height / 2;
                Point[] tri = c.SortOrder == ColumnSortOrder.Ascending
                    ? new[] { new Point(ax, ay + 2), new Point(ax + 8, ay + 2), new Point(ax + 4, ay - 3) }
                    : new[] { new Point(ax, ay - 2), new Point(ax + 8, ay - 2), new Point(ax + 4, ay + 3) };
                g.FillPolygon(Brushes.DimGray, tri);
                tr.Width -= 12;
            }
            Font f = c.AppearanceHeader.GetFont(font);
            using (StringFormat sf = c.AppearanceHeader.CreateStringFormat(StringAlignment.Near, StringAlignment.Center))
            using (SolidBrush b = new SolidBrush(c.AppearanceHeader.GetForeColor(SystemColors.ControlText)))
            {
                sf.LineAlignment = StringAlignment.Center;
                g.DrawString(c.Caption, f, b, tr, sf);
            }
        }

        private void DrawIndicator(Graphics g, int row, Rectangle r, Font font, Brush headerBrush, Pen dark, bool isFocusedRow)
        {
            IndicatorObjectInfoArgs info = new IndicatorObjectInfoArgs(true);
            AppearanceObject app = new AppearanceObject();
            RowIndicatorCustomDrawEventHandler h = CustomDrawRowIndicator;
            if (h != null)
            {
                try { h(this, new RowIndicatorCustomDrawEventArgs(row, info, app)); } catch (Exception) { }
            }
            Color back = info.Appearance.BackColor;
            if (!back.IsEmpty) using (SolidBrush b = new SolidBrush(back)) g.FillRectangle(b, r);
            else g.FillRectangle(headerBrush, r);
            g.DrawLine(dark, r.Left, r.Bottom - 1, r.Right, r.Bottom - 1);
            if (isFocusedRow)
            {
                int cy = r.Top + r.Height / 2;
                g.FillPolygon(Brushes.DimGray, new[] { new Point(r.Left + 3, cy - 4), new Point(r.Left + 3, cy + 4), new Point(r.Left + 7, cy) });
            }
            if (!string.IsNullOrEmpty(info.DisplayText))
            {
                Rectangle tr = Rectangle.FromLTRB(r.Left + 8, r.Top, r.Right - 4, r.Bottom);
                using (StringFormat sf = app.CreateStringFormat(StringAlignment.Near, StringAlignment.Center))
                using (SolidBrush b = new SolidBrush(app.GetForeColor(SystemColors.ControlText)))
                {
                    sf.LineAlignment = StringAlignment.Center;
                    g.DrawString(info.DisplayText, app.GetFont(font), b, tr, sf);
                }
            }
        }

        private void DrawCell(Graphics g, GridColumn c, object rowObj, Rectangle cell, Font font, Color back, bool isSel)
        {
            object value = GetValue(rowObj, c.FieldName);
            AppearanceObject style = new AppearanceObject();
            c.AppearanceCell.CopyTo(style);
            foreach (StyleFormatCondition fc in formatConditions.List)
            {
                if (fc.Column != null && fc.Column != c) continue;
                if (Criteria.Evaluate(fc.Expression, f => GetValue(rowObj, f))) fc.Appearance.CopyTo(style);
            }
            Color cellBack = style.BackColor;
            if (!cellBack.IsEmpty && !isSel)
                using (SolidBrush b = new SolidBrush(cellBack)) g.FillRectangle(b, cell);
            else if (!cellBack.IsEmpty && isSel)
                using (SolidBrush b = new SolidBrush(Blend(cellBack, back))) g.FillRectangle(b, cell);
            Image img = value as Image;
            if (img == null && value is byte[] && c.ColumnEdit is RepositoryItemPictureEdit) img = ImageFromBytes((byte[])value);
            if (img != null)
            {
                try
                {
                    int w = Math.Min(img.Width, cell.Width - 2), hgt = Math.Min(img.Height, cell.Height - 2);
                    double k = Math.Min((double)w / img.Width, (double)hgt / img.Height);
                    int dw = Math.Max(1, (int)(img.Width * k)), dh = Math.Max(1, (int)(img.Height * k));
                    g.DrawImage(img, cell.Left + (cell.Width - dw) / 2, cell.Top + (cell.Height - dh) / 2, dw, dh);
                }
                catch (Exception) { }
                return;
            }
            string text = c.DisplayFormat.Format(value);
            if (string.IsNullOrEmpty(text)) return;
            Rectangle tr = Rectangle.Inflate(cell, -3, 0);
            using (StringFormat sf = style.CreateStringFormat(StringAlignment.Near, StringAlignment.Center))
            using (SolidBrush b = new SolidBrush(style.GetForeColor(SystemColors.WindowText)))
            {
                sf.LineAlignment = StringAlignment.Center;
                g.DrawString(text, style.GetFont(font), b, tr, sf);
            }
        }

        private static Color Blend(Color a, Color b)
        {
            return Color.FromArgb((a.R + b.R) / 2, (a.G + b.G) / 2, (a.B + b.B) / 2);
        }

        private static Image ImageFromBytes(byte[] bytes)
        {
            try { return Image.FromStream(new System.IO.MemoryStream(bytes)); } catch (Exception) { return null; }
        }

        // ---- input ----
        internal void OnMouseDown(MouseEventArgs e)
        {
            GridHitInfo hi = CalcHitInfo(e.Location);
            if (hi.InColumnHeader)
            {
                if (e.Button == MouseButtons.Left)
                {
                    GridColumn edge = ResizeEdgeAt(e.X);
                    if (edge != null) { resizing = edge; resizeStartX = e.X; resizeStartWidth = edge.Width; GridControl.Capture = true; }
                    else pressedHeader = hi.Column;
                }
                return;
            }
            if (!hi.InRow) return;
            int row = hi.RowHandle;
            bool ctrl = (Control.ModifierKeys & Keys.Control) != 0;
            bool shift = (Control.ModifierKeys & Keys.Shift) != 0;
            lock (sync)
            {
                if (e.Button == MouseButtons.Left || !selected.Contains(row))
                {
                    if (optionsSelection.MultiSelect && e.Button == MouseButtons.Left && ctrl)
                    {
                        if (!selected.Remove(row)) selected.Add(row);
                        anchorRow = row;
                    }
                    else if (optionsSelection.MultiSelect && e.Button == MouseButtons.Left && shift && anchorRow >= 0)
                    {
                        selected.Clear();
                        for (int i = Math.Min(anchorRow, row); i <= Math.Max(anchorRow, row); i++) selected.Add(i);
                    }
                    else
                    {
                        selected.Clear();
                        selected.Add(row);
                        anchorRow = row;
                    }
                }
                focusedRow = row;
            }
            GridControl.Invalidate();
            if (hi.InRowCell)
            {
                RowCellClickEventHandler h = RowCellClick;
                if (h != null) h(this, new RowCellClickEventArgs(e, row, hi.Column));
            }
        }

        private GridColumn ResizeEdgeAt(int x)
        {
            foreach (var kv in ColumnRects())
                if (Math.Abs(x - kv.Value.Right) <= 3) return kv.Key;
            return null;
        }

        internal void OnMouseMove(MouseEventArgs e)
        {
            GridControl gc = GridControl;
            if (resizing != null)
            {
                resizing.Width = Math.Max(10, resizeStartWidth + e.X - resizeStartX);
                return;
            }
            GridHitInfo hi = CalcHitInfo(e.Location);
            gc.Cursor = hi.InColumnHeader && ResizeEdgeAt(e.X) != null ? Cursors.VSplit : Cursors.Default;
        }

        internal void OnMouseUp(MouseEventArgs e)
        {
            GridControl gc = GridControl;
            if (resizing != null) { resizing = null; gc.Capture = false; return; }
            GridHitInfo hi = CalcHitInfo(e.Location);
            if (e.Button == MouseButtons.Left && pressedHeader != null && hi.InColumnHeader && hi.Column == pressedHeader
                && pressedHeader.OptionsColumn.AllowSort != DefaultBoolean.False)
            {
                GridColumn c = pressedHeader;
                pressedHeader = null;
                ToggleSort(c);
                return;
            }
            pressedHeader = null;
            if (e.Button == MouseButtons.Right && (hi.InRow || hi.InColumnHeader))
            {
                PopupMenuShowingEventHandler h = PopupMenuShowing;
                if (h != null) h(this, new PopupMenuShowingEventArgs(hi.InRow ? GridMenuType.Row : (GridMenuType)0, hi));
            }
        }

        internal void OnMouseWheel(MouseEventArgs e)
        {
            GridControl gc = GridControl;
            if (!gc.VScroll.Visible) return;
            int v = gc.VScroll.Value - Math.Sign(e.Delta) * 3;
            v = Math.Max(0, Math.Min(v, gc.VScroll.Maximum - gc.VScroll.LargeChange + 1));
            gc.VScroll.Value = Math.Max(0, v);
        }

        internal void OnKeyDown(KeyEventArgs e)
        {
            int n = RowCount;
            if (n == 0) return;
            if (e.Control && e.KeyCode == Keys.A) { SelectAll(); e.Handled = true; return; }
            int row = focusedRow < 0 ? 0 : focusedRow;
            int cap = VisibleRowCapacity;
            switch (e.KeyCode)
            {
                case Keys.Up: row--; break;
                case Keys.Down: row++; break;
                case Keys.PageUp: row -= cap; break;
                case Keys.PageDown: row += cap; break;
                case Keys.Home: row = 0; break;
                case Keys.End: row = n - 1; break;
                default: return;
            }
            row = Math.Max(0, Math.Min(n - 1, row));
            lock (sync)
            {
                if (optionsSelection.MultiSelect && e.Shift && anchorRow >= 0)
                {
                    selected.Clear();
                    for (int i = Math.Min(anchorRow, row); i <= Math.Max(anchorRow, row); i++) selected.Add(i);
                }
                else
                {
                    selected.Clear();
                    selected.Add(row);
                    anchorRow = row;
                }
                focusedRow = row;
            }
            MakeRowVisible(row);
            UpdateScrollBars();
            GridControl.Invalidate();
            e.Handled = true;
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.Drawing
{
    public class IndicatorObjectInfoArgs
    {
        private readonly AppearanceObject appearance = new AppearanceObject();
        internal IndicatorObjectInfoArgs(bool isRowIndicator) { IsRowIndicator = isRowIndicator; }
        public string DisplayText { get; set; }
        public bool IsRowIndicator { get; private set; }
        public AppearanceObject Appearance { get { return appearance; } }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridHitInfo
    {
        internal GridHitInfo() { }
        public bool InRowCell { get; internal set; }
        public int RowHandle { get; internal set; }
        internal bool InRow { get; set; }
        internal bool InRowIndicator { get; set; }
        internal bool InColumnHeader { get; set; }
        internal GridColumn Column { get; set; }
    }
}
