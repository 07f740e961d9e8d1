using System;
using System.Drawing;
using System.Windows.Forms;

namespace Quavitix.Controls
{
    /// <summary>
    /// A text box that shows NoTextText in grey while it is empty and not being edited; the hint
    /// is never part of Text.
    /// </summary>
    public class QuavitixSpecialTextBox : TextBox
    {
        private Label hint = new Label();

        public QuavitixSpecialTextBox()
        {
            hint.ForeColor = SystemColors.GrayText;
            hint.BackColor = SystemColors.Window;
            hint.Location = new Point(1, 1);
            hint.AutoSize = true;
            hint.Click += delegate { this.Focus(); };
            this.Controls.Add(hint);
        }

        public string NoTextText
        {
            get { return hint.Text; }
            set { hint.Text = value; }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            UpdateHint();
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            hint.Visible = false;
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            UpdateHint();
        }

        private void UpdateHint()
        {
            hint.Visible = this.TextLength == 0 && !this.Focused;
        }
    }
}
