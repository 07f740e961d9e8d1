/*
 * Makes sure the System, Messages, Windows and Types units are initialized, in that order, before
 * this unit runs its own InitActiveX hook. The hook is currently empty, so loading this class only
 * triggers those dependencies.
 */
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl.Messages;
using Borland.Vcl.Windows;
using Borland.Vcl.Types;


namespace Borland.Vcl.ActiveX
{
   public class Unit
{
      static Unit()
      {
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Messages.Unit).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Windows.Unit).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Types.Unit).TypeHandle);
        InitActiveX();
      }

      public static void InitActiveX() {}
}
}
