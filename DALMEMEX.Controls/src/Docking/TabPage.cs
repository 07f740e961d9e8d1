using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DALMEMEX.Controls.Docking
{
	/// <summary>
	/// A page of a <see cref="TabControl"/>; its Title is the text of its tab.
	/// </summary>
	[ToolboxItem(false)]
	public class TabPage : Panel
	{
		private string title = "Page";
		private string toolTipText = "";
		private Image icon;

		[Category("Appearance"), DefaultValue("Page")]
		public string Title
		{
			get { return title; }
			set { title = value; if (Parent != null) Parent.Invalidate(); }
		}

		/// <summary>Drawn on the tab, before the title.</summary>
		[Category("Appearance"), DefaultValue(null)]
		public Image Icon
		{
			get { return icon; }
			set { icon = value; if (Parent != null) Parent.Invalidate(); }
		}

		[Category("Appearance"), DefaultValue("")]
		public string ToolTipText
		{
			get { return toolTipText; }
			set { toolTipText = value; }
		}
	}
}
