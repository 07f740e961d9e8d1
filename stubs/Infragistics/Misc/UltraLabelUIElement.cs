// Stand-in for the vendor library (Infragistics.Win.Misc): the root element of UltraLabel; its text
// lies inside the outer border, aligned by the appearance (left and top unless set).
namespace Infragistics.Win.Misc
{
	public class UltraLabelUIElement : ControlUIElementBase
	{
		ImageAndTextUIElementEx textElement;

		public UltraLabelUIElement(UltraLabel label) : base(label, label) { }

		UltraLabel Label { get { return (UltraLabel)Control; } }

		public override UIElementBorderStyle BorderStyle
		{
			get { return Label.FlatMode && Label.BorderStyleOuter == UIElementBorderStyle.Raised ? UIElementBorderStyle.Solid : Label.BorderStyleOuter; }
		}

		protected override void PositionChildElements()
		{
			ChildElements.Clear();
			if (textElement == null)
				textElement = new ImageAndTextUIElementEx(this);
			AppearanceData a = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.AllRender;
			Label.ResolveAppearance(ref a, ref flags);
			textElement.Text = Label.Text;
			textElement.WrapText = textElement.MultiLine = true;
			textElement.TextHAlign = a.TextHAlign;
			textElement.TextVAlign = a.TextVAlign;
			textElement.ImageHAlign = a.ImageHAlign;
			textElement.ImageVAlign = a.ImageVAlign;
			textElement.Image = a.GetImage(Label.ImageList);
			textElement.Padding = Label.Padding;
			textElement.Rect = RectInsideBorders;
			textElement.DirtyChildElements(false);
			ChildElements.Add(textElement);
		}
	}
}
