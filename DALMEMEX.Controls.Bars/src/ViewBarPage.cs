using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DALMEMEX.Controls.Bars
{
	/// <summary>
	/// A page of a ViewBar: a panel with a caption and an icon shown in the header and the
	/// navigation buttons.
	/// </summary>
	[ToolboxItem(false)]
	public class ViewBarPage : Panel
	{
		private string caption = "";
		private Image icon;

		public event EventHandler Changed;

		public ViewBarPage()
		{
			Dock = DockStyle.Fill;
		}

		[Category("Appearance"), Localizable(true), DefaultValue("")]
		public string Caption
		{
			get { return caption; }
			set { caption = value; OnChanged(); }
		}

		[Category("Appearance"), Localizable(true), DefaultValue(null)]
		public Image Icon
		{
			get { return icon; }
			set { icon = value; OnChanged(); }
		}

		private void OnChanged()
		{
			if (Changed != null) Changed(this, EventArgs.Empty);
		}
	}
}
