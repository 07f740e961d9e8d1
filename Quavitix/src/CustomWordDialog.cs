/*
 * Lets the user edit a custom word list stored as custom.dic in the program's startup folder. The
 * constructor loads the file through GalriTix.Dictionary into a sorted list box. Add Word and
 * Delete change only the list box, and OK writes every entry back to the file before closing,
 * while Cancel closes without writing. The word box accepts only letters, digits and control keys,
 * and Delete is enabled only while an entry is selected.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DALMEMEX.Controls;
using System.IO;

namespace Quavitix
{
	/// <summary>
	/// Summary description for CustomWordDialog.
	/// </summary>
	public class CustomWordDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox tbNewWord;
		private System.Windows.Forms.ListBox lbCustomWords;
		private DALMEMEX.Controls.XPButton bDelete;
		private DALMEMEX.Controls.XPButton bNewWord;
		private DALMEMEX.Controls.XPButton bCancel;
		private DALMEMEX.Controls.XPButton bOK;
		private System.ComponentModel.Container components = null;

		public CustomWordDialog()
		{
			InitializeComponent();
			string[] CustomWords =  GalriTix.Dictionary.ReadDictionary(Path.Combine(Application.StartupPath,"custom.dic"));
			lbCustomWords.Items.AddRange(CustomWords);
			// Setting Sorted after AddRange sorts the loaded words, and later additions are placed
			// in order as well.
			lbCustomWords.Sorted = true;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CustomWordDialog));
			this.lbCustomWords = new System.Windows.Forms.ListBox();
			this.tbNewWord = new System.Windows.Forms.TextBox();
			this.bDelete = new DALMEMEX.Controls.XPButton();
			this.bNewWord = new DALMEMEX.Controls.XPButton();
			this.bCancel = new DALMEMEX.Controls.XPButton();
			this.bOK = new DALMEMEX.Controls.XPButton();
			this.SuspendLayout();
			// 
			// lbCustomWords
			// 
			this.lbCustomWords.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lbCustomWords.Location = new System.Drawing.Point(8, 8);
			this.lbCustomWords.Name = "lbCustomWords";
			this.lbCustomWords.Size = new System.Drawing.Size(280, 223);
			this.lbCustomWords.TabIndex = 6;
			this.lbCustomWords.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lbCustomWords_KeyDown);
			this.lbCustomWords.SelectedIndexChanged += new System.EventHandler(this.lbCustomWords_SelectedIndexChanged);
			// 
			// tbNewWord
			// 
			this.tbNewWord.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbNewWord.Location = new System.Drawing.Point(8, 240);
			this.tbNewWord.Name = "tbNewWord";
			this.tbNewWord.Size = new System.Drawing.Size(200, 20);
			this.tbNewWord.TabIndex = 1;
			this.tbNewWord.Text = "";
			this.tbNewWord.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbNewWord_KeyPress);
			// 
			// bDelete
			// 
			this.bDelete.Enabled = false;
			this.bDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bDelete.Location = new System.Drawing.Point(8, 272);
			this.bDelete.Name = "bDelete";
			this.bDelete.TabIndex = 3;
			this.bDelete.Text = "Delete";
			this.bDelete.Click += new System.EventHandler(this.bDelete_Click);
			// 
			// bNewWord
			// 
			this.bNewWord.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bNewWord.Location = new System.Drawing.Point(216, 240);
			this.bNewWord.Name = "bNewWord";
			this.bNewWord.Size = new System.Drawing.Size(72, 23);
			this.bNewWord.TabIndex = 2;
			this.bNewWord.Text = "Add Word";
			this.bNewWord.Click += new System.EventHandler(this.bNewWord_Click);
			// 
			// bCancel
			// 
			this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bCancel.Location = new System.Drawing.Point(136, 272);
			this.bCancel.Name = "bCancel";
			this.bCancel.Size = new System.Drawing.Size(72, 23);
			this.bCancel.TabIndex = 4;
			this.bCancel.Text = "Cancel";
			this.bCancel.Click += new System.EventHandler(this.bCancel_Click);
			// 
			// bOK
			// 
			this.bOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bOK.Location = new System.Drawing.Point(216, 272);
			this.bOK.Name = "bOK";
			this.bOK.Size = new System.Drawing.Size(72, 23);
			this.bOK.TabIndex = 5;
			this.bOK.Text = "OK";
			this.bOK.Click += new System.EventHandler(this.bOK_Click);
			// 
			// CustomWordDialog
			// 
			this.AcceptButton = this.bOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CancelButton = this.bCancel;
			this.ClientSize = new System.Drawing.Size(292, 303);
			this.Controls.Add(this.bOK);
			this.Controls.Add(this.bCancel);
			this.Controls.Add(this.bNewWord);
			this.Controls.Add(this.bDelete);
			this.Controls.Add(this.tbNewWord);
			this.Controls.Add(this.lbCustomWords);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CustomWordDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Custom Word List";
			this.ResumeLayout(false);

		}
		#endregion Windows Form Designer generated code

		private void bOK_Click(object sender, System.EventArgs e)
		{
			// The list box is the only copy of the edits, so its items are copied out in display
			// order before the file is written.
			string[] CustomWords = new string[lbCustomWords.Items.Count];
			for (int x = 0; x < lbCustomWords.Items.Count;x++)
			{
				CustomWords[x] = (string)lbCustomWords.Items[x];
			}
			GalriTix.Dictionary.WriteDictionary(CustomWords,Path.Combine(Application.StartupPath,"custom.dic"));
			this.Close();
		}

		private void bNewWord_Click(object sender, System.EventArgs e)
		{
			// An empty box adds nothing, but the box is cleared either way.
			if (tbNewWord.Text != string.Empty)
				lbCustomWords.Items.Add(tbNewWord.Text);			
			tbNewWord.Text = String.Empty;
		}

		private void lbCustomWords_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (lbCustomWords.SelectedIndex != -1)
				bDelete.Enabled = true;
			else
				bDelete.Enabled = false;
		}

		private void tbNewWord_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Setting Handled drops the key, so spaces and punctuation never reach the box, while
			// control keys such as Backspace still work.
			if ((!Char.IsLetterOrDigit(e.KeyChar)) && (!Char.IsControl(e.KeyChar)))
				e.Handled = true;
		}

		private void bDelete_Click(object sender, System.EventArgs e)
		{
			int SelIndex = lbCustomWords.SelectedIndex;
			lbCustomWords.Items.RemoveAt(lbCustomWords.SelectedIndex);
			// Removal shifts the next entry into the old index, and reselecting it lets repeated
			// deletes continue. For example, deleting index 2 of 4 items leaves 3 items and
			// reselects index 2. Deleting the last item leaves nothing reselected.
			if (SelIndex < lbCustomWords.Items.Count)
				lbCustomWords.SelectedIndex = SelIndex;
		}

		private void bCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void lbCustomWords_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Reuses the button handler; the index check keeps RemoveAt from being called with -1.
			if ((e.KeyCode == Keys.Delete)&&(lbCustomWords.SelectedIndex > -1))
				bDelete_Click(sender,e);
		}
	}
}
