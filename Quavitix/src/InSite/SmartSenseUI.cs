/*
 * Runs SmartSense over the given misspelled words at the given sensitivity and lists the words it
 * returns, so the user can delete some before confirming. The constructor fills the list and shows
 * one of two labels at the same spot, depending on whether any words were found. After OK,
 * GetWords returns whatever is left in the list. Delete works only while a row is selected, by
 * button or by the Delete key.
 */
using System;
using GalriTix;
using System.Collections;

namespace Quavitix.InSite
{
	/// <summary>
	/// Summary description for SmartSenseUI.
	/// </summary>
	public class SmartSenseUI : System.Windows.Forms.Form
	{
		//Member Variables
		private const int WORD_INDEX = 0;
		private MisspelledWord[] words;

		//Controls
		private System.Windows.Forms.ListView lvWords;
		private DALMEMEX.Controls.XPButton bOK;
		private DALMEMEX.Controls.XPButton bCancel;
		private DALMEMEX.Controls.XPButton bDelete;
		private System.Windows.Forms.ColumnHeader chWord;
		private System.Windows.Forms.Label lInstructions;
		private System.Windows.Forms.Label lNoWords;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#region Constructor, Destructor
		public SmartSenseUI(MisspelledWord[] words, int sensitivity)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.words = words;

			//Get the words from SmartSense and add them to the list
			SmartSense ss = new SmartSense(words, sensitivity);
			// Each result is read as an OccuranceCount, and only its Word is added to the list.
			ArrayList results = ss.FindFalsePositives();

			foreach (OccuranceCount item in results)
			{
				lvWords.Items.Add(new System.Windows.Forms.ListViewItem(item.Word));
			}

			// Both labels share a position, so bringing one to the front and hiding the other
			// decides which message shows.
			if (lvWords.Items.Count == 0)
			{
				//No items to show?
				lNoWords.BringToFront();
				lInstructions.Hide();
			}
			else
			{
				lInstructions.BringToFront();
				lNoWords.Hide();
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Methods
		public string[] GetWords() {
			string[] newWords = new string[lvWords.Items.Count];

			for (int i = 0; i < lvWords.Items.Count; i++) {
				// The list sorts ascending by text, so words come back in that order, not the
				// order SmartSense returned them.
				newWords[i] = lvWords.Items[i].SubItems[WORD_INDEX].Text;
			}

			return newWords;
		}
	#endregion

	#region Events
		private void bOK_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Close();
		}

		private void bCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Close();
		}

		private void bDelete_Click(object sender, System.EventArgs e)
		{
			// Needs a selection: the button is disabled when nothing is selected, and the key
			// handler checks the count first.
			int index = lvWords.SelectedIndices[0];

			lvWords.Items.RemoveAt(index);

			// Selects the row that moved into the freed slot so deletes can be repeated; after
			// removing the last row nothing is selected.
			if (index < lvWords.Items.Count)
				lvWords.Items[index].Selected = true;
		}

		private void lvWords_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (lvWords.SelectedIndices.Count > 0)
				bDelete.Enabled = true;
			else
				bDelete.Enabled = false;
		}

		//Allow for deletion of words by the delete key
		private void lvWords_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == System.Windows.Forms.Keys.Delete && lvWords.SelectedIndices.Count > 0)
				bDelete_Click(sender, e);
		}
		#endregion

		#region Generated Code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SmartSenseUI));
			this.lvWords = new System.Windows.Forms.ListView();
			this.chWord = new System.Windows.Forms.ColumnHeader();
			this.bOK = new DALMEMEX.Controls.XPButton();
			this.bCancel = new DALMEMEX.Controls.XPButton();
			this.bDelete = new DALMEMEX.Controls.XPButton();
			this.lInstructions = new System.Windows.Forms.Label();
			this.lNoWords = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lvWords
			// 
			this.lvWords.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lvWords.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					  this.chWord});
			this.lvWords.FullRowSelect = true;
			this.lvWords.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lvWords.Location = new System.Drawing.Point(8, 64);
			this.lvWords.Name = "lvWords";
			this.lvWords.Size = new System.Drawing.Size(280, 176);
			this.lvWords.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.lvWords.TabIndex = 1;
			this.lvWords.View = System.Windows.Forms.View.Details;
			this.lvWords.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvWords_KeyDown);
			this.lvWords.SelectedIndexChanged += new System.EventHandler(this.lvWords_SelectedIndexChanged);
			// 
			// chWord
			// 
			this.chWord.Text = "Word";
			this.chWord.Width = 280;
			// 
			// bOK
			// 
			this.bOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bOK.Location = new System.Drawing.Point(213, 248);
			this.bOK.Name = "bOK";
			this.bOK.TabIndex = 4;
			this.bOK.Text = "OK";
			this.bOK.Click += new System.EventHandler(this.bOK_Click);
			// 
			// bCancel
			// 
			this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bCancel.Location = new System.Drawing.Point(136, 248);
			this.bCancel.Name = "bCancel";
			this.bCancel.TabIndex = 3;
			this.bCancel.Text = "Cancel";
			this.bCancel.Click += new System.EventHandler(this.bCancel_Click);
			// 
			// bDelete
			// 
			this.bDelete.Enabled = false;
			this.bDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bDelete.Location = new System.Drawing.Point(8, 248);
			this.bDelete.Name = "bDelete";
			this.bDelete.TabIndex = 2;
			this.bDelete.Text = "Delete";
			this.bDelete.Click += new System.EventHandler(this.bDelete_Click);
			// 
			// lInstructions
			// 
			this.lInstructions.BackColor = System.Drawing.Color.Transparent;
			this.lInstructions.Location = new System.Drawing.Point(8, 8);
			this.lInstructions.Name = "lInstructions";
			this.lInstructions.Size = new System.Drawing.Size(280, 56);
			this.lInstructions.TabIndex = 4;
			this.lInstructions.Text = "SmartSense has detected the following words. Please review the list and remove an" +
				"y that are legitimate spelling errors. Click OK to add the remaining words to t" +
				"he custom word list and adjust your results.";
			//
			// lNoWords
			//
			this.lNoWords.BackColor = System.Drawing.Color.Transparent;
			this.lNoWords.Location = new System.Drawing.Point(8, 8);
			this.lNoWords.Name = "lNoWords";
			this.lNoWords.Size = new System.Drawing.Size(280, 48);
			this.lNoWords.TabIndex = 5;
			this.lNoWords.Text = "SmartSense has not detected any words.";
			this.lNoWords.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// SmartSenseUI
			// 
			this.AcceptButton = this.bOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CancelButton = this.bCancel;
			this.ClientSize = new System.Drawing.Size(290, 279);
			this.Controls.Add(this.bDelete);
			this.Controls.Add(this.bCancel);
			this.Controls.Add(this.bOK);
			this.Controls.Add(this.lvWords);
			this.Controls.Add(this.lInstructions);
			this.Controls.Add(this.lNoWords);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SmartSenseUI";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "SmartSense";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
