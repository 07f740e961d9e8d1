/*
 * Names three output formats: PDF, Excel and CSV.
 */
namespace Quavitix.InSite.Lib
{
    public enum OutputType { PDF, Excel, CSV };
}
