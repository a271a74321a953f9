// Stand-in for DevExpress, written for TelteTor, on plain System.Windows.Forms.
// DevExpress.XtraPrinting: export targets and options for BaseView.Export.
namespace DevExpress.XtraPrinting
{
    public enum ExportTarget { Xls = 0, Pdf = 2, Html = 3, Rtf = 5 }

    public enum TextExportMode { Value = 0 }

    public class ExportOptionsBase
    {
        internal ExportOptionsBase() { }
    }

    public class XlsExportOptions : ExportOptionsBase
    {
        public XlsExportOptions(TextExportMode textExportMode, bool showGridLines, bool exportHyperlinks, bool suppress256ColumnsWarning, bool suppress65536RowsWarning)
        {
            TextExportMode = textExportMode;
            ShowGridLines = showGridLines;
        }
        internal TextExportMode TextExportMode { get; private set; }
        internal bool ShowGridLines { get; private set; }
    }
}
