// Stand-in for the vendor library (Infragistics.Win): a control that can size itself to its image and
// text, with hot tracking, mnemonics and text wrapping.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
	public abstract class AutoSizeControlBase : UltraControlBase
	{
		AppearanceHolder hotTrackAppearanceHolder;
		bool autoSize, hotTracking = true, useMnemonic = true, wrapText = true;
		HotkeyPrefix hotkeyStyle = HotkeyPrefix.Show;
		Size imageSize;

		[DefaultValue(true)]
		public bool HotTracking { get { return hotTracking; } set { hotTracking = value; NotifyPropChange(null); } }

		public AppearanceBase HotTrackAppearance
		{
			get
			{
				if (hotTrackAppearanceHolder == null)
				{
					hotTrackAppearanceHolder = new AppearanceHolder();
					hotTrackAppearanceHolder.SubObjectPropChanged += SubObjectPropChangeHandler;
				}
				hotTrackAppearanceHolder.Collection = Appearances;
				return hotTrackAppearanceHolder.Appearance;
			}
		}

		[Browsable(false)]
		public bool HasHotTrackAppearance { get { return hotTrackAppearanceHolder != null && hotTrackAppearanceHolder.HasAppearance; } }

		[DefaultValue(true)]
		public bool UseMnemonic { get { return useMnemonic; } set { useMnemonic = value; NotifyPropChange(null); } }

		public HotkeyPrefix HotkeyStyle { get { return useMnemonic ? hotkeyStyle : HotkeyPrefix.None; } set { hotkeyStyle = value; NotifyPropChange(null); } }

		[DefaultValue(true)]
		public bool WrapText { get { return wrapText; } set { wrapText = value; NotifyPropChange(null); } }

		public Size ImageSize { get { return imageSize; } set { imageSize = value; NotifyPropChange(null); } }

		internal override Size ImageSizeSetting { get { return imageSize; } }

		[Browsable(true), DefaultValue(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public override bool AutoSize { get { return autoSize; } set { autoSize = value; UpdateAutoSize(); } }

		[Browsable(false)]
		public bool IsWidthResizeAllowed { get { return wrapText; } }

		// The image and text under the layout of ImageAndTextUIElementEx, text wrapped to the width
		// available unless the control sizes itself.
		protected Size RequiredImageAndTextSize
		{
			get
			{
				AppearanceData a = new AppearanceData();
				AppearancePropFlags flags = AppearancePropFlags.AllRender;
				ResolveAppearance(ref a, ref flags);
				Size img = ImageAndTextUIElementEx.DrawnImageSize(a.GetImage(ImageList), GetImageSize(ref a));
				Size text = Size.Empty;
				if (!string.IsNullOrEmpty(Text))
				{
					int avail = wrapText && !autoSize ? CalculateWidthAvailable(Width) : int.MaxValue;
					if (!img.IsEmpty && a.ImageHAlign != HAlign.Center && avail != int.MaxValue)
						avail -= img.Width + ImageAndTextUIElementEx.Gap;
					text = TextRenderer.MeasureText(Text, Font, new Size(Math.Max(1, avail), int.MaxValue),
						ImageAndTextUIElementEx.Flags(a.TextHAlign, a.TextVAlign, wrapText, HotkeyStyle));
				}
				Size s = ImageAndTextUIElementEx.Combine(img, text, a.ImageHAlign);
				return new Size(s.Width + Padding.Horizontal, s.Height + Padding.Vertical);
			}
		}

		protected virtual Size CalculatePreferredSize() { return RequiredImageAndTextSize; }

		protected virtual int CalculateWidthAvailable(int width) { return width; }

		public override Size GetPreferredSize(Size proposedSize) { return CalculatePreferredSize(); }

		public void UpdateAutoSize()
		{
			if (autoSize)
				Size = CalculatePreferredSize();
		}

		protected override void NotifyPropChange(Enum propId)
		{
			UpdateAutoSize();
			base.NotifyPropChange(propId);
		}

		protected override void OnSubObjectPropChange(PropChangeInfo propChangeInfo)
		{
			UpdateAutoSize();
			base.OnSubObjectPropChange(propChangeInfo);
		}
	}
}
