/*
 * A packed sequential struct in the Windows OSVERSIONINFO layout. CharSet.Auto picks the character
 * width, and szCSDVersion is marshaled inline as a fixed 128-character buffer.
 */
using System.Runtime.InteropServices;

namespace Borland.Vcl.Windows
{
    [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto, Pack=1)]
    public struct _OSVERSIONINFO
    {
        public uint dwOSVersionInfoSize;
        public uint dwMajorVersion;
        public uint dwMinorVersion;
        public uint dwBuildNumber;
        public uint dwPlatformId;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst=128)]
        public string szCSDVersion;
    }
}
