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
		/// A hundredth of an inch is 14.4 twips (1440 per inch), so 100 gives 1440.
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
				E.Graphics.MeasureString(rest, Font, E.MarginBounds.Size, System.Drawing.StringFormat.GenericTypographic, out int fitted, out int lines);
				if (!MeasureOnly) E.Graphics.DrawString(rest.Substring(0, fitted), Font, System.Drawing.Brushes.Black, E.MarginBounds, System.Drawing.StringFormat.GenericTypographic);
				return CharFrom + fitted;
			}
			int _return_v;
			_charrange _local_charrange = new _charrange();
			_local_charrange.cpMin = CharFrom;
			_local_charrange.cpMax = CharTo;

			TRect _local_trect = new TRect();
			_local_trect.Top = HundredthsToTwips(E.MarginBounds.Top);
			_local_trect.Bottom = HundredthsToTwips(E.MarginBounds.Bottom);
			_local_trect.Left = HundredthsToTwips(E.MarginBounds.Left);
			_local_trect.Right = HundredthsToTwips(E.MarginBounds.Right);

			TRect _local_trect_2 = new TRect();
			_local_trect_2.Top = HundredthsToTwips(E.PageBounds.Top);
			_local_trect_2.Bottom = HundredthsToTwips(E.PageBounds.Bottom);
			_local_trect_2.Left = HundredthsToTwips(E.PageBounds.Left);
			_local_trect_2.Right = HundredthsToTwips(E.PageBounds.Right);

			//format the range
			IntPtr LHdc;
			_formatrange _local_formatrange = new _formatrange();
			LHdc = E.Graphics.GetHdc();
			_local_formatrange.chrg = _local_charrange;
			_local_formatrange.hdc = (uint)(int)LHdc;
			_local_formatrange.hdcTarget = (uint)(int)LHdc;
			_local_formatrange.rc = _local_trect;
			_local_formatrange.rcPage = _local_trect_2;
			// wParam 0 only measures the range; 1 renders it to the device context.
			_return_v = (MeasureOnly ? 0 : 1);
			// The structure is copied to unmanaged memory for SendMessage and freed right after
			// the call returns.
			IntPtr _local_intptr = Marshal.AllocCoTaskMem(Marshal.SizeOf(_local_formatrange));
			Marshal.StructureToPtr(_local_formatrange, _local_intptr, false);
			// Returns the index of the first character that did not fit, which is where the next
			// page starts.
			int _return_v_2 = Borland.Vcl.Windows.Unit.SendMessage((uint)(long)this.Handle, EM_FORMATRANGE, _return_v, _local_intptr.ToInt32());
			Marshal.FreeCoTaskMem(_local_intptr);
			// The HDC has to be released before Graphics can be used again.
			E.Graphics.ReleaseHdc(LHdc);
			return _return_v_2;
		}
		/// <summary>
		/// Sending EM_FORMATRANGE with a zero lParam frees the control's cached formatting data;
		/// call this after the last page.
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
