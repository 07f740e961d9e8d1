// Stand-in for Microsoft.Reporting.WinForms.CreateStreamCallback (report viewer, not to be had).
namespace Microsoft.Reporting.WinForms
{
    public delegate System.IO.Stream CreateStreamCallback(string name, string extension, System.Text.Encoding encoding, string mimeType, bool willSeek);
}
