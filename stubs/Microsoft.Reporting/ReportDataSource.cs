// Stand-in for Microsoft.Reporting.WinForms.ReportDataSource (report viewer, not to be had).
namespace Microsoft.Reporting.WinForms
{
    public class ReportDataSource
    {
        public ReportDataSource(string name, object value)
        {
            this.Name = name;
            this.Value = value;
        }

        public string Name { get; private set; }
        public object Value { get; private set; }
    }
}
