/*
 * Declares the window-class record passed to the Win32 API, plus marker types for window,
 * instance, icon and brush handles that each report the integer type they map to. The record's
 * fields are marshalled in declared order with one-byte packing, and its strings use the
 * platform's default character width.
 */
using System;
using System.Runtime.InteropServices;

using UINT = System.UInt32;
using HINSTANCE = System.Int32;
using Borland.Delphi.System;

namespace Borland.Vcl.Windows
{
    [StructLayout(LayoutKind.Sequential, Pack=1, CharSet = CharSet.Auto)]
    public struct tagWNDCLASS
    {
        public UINT style;
        /// <summary>
        /// Marshalled as a native function pointer, so the delegate must stay referenced for as
        /// long as native code may call it.
        /// </summary>
        [MarshalAs(UnmanagedType.FunctionPtr)] public TFNWndProc lpfnWndProc;
        public int cbClsExtra;
        public int cbWndExtra;
        public HINSTANCE hInstance;
        public UINT hIcon;
        public UINT hCursor;
        public UINT hbrBackground;
        [MarshalAs(UnmanagedType.LPTStr)] public string lpszMenuName;
        [MarshalAs(UnmanagedType.LPTStr)] public string lpszClassName;

        static tagWNDCLASS()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }

    public class HWND : TUniqueTypeModifier
    {
        /// <summary>
        /// The new modifier hides the base GetImplType, so this mapping applies only when the call
        /// is made through this type.
        /// </summary>
        public new static Type GetImplType()
        {
            return typeof(UInt32);
        }
    }
    public class HINST : TUniqueTypeModifier
    {
        public new static Type GetImplType()
        {
            return typeof(Int32);
        }
    }
    public class HICON : TUniqueTypeModifier
    {
        public new static Type GetImplType()
        {
            return typeof(UInt32);
        }
    }
    public class HBRUSH : TUniqueTypeModifier
    {
        public new static Type GetImplType()
        {
            return typeof(UInt32);
        }
    }
}
