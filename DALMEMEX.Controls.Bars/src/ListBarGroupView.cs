namespace DALMEMEX.Controls.Bars
{
	/// <summary>
	/// Specifies the relationship of text to the images in a ListBarGroup.
	/// </summary>
	public enum ListBarGroupView
	{
		/// <summary>
		/// The ListBarGroup will display the images larger and the text
		/// underneath the images.
		/// </summary>
		TextUnderneath = 0,
		/// <summary>
		/// This ListBarGroup will display the images smaller and 
		/// display the text towards the right of the images.
		/// </summary>
		TextRight = 1,
		/// <summary>
		/// This ListBarGroup will only display images and no 
		/// text.
		/// </summary>
		NoText = 2
	}
}
