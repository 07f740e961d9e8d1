using System;
using System.Drawing;
using System.Windows.Forms;

namespace frmFindReminder
{
    /// <summary>
    /// Modal reminder shown after a match in the definitions; on close it saves whether it should
    /// appear again.
    /// </summary>
    public class TFindReminder : Form
    {
        private CheckBox btnCheckShowNoMore;

        public TFindReminder()
        {
            PictureBox imgInfo = new PictureBox { Image = frmMsgBox.MessageBoxForm.InfoImage, Location = new Point(12, 12), Size = new Size(32, 32) };
            Label lblInfo = new Label { Location = new Point(56, 12), Size = new Size(280, 56), Text = "The word was found in a definition and is selected there. The search continues from the next entry when you search again." };
            btnCheckShowNoMore = new CheckBox { Text = "Do not remind me this any more", Location = new Point(16, 76), Size = new Size(220, 24), Checked = true, FlatStyle = FlatStyle.System };
            Button btnOK = new Button { Text = "&Close", Location = new Point(262, 108), DialogResult = DialogResult.OK, FlatStyle = FlatStyle.System };
            Controls.AddRange(new Control[] { imgInfo, lblInfo, btnCheckShowNoMore, btnOK });
            AcceptButton = btnOK;
            CancelButton = btnOK;
            ClientSize = new Size(346, 142);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Information";
            Closed += new EventHandler(TFindReminder_Closed);
        }

        private void TFindReminder_Closed(object sender, EventArgs e)
        {
            frmMain.Unit.RegistryStore.WriteBool("Configuration", "Show Search In Definition Reminder", !btnCheckShowNoMore.Checked);
        }
    }
}
