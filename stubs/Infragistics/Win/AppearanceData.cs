// Stand-in for the vendor library (Infragistics.Win): the resolved values of merged appearances; each
// value set marks its flag, so a later (lower priority) appearance does not overwrite it.
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public struct AppearanceData
	{
		AppearancePropFlags set;
		Color backColor, backColor2, foreColor;
		GradientStyle backGradientStyle;
		object image;
		HAlign imageHAlign, textHAlign;
		VAlign imageVAlign, textVAlign;
		short alphaLevel;

		public bool HasPropertyBeenSet(AppearancePropFlags flags) { return (set & flags) == flags; }

		public Color BackColor { get { return backColor; } set { backColor = value; set |= AppearancePropFlags.BackColor; } }
		public Color BackColor2 { get { return backColor2; } set { backColor2 = value; set |= AppearancePropFlags.BackColor2; } }
		public GradientStyle BackGradientStyle { get { return backGradientStyle; } set { backGradientStyle = value; set |= AppearancePropFlags.BackGradientStyle; } }
		public Color ForeColor { get { return foreColor; } set { foreColor = value; set |= AppearancePropFlags.ForeColor; } }
		public object Image { get { return image; } set { image = value; set |= AppearancePropFlags.Image; } }
		public HAlign ImageHAlign { get { return imageHAlign; } set { imageHAlign = value; set |= AppearancePropFlags.ImageHAlign; } }
		public VAlign ImageVAlign { get { return imageVAlign; } set { imageVAlign = value; set |= AppearancePropFlags.ImageVAlign; } }
		public HAlign TextHAlign { get { return textHAlign; } set { textHAlign = value; set |= AppearancePropFlags.TextHAlign; } }
		public VAlign TextVAlign { get { return textVAlign; } set { textVAlign = value; set |= AppearancePropFlags.TextVAlign; } }
		public short AlphaLevel { get { return alphaLevel; } set { alphaLevel = value; set |= AppearancePropFlags.AlphaLevel; } }

		// The image itself, or the entry of the image list when Image holds an index.
		public Image GetImage(ImageList imageList)
		{
			if (image is Image)
				return (Image)image;
			if (image is int && imageList != null && (int)image >= 0 && (int)image < imageList.Images.Count)
				return imageList.Images[(int)image];
			return null;
		}
	}
}
