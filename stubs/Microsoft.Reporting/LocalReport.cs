// Stand-in for Microsoft.Reporting.WinForms.LocalReport (report viewer, not to be had). It does not
// lay out the report definition: Render writes the parameters and then every data source as a
// plain table (one column per public property), "PDF" as text pages, "Excel" as SpreadsheetML.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Security;
using System.Text;

namespace Microsoft.Reporting.WinForms
{
    public class LocalReport
    {
        private List<ReportParameter> parameters = new List<ReportParameter>();

        public LocalReport()
        {
            this.DataSources = new List<ReportDataSource>();
        }

        public bool EnableExternalImages { get; set; }
        public bool EnableHyperlinks { get; set; }
        public IList<ReportDataSource> DataSources { get; private set; }

        public void LoadReportDefinition(Stream definition)
        {
            definition.Close();
        }

        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            this.parameters.AddRange(parameters);
        }

        public void Render(string format, string deviceInfo, CreateStreamCallback createStream, out Warning[] warnings)
        {
            warnings = new Warning[0];
            bool pdf = format == "PDF";
            Stream s = createStream("Report", pdf ? "pdf" : "xls", null, pdf ? "application/pdf" : "application/vnd.ms-excel", true);
            byte[] data = pdf ? Pdf(this.Lines()) : Encoding.UTF8.GetBytes(this.SpreadsheetML());
            s.Write(data, 0, data.Length);
            s.Flush();
        }

        private List<string[]> Rows(ReportDataSource ds)
        {
            List<string[]> rows = new List<string[]>();
            if (!(ds.Value is IEnumerable)) return rows;
            PropertyInfo[] props = null;
            foreach (object o in (IEnumerable)ds.Value) {
                if (props == null) {
                    props = o.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);
                    rows.Add(Array.ConvertAll(props, p => p.Name));
                }
                rows.Add(Array.ConvertAll(props, p => Convert.ToString(p.GetValue(o, null))));
            }
            return rows;
        }

        private List<string> Lines()
        {
            List<string> lines = new List<string>();
            foreach (ReportParameter p in this.parameters) lines.Add(p.Name + ": " + p.Value);
            foreach (ReportDataSource ds in this.DataSources) {
                lines.Add(String.Empty);
                lines.Add(ds.Name);
                foreach (string[] row in this.Rows(ds)) lines.Add(String.Join(" | ", row));
            }
            return lines;
        }

        private string SpreadsheetML()
        {
            StringBuilder sb = new StringBuilder("<?xml version=\"1.0\"?>\n<?mso-application progid=\"Excel.Sheet\"?>\n"
                + "<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\">\n");
            List<string[]> head = this.parameters.ConvertAll(p => new string[] { p.Name, p.Value });
            Sheet(sb, "Report", head);
            foreach (ReportDataSource ds in this.DataSources) Sheet(sb, ds.Name, this.Rows(ds));
            return sb.Append("</Workbook>\n").ToString();
        }

        private static void Sheet(StringBuilder sb, string name, List<string[]> rows)
        {
            sb.Append("<Worksheet ss:Name=\"").Append(SecurityElement.Escape(name.Length > 31 ? name.Substring(name.Length - 31) : name)).Append("\"><Table>\n");
            foreach (string[] row in rows) {
                sb.Append("<Row>");
                foreach (string cell in row) sb.Append("<Cell><Data ss:Type=\"String\">").Append(SecurityElement.Escape(cell)).Append("</Data></Cell>");
                sb.Append("</Row>\n");
            }
            sb.Append("</Table></Worksheet>\n");
        }

        /// <summary>
        /// A PDF of text pages in Helvetica (WinAnsi), 60 lines a page.
        /// </summary>
        private static byte[] Pdf(List<string> lines)
        {
            Encoding enc = Encoding.GetEncoding(1252);
            List<string> objects = new List<string>();
            List<int> pages = new List<int>();
            objects.Add("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>");
            for (int i = 0; i == 0 || i < lines.Count; i += 60) {
                StringBuilder c = new StringBuilder("BT /F1 9 Tf 40 800 Td 12 TL\n");
                for (int j = i; j < Math.Min(i + 60, lines.Count); j++) {
                    string t = lines[j].Length > 110 ? lines[j].Substring(0, 110) : lines[j];
                    c.Append("(").Append(t.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)")).Append(") Tj T*\n");
                }
                c.Append("ET");
                objects.Add("<< /Length " + enc.GetByteCount(c.ToString()) + " >>\nstream\n" + c + "\nendstream");
                objects.Add("<< /Type /Page /Parent {PAGES} 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 1 0 R >> >> /Contents " + objects.Count + " 0 R >>");
                pages.Add(objects.Count);
            }
            int pagesObj = objects.Count + 1;
            objects.Add("<< /Type /Pages /Kids [" + String.Join(" ", pages.ConvertAll(p => p + " 0 R").ToArray()) + "] /Count " + pages.Count + " >>");
            objects.Add("<< /Type /Catalog /Pages " + pagesObj + " 0 R >>");

            MemoryStream ms = new MemoryStream();
            List<long> offsets = new List<long>();
            Action<string> write = delegate(string text) { byte[] b = enc.GetBytes(text); ms.Write(b, 0, b.Length); };
            write("%PDF-1.4\n");
            for (int i = 0; i < objects.Count; i++) {
                offsets.Add(ms.Position);
                write((i + 1) + " 0 obj\n" + objects[i].Replace("{PAGES}", pagesObj.ToString()) + "\nendobj\n");
            }
            long xref = ms.Position;
            write("xref\n0 " + (objects.Count + 1) + "\n0000000000 65535 f \n");
            foreach (long o in offsets) write(o.ToString("D10") + " 00000 n \n");
            write("trailer\n<< /Size " + (objects.Count + 1) + " /Root " + objects.Count + " 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
            return ms.ToArray();
        }
    }
}
