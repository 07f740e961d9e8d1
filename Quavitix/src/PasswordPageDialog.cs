using System;
using System.Windows.Forms;
using DALMEMEX.Controls;
using JalriVia;

namespace Quavitix
{
	/// <summary>
	/// Edits the protected pages of a project: page (relative to the root URL), login method
	/// (POST form data or HTTP user:password) and credentials.
	/// </summary>
	public class PasswordPageDialog : System.Windows.Forms.Form
	{
		private SSProject project;
		private System.Windows.Forms.ListView lvPasswords;
		private System.Windows.Forms.ColumnHeader chPage;
		private System.Windows.Forms.ColumnHeader chMethod;
		private System.Windows.Forms.ColumnHeader chCredentials;
		private System.Windows.Forms.Label lRoot;
		private System.Windows.Forms.TextBox tbPage;
		private System.Windows.Forms.ComboBox cbMode;
		private System.Windows.Forms.TextBox tbCredentials;
		private DALMEMEX.Controls.XPButton bAdd;
		private DALMEMEX.Controls.XPButton bDelete;
		private DALMEMEX.Controls.XPButton bOK;
		private DALMEMEX.Controls.XPButton bCancel;

		public PasswordPageDialog(PassSite[] passwords, string currentPage, string rootURL)
		{
			InitializeComponent();
			this.cbMode.Items.AddRange(Enum.GetNames(typeof(PasswordMode)));
			this.cbMode.SelectedIndex = 0;
			foreach (PassSite site in passwords) this.lvPasswords.Items.Add(new ListViewItem(site.ToString().Split(PassSite.Seperator)));
			this.lRoot.Text = "Pages are relative to " + rootURL;
			this.tbPage.Text = currentPage;
		}

		public PasswordPageDialog(SSProject project) : this(project.Passwords, string.Empty, project.RootURL)
		{
			this.project = project;
		}

		public PassSite[] Passwords
		{
			get
			{
				PassSite[] sites = new PassSite[this.lvPasswords.Items.Count];
				for (int i = 0; i < sites.Length; i++)
				{
					ListViewItem lvi = this.lvPasswords.Items[i];
					sites[i] = new PassSite(lvi.SubItems[2].Text, (PasswordMode)Enum.Parse(typeof(PasswordMode), lvi.SubItems[1].Text), lvi.SubItems[0].Text);
				}
				return sites;
			}
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lvPasswords = new System.Windows.Forms.ListView();
			this.chPage = new System.Windows.Forms.ColumnHeader();
			this.chMethod = new System.Windows.Forms.ColumnHeader();
			this.chCredentials = new System.Windows.Forms.ColumnHeader();
			this.lRoot = new System.Windows.Forms.Label();
			this.tbPage = new System.Windows.Forms.TextBox();
			this.cbMode = new System.Windows.Forms.ComboBox();
			this.tbCredentials = new System.Windows.Forms.TextBox();
			this.bAdd = new DALMEMEX.Controls.XPButton();
			this.bDelete = new DALMEMEX.Controls.XPButton();
			this.bOK = new DALMEMEX.Controls.XPButton();
			this.bCancel = new DALMEMEX.Controls.XPButton();
			this.SuspendLayout();
			// 
			// lvPasswords
			// 
			this.lvPasswords.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lvPasswords.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						  this.chPage,
																						  this.chMethod,
																						  this.chCredentials});
			this.lvPasswords.FullRowSelect = true;
			this.lvPasswords.HideSelection = false;
			this.lvPasswords.Location = new System.Drawing.Point(8, 8);
			this.lvPasswords.MultiSelect = false;
			this.lvPasswords.Name = "lvPasswords";
			this.lvPasswords.Size = new System.Drawing.Size(416, 160);
			this.lvPasswords.TabIndex = 0;
			this.lvPasswords.View = System.Windows.Forms.View.Details;
			this.lvPasswords.SelectedIndexChanged += new System.EventHandler(this.lvPasswords_SelectedIndexChanged);
			this.lvPasswords.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvPasswords_KeyDown);
			// 
			// chPage
			// 
			this.chPage.Text = "Protected Page";
			this.chPage.Width = 180;
			// 
			// chMethod
			// 
			this.chMethod.Text = "Method";
			this.chMethod.Width = 60;
			// 
			// chCredentials
			// 
			this.chCredentials.Text = "Credentials";
			this.chCredentials.Width = 172;
			// 
			// lRoot
			// 
			this.lRoot.Location = new System.Drawing.Point(8, 176);
			this.lRoot.Name = "lRoot";
			this.lRoot.Size = new System.Drawing.Size(416, 16);
			// 
			// tbPage
			// 
			this.tbPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbPage.Location = new System.Drawing.Point(8, 196);
			this.tbPage.Name = "tbPage";
			this.tbPage.Size = new System.Drawing.Size(160, 20);
			this.tbPage.TabIndex = 1;
			this.tbPage.Text = "";
			// 
			// cbMode
			// 
			this.cbMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbMode.Location = new System.Drawing.Point(176, 196);
			this.cbMode.Name = "cbMode";
			this.cbMode.Size = new System.Drawing.Size(64, 21);
			this.cbMode.TabIndex = 2;
			// 
			// tbCredentials
			// 
			this.tbCredentials.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbCredentials.Location = new System.Drawing.Point(248, 196);
			this.tbCredentials.Name = "tbCredentials";
			this.tbCredentials.Size = new System.Drawing.Size(176, 20);
			this.tbCredentials.TabIndex = 3;
			this.tbCredentials.Text = "";
			// 
			// bAdd
			// 
			this.bAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bAdd.Location = new System.Drawing.Point(352, 224);
			this.bAdd.Name = "bAdd";
			this.bAdd.Size = new System.Drawing.Size(72, 23);
			this.bAdd.TabIndex = 4;
			this.bAdd.Text = "Add";
			this.bAdd.Click += new System.EventHandler(this.bAdd_Click);
			// 
			// bDelete
			// 
			this.bDelete.Enabled = false;
			this.bDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bDelete.Location = new System.Drawing.Point(8, 256);
			this.bDelete.Name = "bDelete";
			this.bDelete.Size = new System.Drawing.Size(72, 23);
			this.bDelete.TabIndex = 5;
			this.bDelete.Text = "Delete";
			this.bDelete.Click += new System.EventHandler(this.bDelete_Click);
			// 
			// bOK
			// 
			this.bOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bOK.Location = new System.Drawing.Point(352, 256);
			this.bOK.Name = "bOK";
			this.bOK.Size = new System.Drawing.Size(72, 23);
			this.bOK.TabIndex = 7;
			this.bOK.Text = "OK";
			this.bOK.Click += new System.EventHandler(this.bOK_Click);
			// 
			// bCancel
			// 
			this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bCancel.Location = new System.Drawing.Point(272, 256);
			this.bCancel.Name = "bCancel";
			this.bCancel.Size = new System.Drawing.Size(72, 23);
			this.bCancel.TabIndex = 6;
			this.bCancel.Text = "Cancel";
			// 
			// PasswordPageDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.bCancel;
			this.ClientSize = new System.Drawing.Size(432, 287);
			this.Controls.Add(this.bCancel);
			this.Controls.Add(this.bOK);
			this.Controls.Add(this.bDelete);
			this.Controls.Add(this.bAdd);
			this.Controls.Add(this.tbCredentials);
			this.Controls.Add(this.cbMode);
			this.Controls.Add(this.tbPage);
			this.Controls.Add(this.lRoot);
			this.Controls.Add(this.lvPasswords);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PasswordPageDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Protected Pages";
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Adds the page, or replaces the row that already names it.
		/// </summary>
		private void bAdd_Click(object sender, System.EventArgs e)
		{
			if (this.tbPage.Text == string.Empty) return;

			string[] row = {this.tbPage.Text, (string)this.cbMode.SelectedItem, this.tbCredentials.Text};
			foreach (ListViewItem lvi in this.lvPasswords.Items)
			{
				if (lvi.Text == row[0]) lvi.Remove();
			}
			this.lvPasswords.Items.Add(new ListViewItem(row));
			this.tbPage.Text = string.Empty;
			this.tbCredentials.Text = string.Empty;
		}

		private void lvPasswords_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.bDelete.Enabled = this.lvPasswords.SelectedItems.Count > 0;
			if (this.lvPasswords.SelectedItems.Count > 0)
			{
				ListViewItem lvi = this.lvPasswords.SelectedItems[0];
				this.tbPage.Text = lvi.SubItems[0].Text;
				this.cbMode.SelectedItem = lvi.SubItems[1].Text;
				this.tbCredentials.Text = lvi.SubItems[2].Text;
			}
		}

		private void bDelete_Click(object sender, System.EventArgs e)
		{
			if (this.lvPasswords.SelectedItems.Count > 0) this.lvPasswords.SelectedItems[0].Remove();
		}

		private void lvPasswords_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete) this.bDelete_Click(sender, e);
		}

		private void bOK_Click(object sender, System.EventArgs e)
		{
			if (this.project != null) this.project.Passwords = this.Passwords;
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
