namespace Quavitix.InSite
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    /// <summary>
    /// Edits the CSS classes whose text the spell check skips, one class a line.
    /// </summary>
    public class AdvancedSpellCheckOptions : Form
    {
        private TextBox tbClasses = new TextBox();

        public AdvancedSpellCheckOptions(string[] excludedCSSClasses)
        {
            this.Text = "Advanced Spell Check Options";
            this.ClientSize = new System.Drawing.Size(320, 280);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            Label l = new Label();
            l.Text = "Do not spell check text of these CSS classes (one per line):";
            l.SetBounds(8, 8, 304, 32);
            this.tbClasses.Multiline = true;
            this.tbClasses.ScrollBars = ScrollBars.Vertical;
            this.tbClasses.SetBounds(8, 44, 304, 192);
            this.tbClasses.Lines = excludedCSSClasses;
            Button bOK = new DALMEMEX.Controls.XPButton();
            bOK.Text = "OK";
            bOK.SetBounds(152, 246, 76, 26);
            bOK.DialogResult = DialogResult.OK;
            Button bCancel = new DALMEMEX.Controls.XPButton();
            bCancel.Text = "Cancel";
            bCancel.SetBounds(236, 246, 76, 26);
            bCancel.DialogResult = DialogResult.Cancel;
            this.AcceptButton = bOK;
            this.CancelButton = bCancel;
            this.Controls.AddRange(new Control[] { l, this.tbClasses, bOK, bCancel });
        }

        public string[] ExcludedCSSClasses
        {
            get
            {
                List<string> classes = new List<string>();
                foreach (string s in this.tbClasses.Lines)
                    if (s.Trim() != String.Empty) classes.Add(s.Trim());
                return classes.ToArray();
            }
        }
    }
}
