// Stand-in for C1.Win.C1Command.C1CommandHolder: owns a form's commands and toolbars; Layout is
// the toolbars' shown/hidden state as text ("Name=1;Name=0"); Customize lets the user pick them.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1Command
{
	public class C1CommandHolder : Component, ISupportInitialize
	{
		internal readonly List<C1ToolBar> ToolBars = new List<C1ToolBar>();

		public List<C1Command> Commands { get; } = new List<C1Command>();
		public Form Owner { get; set; }
		public string LayoutKeyName { get; set; }
		public LookAndFeelEnum LookAndFeel { get; set; }

		public string Layout
		{
			get { return string.Join(";", ToolBars.ConvertAll(t => t.Name + "=" + (t.Shown ? "1" : "0"))); }
			set
			{
				foreach (string part in value.Split(';'))
				{
					string[] pair = part.Split('=');
					C1ToolBar toolBar = ToolBars.Find(t => t.Name == pair[0]);
					if (toolBar != null && pair.Length == 2)
						toolBar.Visible = pair[1] == "1";
				}
			}
		}

		public void Customize()
		{
			using (Form form = new Form { Text = "Customize", FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent, ClientSize = new Size(220, 200), MinimizeBox = false, MaximizeBox = false, ShowInTaskbar = false })
			{
				CheckedListBox list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
				Button close = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
				foreach (C1ToolBar toolBar in ToolBars)
					list.Items.Add(string.IsNullOrEmpty(toolBar.Text) ? toolBar.Name : toolBar.Text, toolBar.Shown);
				form.Controls.Add(list);
				form.Controls.Add(close);
				form.AcceptButton = close;
				if (form.ShowDialog(Owner) == DialogResult.OK)
					for (int i = 0; i < ToolBars.Count; i++)
						ToolBars[i].Visible = list.GetItemChecked(i);
			}
		}

		public void BeginInit() { }
		public void EndInit() { }
	}
}
