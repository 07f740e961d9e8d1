// Stand-in for vbAccelerator.Components.Clipboard.ClipboardChangeNotifier (a clipboard-viewer
// window hook, not in the tree): instead of joining the Win32 clipboard-viewer chain it polls the
// clipboard text on a UI timer and raises ClipboardChanged when the text changes (and once after
// Install, as joining the chain does).
using System;
using System.Windows.Forms;

namespace vbAccelerator.Components.Clipboard
{
    public class ClipboardChangeNotifier : IDisposable
    {
        Timer timer;
        string last;

        public event EventHandler ClipboardChanged;

        public void AssignHandle(IntPtr handle) { }

        public void Install()
        {
            last = ReadText();
            // The first tick, at once, is the notice that joining the viewer chain brings.
            timer = new Timer { Interval = 1 };
            timer.Tick += delegate
            {
                string text = ReadText();
                if (text == last && timer.Interval > 1) return;
                timer.Interval = 300;
                last = text;
                ClipboardChanged?.Invoke(this, EventArgs.Empty);
            };
            timer.Start();
        }

        public void Uninstall()
        {
            timer?.Dispose();
            timer = null;
        }

        public void Dispose() => Uninstall();

        static string ReadText()
        {
            try { return System.Windows.Forms.Clipboard.GetText(); }
            catch (Exception) { return null; }
        }
    }
}
