/*
 * A packed sequential struct holding a locale identifier, primary and secondary language
 * identifiers, and two region flags.
 */
using System.Runtime.InteropServices;

namespace Borland.Vcl.SysUtils
{
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct TSysLocale
    {
        public int DefaultLCID;
        public int PriLangID;
        public int SubLangID;
        public bool FarEast;
        public bool MiddleEast;
    }
}
