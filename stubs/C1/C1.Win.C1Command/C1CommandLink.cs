// Stand-in for C1.Win.C1Command.C1CommandLink: one place where a command is shown, with its own
// caption and tooltip (the command's when unset), an optional separator before it, and Visible
// (false while the command is hidden).
using System;
using System.ComponentModel;

namespace C1.Win.C1Command
{
	public class C1CommandLink : Component
	{
		C1Command command;
		string text, toolTipText;
		bool delimiter, visible = true;

		internal event EventHandler Changed;

		public C1Command Command
		{
			get { return command; }
			set
			{
				if (command != null) command.Changed -= OnChanged;
				command = value;
				if (command != null) command.Changed += OnChanged;
				OnChanged(this, EventArgs.Empty);
			}
		}
		public string Text { get { return text ?? command?.Text; } set { text = value; OnChanged(this, EventArgs.Empty); } }
		public string ToolTipText { get { return toolTipText ?? command?.ToolTipText; } set { toolTipText = value; OnChanged(this, EventArgs.Empty); } }
		public bool Delimiter { get { return delimiter; } set { delimiter = value; OnChanged(this, EventArgs.Empty); } }
		public bool Visible { get { return visible && (command == null || command.Visible); } set { visible = value; OnChanged(this, EventArgs.Empty); } }

		void OnChanged(object sender, EventArgs e) { Changed?.Invoke(this, e); }
	}
}
