using System.Windows.Forms;

namespace DALMEMEX.Controls
{
	/// <summary>
	/// Picture box that can stretch its image and take it from an image list.
	/// </summary>
	public class XPictureBox : PictureBox
	{
		private ImageList imageList;
		private int imageIndex = -1;

		public bool AutoStretch
		{
			get { return SizeMode == PictureBoxSizeMode.StretchImage; }
			set { SizeMode = value ? PictureBoxSizeMode.StretchImage : PictureBoxSizeMode.Normal; }
		}

		public ImageList ImageList
		{
			get { return imageList; }
			set { imageList = value; ApplyListImage(); }
		}

		public int ImageIndex
		{
			get { return imageIndex; }
			set { imageIndex = value; ApplyListImage(); }
		}

		private void ApplyListImage()
		{
			if (imageList != null && imageIndex >= 0 && imageIndex < imageList.Images.Count)
				Image = imageList.Images[imageIndex];
		}
	}
}
