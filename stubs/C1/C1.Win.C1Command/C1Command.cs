// Stand-in for C1.Win.C1Command.C1Command: a command whose state is shown by every link to it;
// PerformClick (or clicking a shown link, or its Shortcut key) raises Click with the command as
// sender (after flipping Checked when CheckAutoToggle is set).
using System.ComponentModel;
using System.Drawing;
using System;

namespace C1.Win.C1Command
{
	public class C1Command : Component
	{
		string text = "", toolTipText = "";
		Image image;
		bool enabled = true, visible = true, isChecked, pressed;

		public event ClickEventHandler Click;
		internal event EventHandler Changed;
		internal bool HasClick => Click != null;

		public string Name { get; set; }
		public object UserData { get; set; }
		public string Text { get { return text; } set { text = value; OnChanged(); } }
		public string ToolTipText { get { return toolTipText; } set { toolTipText = value; OnChanged(); } }
		public Image Image { get { return image; } set { image = value; OnChanged(); } }
		public bool Enabled { get { return enabled; } set { enabled = value; OnChanged(); } }
		public bool Visible { get { return visible; } set { visible = value; OnChanged(); } }
		public bool Checked { get { return isChecked; } set { isChecked = value; OnChanged(); } }
		public bool Pressed { get { return pressed; } set { pressed = value; OnChanged(); } }
		public bool CheckAutoToggle { get; set; }
		public System.Windows.Forms.Shortcut Shortcut { get; set; }

		public void PerformClick()
		{
			if (!enabled)
				return;
			if (CheckAutoToggle)
				Checked = !Checked;
			Click?.Invoke(this, new ClickEventArgs());
		}

		void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }
	}
}
