using System;
using System.Drawing;
using System.Windows.Forms;

namespace frmMsgBox
{
    /// <summary>
    /// The program's message box. Unit.ShowMessage fills the texts and picks the buttons and the
    /// image; Info1 becomes the caption.
    /// </summary>
    public class MessageBoxForm : Form
    {
        public Label lblInfo1, lblInfo2, lblMessage;
        public Button Button1, Button2, btnHelp;
        public PictureBox imgError, imgInfo, imgQuestion;
        static readonly Font BoldFont = new Font(Control.DefaultFont, FontStyle.Bold);
        internal static readonly Image ErrorImage = SystemIcons.Error.ToBitmap(), InfoImage = SystemIcons.Information.ToBitmap(), QuestionImage = SystemIcons.Question.ToBitmap();

        public MessageBoxForm()
        {
            lblInfo1 = new Label { Visible = false };
            lblInfo2 = new Label { Location = new Point(56, 12), Size = new Size(300, 18), Font = BoldFont };
            lblMessage = new Label { Location = new Point(56, 36), Size = new Size(300, 72) };
            imgError = Picture(ErrorImage, false);
            imgInfo = Picture(InfoImage, true);
            imgQuestion = Picture(QuestionImage, false);
            Button1 = new Button { Text = "&OK", Location = new Point(281, 116), FlatStyle = FlatStyle.System, DialogResult = DialogResult.OK };
            Button2 = new Button { Text = "&Cancel", Location = new Point(200, 116), FlatStyle = FlatStyle.System, DialogResult = DialogResult.Cancel };
            btnHelp = new Button { Text = "&Help", Location = new Point(12, 116), FlatStyle = FlatStyle.System, Visible = false };
            Controls.AddRange(new Control[] { lblInfo1, lblInfo2, lblMessage, imgError, imgInfo, imgQuestion, Button2, Button1, btnHelp });
            ClientSize = new Size(368, 150);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Load += (s, e) => Text = lblInfo1.Text;
        }

        static PictureBox Picture(Image image, bool visible)
        {
            return new PictureBox { Image = image, Location = new Point(12, 12), Size = new Size(32, 32), Visible = visible };
        }
    }
}
