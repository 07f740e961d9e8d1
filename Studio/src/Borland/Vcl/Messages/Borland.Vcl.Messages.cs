/*
 * Makes sure the System, Windows, Types and SysConst units are initialized, in that order, before
 * this unit runs its empty InitMessages hook.
 */
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl.Windows;
using Borland.Vcl.Types;
using Borland.Vcl.SysConst;


namespace Borland.Vcl.Messages
{
   public class Unit
{
      static Unit()
      {
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Windows.Unit).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Types.Unit).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.SysConst.Unit).TypeHandle);
        InitMessages();
      }

      public static void InitMessages() {}
}
}
