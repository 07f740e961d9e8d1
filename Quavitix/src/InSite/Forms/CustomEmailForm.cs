namespace Quavitix.Forms
{
    using System;
    using System.Windows.Forms;
    using JalriVia;

    /// <summary>
    /// E-mail settings: the SMTP server and account the reports are sent with, and the subject and
    /// body of the report message (saved with the message on OK).
    /// </summary>
    public class CustomEmailForm : Form
    {
        private CustomEmail email;
        private TextBox tbServer, tbSender, tbUsername, tbPassword, tbSubject, tbBody;
        private CheckBox cbSSL = new CheckBox();

        public CustomEmailForm(CustomEmail email, string server, string sender, string user, string pass, bool ssl, QuavitixVersion version)
        {
            this.email = email;
            this.Text = version.ProductName() + " - Email Settings";
            this.ClientSize = new System.Drawing.Size(440, 400);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.tbServer = this.AddField("SMTP Server:", server, 8);
            this.tbSender = this.AddField("Sender Address:", sender, 36);
            this.tbUsername = this.AddField("SMTP Username:", user, 64);
            this.tbPassword = this.AddField("SMTP Password:", pass, 92);
            this.tbPassword.PasswordChar = '*';
            this.cbSSL.Text = "Use SSL";
            this.cbSSL.Checked = ssl;
            this.cbSSL.SetBounds(128, 118, 200, 22);
            this.tbSubject = this.AddField("Subject:", email.Subject, 148);
            this.tbBody = this.AddField("Message:", email.Body, 176);
            this.tbBody.Multiline = true;
            this.tbBody.ScrollBars = ScrollBars.Vertical;
            this.tbBody.Height = 176;
            Button bOK = new DALMEMEX.Controls.XPButton();
            bOK.Text = "OK";
            bOK.SetBounds(264, 364, 80, 26);
            bOK.Click += new EventHandler(this.bOK_Click);
            Button bCancel = new DALMEMEX.Controls.XPButton();
            bCancel.Text = "Cancel";
            bCancel.SetBounds(352, 364, 80, 26);
            bCancel.DialogResult = DialogResult.Cancel;
            this.CancelButton = bCancel;
            this.Controls.AddRange(new Control[] { this.cbSSL, bOK, bCancel });
        }

        private TextBox AddField(string label, string text, int y)
        {
            Label l = new Label();
            l.Text = label;
            l.SetBounds(8, y + 2, 116, 20);
            TextBox tb = new TextBox();
            tb.Text = text;
            tb.SetBounds(128, y, 304, 22);
            this.Controls.AddRange(new Control[] { l, tb });
            return tb;
        }

        public string Server { get { return this.tbServer.Text; } }
        public string Sender { get { return this.tbSender.Text; } }
        public string SMTPUsername { get { return this.tbUsername.Text; } }
        public string SMTPPassword { get { return this.tbPassword.Text; } }
        public bool SMTPSSL { get { return this.cbSSL.Checked; } }

        private void bOK_Click(object sender, EventArgs e)
        {
            this.email.Subject = this.tbSubject.Text;
            this.email.Body = this.tbBody.Text;
            this.email.Save();
            this.DialogResult = DialogResult.OK;
        }
    }
}
