// Stand-in for the vendor library (Infragistics.Win.UltraWinEditors): the root element of an option
// set. It paints each item as a radio button with its text and checks the item clicked.
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	public class UltraOptionSetUIElement : ControlUIElementBase
	{
		const int Glyph = 13;

		public UltraOptionSetUIElement(UltraOptionSet optionSet) : base(optionSet, optionSet) { }

		UltraOptionSet OptionSet { get { return (UltraOptionSet)Control; } }

		public override UIElementBorderStyle BorderStyle { get { return OptionSet.BorderStyle; } }

		// The rows of the items: from ItemOrigin inside the borders, ItemSpacingVertical apart.
		Rectangle ItemRect(int index)
		{
			Rectangle inside = RectInsideBorders;
			int h = System.Math.Max(Glyph, OptionSet.Font.Height);
			return new Rectangle(inside.X + OptionSet.ItemOrigin.X, inside.Y + OptionSet.ItemOrigin.Y + index * (h + OptionSet.ItemSpacingVertical),
				inside.Width - OptionSet.ItemOrigin.X, h);
		}

		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			UltraOptionSet set = OptionSet;
			AppearanceData a = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.AllRender;
			if (set.HasItemAppearance)
				set.ItemAppearance.MergeData(ref a, ref flags);
			set.ResolveAppearance(ref a, ref flags);
			if (!a.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
				a.ForeColor = set.ForeColor;
			UIElementDrawParams p = new UIElementDrawParams(drawParams.Graphics, drawParams.InvalidRect, a, set.Enabled);
			for (int i = 0; i < set.Items.Count; i++)
			{
				Rectangle r = ItemRect(i);
				ButtonState state = (i == set.CheckedIndex ? ButtonState.Checked : ButtonState.Normal) | (set.Enabled ? 0 : ButtonState.Inactive);
				ControlPaint.DrawRadioButton(drawParams.Graphics, r.X, r.Y + (r.Height - Glyph) / 2, Glyph, Glyph, state);
				p.DrawText(set.Items[i].DisplayText ?? "", set.Font, new Rectangle(r.X + Glyph + 4, r.Y, r.Width - Glyph - 4, r.Height),
					TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
			}
		}

		protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			if (e.Button != MouseButtons.Left)
				return false;
			for (int i = 0; i < OptionSet.Items.Count; i++)
				if (ItemRect(i).Contains(e.Location))
				{
					OptionSet.Focus();
					OptionSet.CheckedIndex = i;
					return true;
				}
			return false;
		}
	}
}
