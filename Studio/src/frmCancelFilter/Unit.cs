/*
 * Holds the shared cancel-filter form. ShowDialog creates and shows a new TCancelFilterForm and
 * keeps it in CancelForm; the initializer only brings up the Delphi runtime and frmMain units.
 */
using System.Windows.Forms;

using frmMain;

using Borland.Vcl.Registry;
using Borland.Vcl.Windows;

using Borland.Vcl.SysUtils;
using Borland.Delphi.System;

namespace frmCancelFilter
{
    public class Unit
    {
        public static TCancelFilterForm CancelForm;

        static Unit()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(frmMain.Unit).TypeHandle);
            frmCancelFilter();
        }

        public static void ShowDialog()
        {
            // Each call makes a new form and overwrites CancelForm; this method does not close an
            // earlier instance.
            CancelForm = new TCancelFilterForm();
            CancelForm.Show();
        }

        public static void frmCancelFilter()
        {
        }
    }
}
