// Stand-in for the vendor library (Infragistics.Win.Misc): a label painted with its appearance
// (gradient background, text alignment) inside an outer border.
using System.ComponentModel;

namespace Infragistics.Win.Misc
{
	public class UltraLabel : UltraControlBase
	{
		UltraLabelUIElement controlElement;
		UIElementBorderStyle borderStyleOuter;
		bool flatMode;

		public UltraLabel()
		{
			SetStyle(System.Windows.Forms.ControlStyles.Selectable, false);
		}

		protected override ControlUIElementBase ControlUIElement
		{
			get { return controlElement ?? (controlElement = new UltraLabelUIElement(this)); }
		}

		[DefaultValue(UIElementBorderStyle.None)]
		public UIElementBorderStyle BorderStyleOuter
		{
			get { return borderStyleOuter; }
			set { borderStyleOuter = value; NotifyPropChange(null); }
		}

		// A flat label draws a raised border as a plain line.
		[DefaultValue(false)]
		public bool FlatMode
		{
			get { return flatMode; }
			set { flatMode = value; NotifyPropChange(null); }
		}
	}
}
