// Stand-in for C1.Win.C1Command.C1ToolBar: a ToolStrip showing its command links as buttons
// (text, image or both, per orientation).
using System;
using System.Windows.Forms;

namespace C1.Win.C1Command
{
	public class C1ToolBar : ToolStrip
	{
		C1CommandHolder commandHolder;
		ButtonLookFlags lookHorz = ButtonLookFlags.Image, lookVert = ButtonLookFlags.Image;
		bool horizontal = true;
		int minButtonSize;
		internal bool Shown = true;

		public C1ToolBar()
		{
			CommandLinks.Changed += (s, e) => Rebuild();
		}

		public C1CommandLinks CommandLinks { get; } = new C1CommandLinks();
		public C1CommandHolder CommandHolder
		{
			get { return commandHolder; }
			set { commandHolder = value; value?.ToolBars.Add(this); }
		}
		public ButtonLookFlags ButtonLookHorz { get { return lookHorz; } set { lookHorz = value; Rebuild(); } }
		public ButtonLookFlags ButtonLookVert { get { return lookVert; } set { lookVert = value; Rebuild(); } }
		public int MinButtonSize { get { return minButtonSize; } set { minButtonSize = value; Rebuild(); } }
		public bool Movable
		{
			get { return GripStyle == ToolStripGripStyle.Visible; }
			set { GripStyle = value ? ToolStripGripStyle.Visible : ToolStripGripStyle.Hidden; }
		}
		public bool Horizontal
		{
			get { return horizontal; }
			set
			{
				horizontal = value;
				LayoutStyle = value ? ToolStripLayoutStyle.HorizontalStackWithOverflow : ToolStripLayoutStyle.VerticalStackWithOverflow;
				Rebuild();
			}
		}

		protected override void SetVisibleCore(bool value)
		{
			Shown = value;
			base.SetVisibleCore(value);
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			Rebuild();
		}

		void Rebuild()
		{
			if (!IsHandleCreated)
				return;
			SuspendLayout();
			CommandLinks.Fill(Items, false, horizontal ? lookHorz : lookVert, minButtonSize, horizontal);
			ResumeLayout();
		}
	}
}
