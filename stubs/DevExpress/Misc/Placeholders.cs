// Stand-in for DevExpress, written for TelteTor, on plain System.Windows.Forms.
// Namespaces the code imports but takes no type from: each holds one internal placeholder so that
// the `using` directives resolve (a namespace needs at least one type to exist in an assembly).
namespace DevExpress.Data.Filtering { internal static class NamespacePlaceholder { } }
namespace DevExpress.Skins { internal static class NamespacePlaceholder { } }
namespace DevExpress.UserSkins { internal static class NamespacePlaceholder { } }
namespace DevExpress.Utils.Win { internal static class NamespacePlaceholder { } }
namespace DevExpress.XtraBars.Alerter { internal static class NamespacePlaceholder { } }
namespace DevExpress.XtraBars.Localization { internal static class NamespacePlaceholder { } }
namespace DevExpress.XtraEditors.DXErrorProvider { internal static class NamespacePlaceholder { } }
namespace DevExpress.XtraExport { internal static class NamespacePlaceholder { } }
namespace DevExpress.XtraGrid.Export { internal static class NamespacePlaceholder { } }
namespace DevExpress.XtraGrid.Menu { internal static class NamespacePlaceholder { } }
namespace DevExpress.XtraGrid.Views.BandedGrid { internal static class NamespacePlaceholder { } }
namespace DevExpress.XtraGrid.Views.BandedGrid.Drawing { internal static class NamespacePlaceholder { } }
namespace DevExpress.XtraGrid.Views.Card { internal static class NamespacePlaceholder { } }
namespace DevExpress.XtraGrid.Views.Layout { internal static class NamespacePlaceholder { } }
namespace DevExpress.XtraPrinting.Export { internal static class NamespacePlaceholder { } }
namespace DevExpress.XtraTreeList.Nodes.Operations { internal static class NamespacePlaceholder { } }
