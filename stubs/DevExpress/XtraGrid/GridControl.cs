// Stand-in for DevExpress, written for TelteTor, on plain System.Windows.Forms.
// DevExpress.XtraGrid: the grid control (a painted control whose main view draws and handles
// input) and conditional formats.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public class GridControl : Control, ISupportInitialize
    {
        private object dataSource;
        private BaseView mainView;
        private readonly RepositoryItemCollection repositoryItems = new RepositoryItemCollection();
        private readonly ViewRepositoryCollection viewCollection = new ViewRepositoryCollection();
        internal readonly VScrollBar VScroll = new VScrollBar();
        internal readonly HScrollBar HScroll = new HScrollBar();

        public GridControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint
                | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            BackColor = SystemColors.Window;
            VScroll.Visible = false;
            HScroll.Visible = false;
            VScroll.ValueChanged += delegate { GridView v = mainView as GridView; if (v != null) v.OnScroll(); };
            HScroll.ValueChanged += delegate { GridView v = mainView as GridView; if (v != null) v.OnScroll(); };
            Controls.Add(VScroll);
            Controls.Add(HScroll);
        }

        /// <summary>The bound data (a DataTable, DataView or list); read back as the same object.</summary>
        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                if (mainView != null) mainView.OnDataSourceChanged();
            }
        }

        public BaseView MainView
        {
            get { return mainView; }
            set
            {
                mainView = value;
                if (value != null)
                {
                    value.GridControl = this;
                    value.OnDataSourceChanged();
                }
                Invalidate();
            }
        }

        public BaseView DefaultView { get { return mainView; } }
        public RepositoryItemCollection RepositoryItems { get { return repositoryItems; } }
        public ViewRepositoryCollection ViewCollection { get { return viewCollection; } }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { if (mainView != null) mainView.OnDataSourceChanged(); }

        private GridView View { get { return mainView as GridView; } }

        protected override void OnPaint(PaintEventArgs e)
        {
            GridView v = View;
            if (v != null) v.Paint(e.Graphics);
            else e.Graphics.Clear(BackColor);
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            GridView v = View;
            if (v != null) v.UpdateScrollBars();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (!Focused) Focus();
            GridView v = View;
            if (v != null) v.OnMouseDown(e);
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            GridView v = View;
            if (v != null) v.OnMouseMove(e);
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            GridView v = View;
            if (v != null) v.OnMouseUp(e);
            base.OnMouseUp(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            GridView v = View;
            if (v != null) v.OnMouseWheel(e);
            base.OnMouseWheel(e);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up: case Keys.Down: case Keys.Left: case Keys.Right:
                case Keys.PageUp: case Keys.PageDown: case Keys.Home: case Keys.End:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            GridView v = View;
            if (v != null) v.OnKeyDown(e);
            base.OnKeyDown(e);
        }

        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Invalidate(); }
        protected override void OnLostFocus(EventArgs e) { base.OnLostFocus(e); Invalidate(); }

        protected override Size DefaultSize { get { return new Size(400, 200); } }

        /// <summary>Repaints from any thread.</summary>
        internal void InvalidateSafe()
        {
            if (IsDisposed) return;
            if (IsHandleCreated && InvokeRequired)
            {
                try { BeginInvoke(new MethodInvoker(delegate { GridView v = View; if (v != null) v.UpdateScrollBars(); Invalidate(); })); }
                catch (InvalidOperationException) { }
            }
            else
            {
                GridView v = View;
                if (v != null) v.UpdateScrollBars();
                Invalidate();
            }
        }
    }

    public class ViewRepositoryCollection
    {
        private readonly List<BaseView> views = new List<BaseView>();
        internal ViewRepositoryCollection() { }
        public void AddRange(BaseView[] items) { if (items != null) views.AddRange(items); }
    }

    public enum FormatConditionEnum { Expression = 12 }

    /// <summary>Colours a column's cells (or the whole row when Column is null) in the rows where Expression holds.</summary>
    public class StyleFormatCondition
    {
        private readonly AppearanceObject appearance = new AppearanceObject();
        public StyleFormatCondition() { }
        public AppearanceObject Appearance { get { return appearance; } }
        public GridColumn Column { get; set; }
        public FormatConditionEnum Condition { get; set; }
        public string Expression { get; set; }
        public object Value1 { get; set; }
    }

    public class StyleFormatConditionCollection
    {
        private readonly List<StyleFormatCondition> conditions = new List<StyleFormatCondition>();
        internal StyleFormatConditionCollection() { }
        public void AddRange(StyleFormatCondition[] items) { if (items != null) conditions.AddRange(items); }
        internal List<StyleFormatCondition> List { get { return conditions; } }
    }
}
