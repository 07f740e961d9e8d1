using System.Windows.Forms;

namespace Borland.Vcl.Windows
{
   /// <summary>
   /// GetKeyState off Windows: Shift/Ctrl/Alt from Control.ModifierKeys, other keys from the key-down
   /// and key-up messages this filter sees in the application's message loop.
   /// </summary>
   internal class KeyStateFilter : IMessageFilter
   {
      private const int WM_KEYDOWN = 0x100, WM_KEYUP = 0x101, WM_SYSKEYDOWN = 0x104, WM_SYSKEYUP = 0x105;
      private static readonly bool[] Down = new bool[256];
      private static bool Installed;

      public static void Install()
      {
         if (Installed) return;
         Installed = true;
         Application.AddMessageFilter(new KeyStateFilter());
      }

      public bool PreFilterMessage(ref Message m)
      {
         int vk = (int)(long)m.WParam & 0xFF;
         if (m.Msg == WM_KEYDOWN || m.Msg == WM_SYSKEYDOWN) Down[vk] = true;
         else if (m.Msg == WM_KEYUP || m.Msg == WM_SYSKEYUP) Down[vk] = false;
         return false;
      }

      public static short GetKeyState(int VirtKey)
      {
         Keys modifiers = Control.ModifierKeys;
         bool down = VirtKey == 0x10 ? (modifiers & Keys.Shift) != 0
            : VirtKey == 0x11 ? (modifiers & Keys.Control) != 0
            : VirtKey == 0x12 ? (modifiers & Keys.Alt) != 0
            : Down[VirtKey & 0xFF];
         return down ? unchecked((short)0x8000) : (short)0;
      }
   }
}
