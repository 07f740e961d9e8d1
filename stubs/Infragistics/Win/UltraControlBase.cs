// Stand-in for the vendor library (Infragistics.Win): the base of the controls. It hosts the control's
// element tree (paint, layout, mouse), holds the control's appearance and resolves it.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
	public abstract class UltraControlBase : Control, IUltraControl
	{
		AppearancesCollection appearances;
		AppearanceHolder appearanceHolder;
		ImageList imageList;

		protected UltraControlBase()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
				| ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
			SupportThemes = true;
		}

		protected abstract ControlUIElementBase ControlUIElement { get; }

		[Browsable(false)]
		public AppearancesCollection Appearances { get { return appearances ?? (appearances = new AppearancesCollection()); } }

		AppearanceHolder Holder
		{
			get
			{
				if (appearanceHolder == null)
				{
					appearanceHolder = new AppearanceHolder();
					appearanceHolder.SubObjectPropChanged += SubObjectPropChangeHandler;
				}
				appearanceHolder.Collection = Appearances;
				return appearanceHolder;
			}
		}

		public AppearanceBase Appearance
		{
			get { return Holder.Appearance; }
			set { Holder.Appearance = value; NotifyPropChange(null); }
		}

		[Browsable(false)]
		public bool HasAppearance { get { return appearanceHolder != null && appearanceHolder.HasAppearance; } }

		[DefaultValue(true)]
		public bool SupportThemes { get; set; }

		public ImageList ImageList
		{
			get { return imageList; }
			set { imageList = value; NotifyPropChange(null); }
		}

		protected internal virtual bool ReserveImageShadowSpace { get { return false; } }

		protected virtual void NotifyPropChange(Enum propId)
		{
			ControlUIElement.DirtyChildElements();
		}

		protected void SubObjectPropChangeHandler(PropChangeInfo propChangeInfo)
		{
			OnSubObjectPropChange(propChangeInfo);
		}

		protected virtual void OnSubObjectPropChange(PropChangeInfo propChangeInfo)
		{
			ControlUIElement.DirtyChildElements();
		}

		public virtual void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (HasAppearance)
				Appearance.MergeData(ref appearance, ref requestedProps);
		}

		// No colour of the images is remapped.
		public ColorMap[] GetImageColorMapTable(object image) { return null; }

		internal virtual Size ImageSizeSetting { get { return Size.Empty; } }

		// The size an appearance's image is shown at: the control's image size when one is set.
		public Size GetImageSize(ref AppearanceData appearance)
		{
			Image image = appearance.GetImage(ImageList);
			if (image == null)
				return Size.Empty;
			return ImageSizeSetting.IsEmpty ? image.Size : ImageSizeSetting;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			ControlUIElement.Paint(e.Graphics, e.ClipRectangle);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			ControlUIElement.MouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			ControlUIElement.MouseUp(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			ControlUIElement.MouseMove(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			ControlUIElement.MouseLeave();
		}

		protected override void OnLostFocus(EventArgs e)
		{
			Invalidate();
			base.OnLostFocus(e);
		}

		protected override void OnSizeChanged(EventArgs e) { ControlUIElement.DirtyChildElements(); base.OnSizeChanged(e); }
		protected override void OnTextChanged(EventArgs e) { NotifyPropChange(null); base.OnTextChanged(e); }
		protected override void OnFontChanged(EventArgs e) { NotifyPropChange(null); base.OnFontChanged(e); }
		protected override void OnEnabledChanged(EventArgs e) { ControlUIElement.DirtyChildElements(); base.OnEnabledChanged(e); }
		protected override void OnBackColorChanged(EventArgs e) { ControlUIElement.DirtyChildElements(); base.OnBackColorChanged(e); }
		protected override void OnForeColorChanged(EventArgs e) { ControlUIElement.DirtyChildElements(); base.OnForeColorChanged(e); }
	}
}
