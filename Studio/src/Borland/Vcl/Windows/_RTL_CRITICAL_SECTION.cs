using System;
using System.Runtime.InteropServices;

namespace Borland.Vcl.Windows
{
    [StructLayout(LayoutKind.Sequential)]
    public struct _RTL_CRITICAL_SECTION
    {
        public IntPtr DebugInfo;
        public int LockCount;
        public int RecursionCount;
        public IntPtr OwningThread;
        public IntPtr LockSemaphore;
        public UIntPtr SpinCount;
    }
}
