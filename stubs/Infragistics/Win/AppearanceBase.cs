// Stand-in for the vendor library (Infragistics.Win): a set of appearance values; only the values set
// take part in a merge, and every change is reported to the owner.
using System.Drawing;
using Infragistics.Shared;

namespace Infragistics.Win
{
	public abstract class AppearanceBase
	{
		AppearanceData data;
		AppearancePropFlags setFlags;

		public event SubObjectPropChangeEventHandler SubObjectPropChanged;

		public Color BackColor { get { return data.BackColor; } set { data.BackColor = value; Changed(AppearancePropFlags.BackColor); } }
		public Color BackColor2 { get { return data.BackColor2; } set { data.BackColor2 = value; Changed(AppearancePropFlags.BackColor2); } }
		public GradientStyle BackGradientStyle { get { return data.BackGradientStyle; } set { data.BackGradientStyle = value; Changed(AppearancePropFlags.BackGradientStyle); } }
		public Color ForeColor { get { return data.ForeColor; } set { data.ForeColor = value; Changed(AppearancePropFlags.ForeColor); } }
		public object Image { get { return data.Image; } set { data.Image = value; Changed(AppearancePropFlags.Image); } }
		public HAlign ImageHAlign { get { return data.ImageHAlign; } set { data.ImageHAlign = value; Changed(AppearancePropFlags.ImageHAlign); } }
		public VAlign ImageVAlign { get { return data.ImageVAlign; } set { data.ImageVAlign = value; Changed(AppearancePropFlags.ImageVAlign); } }
		public HAlign TextHAlign { get { return data.TextHAlign; } set { data.TextHAlign = value; Changed(AppearancePropFlags.TextHAlign); } }
		public VAlign TextVAlign { get { return data.TextVAlign; } set { data.TextVAlign = value; Changed(AppearancePropFlags.TextVAlign); } }
		public short AlphaLevel { get { return data.AlphaLevel; } set { data.AlphaLevel = value; Changed(AppearancePropFlags.AlphaLevel); } }

		void Changed(AppearancePropFlags flag)
		{
			setFlags |= flag;
			if (SubObjectPropChanged != null)
				SubObjectPropChanged(new PropChangeInfo(this));
		}

		internal bool ShouldSerialize() { return setFlags != 0; }

		// Copies the values set here that are still requested, and takes them off the request.
		public void MergeData(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			AppearancePropFlags f = requestedProps & setFlags;
			if ((f & AppearancePropFlags.BackColor) != 0) appearance.BackColor = data.BackColor;
			if ((f & AppearancePropFlags.BackColor2) != 0) appearance.BackColor2 = data.BackColor2;
			if ((f & AppearancePropFlags.BackGradientStyle) != 0) appearance.BackGradientStyle = data.BackGradientStyle;
			if ((f & AppearancePropFlags.ForeColor) != 0) appearance.ForeColor = data.ForeColor;
			if ((f & AppearancePropFlags.Image) != 0) appearance.Image = data.Image;
			if ((f & AppearancePropFlags.ImageHAlign) != 0) appearance.ImageHAlign = data.ImageHAlign;
			if ((f & AppearancePropFlags.ImageVAlign) != 0) appearance.ImageVAlign = data.ImageVAlign;
			if ((f & AppearancePropFlags.TextHAlign) != 0) appearance.TextHAlign = data.TextHAlign;
			if ((f & AppearancePropFlags.TextVAlign) != 0) appearance.TextVAlign = data.TextVAlign;
			if ((f & AppearancePropFlags.AlphaLevel) != 0) appearance.AlphaLevel = data.AlphaLevel;
			requestedProps &= ~f;
		}
	}
}
