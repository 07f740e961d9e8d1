// Stand-in for Microsoft.Reporting.WinForms.LocalReport (report viewer library), rendering a report plainly:
// the Textbox and Image items of the definition's body (a value may be "=Parameters!Name.Value"; an image is read
// from its file when EnableExternalImages is set), then one table per DataSet of the definition with its Fields as
// columns, filled from the data source of that name (empty ones are left out). "PDF" is written by a minimal PDF
// writer (Helvetica, A4 pages), "Excel" as a SpreadsheetML 2003 workbook.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;

namespace Microsoft.Reporting.WinForms
{
    public class LocalReport
    {
        private XDocument definition;
        private readonly Dictionary<string, string> parameters = new Dictionary<string, string>();

        public bool EnableExternalImages { get; set; }
        public bool EnableHyperlinks { get; set; }
        public IList<ReportDataSource> DataSources { get; } = new List<ReportDataSource>();

        public void LoadReportDefinition(Stream report)
        {
            using (report) definition = XDocument.Load(report);
        }

        public void SetParameters(IEnumerable<ReportParameter> values)
        {
            foreach (ReportParameter p in values) parameters[p.Name] = p.Value;
        }

        public void Render(string format, string deviceInfo, CreateStreamCallback createStream, out Warning[] warnings)
        {
            warnings = new Warning[0];
            List<string> lines = new List<string>();
            string image = null;
            foreach (XElement item in definition.Descendants().Where(e => e.Name.LocalName == "ReportItems").Elements())
            {
                string value = Resolve(item.Elements().FirstOrDefault(e => e.Name.LocalName == "Value")?.Value);
                if (item.Name.LocalName == "Textbox") lines.Add(value);
                else if (item.Name.LocalName == "Image" && EnableExternalImages && File.Exists(value)) image = value;
            }
            List<Table> tables = new List<Table>();
            foreach (XElement ds in definition.Descendants().Where(e => e.Name.LocalName == "DataSet"))
            {
                string name = (string)ds.Attribute("Name");
                ReportDataSource source = DataSources.FirstOrDefault(d => d.Name == name);
                XElement[] fields = ds.Descendants().Where(e => e.Name.LocalName == "Field").ToArray();
                Table t = new Table { Title = Regex.Replace(name.Substring(name.LastIndexOf('_') + 1), "(?<=[a-z])(?=[A-Z])", " "), Head = fields.Select(f => (string)f.Attribute("Name")).ToArray() };
                foreach (object row in (source?.Value as IEnumerable) ?? new object[0])
                    t.Rows.Add(fields.Select(f => row.GetType().GetProperty(f.Elements().First(e => e.Name.LocalName == "DataField").Value)?.GetValue(row, null)).ToArray());
                if (t.Rows.Count > 0) tables.Add(t);
            }
            if (format == "PDF") WritePdf(createStream("Report", "pdf", null, "application/pdf", false), lines, image, tables);
            else WriteExcel(createStream("Report", "xls", null, "application/vnd.ms-excel", false), lines, tables);
        }

        private string Resolve(string value)
        {
            Match m = Regex.Match(value ?? "", @"^=Parameters!(\w+)\.Value$");
            return m.Success ? (parameters.TryGetValue(m.Groups[1].Value, out string p) ? p : "") : value;
        }

        private static string Text(object value)
        {
            return value is IFormattable f ? f.ToString(null, CultureInfo.InvariantCulture) : value?.ToString() ?? "";
        }

        private class Table
        {
            public string Title;
            public string[] Head;
            public List<object[]> Rows = new List<object[]>();
        }

        private static void WriteExcel(Stream output, List<string> lines, List<Table> tables)
        {
            const string SS = "urn:schemas-microsoft-com:office:spreadsheet";
            using (XmlWriter x = XmlWriter.Create(output, new XmlWriterSettings { Indent = true, CloseOutput = false }))
            {
                x.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
                x.WriteStartElement("Workbook", SS);
                x.WriteAttributeString("xmlns", "ss", null, SS);
                x.WriteStartElement("Worksheet", SS);
                x.WriteAttributeString("Name", SS, "Report");
                x.WriteStartElement("Table", SS);
                Action<IEnumerable<object>> row = cells =>
                {
                    x.WriteStartElement("Row", SS);
                    foreach (object c in cells)
                    {
                        x.WriteStartElement("Cell", SS);
                        x.WriteStartElement("Data", SS);
                        x.WriteAttributeString("Type", SS, c is int || c is long || c is double || c is float || c is decimal ? "Number" : "String");
                        x.WriteString(Text(c));
                        x.WriteEndElement();
                        x.WriteEndElement();
                    }
                    x.WriteEndElement();
                };
                foreach (string l in lines) row(new object[] { l });
                foreach (Table t in tables)
                {
                    row(new object[0]);
                    row(new object[] { t.Title });
                    row(t.Head);
                    foreach (object[] r in t.Rows) row(r);
                }
                x.WriteEndDocument();
            }
        }

        private static void WritePdf(Stream output, List<string> lines, string image, List<Table> tables)
        {
            const float W = 595, H = 842, M = 40, Size = 8, Lead = 11;
            List<StringBuilder> pages = new List<StringBuilder>();
            StringBuilder page = null;
            float y = 0;
            Action<string[], float[], string> line = (cells, widths, font) =>
            {
                if (page == null || y < M) { page = new StringBuilder(); pages.Add(page); y = H - M; }
                float x = M;
                for (int i = 0; i < cells.Length; i++)
                {
                    string s = Regex.Replace(cells[i], @"\s", " ");
                    int max = (int)(widths[i] / (Size * 0.55f));
                    if (s.Length > max) s = s.Substring(0, Math.Max(0, max - 2)) + "..";
                    page.AppendFormat(CultureInfo.InvariantCulture, "BT /{0} {1} Tf {2} {3} Td ({4}) Tj ET\n", font, Size, x, y, s.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)"));
                    x += widths[i];
                }
                y -= Lead;
            };
            byte[] jpeg = image != null ? File.ReadAllBytes(image) : null;
            int iw = 0, ih = 0;
            string colours = "DeviceRGB";
            if (jpeg != null)
            {
                using (Image img = Image.FromStream(new MemoryStream(jpeg)))
                {
                    iw = img.Width; ih = img.Height;
                    if ((img.Flags & (int)ImageFlags.ColorSpaceGray) != 0) colours = "DeviceGray";
                }
                float scale = Math.Min(1f, 200f / iw);
                page = new StringBuilder(); pages.Add(page);
                page.AppendFormat(CultureInfo.InvariantCulture, "q {0} 0 0 {1} {2} {3} cm /Im1 Do Q\n", iw * scale, ih * scale, M, H - M - ih * scale);
                y = H - M - ih * scale - 2 * Lead;
            }
            float[] full = { W - 2 * M };
            foreach (string l in lines) line(new[] { l }, full, "F2");
            foreach (Table t in tables)
            {
                string[][] rows = t.Rows.Select(r => r.Select(Text).ToArray()).ToArray();
                float[] weights = t.Head.Select((h, i) => (float)Math.Min(60, Math.Max(4, rows.Select(r => r[i].Length).Concat(new[] { h.Length }).Max()))).ToArray();
                float[] widths = weights.Select(v => (W - 2 * M) * v / weights.Sum()).ToArray();
                y -= Lead;
                line(new[] { t.Title }, full, "F2");
                line(t.Head, widths, "F2");
                foreach (string[] r in rows) line(r, widths, "F1");
            }
            if (pages.Count == 0) pages.Add(new StringBuilder());

            Encoding latin1 = Encoding.GetEncoding(28591);
            MemoryStream ms = new MemoryStream();
            List<long> offsets = new List<long>();
            Action<string> w = s => { byte[] b = latin1.GetBytes(s); ms.Write(b, 0, b.Length); };
            Action<string> obj = s => { offsets.Add(ms.Position); w((offsets.Count) + " 0 obj\n" + s + "\nendobj\n"); };
            w("%PDF-1.4\n");
            obj("<< /Type /Catalog /Pages 2 0 R >>");
            obj("<< /Type /Pages /Count " + pages.Count + " /Kids [" + string.Join(" ", pages.Select((p, i) => (6 + 2 * i) + " 0 R")) + "] >>");
            obj("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>");
            obj("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica-Bold /Encoding /WinAnsiEncoding >>");
            if (jpeg == null) obj("<< >>");
            else
            {
                offsets.Add(ms.Position);
                w("5 0 obj\n<< /Type /XObject /Subtype /Image /Width " + iw + " /Height " + ih + " /ColorSpace /" + colours + " /BitsPerComponent 8 /Filter /DCTDecode /Length " + jpeg.Length + " >>\nstream\n");
                ms.Write(jpeg, 0, jpeg.Length);
                w("\nendstream\nendobj\n");
            }
            foreach (StringBuilder p in pages)
            {
                obj("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R /F2 4 0 R >> /XObject << /Im1 5 0 R >> >> /Contents " + (offsets.Count + 2) + " 0 R >>");
                string content = p.ToString();
                obj("<< /Length " + latin1.GetByteCount(content) + " >>\nstream\n" + content + "endstream");
            }
            long xref = ms.Position;
            w("xref\n0 " + (offsets.Count + 1) + "\n0000000000 65535 f \n" + string.Concat(offsets.Select(o => o.ToString("D10") + " 00000 n \n")));
            w("trailer\n<< /Size " + (offsets.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
            ms.WriteTo(output);
            output.Flush();
        }
    }
}
