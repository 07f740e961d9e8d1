/*
 * Holds numeric range constants and comparison tolerances. Its static constructor initializes the
 * units it depends on before running its own empty InitMath hook. Max is a thin wrapper over
 * System.Math.Max.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl.Types;
using Borland.Vcl.SysUtils;
using Borland.Vcl.SysConst;


namespace Borland.Vcl.Math
{
   public class Unit
{
      public static readonly float MinSingle = float.MinValue;
      public static readonly float MaxSingle = float.MaxValue;
      public static readonly Double MinDouble = Double.MinValue;
      public static readonly Double MaxDouble = Double.MaxValue;
      /// <summary>
      /// The Extended bounds reuse Double's limits, so they give no wider range than MinDouble and
      /// MaxDouble.
      /// </summary>
      public static readonly Double MinExtended = Double.MinValue;
      public static readonly Double MaxExtended = Double.MaxValue;
      /// <summary>
      /// MinComp is one above Int64.MinValue, so the Comp range is symmetric: -MinComp equals
      /// MaxComp.
      /// </summary>
      public static readonly Int64 MinComp = -9223372036854775807L;
      public static readonly Int64 MaxComp = Int64.MaxValue;
      internal static readonly Double TinyEpsilon = 1e-15;
      internal static readonly Double Epsilon = 1e-12;
      static Unit()
      {
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Types.Unit).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.SysUtils.Unit).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.SysConst.Unit).TypeHandle);
        InitMath();
      }

      public static int Max([In] int A,[In] int B)
      {
        return System.Math.Max(A,B);
      }

      public static void InitMath() {}
}
}
