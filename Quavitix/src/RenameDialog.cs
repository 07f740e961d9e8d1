using System;
using System.Windows.Forms;
using DALMEMEX.Controls;

namespace Quavitix
{
	/// <summary>
	/// Asks for a project name; only characters SSProject allows in a name can be typed.
	/// </summary>
	public class RenameDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lName;
		private System.Windows.Forms.TextBox tbName;
		private DALMEMEX.Controls.XPButton bOK;
		private DALMEMEX.Controls.XPButton bCancel;

		public RenameDialog()
		{
			InitializeComponent();
		}

		public RenameDialog(string caption) : this()
		{
			this.Text = caption;
		}

		public string NewName
		{
			get { return this.tbName.Text; }
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lName = new System.Windows.Forms.Label();
			this.tbName = new System.Windows.Forms.TextBox();
			this.bOK = new DALMEMEX.Controls.XPButton();
			this.bCancel = new DALMEMEX.Controls.XPButton();
			this.SuspendLayout();
			// 
			// lName
			// 
			this.lName.Location = new System.Drawing.Point(8, 8);
			this.lName.Name = "lName";
			this.lName.Size = new System.Drawing.Size(280, 16);
			this.lName.Text = "Project name:";
			// 
			// tbName
			// 
			this.tbName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbName.Location = new System.Drawing.Point(8, 28);
			this.tbName.Name = "tbName";
			this.tbName.Size = new System.Drawing.Size(280, 20);
			this.tbName.TabIndex = 1;
			this.tbName.Text = "";
			this.tbName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbName_KeyPress);
			this.tbName.TextChanged += new System.EventHandler(this.tbName_TextChanged);
			// 
			// bOK
			// 
			this.bOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.bOK.Enabled = false;
			this.bOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bOK.Location = new System.Drawing.Point(216, 60);
			this.bOK.Name = "bOK";
			this.bOK.Size = new System.Drawing.Size(72, 23);
			this.bOK.TabIndex = 3;
			this.bOK.Text = "OK";
			// 
			// bCancel
			// 
			this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bCancel.Location = new System.Drawing.Point(136, 60);
			this.bCancel.Name = "bCancel";
			this.bCancel.Size = new System.Drawing.Size(72, 23);
			this.bCancel.TabIndex = 2;
			this.bCancel.Text = "Cancel";
			// 
			// RenameDialog
			// 
			this.AcceptButton = this.bOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.bCancel;
			this.ClientSize = new System.Drawing.Size(296, 91);
			this.Controls.Add(this.bCancel);
			this.Controls.Add(this.bOK);
			this.Controls.Add(this.tbName);
			this.Controls.Add(this.lName);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RenameDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Rename Project";
			this.ResumeLayout(false);
		}
		#endregion

		private void tbName_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (!JalriVia.SSProject.IsValidProjNameChar(e.KeyChar))
				e.Handled = true;
		}

		private void tbName_TextChanged(object sender, System.EventArgs e)
		{
			this.bOK.Enabled = this.tbName.Text.Trim().Length > 0;
		}
	}
}
