// Part of the Crystal Reports engine stand-in: writes what a ReportDocument keeps (title, parameter
// values, every table of its DataSet) as a PDF table (PDFsharp), a CSV that Excel opens, or a printed
// listing.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;

namespace CrystalDecisions.CrystalReports.Engine
{
    internal static class ReportWriter
    {
        private const double Margin = 30, RowHeight = 9, MaxColumnWidth = 150;

        internal static string Text(object value)
        {
            if (value == null || value == DBNull.Value) return string.Empty;
            if (value is DateTime d) return d.TimeOfDay == TimeSpan.Zero ? d.ToString("yyyy-MM-dd") : d.ToString("yyyy-MM-dd HH:mm");
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        private static IEnumerable<DataTable> Tables(ReportDocument report) =>
            report.Data == null ? Enumerable.Empty<DataTable>() : report.Data.Tables.Cast<DataTable>().Where(t => t.Columns.Count > 0);

        private static IEnumerable<string> ParameterLines(ReportDocument report) =>
            report.Parameters.Select(p => p.Name + ": " + Text(p.Value));

        /// <summary>
        /// The Crystal Reports Excel export writes a formatted workbook; this writes
        /// comma-separated text with a UTF-8 byte-order mark, quoting a cell only when it holds a
        /// comma, quote or line break.
        /// </summary>
        internal static void WriteCsv(ReportDocument report, string path)
        {
            var sb = new StringBuilder();
            sb.AppendLine(Csv(new[] { report.Title }));
            foreach (var line in ParameterLines(report)) sb.AppendLine(Csv(new[] { line }));
            foreach (var table in Tables(report))
            {
                sb.AppendLine();
                sb.AppendLine(Csv(new[] { table.TableName }));
                sb.AppendLine(Csv(table.Columns.Cast<DataColumn>().Select(c => c.ColumnName)));
                foreach (DataRow row in table.Rows) sb.AppendLine(Csv(row.ItemArray.Select(Text)));
            }

            File.WriteAllText(path, sb.ToString(), new UTF8Encoding(true));
        }

        private static string Csv(IEnumerable<string> cells) =>
            string.Join(",", cells.Select(c => c.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0 ? c : "\"" + c.Replace("\"", "\"\"") + "\""));

        /// <summary>
        /// Crystal Reports renders the report's designed layout into the PDF; this draws only the
        /// title, parameter lines and raw table grids in 7-point type, cutting cell text that is
        /// wider than its column, which is capped at 150 points.
        /// </summary>
        internal static void WritePdf(ReportDocument report, string path)
        {
            if (GlobalFontSettings.FontResolver == null) GlobalFontSettings.FontResolver = new SystemFontResolver();
            using (var doc = new PdfDocument())
            {
                doc.Info.Title = report.Title;
                var pdf = new PdfPages(doc);
                pdf.Line(report.Title, pdf.Bold, 0);
                foreach (var line in ParameterLines(report)) pdf.Line(line, pdf.Font, 0);
                foreach (var table in Tables(report))
                {
                    pdf.Y += RowHeight;
                    pdf.Line(table.TableName + " (" + table.Rows.Count + " rows)", pdf.Bold, 0);
                    // Columns too many for one page width are printed in bands, each band all rows.
                    foreach (var band in Bands(pdf, table))
                    {
                        pdf.Row(band, band.Select(c => c.Item1.ColumnName), pdf.Bold);
                        foreach (DataRow row in table.Rows)
                        {
                            if (pdf.Row(band, band.Select(c => Text(row[c.Item1])), pdf.Font))
                                pdf.Row(band, band.Select(c => c.Item1.ColumnName), pdf.Bold);
                        }

                        pdf.Y += RowHeight / 2;
                    }
                }

                doc.Save(path);
            }
        }

        private static List<List<Tuple<DataColumn, double>>> Bands(PdfPages pdf, DataTable table)
        {
            var bands = new List<List<Tuple<DataColumn, double>>>();
            var band = new List<Tuple<DataColumn, double>>();
            double used = 0, room = pdf.Width - 2 * Margin;
            foreach (DataColumn col in table.Columns)
            {
                var width = table.Rows.Cast<DataRow>().Select(r => Text(r[col])).Concat(new[] { col.ColumnName })
                                 .Max(s => pdf.Measure(s, pdf.Bold)) + 6;
                width = Math.Min(width, MaxColumnWidth);
                if (band.Count > 0 && used + width > room)
                {
                    bands.Add(band);
                    band = new List<Tuple<DataColumn, double>>();
                    used = 0;
                }

                band.Add(Tuple.Create(col, width));
                used += width;
            }

            if (band.Count > 0) bands.Add(band);
            return bands;
        }

        /// <summary>Landscape pages written top to bottom.</summary>
        private class PdfPages
        {
            private readonly PdfDocument _doc;
            private XGraphics _gfx;
            internal readonly XFont Font = new XFont("Sans", 7), Bold = new XFont("Sans", 7, XFontStyleEx.Bold);
            internal double Y, Width, Height;

            internal PdfPages(PdfDocument doc)
            {
                _doc = doc;
                NewPage();
            }

            private void NewPage()
            {
                var page = _doc.AddPage();
                page.Size = PageSize.A4;
                page.Orientation = PageOrientation.Landscape;
                _gfx?.Dispose();
                _gfx = XGraphics.FromPdfPage(page);
                Width = page.Width.Point;
                Height = page.Height.Point;
                Y = Margin;
            }

            internal double Measure(string s, XFont font) => _gfx.MeasureString(s, font).Width;

            internal void Line(string text, XFont font, double x)
            {
                if (Y + RowHeight > Height - Margin) NewPage();
                _gfx.DrawString(text, font, XBrushes.Black, Margin + x, Y + RowHeight - 2);
                Y += RowHeight;
            }

            /// <summary>Writes one row of cells, each cut to its column; true when a new page was begun.</summary>
            internal bool Row(List<Tuple<DataColumn, double>> band, IEnumerable<string> cells, XFont font)
            {
                var newPage = Y + RowHeight > Height - Margin;
                if (newPage) NewPage();
                double x = Margin;
                var i = 0;
                foreach (var cell in cells)
                {
                    var width = band[i++].Item2;
                    var text = cell;
                    while (text.Length > 1 && Measure(text, font) > width - 4) text = text.Substring(0, text.Length - 1);
                    _gfx.DrawString(text, font, XBrushes.Black, x + 2, Y + RowHeight - 2);
                    _gfx.DrawRectangle(XPens.LightGray, x, Y, width, RowHeight);
                    x += width;
                }

                Y += RowHeight;
                return newPage;
            }
        }

        /// <summary>
        /// Crystal Reports prints the designed layout; this prints plain text lines, with cells
        /// joined by " | " and not aligned in columns, one font height apart within the page
        /// margins.
        /// </summary>
        internal static void Print(ReportDocument report, PrinterSettings printerSettings, PageSettings pageSettings)
        {
            var lines = new List<string> { report.Title };
            lines.AddRange(ParameterLines(report));
            foreach (var table in Tables(report))
            {
                lines.Add(string.Empty);
                lines.Add(table.TableName);
                lines.Add(string.Join(" | ", table.Columns.Cast<DataColumn>().Select(c => c.ColumnName)));
                lines.AddRange(table.Rows.Cast<DataRow>().Select(r => string.Join(" | ", r.ItemArray.Select(Text))));
            }

            var next = 0;
            using (var font = new Font(FontFamily.GenericSansSerif, 7))
            using (var printDocument = new PrintDocument { PrinterSettings = printerSettings, DefaultPageSettings = pageSettings, DocumentName = report.Title })
            {
                printDocument.PrintPage += (s, e) =>
                {
                    float y = e.MarginBounds.Top, height = font.GetHeight(e.Graphics);
                    while (next < lines.Count && y + height <= e.MarginBounds.Bottom)
                    {
                        e.Graphics.DrawString(lines[next++], font, Brushes.Black, e.MarginBounds.Left, y);
                        y += height;
                    }

                    e.HasMorePages = next < lines.Count;
                };
                printDocument.Print();
            }
        }
    }

    /// <summary>
    /// PDFsharp 6 finds no fonts by itself off Windows: every face is drawn with one TrueType file the
    /// machine has, DejaVu Sans first (Debian's fonts-dejavu-core, which fontconfig and so Mono bring),
    /// then Liberation Sans or Arial, else the first .ttf under /usr/share/fonts or the Windows fonts folder.
    /// </summary>
    internal class SystemFontResolver : IFontResolver
    {
        private static readonly Lazy<byte[]> FontFile = new Lazy<byte[]>(() =>
        {
            var files = new[] { "/usr/share/fonts", Environment.GetFolderPath(Environment.SpecialFolder.Fonts) }
                .Where(d => !string.IsNullOrEmpty(d) && Directory.Exists(d))
                .SelectMany(d => Directory.GetFiles(d, "*.ttf", SearchOption.AllDirectories)).ToList();
            var file = new[] { "DejaVuSans.ttf", "LiberationSans-Regular.ttf", "arial.ttf" }
                           .Select(n => files.FirstOrDefault(f => string.Equals(Path.GetFileName(f), n, StringComparison.OrdinalIgnoreCase)))
                           .FirstOrDefault(f => f != null) ?? files.FirstOrDefault();
            if (file == null) throw new FileNotFoundException("No TrueType font found for PDF export (install fonts-dejavu-core).");
            return File.ReadAllBytes(file);
        });

        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic) =>
            new FontResolverInfo("ReportFace", isBold, isItalic);

        public byte[] GetFont(string faceName) => FontFile.Value;
    }
}
