// Stand-in for Microsoft.Reporting.WinForms.CreateStreamCallback (report viewer library).
using System.IO;
using System.Text;

namespace Microsoft.Reporting.WinForms
{
    public delegate Stream CreateStreamCallback(string name, string extension, Encoding encoding, string mimeType, bool willSeek);
}
