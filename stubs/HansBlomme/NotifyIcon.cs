// Stand-in for HansBlomme.Windows.Forms.NotifyIcon (a tray icon with balloons, not in the tree),
// over the Windows Forms NotifyIcon and its balloon tips.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace HansBlomme.Windows.Forms
{
    public class NotifyIcon : Component
    {
        public enum EBalloonIcon { None, Info, Warning, Error }

        public delegate void BalloonClickEventHandler(object sender);

        readonly System.Windows.Forms.NotifyIcon icon = new System.Windows.Forms.NotifyIcon();

        public event EventHandler Click { add => icon.Click += value; remove => icon.Click -= value; }
        public event EventHandler DoubleClick { add => icon.DoubleClick += value; remove => icon.DoubleClick -= value; }
        public event BalloonClickEventHandler BalloonClick;

        public NotifyIcon() { icon.BalloonTipClicked += (s, e) => BalloonClick?.Invoke(this); }

        public NotifyIcon(IContainer container) : this() { container.Add(this); }

        public bool Visible { get => icon.Visible; set => icon.Visible = value; }
        // The tray tip holds at most 63 characters; longer texts are cut.
        public string Text { get => icon.Text; set => icon.Text = value != null && value.Length > 63 ? value.Substring(0, 63) : value; }
        public Icon Icon { get => icon.Icon; set => icon.Icon = value; }
        public ContextMenu ContextMenu { get => icon.ContextMenu; set => icon.ContextMenu = value; }

        public void ShowBalloon(EBalloonIcon balloonIcon, string text, string title, int timeout)
        {
            icon.ShowBalloonTip(timeout, title, text, (ToolTipIcon)balloonIcon);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) icon.Dispose();
            base.Dispose(disposing);
        }
    }
}
