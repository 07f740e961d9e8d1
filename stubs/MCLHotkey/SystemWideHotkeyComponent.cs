// Stand-in for MCLHotkey.SystemWideHotkeyComponent (not in the tree). On Windows the key is
// registered system-wide (user32 RegisterHotKey); elsewhere there is no global hotkey, so the key
// is caught by an application message filter and works only while this program has the focus.
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace MCLHotkey
{
    public class SystemWideHotkeyComponent : Component, IMessageFilter
    {
        const int WM_KEYDOWN = 0x100, WM_SYSKEYDOWN = 0x104, WM_HOTKEY = 0x312;
        static readonly bool windows = Environment.OSVersion.Platform == PlatformID.Win32NT;
        bool alt, control, shift, win;
        Keys key;
        HotkeyWindow window;

        public event EventHandler HotkeyPressed;

        public SystemWideHotkeyComponent()
        {
            if (windows) window = new HotkeyWindow(this);
            else Application.AddMessageFilter(this);
        }

        public bool Altkey { get => alt; set { alt = value; Register(); } }
        public bool ControlKey { get => control; set { control = value; Register(); } }
        public bool ShiftKey { get => shift; set { shift = value; Register(); } }
        public bool WinKey { get => win; set { win = value; Register(); } }
        public Keys HotKey { get => key; set { key = value; Register(); } }

        void Register()
        {
            if (window == null) return;
            UnregisterHotKey(window.Handle, 1);
            if (key != Keys.None)
                RegisterHotKey(window.Handle, 1, (alt ? 1 : 0) | (control ? 2 : 0) | (shift ? 4 : 0) | (win ? 8 : 0), (int)key);
        }

        public bool PreFilterMessage(ref Message m)
        {
            if ((m.Msg != WM_KEYDOWN && m.Msg != WM_SYSKEYDOWN) || key == Keys.None) return false;
            Keys mods = Control.ModifierKeys;
            if (((Keys)(int)m.WParam & Keys.KeyCode) != key || alt != ((mods & Keys.Alt) != 0)
                || control != ((mods & Keys.Control) != 0) || shift != ((mods & Keys.Shift) != 0)) return false;
            HotkeyPressed?.Invoke(this, EventArgs.Empty);
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (window != null) { UnregisterHotKey(window.Handle, 1); window.DestroyHandle(); window = null; }
            Application.RemoveMessageFilter(this);
            base.Dispose(disposing);
        }

        class HotkeyWindow : NativeWindow
        {
            readonly SystemWideHotkeyComponent owner;
            public HotkeyWindow(SystemWideHotkeyComponent owner) { this.owner = owner; CreateHandle(new CreateParams()); }
            protected override void WndProc(ref Message m)
            {
                if (m.Msg == WM_HOTKEY) owner.HotkeyPressed?.Invoke(owner, EventArgs.Empty);
                base.WndProc(ref m);
            }
        }

        [DllImport("user32.dll")] static extern bool RegisterHotKey(IntPtr hWnd, int id, int modifiers, int vk);
        [DllImport("user32.dll")] static extern bool UnregisterHotKey(IntPtr hWnd, int id);
    }
}
