/*
 * Prints a rich text box page by page. FormatRange fits the characters from CharFrom to CharTo
 * into one page's margins, draws them unless MeasureOnly is set, and returns where the next page
 * starts. FormatRangeDone is called once, after the last page. On Windows the control lays out the
 * text through the format-range message; on other platforms the plain text is measured and drawn
 * with the page's Graphics.
 */
using Borland.Vcl.RichEdit;
using Borland.Vcl.Types;
using System;
using System.Drawing.Printing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Borland.Examples.Delphi.RichTextBoxEx
{
	public class TRichTextBoxEx : RichTextBox
	{
		private const uint EM_FORMATRANGE = 1081;

		/// <summary>
		/// Example: 100 hundredths (one inch) gives Math.Round(1440.0) = 1440 twips, and 1 gives
		/// 14.4, which rounds to 14.
		/// </summary>
		internal int HundredthsToTwips(int AValue)
		{
			return ((int)(Math.Round((AValue * 14.4d))));
		}

		public int FormatRange(bool MeasureOnly, PrintPageEventArgs E, int CharFrom, int CharTo)
		{
			// Off Windows there is no EM_FORMATRANGE: the plain text that fits the margins is drawn.
			if (Environment.OSVersion.Platform != PlatformID.Win32NT)
			{
				string rest = Text.Substring(CharFrom, CharTo - CharFrom);
				// MeasureString sets fitted to the number of characters of rest that fit the
				// margin size, so CharFrom + fitted is where the next page begins.
				E.Graphics.MeasureString(rest, Font, E.MarginBounds.Size, System.Drawing.StringFormat.GenericTypographic, out int fitted, out int lines);
				if (!MeasureOnly) E.Graphics.DrawString(rest.Substring(0, fitted), Font, System.Drawing.Brushes.Black, E.MarginBounds, System.Drawing.StringFormat.GenericTypographic);
				return CharFrom + fitted;
			}
			int LRender;
			_charrange LCharRange = new _charrange();
			LCharRange.cpMin = CharFrom;
			LCharRange.cpMax = CharTo;

			TRect LMarginRect = new TRect();
			LMarginRect.Top = HundredthsToTwips(E.MarginBounds.Top);
			LMarginRect.Bottom = HundredthsToTwips(E.MarginBounds.Bottom);
			LMarginRect.Left = HundredthsToTwips(E.MarginBounds.Left);
			LMarginRect.Right = HundredthsToTwips(E.MarginBounds.Right);

			TRect LPageRect = new TRect();
			LPageRect.Top = HundredthsToTwips(E.PageBounds.Top);
			LPageRect.Bottom = HundredthsToTwips(E.PageBounds.Bottom);
			LPageRect.Left = HundredthsToTwips(E.PageBounds.Left);
			LPageRect.Right = HundredthsToTwips(E.PageBounds.Right);

			//format the range
			IntPtr LHdc;
			_formatrange LFormatRange = new _formatrange();
			// The same device context is used for rendering and for measuring. It is released only
			// after SendMessage returns, because the Graphics cannot be used while its HDC is
			// held.
			LHdc = E.Graphics.GetHdc();
			LFormatRange.chrg = LCharRange;
			LFormatRange.hdc = (uint)(int)LHdc;
			LFormatRange.hdcTarget = (uint)(int)LHdc;
			LFormatRange.rc = LMarginRect;
			LFormatRange.rcPage = LPageRect;
			// A wParam of 0 only measures and 1 also draws. Either way the reply is the first
			// character that did not fit.
			LRender = (MeasureOnly ? 0 : 1);
			IntPtr LFormatRangePtr = Marshal.AllocCoTaskMem(Marshal.SizeOf(LFormatRange));
			Marshal.StructureToPtr(LFormatRange, LFormatRangePtr, false);
			int LNextChar = Borland.Vcl.Windows.Unit.SendMessage((uint)(long)this.Handle, EM_FORMATRANGE, LRender, LFormatRangePtr.ToInt32());
			Marshal.FreeCoTaskMem(LFormatRangePtr);
			E.Graphics.ReleaseHdc(LHdc);
			return LNextChar;
		}
		/// <summary>
		/// A zero pointer makes the control drop its cached formatting data, so this call belongs
		/// after the last page.
		/// </summary>
		public void FormatRangeDone()
		{
			Borland.Vcl.Windows.Unit.SendMessage((uint)(long)this.Handle, EM_FORMATRANGE, 0, 0);
		}
		static TRichTextBoxEx()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		public TRichTextBoxEx()
		{
		}
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class RichTextBoxTypeInfo : Borland.Delphi.System.ClassReference
		{


			public static RichTextBoxTypeInfo Instance;


			public RichTextBoxTypeInfo()
			{
				FInstanceTypeHandle = typeof(TRichTextBoxEx).TypeHandle;
			}



			static RichTextBoxTypeInfo()
			{
				Instance = new RichTextBoxTypeInfo();
				RuntimeHelpers.RunClassConstructor(typeof(TRichTextBoxEx).TypeHandle);
			}



			public virtual object CreateInstance()
			{
				return new TRichTextBoxEx();
			}
		}
	}
}
