// Stand-in for Microsoft.Reporting.WinForms.ReportDataSource (report viewer library): a named collection of rows.
namespace Microsoft.Reporting.WinForms
{
    public class ReportDataSource
    {
        public ReportDataSource(string name, object value) { Name = name; Value = value; }
        public string Name { get; }
        public object Value { get; }
    }
}
