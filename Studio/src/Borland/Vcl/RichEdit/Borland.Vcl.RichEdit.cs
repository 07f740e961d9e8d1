/*
 * Initializes the rich edit unit: its static constructor forces the system, Messages, Windows and
 * Types units to initialize, in that order, then calls an empty hook; a class constructor runs at
 * most once, so repeated requests have no further effect.
 */
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;
using Borland.Vcl.Messages;
using Borland.Vcl.Types;
using Borland.Vcl.Windows;

namespace Borland.Vcl.RichEdit
{
	public class Unit
	{
		static Unit()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Messages.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Windows.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Types.Unit).TypeHandle);
			InitializeRichEdit();
		}
		public static void InitializeRichEdit()
		{
		}
	}
}
