/*
 * Fills one shared window class record in the static constructor, then forces six other units'
 * static constructors to run before calling an empty hook.
 */
using System.Runtime.CompilerServices;

namespace Borland.Vcl.WinUtils
{
    public class Unit
    {
        /// <summary>
        /// Written once, by the static constructor, before any other member of this class can be
        /// used.
        /// </summary>
        internal static Borland.Vcl.Windows.tagWNDCLASS UtilWindowClass;


        static Unit()
        {
          Borland.Vcl.Windows.tagWNDCLASS windowClass;
          windowClass.style = 0u;
          // The default window procedure handles every message; zero extra bytes, handles and
          // instance.
          windowClass.lpfnWndProc = new Borland.Vcl.Windows.TFNWndProc(Borland.Vcl.Windows.Unit.DefWindowProc);
          windowClass.cbClsExtra = 0;
          windowClass.cbWndExtra = 0;
          windowClass.hInstance = 0;
          windowClass.hIcon = 0u;
          windowClass.hCursor = 0u;
          windowClass.hbrBackground = 0u;
          windowClass.lpszMenuName = "";
          windowClass.lpszClassName = "TPUtilWindow";
          Borland.Vcl.WinUtils.Unit.UtilWindowClass = windowClass;
          // Each call runs that type's static constructor at most once, so these units are
          // initialized before this one finishes.
          RuntimeHelpers.RunClassConstructor(typeof (Borland.Delphi.System.Unit).TypeHandle);
          RuntimeHelpers.RunClassConstructor(typeof (Borland.Vcl.SysUtils.Unit).TypeHandle);
          RuntimeHelpers.RunClassConstructor(typeof (Borland.Vcl.Windows.Unit).TypeHandle);
          RuntimeHelpers.RunClassConstructor(typeof (Borland.Vcl.Messages.Unit).TypeHandle);
          RuntimeHelpers.RunClassConstructor(typeof (Borland.Vcl.SysConst.Unit).TypeHandle);
          RuntimeHelpers.RunClassConstructor(typeof (Borland.Vcl.Types.Unit).TypeHandle);
          Borland.Vcl.WinUtils.Unit.EmptyHook();
        }


        /// <summary>
        /// Empty body, so calling it has no effect.
        /// </summary>
        public static void EmptyHook()
        {
        }
    }
}
