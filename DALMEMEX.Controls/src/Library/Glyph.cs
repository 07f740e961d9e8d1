namespace DALMEMEX.Library
{
	/// <summary>
	/// Index of a glyph in the list of <see cref="Resources.LoadGlyphs"/>. CommandBar takes the
	/// MDI buttons' images by index: 11 minimise, 6 restore, 4 close.
	/// </summary>
	public enum Glyph
	{
		ArrowRight, ComboBoxDropDown, Down, Down2, SmallClose, DropDownArrow, Restore, FtlDown, FtlUp,
		MenuExpand, Options, Minimize, Reset, TrianglePointingDown
	}
}
