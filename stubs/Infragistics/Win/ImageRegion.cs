// Stand-in for the vendor library (Infragistics.Win): the region of a shape image's opaque pixels
// (transparent = alpha below 128, or for images without alpha the lower-left pixel's colour).
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace Infragistics.Win
{
	public class ImageRegion
	{
		Image shapeImage;
		Size shapeSize;
		Region region;

		public ImageRegion(Image shapeImage, Size shapeSize)
		{
			this.shapeImage = shapeImage;
			this.shapeSize = shapeSize;
		}

		public event EventHandler RegionCreated;
		public event EventHandler RegionDestroyed;

		public Region Region { get { return region; } }

		public Image ShapeImage
		{
			get { return shapeImage; }
			set { shapeImage = value; Rebuild(); }
		}

		public Size ShapeSize
		{
			get { return shapeSize; }
			set
			{
				if (shapeSize != value || (region == null && shapeImage != null))
				{
					shapeSize = value;
					Rebuild();
				}
			}
		}

		void Rebuild()
		{
			if (region != null)
			{
				region.Dispose();
				region = null;
				if (RegionDestroyed != null) RegionDestroyed(this, EventArgs.Empty);
			}
			if (shapeImage == null)
				return;
			region = new Region(Rectangle.Empty);
			using (Bitmap bmp = new Bitmap(shapeImage))
			{
				bool alpha = Image.IsAlphaPixelFormat(shapeImage.PixelFormat);
				Color clear = bmp.GetPixel(0, bmp.Height - 1);
				for (int y = 0; y < bmp.Height; y++)
					for (int x = 0; x < bmp.Width; )
					{
						int start = x;
						while (x < bmp.Width && Opaque(bmp.GetPixel(x, y), alpha, clear)) x++;
						if (x > start) region.Union(new Rectangle(start, y, x - start, 1));
						else x++;
					}
			}
			if (RegionCreated != null) RegionCreated(this, EventArgs.Empty);
		}

		static bool Opaque(Color c, bool alpha, Color clear)
		{
			return alpha ? c.A >= 128 : c.ToArgb() != clear.ToArgb();
		}
	}
}
