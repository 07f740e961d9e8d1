/*
 * Declares resource key constants for status and error messages, each marked TResourceKeyString.
 * Each key uses the same Unit:Identifier form as the key the registry unit passes to
 * LoadResourceString, so each constant is a lookup key rather than the text shown. The static
 * constructor only forces the system unit to initialize before an empty hook.
 */
using System;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;
using Borland.Vcl.SysUtils;

namespace IdResourceStrings
{
	public class Unit
	{
		/// <summary>
		/// Keys for the connection status steps, from resolving through disconnected, plus a
		/// general status text.
		/// </summary>
		[Borland.Delphi.System.TResourceKeyString]
		public const String RSStatusResolving = "IdResourceStrings:RSStatusResolving";
		[Borland.Delphi.System.TResourceKeyString]
		public const String RSStatusConnecting = "IdResourceStrings:RSStatusConnecting";
		[Borland.Delphi.System.TResourceKeyString]
		public const String RSStatusConnected = "IdResourceStrings:RSStatusConnected";
		[Borland.Delphi.System.TResourceKeyString]
		public const String RSStatusDisconnecting = "IdResourceStrings:RSStatusDisconnecting";
		[Borland.Delphi.System.TResourceKeyString]
		public const String RSStatusDisconnected = "IdResourceStrings:RSStatusDisconnected";
		[Borland.Delphi.System.TResourceKeyString]
		public const String RSStatusText = "IdResourceStrings:RSStatusText";
		/// <summary>
		/// Keys whose names refer to the stack class being undefined or already created, and to a
		/// second anti-freeze instance.
		/// </summary>
		[Borland.Delphi.System.TResourceKeyString]
		public const String RSStackClassUndefined = "IdResourceStrings:RSStackClassUndefined";
		[Borland.Delphi.System.TResourceKeyString]
		public const String RSStackAlreadyCreated = "IdResourceStrings:RSStackAlreadyCreated";
		[Borland.Delphi.System.TResourceKeyString]
		public const String RSAntiFreezeOnlyOne = "IdResourceStrings:RSAntiFreezeOnlyOne";
		/// <summary>
		/// Keys for changing the IP version while connected, for binding and port range failures,
		/// and for a gracefully closed connection.
		/// </summary>
		[Borland.Delphi.System.TResourceKeyString]
		public const String RSCannotSetIPVersionWhenConnected = "IdResourceStrings:RSCannotSetIPVersionWhenConnected";
		[Borland.Delphi.System.TResourceKeyString]
		public const String RSCannotBindRange = "IdResourceStrings:RSCannotBindRange";
		[Borland.Delphi.System.TResourceKeyString]
		public const String RSConnectionClosedGracefully = "IdResourceStrings:RSConnectionClosedGracefully";
		[Borland.Delphi.System.TResourceKeyString]
		public const String RSCouldNotBindSocket = "IdResourceStrings:RSCouldNotBindSocket";
		[Borland.Delphi.System.TResourceKeyString]
		public const String RSInvalidPortRange = "IdResourceStrings:RSInvalidPortRange";
		/// <summary>
		/// Keys for stream reads that find too few bytes or reach the end.
		/// </summary>
		[Borland.Delphi.System.TResourceKeyString]
		public const String RSStreamNotEnoughBytes = "IdResourceStrings:RSStreamNotEnoughBytes";
		[Borland.Delphi.System.TResourceKeyString]
		public const String RSEndOfStream = "IdResourceStrings:RSEndOfStream";
		/// <summary>
		/// Reading any of the constants above does not run this constructor, because C# const
		/// values are copied into the code that uses them.
		/// </summary>
		static Unit()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle);
			IdResourceStrings();
		}
		public static void IdResourceStrings()
		{
		}
	}
}
