using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DALMEMEX.Controls.Bars
{
	/// <summary>
	/// Base of every item of a CommandBar or CommandContextMenu.
	/// </summary>
	[ToolboxItem(false), DesignTimeVisible(false)]
	public abstract class CommandBarItem : Component
	{
		private string text;
		private bool visible;
		private bool enabled;
		private bool infrequent;
		private object tag;
		private string toolTipText;
		private Control containerControl;
		private int padHorizontal, padVertical;

		public event CommandBarItemChangedEventHandler Changed;
		public event EventHandler Click;

		protected CommandBarItem() { Initialize(); }

		protected CommandBarItem(string text) : this() { this.text = text; }

		protected CommandBarItem(string text, EventHandler onClick) : this(text) { Click += onClick; }

		/// <summary>
		/// Sets every field to its default; subclasses build their own state here.
		/// </summary>
		public virtual void Initialize()
		{
			text = toolTipText = "";
			visible = enabled = true;
			infrequent = false;
			tag = null;
			padHorizontal = padVertical = 0;
		}

		public abstract void OnBoundsChanged();
		public abstract void OnContainerChanged();
		public abstract void ProcessMouseDown(CommandBar parent, MouseEventArgs e);
		public abstract void ProcessMouseMove(CommandBar parent, MouseEventArgs e);
		public abstract void ProcessMouseUp(CommandBar parent, MouseEventArgs e);
		public abstract void Draw(CommandBar parent, Graphics g, DrawItemState state, Rectangle rect);
		public abstract void DrawMenu(CommandContextMenu parent, Graphics g, DrawItemState state, Rectangle rect);
		public abstract Size CalculateSize(CommandBar parent, Graphics g);
		public abstract Size CalculateSizeMenu(CommandContextMenu parent, Graphics g);

		[Category("Appearance"), Localizable(true), DefaultValue(""), Description("The item's text.")]
		public string Text
		{
			get { return text; }
			set { text = value; RaiseChanged(true); }
		}

		[Category("Behavior"), DefaultValue(true), Description("Whether the item is shown.")]
		public bool Visible
		{
			get { return visible; }
			set { visible = value; RaiseChanged(true); }
		}

		[Category("Behavior"), DefaultValue(true), Description("Whether the item is enabled.")]
		public virtual bool Enabled
		{
			get { return enabled; }
			set { enabled = value; RaiseChanged(false); }
		}

		[Browsable(false)]
		public virtual bool MenuSelectable
		{
			get { return true; }
		}

		[Category("Behavior"), DefaultValue(false), Description("Whether the item is hidden in a personalised menu until the menu is expanded.")]
		public bool Infrequent
		{
			get { return infrequent; }
			set { infrequent = value; RaiseChanged(true); }
		}

		[Category("Data"), DefaultValue(null), TypeConverter(typeof(StringConverter))]
		public object Tag
		{
			get { return tag; }
			set { tag = value; }
		}

		[Category("Appearance"), Localizable(true), DefaultValue(""), Description("The item's tooltip.")]
		public string ToolTipText
		{
			get { return toolTipText; }
			set { toolTipText = value; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Control ContainerControl
		{
			get { return containerControl; }
			set { containerControl = value; OnContainerChanged(); }
		}

		[Category("Layout"), DefaultValue(0)]
		public int PadHorizontal
		{
			get { return padHorizontal; }
			set { padHorizontal = value; RaiseChanged(true); }
		}

		[Category("Layout"), DefaultValue(0)]
		public int PadVertical
		{
			get { return padVertical; }
			set { padVertical = value; RaiseChanged(true); }
		}

		internal void RaiseClick()
		{
			if (Click != null) Click(this, EventArgs.Empty);
		}

		internal virtual void RaiseHover() {}

		internal void RaiseLeave() {}

		internal void RaiseChanged(bool sizeChanged)
		{
			if (Changed != null) Changed(this, new CommandBarItemChangedEventArgs(sizeChanged));
		}
	}
}
