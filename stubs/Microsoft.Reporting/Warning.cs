// Stand-in for Microsoft.Reporting.WinForms.Warning (report viewer, not to be had).
namespace Microsoft.Reporting.WinForms
{
    public class Warning
    {
    }
}
