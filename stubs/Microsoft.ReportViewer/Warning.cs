// Stand-in for Microsoft.Reporting.WinForms.Warning (report viewer library); the plain renderer gives none.
namespace Microsoft.Reporting.WinForms
{
    public class Warning
    {
    }
}
