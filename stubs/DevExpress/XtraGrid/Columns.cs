// Stand-in for DevExpress, written for TelteTor, on plain System.Windows.Forms.
// DevExpress.XtraGrid.Columns: grid columns with DevExpress's Visible/VisibleIndex rules (setting
// VisibleIndex inserts the column at that place among the visible ones; hidden means -1).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Columns
{
    // 0 (not fixed) is the default; the code only names Left.
    public enum FixedStyle { Left = 1 }

    public class OptionsColumn
    {
        internal OptionsColumn() { AllowEdit = true; }
        public bool AllowEdit { get; set; }
        public bool ReadOnly { get; set; }
        public DefaultBoolean AllowSort { get; set; }
    }

    public class OptionsColumnFilter
    {
        internal OptionsColumnFilter() { AllowAutoFilter = true; }
        public bool AllowAutoFilter { get; set; }
    }

    public class GridColumn : Component
    {
        private string caption = "";
        private string fieldName = "";
        private int width = 75;
        private FixedStyle fixedStyle;
        private readonly FormatInfo displayFormat = new FormatInfo();
        private readonly OptionsColumn optionsColumn = new OptionsColumn();
        private readonly OptionsColumnFilter optionsFilter = new OptionsColumnFilter();
        private readonly AppearanceObject appearanceCell = new AppearanceObject();
        private readonly AppearanceObject appearanceHeader = new AppearanceObject();

        // Used while the column is not in a view yet (designer order varies).
        internal int PendingVisibleIndex = -1;

        public GridColumn()
        {
            appearanceCell.Changed += delegate { Invalidate(); };
            appearanceHeader.Changed += delegate { Invalidate(); };
        }

        internal GridView View { get; set; }

        public string Caption { get { return caption; } set { caption = value ?? ""; Invalidate(); } }
        public string FieldName { get { return fieldName; } set { fieldName = value ?? ""; Invalidate(); } }
        public string FieldNameSortGroup { get; set; }
        public string Name { get; set; }
        public ColumnSortOrder SortOrder { get; internal set; }
        public RepositoryItem ColumnEdit { get; set; }
        public FormatInfo DisplayFormat { get { return displayFormat; } }
        public FixedStyle Fixed { get { return fixedStyle; } set { fixedStyle = value; Invalidate(); } }
        public OptionsColumn OptionsColumn { get { return optionsColumn; } }
        public OptionsColumnFilter OptionsFilter { get { return optionsFilter; } }
        public int Width { get { return width; } set { width = Math.Max(1, value); Invalidate(); } }
        public AppearanceObject AppearanceCell { get { return appearanceCell; } }
        public AppearanceObject AppearanceHeader { get { return appearanceHeader; } }

        public bool Visible
        {
            get { return VisibleIndex >= 0; }
            set
            {
                if (value == Visible) return;
                if (value) VisibleIndex = View != null ? View.VisibleColumnsList.Count : int.MaxValue;
                else VisibleIndex = -1;
            }
        }

        /// <summary>Position among the visible columns; setting it moves the column there (others shift), -1 hides it.</summary>
        public int VisibleIndex
        {
            get { return View != null ? View.VisibleColumnsList.IndexOf(this) : PendingVisibleIndex; }
            set
            {
                if (View == null) { PendingVisibleIndex = value < 0 ? -1 : value; return; }
                View.SetVisibleIndex(this, value);
            }
        }

        internal string SortFieldName
        {
            get { return !string.IsNullOrEmpty(FieldNameSortGroup) ? FieldNameSortGroup : FieldName; }
        }

        private void Invalidate() { if (View != null) View.InvalidateGrid(); }

        public override string ToString() { return caption; }
    }

    public class GridColumnCollection : IEnumerable
    {
        private readonly List<GridColumn> columns = new List<GridColumn>();
        private readonly GridView view;
        internal GridColumnCollection(GridView view) { this.view = view; }

        public void AddRange(GridColumn[] items)
        {
            if (items == null) return;
            List<GridColumn> added = new List<GridColumn>();
            foreach (GridColumn c in items)
            {
                if (c == null || columns.Contains(c)) continue;
                columns.Add(c);
                added.Add(c);
            }
            view.OnColumnsAdded(added);
        }

        public int Count { get { return columns.Count; } }

        public GridColumn this[int index] { get { return columns[index]; } }

        /// <summary>The column bound to a field, or null when there is none.</summary>
        public GridColumn this[string fieldName]
        {
            get
            {
                foreach (GridColumn c in columns)
                    if (c.FieldName == fieldName) return c;
                return null;
            }
        }

        public IEnumerator GetEnumerator() { return columns.GetEnumerator(); }

        internal List<GridColumn> List { get { return columns; } }
    }

    public class GridColumnReadOnlyCollection
    {
        private readonly List<GridColumn> columns;
        internal GridColumnReadOnlyCollection(List<GridColumn> columns) { this.columns = columns; }
        public int Count { get { return columns.Count; } }
        public GridColumn this[int index] { get { return columns[index]; } }
    }
}
