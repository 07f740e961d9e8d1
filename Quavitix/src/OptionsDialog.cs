using System;
using System.Windows.Forms;
using DALMEMEX.Controls;
using GalriTix;

namespace Quavitix
{
	/// <summary>
	/// Edits the spell check and SmartSense options; the options object is changed only on OK.
	/// </summary>
	public class OptionsDialog : System.Windows.Forms.Form
	{
		private SpellCheckOptions options;
		private System.Windows.Forms.GroupBox gbSpellcheck;
		private System.Windows.Forms.CheckBox cbCheckDouble;
		private System.Windows.Forms.CheckBox cbCheckMixed;
		private System.Windows.Forms.CheckBox cbIgnoreFilenames;
		private System.Windows.Forms.CheckBox cbIgnoreEmail;
		private System.Windows.Forms.CheckBox cbIgnoreAcronyms;
		private System.Windows.Forms.CheckBox cbIgnoreProper;
		private System.Windows.Forms.GroupBox gbSmartSense;
		private System.Windows.Forms.TrackBar tbSensitivity;
		private System.Windows.Forms.Label lMinimum;
		private System.Windows.Forms.Label lMaximum;
		private DALMEMEX.Controls.XPButton bOK;
		private DALMEMEX.Controls.XPButton bCancel;

		public OptionsDialog(SpellCheckOptions options)
		{
			InitializeComponent();
			this.options = options;
			cbCheckDouble.Checked = options.CheckDoubleWords;
			cbCheckMixed.Checked = options.CheckMixedCase;
			cbIgnoreFilenames.Checked = options.IgnoreFilenames;
			cbIgnoreEmail.Checked = options.IgnoreEmailAddresses;
			cbIgnoreAcronyms.Checked = options.IgnoreAcronyms;
			cbIgnoreProper.Checked = options.IgnoreProperNames;
			// The track bar takes 2 to 5; another stored value leaves the default of 3.
			if (options.SSSensitivity >= tbSensitivity.Minimum && options.SSSensitivity <= tbSensitivity.Maximum)
				tbSensitivity.Value = options.SSSensitivity;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.gbSpellcheck = new System.Windows.Forms.GroupBox();
			this.cbCheckDouble = new System.Windows.Forms.CheckBox();
			this.cbCheckMixed = new System.Windows.Forms.CheckBox();
			this.cbIgnoreFilenames = new System.Windows.Forms.CheckBox();
			this.cbIgnoreEmail = new System.Windows.Forms.CheckBox();
			this.cbIgnoreAcronyms = new System.Windows.Forms.CheckBox();
			this.cbIgnoreProper = new System.Windows.Forms.CheckBox();
			this.gbSmartSense = new System.Windows.Forms.GroupBox();
			this.tbSensitivity = new System.Windows.Forms.TrackBar();
			this.lMinimum = new System.Windows.Forms.Label();
			this.lMaximum = new System.Windows.Forms.Label();
			this.bOK = new DALMEMEX.Controls.XPButton();
			this.bCancel = new DALMEMEX.Controls.XPButton();
			this.gbSpellcheck.SuspendLayout();
			this.gbSmartSense.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbSensitivity)).BeginInit();
			this.SuspendLayout();
			// 
			// gbSpellcheck
			// 
			this.gbSpellcheck.Controls.Add(this.cbCheckDouble);
			this.gbSpellcheck.Controls.Add(this.cbCheckMixed);
			this.gbSpellcheck.Controls.Add(this.cbIgnoreFilenames);
			this.gbSpellcheck.Controls.Add(this.cbIgnoreEmail);
			this.gbSpellcheck.Controls.Add(this.cbIgnoreAcronyms);
			this.gbSpellcheck.Controls.Add(this.cbIgnoreProper);
			this.gbSpellcheck.Location = new System.Drawing.Point(8, 8);
			this.gbSpellcheck.Name = "gbSpellcheck";
			this.gbSpellcheck.Size = new System.Drawing.Size(404, 104);
			this.gbSpellcheck.TabIndex = 0;
			this.gbSpellcheck.TabStop = false;
			this.gbSpellcheck.Text = "Spell Check Options";
			// 
			// cbCheckDouble
			// 
			this.cbCheckDouble.Location = new System.Drawing.Point(8, 16);
			this.cbCheckDouble.Name = "cbCheckDouble";
			this.cbCheckDouble.Size = new System.Drawing.Size(227, 24);
			this.cbCheckDouble.TabIndex = 1;
			this.cbCheckDouble.Text = "Flag double words";
			// 
			// cbCheckMixed
			// 
			this.cbCheckMixed.Location = new System.Drawing.Point(8, 42);
			this.cbCheckMixed.Name = "cbCheckMixed";
			this.cbCheckMixed.Size = new System.Drawing.Size(227, 24);
			this.cbCheckMixed.TabIndex = 2;
			this.cbCheckMixed.Text = "Flag mixed case";
			// 
			// cbIgnoreFilenames
			// 
			this.cbIgnoreFilenames.Location = new System.Drawing.Point(8, 68);
			this.cbIgnoreFilenames.Name = "cbIgnoreFilenames";
			this.cbIgnoreFilenames.Size = new System.Drawing.Size(227, 24);
			this.cbIgnoreFilenames.TabIndex = 3;
			this.cbIgnoreFilenames.Text = "Ignore file and domain names";
			// 
			// cbIgnoreEmail
			// 
			this.cbIgnoreEmail.Location = new System.Drawing.Point(236, 68);
			this.cbIgnoreEmail.Name = "cbIgnoreEmail";
			this.cbIgnoreEmail.Size = new System.Drawing.Size(162, 24);
			this.cbIgnoreEmail.TabIndex = 6;
			this.cbIgnoreEmail.Text = "Ignore email addresses";
			// 
			// cbIgnoreAcronyms
			// 
			this.cbIgnoreAcronyms.Location = new System.Drawing.Point(236, 16);
			this.cbIgnoreAcronyms.Name = "cbIgnoreAcronyms";
			this.cbIgnoreAcronyms.Size = new System.Drawing.Size(162, 24);
			this.cbIgnoreAcronyms.TabIndex = 4;
			this.cbIgnoreAcronyms.Text = "Ignore acronyms";
			// 
			// cbIgnoreProper
			// 
			this.cbIgnoreProper.Location = new System.Drawing.Point(236, 42);
			this.cbIgnoreProper.Name = "cbIgnoreProper";
			this.cbIgnoreProper.Size = new System.Drawing.Size(162, 24);
			this.cbIgnoreProper.TabIndex = 5;
			this.cbIgnoreProper.Text = "Ignore proper names";
			// 
			// gbSmartSense
			// 
			this.gbSmartSense.Controls.Add(this.tbSensitivity);
			this.gbSmartSense.Controls.Add(this.lMinimum);
			this.gbSmartSense.Controls.Add(this.lMaximum);
			this.gbSmartSense.Location = new System.Drawing.Point(8, 120);
			this.gbSmartSense.Name = "gbSmartSense";
			this.gbSmartSense.Size = new System.Drawing.Size(404, 88);
			this.gbSmartSense.TabIndex = 7;
			this.gbSmartSense.TabStop = false;
			this.gbSmartSense.Text = "SmartSense Sensitivity";
			// 
			// tbSensitivity
			// 
			this.tbSensitivity.LargeChange = 1;
			this.tbSensitivity.Location = new System.Drawing.Point(8, 16);
			this.tbSensitivity.Maximum = 5;
			this.tbSensitivity.Minimum = 2;
			this.tbSensitivity.Name = "tbSensitivity";
			this.tbSensitivity.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.tbSensitivity.Size = new System.Drawing.Size(387, 45);
			this.tbSensitivity.TabIndex = 8;
			this.tbSensitivity.Value = 3;
			// 
			// lMinimum
			// 
			this.lMinimum.Location = new System.Drawing.Point(8, 64);
			this.lMinimum.Name = "lMinimum";
			this.lMinimum.Size = new System.Drawing.Size(116, 16);
			this.lMinimum.Text = "Minimum";
			// 
			// lMaximum
			// 
			this.lMaximum.Location = new System.Drawing.Point(280, 64);
			this.lMaximum.Name = "lMaximum";
			this.lMaximum.Size = new System.Drawing.Size(116, 16);
			this.lMaximum.Text = "Maximum";
			this.lMaximum.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// bOK
			// 
			this.bOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bOK.Location = new System.Drawing.Point(340, 216);
			this.bOK.Name = "bOK";
			this.bOK.Size = new System.Drawing.Size(72, 23);
			this.bOK.TabIndex = 10;
			this.bOK.Text = "OK";
			this.bOK.Click += new System.EventHandler(this.bOK_Click);
			// 
			// bCancel
			// 
			this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bCancel.Location = new System.Drawing.Point(260, 216);
			this.bCancel.Name = "bCancel";
			this.bCancel.Size = new System.Drawing.Size(72, 23);
			this.bCancel.TabIndex = 9;
			this.bCancel.Text = "Cancel";
			// 
			// OptionsDialog
			// 
			this.AcceptButton = this.bOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.bCancel;
			this.ClientSize = new System.Drawing.Size(420, 247);
			this.Controls.Add(this.bCancel);
			this.Controls.Add(this.bOK);
			this.Controls.Add(this.gbSmartSense);
			this.Controls.Add(this.gbSpellcheck);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OptionsDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Options";
			this.gbSpellcheck.ResumeLayout(false);
			this.gbSmartSense.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tbSensitivity)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		private void bOK_Click(object sender, System.EventArgs e)
		{
			options.CheckDoubleWords = cbCheckDouble.Checked;
			options.CheckMixedCase = cbCheckMixed.Checked;
			options.IgnoreFilenames = cbIgnoreFilenames.Checked;
			options.IgnoreEmailAddresses = cbIgnoreEmail.Checked;
			options.IgnoreAcronyms = cbIgnoreAcronyms.Checked;
			options.IgnoreProperNames = cbIgnoreProper.Checked;
			options.SSSensitivity = tbSensitivity.Value;
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
