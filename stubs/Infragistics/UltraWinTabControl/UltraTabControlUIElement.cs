// Stand-in for the vendor library (Infragistics.Win.UltraWinTabControl): the root element of a tab
// control. It paints the tabs (selected one sunken, hot one with the hot-track appearance) and the client
// area, and selects the tab clicked.
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinTabControl
{
	public class UltraTabControlUIElement : ControlUIElementBase
	{
		public UltraTabControlUIElement(UltraTabControlBase tabControl) : base(tabControl, tabControl) { }

		UltraTabControlBase TabControl { get { return (UltraTabControlBase)Control; } }

		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			UltraTabControlBase c = TabControl;
			if (c.HasClientAreaAppearance)
				c.PaintClientArea(drawParams.Graphics, c.ClientRectangle);
			UltraTab selected = c.SelectedTab, hot = c.HotTrack ? c.HotTrackedTab : null;
			for (int i = 0; i < c.TabRects.Count && i < c.Tabs.Count; i++)
			{
				UltraTab tab = c.Tabs[i];
				Rectangle r = c.TabRects[i];
				AppearanceData a = new AppearanceData();
				AppearancePropFlags flags = AppearancePropFlags.AllRender;
				if (tab == selected && c.HasSelectedTabAppearance)
					c.SelectedTabAppearance.MergeData(ref a, ref flags);
				if (tab == hot && c.HasHotTrackAppearance)
					c.HotTrackAppearance.MergeData(ref a, ref flags);
				c.ResolveAppearance(ref a, ref flags);
				if (!a.HasPropertyBeenSet(AppearancePropFlags.BackColor))
					a.BackColor = tab == selected ? SystemColors.Window : c.BackColor;
				if (!a.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
					a.ForeColor = c.ForeColor;
				UIElementDrawParams p = new UIElementDrawParams(drawParams.Graphics, drawParams.InvalidRect, a, c.Enabled);
				p.DrawBackColor(r);
				ControlPaint.DrawBorder3D(drawParams.Graphics, r, tab == selected ? Border3DStyle.Sunken : Border3DStyle.Raised);
				p.DrawText(tab.Text ?? "", c.Font, r, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
			}
		}

		protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			int i = TabControl.TabIndexAt(e.Location);
			if (e.Button != MouseButtons.Left || i < 0)
				return false;
			TabControl.SetSelectedTab(TabControl.Tabs[i]);
			return true;
		}
	}
}
