/*
 * Initializes the sync objects unit: the static constructor clears a flag, then forces the system,
 * Windows, SysUtils and classes units to initialize before calling an empty hook.
 */
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;
using Borland.Vcl.SysUtils;
using Borland.Vcl.Windows;

namespace Borland.Vcl.SyncObjs
{
	public class Unit
	{
		/// <summary>
		/// Set to false in the static constructor and not changed anywhere in this class.
		/// </summary>
		internal static bool SyncObjsInitialized;
		static Unit()
		{
			SyncObjsInitialized = false;
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Windows.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.SysUtils.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Classes.Unit).TypeHandle);
			InitializeSyncObjs();
		}
		public static void InitializeSyncObjs()
		{
		}
	}
}
