/*
 * Declares the character-range and format-range structs that TRichTextBoxEx.FormatRange fills and
 * marshals to unmanaged memory; each is laid out sequentially with 4-byte packing.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Borland.Vcl.RichEdit
{
	[StructLayout(LayoutKind.Sequential, Pack = 4)]
	public struct _charrange
	{
		public int cpMin;
		public int cpMax;
		/// <summary>
		/// Runs the Unit type's static constructor first.
		/// </summary>
		static _charrange()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.RichEdit.Unit).TypeHandle);
		}
	}
	[StructLayout(LayoutKind.Sequential, Pack = 4)]
	public struct _formatrange
	{
		public uint hdc;
		public uint hdcTarget;
		public Borland.Vcl.Types.TRect rc;
		public Borland.Vcl.Types.TRect rcPage;
		public _charrange chrg;
		static _formatrange()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.RichEdit.Unit).TypeHandle);
		}
	}

}
