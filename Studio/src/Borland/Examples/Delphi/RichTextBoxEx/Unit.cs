/*
 * Initializes the rich text box example: the static constructor forces the system, rich edit,
 * Windows and types units to run their class constructors, in that order, and then calls an empty
 * initialization method.
 */
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;
using Borland.Vcl.Messages;
using Borland.Vcl.RichEdit;
using Borland.Vcl.Types;
using Borland.Vcl.Windows;

namespace Borland.Examples.Delphi.RichTextBoxEx
{
	public class Unit
	{
		static Unit()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.RichEdit.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Windows.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Types.Unit).TypeHandle);
			InitializeRichTextBoxEx();
		}
		public static void InitializeRichTextBoxEx()
		{
		}
	}
}
