/*
 * Shows a modal MessageBoxForm filled with the caller's texts and returns whatever ShowDialog
 * returns. MsgType chooses the layout: 0 gives an error icon with OK, 1 an information icon with
 * OK, and 2 a question icon with No and Yes.
 */
using System;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Delphi.System;

namespace frmMsgBox
{
	public class Unit
	{
		static Unit()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle);
			frmMsgBox();
		}
		public static DialogResult ShowMessage(byte MsgType, String Info1, String Info2, String DisplayText, int HelpContext)
		{
			MessageBoxForm msgbox = new MessageBoxForm();
			msgbox.lblInfo1.Text = Info1;
			msgbox.lblInfo2.Text = Info2;
			msgbox.lblMessage.Text = DisplayText;
			// A nonzero help context is stored in the Help button's Tag and makes that button
			// visible; zero leaves the button as the form sets it.
			if (HelpContext != 0) {
				msgbox.btnHelp.Tag = HelpContext;
				msgbox.btnHelp.Visible = true;
			}
			if (MsgType == 0) {
				msgbox.Button1.Text = "&OK";
				msgbox.AcceptButton = msgbox.Button1 as IButtonControl;
				msgbox.Button2.Visible = false;
				msgbox.imgError.Visible = true;
				msgbox.imgInfo.Visible = false;
				msgbox.imgQuestion.Visible = false;
				msgbox.Button1.DialogResult = DialogResult.OK;
			}
			else if (MsgType == 1) {
				msgbox.Button1.Text = "&OK";
				msgbox.AcceptButton = msgbox.Button1 as IButtonControl;
				msgbox.Button2.Visible = false;
				msgbox.imgError.Visible = false;
				msgbox.imgQuestion.Visible = false;
				msgbox.imgInfo.Visible = true;
				msgbox.Button1.DialogResult = DialogResult.OK;
			}
			else if (MsgType == 2) {
				// Yes is Button2 and returns OK, while No is Button1 and returns Cancel, so
				// callers test for OK rather than Yes; Enter chooses Yes and Escape chooses No.
				msgbox.Button1.Text = "&No";
				msgbox.CancelButton = msgbox.Button1 as IButtonControl;
				msgbox.Button2.Text = "&Yes";
				msgbox.AcceptButton = msgbox.Button2 as IButtonControl;
				msgbox.Button2.Select();
				msgbox.imgError.Visible = false;
				msgbox.imgInfo.Visible = false;
				msgbox.imgQuestion.Visible = true;
				msgbox.Button1.DialogResult = DialogResult.Cancel;
				msgbox.Button2.DialogResult = DialogResult.OK;
			}
			// Any other MsgType skips all three branches, so the buttons and icons stay as the
			// form itself sets them.
			return msgbox.ShowDialog();
		}
		public static void frmMsgBox()
		{
		}
	}
}
