/*
 * Declares TCurrSearch, a sequential-layout struct pairing a character with an integer position.
 * Its static constructor makes sure Unit's class constructor has run first.
 */
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;
using Borland.Vcl.Windows;
using Borland.Vcl.SysUtils;
using Borland.Vcl.Messages;
using Borland.Vcl.WinUtils;
using Borland.Vcl.Classes;
using System.Resources;

using DALMEMEX.Controls.Docking;
using C1.Win.C1TrueDBGrid;

namespace frmMain
{
	[StructLayoutAttribute(LayoutKind.Sequential, Pack = 8)]
    public struct TCurrSearch
    {
        public char Character;
        public int Position;
        static TCurrSearch()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
}
