// Stand-in for DevExpress, written for TelteTor, on plain System.Windows.Forms.
// Writes a grid view's visible columns (in VisibleIndex order, with their captions) and rows
// (in shown order) to a file (not part of the DevExpress surface): Xls as an Excel 2003 XML
// spreadsheet, Html as a table, Rtf as a table, Pdf as pages of the table drawn as images.
// Works on grids that were never shown.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Text;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;

namespace DevExpress.StandIn.Internal
{
    internal static class GridExporter
    {
        public static void Export(GridView view, ExportTarget target, string path, ExportOptionsBase options)
        {
            if (view == null) throw new ArgumentNullException("view");
            List<GridColumn> cols = new List<GridColumn>(view.VisibleColumnsList);
            List<string[]> rows = new List<string[]>();
            int n = view.RowCount;
            for (int r = 0; r < n; r++)
            {
                object row = view.GetRow(r);
                string[] cells = new string[cols.Count];
                for (int c = 0; c < cols.Count; c++)
                {
                    object v = GridView.GetValue(row, cols[c].FieldName);
                    cells[c] = v is Image || v is byte[] ? "" : cols[c].DisplayFormat.Format(v);
                }
                rows.Add(cells);
            }
            string[] headers = cols.ConvertAll(c => c.Caption).ToArray();
            switch (target)
            {
                case ExportTarget.Xls: WriteXls(path, headers, rows); break;
                case ExportTarget.Html: WriteHtml(path, headers, rows); break;
                case ExportTarget.Rtf: WriteRtf(path, headers, rows); break;
                case ExportTarget.Pdf: WritePdf(path, headers, rows); break;
                default: WriteHtml(path, headers, rows); break;
            }
        }

        private static string Xml(string s)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char ch in s ?? "")
            {
                switch (ch)
                {
                    case '&': sb.Append("&amp;"); break;
                    case '<': sb.Append("&lt;"); break;
                    case '>': sb.Append("&gt;"); break;
                    case '"': sb.Append("&quot;"); break;
                    default:
                        if (ch < 32 && ch != '\t' && ch != '\n' && ch != '\r') break;
                        sb.Append(ch);
                        break;
                }
            }
            return sb.ToString();
        }

        private static void WriteXls(string path, string[] headers, List<string[]> rows)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<?mso-application progid=\"Excel.Sheet\"?>\n");
            sb.Append("<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\">\n");
            sb.Append("<Styles><Style ss:ID=\"h\"><Font ss:Bold=\"1\"/></Style></Styles>\n");
            sb.Append("<Worksheet ss:Name=\"Sheet1\"><Table>\n<Row>");
            foreach (string h in headers) sb.Append("<Cell ss:StyleID=\"h\"><Data ss:Type=\"String\">").Append(Xml(h)).Append("</Data></Cell>");
            sb.Append("</Row>\n");
            foreach (string[] r in rows)
            {
                sb.Append("<Row>");
                foreach (string v in r)
                {
                    double d;
                    bool num = v.Length > 0 && v.Length < 16 && double.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out d) && !v.StartsWith("0") || v == "0";
                    sb.Append("<Cell><Data ss:Type=\"").Append(num ? "Number" : "String").Append("\">").Append(Xml(v)).Append("</Data></Cell>");
                }
                sb.Append("</Row>\n");
            }
            sb.Append("</Table></Worksheet></Workbook>\n");
            File.WriteAllText(path, sb.ToString(), new UTF8Encoding(false));
        }

        private static void WriteHtml(string path, string[] headers, List<string[]> rows)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<!DOCTYPE html>\n<html><head><meta charset=\"utf-8\"><title>Export</title>\n");
            sb.Append("<style>table{border-collapse:collapse}td,th{border:1px solid #999;padding:2px 6px}th{background:#eee}</style></head><body>\n<table>\n<tr>");
            foreach (string h in headers) sb.Append("<th>").Append(Xml(h)).Append("</th>");
            sb.Append("</tr>\n");
            foreach (string[] r in rows)
            {
                sb.Append("<tr>");
                foreach (string v in r) sb.Append("<td>").Append(Xml(v)).Append("</td>");
                sb.Append("</tr>\n");
            }
            sb.Append("</table>\n</body></html>\n");
            File.WriteAllText(path, sb.ToString(), new UTF8Encoding(false));
        }

        private static string Rtf(string s)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char ch in s ?? "")
            {
                if (ch == '\\' || ch == '{' || ch == '}') sb.Append('\\').Append(ch);
                else if (ch < 128) sb.Append(ch);
                else sb.Append("\\u").Append((short)ch).Append('?');
            }
            return sb.ToString();
        }

        private static void WriteRtf(string path, string[] headers, List<string[]> rows)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("{\\rtf1\\ansi\\deff0{\\fonttbl{\\f0 Arial;}}\\fs18\n");
            List<string[]> all = new List<string[]>();
            all.Add(headers);
            all.AddRange(rows);
            for (int i = 0; i < all.Count; i++)
            {
                sb.Append("\\trowd\\trgaph60");
                for (int c = 0; c < headers.Length; c++)
                    sb.Append("\\clbrdrt\\brdrs\\clbrdrl\\brdrs\\clbrdrb\\brdrs\\clbrdrr\\brdrs\\cellx").Append((c + 1) * 1600);
                sb.Append('\n');
                foreach (string v in all[i])
                {
                    sb.Append("\\pard\\intbl");
                    if (i == 0) sb.Append("\\b ");
                    else sb.Append(' ');
                    sb.Append(Rtf(v));
                    if (i == 0) sb.Append("\\b0");
                    sb.Append("\\cell\n");
                }
                sb.Append("\\row\n");
            }
            sb.Append("}\n");
            File.WriteAllText(path, sb.ToString(), Encoding.ASCII);
        }

        /// <summary>A PDF whose pages are the table drawn with GDI+ (so any script shows) and stored as JPEG images.</summary>
        private static void WritePdf(string path, string[] headers, List<string[]> rows)
        {
            const int pageW = 1190, pageH = 1684;   // A4 at 144 dpi
            const int margin = 60, rowH = 30;
            int perPage = Math.Max(1, (pageH - 2 * margin) / rowH - 1);
            int pages = Math.Max(1, (rows.Count + perPage - 1) / perPage);
            List<byte[]> jpegs = new List<byte[]>();
            using (Font font = new Font(FontFamily.GenericSansSerif, 16f, GraphicsUnit.Pixel))
            using (Font bold = new Font(FontFamily.GenericSansSerif, 16f, FontStyle.Bold, GraphicsUnit.Pixel))
            {
                int colW = headers.Length > 0 ? (pageW - 2 * margin) / headers.Length : pageW;
                for (int p = 0; p < pages; p++)
                {
                    using (Bitmap bmp = new Bitmap(pageW, pageH))
                    using (Graphics g = Graphics.FromImage(bmp))
                    {
                        g.Clear(Color.White);
                        g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                        int y = margin;
                        DrawPdfRow(g, headers, margin, y, colW, rowH, bold, Color.FromArgb(235, 235, 235));
                        y += rowH;
                        for (int i = p * perPage; i < Math.Min(rows.Count, (p + 1) * perPage); i++, y += rowH)
                            DrawPdfRow(g, rows[i], margin, y, colW, rowH, font, Color.White);
                        using (MemoryStream ms = new MemoryStream())
                        {
                            bmp.Save(ms, ImageFormat.Jpeg);
                            jpegs.Add(ms.ToArray());
                        }
                    }
                }
            }
            WritePdfFile(path, jpegs, pageW, pageH);
        }

        private static void DrawPdfRow(Graphics g, string[] cells, int x, int y, int colW, int rowH, Font font, Color back)
        {
            using (StringFormat sf = new StringFormat { LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter, FormatFlags = StringFormatFlags.NoWrap })
            using (SolidBrush b = new SolidBrush(back))
            {
                for (int c = 0; c < cells.Length; c++)
                {
                    Rectangle r = new Rectangle(x + c * colW, y, colW, rowH);
                    g.FillRectangle(b, r);
                    g.DrawRectangle(Pens.Gray, r);
                    g.DrawString(cells[c], font, Brushes.Black, Rectangle.Inflate(r, -4, 0), sf);
                }
            }
        }

        private static void WritePdfFile(string path, List<byte[]> jpegs, int imgW, int imgH)
        {
            // Page size in points: A4 (595 x 842).
            const int pw = 595, ph = 842;
            using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                List<long> offsets = new List<long>();
                Action<string> w = s => { byte[] b = Encoding.ASCII.GetBytes(s); fs.Write(b, 0, b.Length); };
                w("%PDF-1.4\n%\u00e2\u00e3\n");
                int pageCount = jpegs.Count;
                // objects: 1 catalog, 2 pages, then per page: page, content, image
                int objCount = 2 + pageCount * 3;
                offsets.Add(0);
                offsets.Add(fs.Position); w("1 0 obj\n<< /Type /Catalog /Pages 2 0 R >>\nendobj\n");
                StringBuilder kids = new StringBuilder();
                for (int i = 0; i < pageCount; i++) kids.Append(3 + i * 3).Append(" 0 R ");
                offsets.Add(fs.Position); w("2 0 obj\n<< /Type /Pages /Kids [" + kids + "] /Count " + pageCount + " >>\nendobj\n");
                for (int i = 0; i < pageCount; i++)
                {
                    int pageObj = 3 + i * 3, contentObj = pageObj + 1, imageObj = pageObj + 2;
                    offsets.Add(fs.Position);
                    w(pageObj + " 0 obj\n<< /Type /Page /Parent 2 0 R /MediaBox [0 0 " + pw + " " + ph + "] /Resources << /XObject << /Im0 " + imageObj + " 0 R >> >> /Contents " + contentObj + " 0 R >>\nendobj\n");
                    string content = "q " + pw + " 0 0 " + ph + " 0 0 cm /Im0 Do Q\n";
                    offsets.Add(fs.Position);
                    w(contentObj + " 0 obj\n<< /Length " + content.Length + " >>\nstream\n" + content + "endstream\nendobj\n");
                    offsets.Add(fs.Position);
                    w(imageObj + " 0 obj\n<< /Type /XObject /Subtype /Image /Width " + imgW + " /Height " + imgH + " /ColorSpace /DeviceRGB /BitsPerComponent 8 /Filter /DCTDecode /Length " + jpegs[i].Length + " >>\nstream\n");
                    fs.Write(jpegs[i], 0, jpegs[i].Length);
                    w("\nendstream\nendobj\n");
                }
                long xref = fs.Position;
                w("xref\n0 " + (objCount + 1) + "\n0000000000 65535 f \n");
                for (int i = 1; i <= objCount; i++) w(offsets[i].ToString("D10") + " 00000 n \n");
                w("trailer\n<< /Size " + (objCount + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
            }
        }
    }
}
