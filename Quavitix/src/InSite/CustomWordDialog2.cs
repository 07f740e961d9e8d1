/*
 * Shows the project's custom word list, sorted, one word per line, in an editable box and lets the
 * user change it. Closing with OK writes every line back to the project's custom dictionary file.
 * If the save fails, an error message is shown and the dialog stays open. Cancel closes the dialog
 * and writes nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using JalriVia;
using Quavitix.InSite.Lib;
using Quavitix.Controls;
using Microsoft.Win32;

namespace Quavitix.InSite
{
    public class CustomWordDialog2 : System.Windows.Forms.Form
	{

        InSiteProject currentProject;
        #region Controls
        private DALMEMEX.Controls.XPButton bCancel;
		private DALMEMEX.Controls.XPButton bOK;
		private System.Windows.Forms.Label label1;
        private QuavitixSpecialTextBox tbWords;
		private System.ComponentModel.Container components = null;
        #endregion

        #region Constructor
        public CustomWordDialog2(InSiteProject proj)
		{
			InitializeComponent();
            currentProject = proj;
            // The file named by the project is read once when the dialog opens. Array.Sort then
            // orders the words with the default culture-aware string comparison, so the user sees
            // them alphabetically, not in the order they were stored.
            string[] oldWords = GalriTix.Dictionary.ReadDictionary(currentProject.CustomDictionaryFilename);
            Array.Sort(oldWords);
            this.tbWords.Lines = oldWords;
		}
        #endregion

        #region Clean up
        protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
        #endregion

        #region Initializer
        private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomWordDialog2));
            this.bCancel = new DALMEMEX.Controls.XPButton();
            this.bOK = new DALMEMEX.Controls.XPButton();
            this.label1 = new System.Windows.Forms.Label();
            this.tbWords = new Quavitix.Controls.QuavitixSpecialTextBox();
            this.SuspendLayout();
            // 
            // bCancel
            // 
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bCancel.Location = new System.Drawing.Point(136, 280);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(72, 23);
            this.bCancel.TabIndex = 4;
            this.bCancel.Text = "Cancel";
            this.bCancel.Click += new System.EventHandler(this.bCancel_Click);
            // 
            // bOK
            // 
            this.bOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bOK.Location = new System.Drawing.Point(216, 280);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(72, 23);
            this.bOK.TabIndex = 5;
            this.bOK.Text = "OK";
            this.bOK.Click += new System.EventHandler(this.bOK_Click);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(264, 32);
            this.label1.TabIndex = 7;
            this.label1.Text = "Enter, change or remove words from the custom word list. One word per line.";
            // 
            // tbWords
            // 
            this.tbWords.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbWords.ForeColor = System.Drawing.Color.Silver;
            this.tbWords.Location = new System.Drawing.Point(8, 40);
            this.tbWords.MaxLength = 0;
            this.tbWords.Multiline = true;
            this.tbWords.Name = "tbWords";
            this.tbWords.NoTextText = "Type your custom words here, one per line.\r\nFor example:\r\nQuavitix\r\nInSite";
            this.tbWords.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbWords.Size = new System.Drawing.Size(280, 232);
            this.tbWords.TabIndex = 8;
            this.tbWords.WordWrap = false;
            // 
            // CustomWordDialog2
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.CancelButton = this.bCancel;
            this.ClientSize = new System.Drawing.Size(292, 312);
            this.Controls.Add(this.tbWords);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.bCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomWordDialog2";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Custom Word List";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Controls
        /// <summary>
        /// bOK has no DialogResult set in InitializeComponent, so clicking it does not close the
        /// form by itself; the dialog closes only when this handler sets DialogResult after a
        /// successful save.
        /// </summary>
        private void bOK_Click(object sender, System.EventArgs e)
		{
			// Lines are saved exactly as typed, including blank lines and duplicates; any
			// filtering is left to WriteDictionary.
			string[] newWords = this.tbWords.Lines;
                try
                {
                    GalriTix.Dictionary.WriteDictionary(newWords, currentProject.CustomDictionaryFilename);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("The following error occurred while trying to save your Custom Dictionary file:\r\n" + ex.Message + "\r\n\r\nTo change your Custom Dictionary file, see Advanced Project Settings.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Returning here skips setting DialogResult, so the form stays open and the
                    // user's edits are kept for another try.
                    return;
                }
            this.DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// The form's CancelButton is bCancel, so pressing Escape runs this too and closes the
		/// dialog without writing the dictionary.
		/// </summary>
		private void bCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}
        #endregion
    }
}
