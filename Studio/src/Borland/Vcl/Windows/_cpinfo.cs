/*
 * A packed sequential struct in the Windows CPINFO layout, with fixed inline byte arrays.
 * __Initialize__ allocates both arrays at their declared marshaling sizes, and CopyArrays gives a
 * struct copy arrays of its own.
 */
using System.Runtime.InteropServices;

namespace Borland.Vcl.Windows
{
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct _cpinfo
    {
        public uint MaxCharSize;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst=2)]
        public byte[] DefaultChar;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst=12)]
        public byte[] LeadByte;

        public void __Initialize__()
        {
            // Marshaling a ByValArray expects arrays of the declared SizeConst length, so both are
            // created here at 12 and 2 bytes.
            LeadByte = new byte[12];
            DefaultChar = new byte[2];
        }

        public void CopyArrays()
        {
            // Copying a struct copies only the array references, so cloning stops two copies from
            // sharing one array. Clone on a null array throws NullReferenceException, so
            // __Initialize__ has to run first.
            LeadByte = (byte[])LeadByte.Clone();
            DefaultChar = (byte[])DefaultChar.Clone();
        }
    }
}
