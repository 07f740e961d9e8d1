// Stand-in for Microsoft.Reporting.WinForms.ReportParameter (report viewer library).
namespace Microsoft.Reporting.WinForms
{
    public class ReportParameter
    {
        public ReportParameter(string name, string value) { Name = name; Value = value; }
        public string Name { get; }
        public string Value { get; }
    }
}
