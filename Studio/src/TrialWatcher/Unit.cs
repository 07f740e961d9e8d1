/*
 * Initializes the trial watcher unit: its static constructor forces the system, SysUtils,
 * IniFiles, Registry and classes units to initialize, in that order, before calling an empty
 * method. As a result, the string tables in IniFiles and Registry are filled once this class is
 * first used.
 */
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;
using Borland.Vcl.RTLConsts;
using Borland.Vcl.SysUtils;
using Borland.Vcl.Classes;
using Borland.Vcl.IniFiles;
using Borland.Vcl.Registry;

namespace TrialWatcher
{
	public class Unit
	{
		static Unit()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.SysUtils.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.IniFiles.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Registry.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Classes.Unit).TypeHandle);
			TrialWatcher();
		}
		public static void TrialWatcher()
		{
		}
	}
}
