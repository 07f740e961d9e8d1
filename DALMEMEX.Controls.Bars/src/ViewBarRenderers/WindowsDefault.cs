using System.Drawing;
using System.Windows.Forms;

using DALMEMEX.Library;
using DALMEMEX.Controls.Bars.CommandBarRenderers;

namespace DALMEMEX.Controls.Bars.ViewBarRenderers {
	/// <summary>
	/// Renders a ViewBar control with the default windows colours.
	/// </summary>
	public sealed class WindowsDefault : IViewBarRenderer {

		/// <summary>
		/// Constructs a new WindowsDefault renderer for use on a ViewBar
		/// </summary>
		public WindowsDefault() {}

		#region IViewBarRenderer Members

		/// <summary>
		/// Draws the background of the ViewBar control.
		/// </summary>
		/// <param name="g">The graphics object to draw to.</param>
		/// <param name="rect">The bounds of the ViewBar control.</param>
		public void DrawBackground(Graphics g, Rectangle rect) {
			// The control colour is filled first so that any part the theme part leaves
			// transparent still has a solid background.
			g.FillRectangle(SystemBrushes.Control, rect);
			if(UXTheme.IsThemed) {
				// The theme part and state numbers here and below are passed as they stand to
				// Common.DrawThemeBg; the classic branch draws a one-pixel frame instead.
				Common.DrawThemeBg(null, g, rect, "REBAR", 0, 0);
			}
			else {
				ControlPaint.DrawBorder(g, rect, SystemColors.WindowFrame, ButtonBorderStyle.Solid);
			}
		}

		/// <summary>
		/// Draws the background of the ViewBar control when the navigation
		/// pane is displayed.
		/// </summary>
		/// <param name="g">The graphics object to draw to.</param>
		/// <param name="rect">The bounds of the ViewBar control.</param>
		public void DrawNavBackground(Graphics g, Rectangle rect) {
			// Unlike DrawBackground, no border is drawn in either branch, so the navigation pane
			// blends with its surroundings.
			if(UXTheme.IsThemed) {
				Common.DrawThemeBg(null, g, rect, "REBAR", 0, 0);
			}
			else {
				g.FillRectangle(SystemBrushes.Control, rect);
			}
		}

		/// <summary>
		/// Draws the header of a ViewBar page.
		/// </summary>
		/// <param name="g">The graphics object to draw to.</param>
		/// <param name="item">The ViewBar page whose header is to be drawn.</param>
		/// <param name="rect">The bounds of the header.</param>
		/// <param name="font">The font to draw with.</param>
		public void DrawHeader(Graphics g, ViewBarPage item, Rectangle rect, Font font) {
			if(UXTheme.IsThemed) {
				Common.DrawThemeBg(null, g, rect, "WINDOW", 5, 1);
			}
			else {
				g.FillRectangle(SystemBrushes.ActiveCaption, rect);
			}
			// A null page still gets a header so that the bar shows a placeholder caption rather
			// than an empty strip.
			if(item == null) {
				g.DrawString("(None)", font, SystemBrushes.ActiveCaptionText, new PointF(4, 4));
			}
			else {
				// The caption starts 4 pixels in without an icon, or icon width plus 8 with one; a
				// 16 pixel icon puts the text at x = 24, leaving 4 pixels between icon and text.
				g.DrawString(item.Caption, font, SystemBrushes.ActiveCaptionText, new PointF(item.Icon == null ? 4 : item.Icon.Width + 8, 4));
				if(item.Icon != null) {
					g.DrawImage(item.Icon, new Point(4, 4));
				}
			}
		}

		/// <summary>
		/// Draws an item in the main selection area of the ViewBar control.
		/// </summary>
		/// <param name="g">The graphics object to draw to.</param>
		/// <param name="item">The item to draw.</param>
		/// <param name="rect">The bounds of the item.</param>
		/// <param name="state">Additional state information about the item.</param>
		/// <param name="font">The font to draw with.</param>
		public void DrawMainItem(Graphics g, ViewBarPage item, Rectangle rect, DrawItemState state, Font font) {
			// States are tested in a fixed order and compared with ==, so a combined flag value
			// such as Focus together with Selected falls through to the plain branch.
			if(state == DrawItemState.Focus) {
				if(UXTheme.IsThemed) {
					Common.DrawThemeBg(item, g, rect, "TOOLBAR", 1, 5);
				}
				else {
					ControlPaint.DrawButton(g, rect, ButtonState.Checked);
				}
			}
			else if(state == DrawItemState.Selected) {
				if(UXTheme.IsThemed) {
					Common.DrawThemeBg(item, g, rect, "TOOLBAR", 1, 3);
				}
				else {
					ControlPaint.DrawButton(g, rect, ButtonState.Pushed);
				}
			}
			else if(state == DrawItemState.HotLight) {
				if(UXTheme.IsThemed) {
					Common.DrawThemeBg(item, g, rect, "TOOLBAR", 1, 2);
				}
				else {
					ControlPaint.DrawButton(g, rect, ButtonState.Normal);
				}
			}
			else {
				if(UXTheme.IsThemed) {
					Common.DrawThemeBg(item, g, rect, "TOOLBAR", 1, 1);
				}
				else {
					ControlPaint.DrawBorder3D(g, rect, Border3DStyle.RaisedInner);
				}
			}
			// Unlike DrawHeader, item is dereferenced without a null check, so callers must pass a
			// real page here.
			if(item.Icon != null) {
				g.DrawImage(item.Icon, new Point(4 + rect.Left, 4 + rect.Top));
			}
			g.DrawString(item.Caption, font, SystemBrushes.ControlText, new PointF(item.Icon == null ? 4 + rect.Left : item.Icon.Width + 8 + rect.Left, 4 + rect.Top));

			// In themed mode the toolbar parts have no bottom edge, so a dark line separates
			// stacked page buttons.
			if(UXTheme.IsThemed) {
				g.DrawLine(SystemPens.ControlDark, rect.Left,rect.Bottom-1,rect.Right,rect.Bottom-1);
			}
		}

		/// <summary>
		/// Draws the background of the ViewBar footer control.
		/// </summary>
		/// <param name="g">The graphics object to draw to.</param>
		/// <param name="rect">The bounds of the footer control.</param>
		public void DrawFooter(Graphics g, Rectangle rect) {}

		/// <summary>
		/// Draws the splitter control used in the header of the ViewBar control.
		/// </summary>
		/// <param name="g">The graphics object to draw to.</param>
		/// <param name="rect">The bounds of the header.</param>
		public void DrawSplitter(Graphics g, Rectangle rect) {
			Brush brLight = SystemBrushes.ControlLightLight;
			Brush brDark = SystemBrushes.ControlDark;
			
			// The grip is 44 pixels wide (11 * 4), centred horizontally and starting just above
			// the vertical middle of the splitter.
			Rectangle rgcenter = new Rectangle(rect.Width / 2 - 22 + rect.Left, rect.Top + rect.Height / 2 - 1,11*4,rect.Height/2);
			// Dots are spaced 4 pixels apart; each light square is offset one pixel down and right
			// of its dark square to give a raised look.
			for(int x = rgcenter.Left + 4; x < rgcenter.Right-5; x+=4) {
				g.FillRectangle(brLight, x+1, rgcenter.Top + 1, 2, 2);
				g.FillRectangle(brDark, x, rgcenter.Top, 2, 2);
			}
			g.DrawLine(SystemPens.ControlLightLight, rect.Left, rect.Top, rect.Right, rect.Top);
			g.DrawLine(SystemPens.ControlDark, rect.Left, rect.Bottom-1, rect.Right, rect.Bottom-1);
		}
	
		/// <summary>
		/// Draws an item in the footer of the ViewBar control.
		/// </summary>
		/// <param name="g">The graphics object to draw to.</param>
		/// <param name="item">The item to draw.</param>
		/// <param name="rect">The bounds of the item.</param>
		/// <param name="state">Additional state information about the item.</param>
		public void DrawFooterItem(Graphics g, ViewBarPage item, Rectangle rect, DrawItemState state) {
			if(state == DrawItemState.Focus) {
				if(UXTheme.IsThemed) {
					Common.DrawThemeBg(item, g, rect, "TOOLBAR", 1, 5);
				}
				else {
					ControlPaint.DrawButton(g, rect, ButtonState.Checked);
				}
			}
			else if(state == DrawItemState.Selected) {
				if(UXTheme.IsThemed) {
					Common.DrawThemeBg(item, g, rect, "TOOLBAR", 1, 3);
				}
				else {
					ControlPaint.DrawButton(g, rect, ButtonState.Pushed);
				}
			}
			else if(state == DrawItemState.HotLight) {
				if(UXTheme.IsThemed) {
					Common.DrawThemeBg(item, g, rect, "TOOLBAR", 1, 2);
				} else {
					ControlPaint.DrawBorder3D(g, rect, Border3DStyle.RaisedInner);
				}
			}
			else {
				if(UXTheme.IsThemed) {
					Common.DrawThemeBg(item, g, rect, "TOOLBAR", 1, 1);
				}
				else {
					g.FillRectangle(SystemBrushes.Control, rect);
				}
			}

			// A null item marks the overflow button at the end of the footer, which is drawn as a
			// drop-down arrow instead of an icon.
			if(item != null && item.Icon != null) {
				g.DrawImage(item.Icon, new Point(4 + rect.Left, 6 + rect.Top));
			}
			else if(item == null) {
				DrawUtil.DrawGlyph(Glyph.DropDownArrow, SystemColors.ControlText, g, 3 + rect.Left, 6 + rect.Top);
			}
		}

		
		#endregion
	}
}
