/*
 * Shows a borderless wait dialog, centered on screen and kept off the taskbar, with an hourglass
 * image and a "Loading Dictionary" caption on a themed panel. The constructor builds the layout.
 * On load, the image and label backgrounds are set to match the panel's top body colour. On
 * deactivation, the form takes focus back. A nested class reference can create the form through
 * CreateInstance.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace frmHourGlass
{
	public class THourGlassForm : Form
	{
		// Private Fields
		private IContainer components;
		private Label lblWait;
		private Panel panelBorder;
		private PictureBox imgHourGlass;
		// Public Fields
		public SteepValley.Windows.Forms.ThemedControls.XPLetterBox LetterBox;

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources;
			resources = new ResourceManager( typeof( THourGlassForm ) );
			panelBorder = new Panel();
			LetterBox = new SteepValley.Windows.Forms.ThemedControls.XPLetterBox();
			imgHourGlass = new PictureBox();
			lblWait = new Label();
			( (Control)panelBorder ).SuspendLayout();
			( (Control)LetterBox ).SuspendLayout();
			base.SuspendLayout();
			panelBorder.BorderStyle = BorderStyle.FixedSingle;
			panelBorder.Controls.Add( LetterBox );
			panelBorder.Dock = DockStyle.Fill;
			panelBorder.Location = new Point( 0, 0 );
			panelBorder.Name = "panelBorder";
			panelBorder.Size = new Size( 328, 206 );
			panelBorder.TabIndex = 0;
			LetterBox.BackColor = SystemColors.Control;
			LetterBox.Controls.Add( imgHourGlass );
			LetterBox.Controls.Add( lblWait );
			LetterBox.Dock = DockStyle.Fill;
			LetterBox.DockPadding.Bottom = 48;
			LetterBox.DockPadding.Top = 48;
			LetterBox.Font = new Font( "Tahoma", (float)8.250000, FontStyle.Regular, GraphicsUnit.Point, (byte)0xCC );
			LetterBox.HeaderText = "Please Wait...";
			LetterBox.Location = new Point( 0, 0 );
			LetterBox.Name = "LetterBox";
			LetterBox.Size = new Size( 326, 204 );
			LetterBox.TabIndex = 2;
			LetterBox.ThemeFormat.BottomBodyColor = Color.FromArgb( 90, 126, 220 );
			LetterBox.ThemeFormat.FooterColor = Color.FromArgb( 0, 51, 153 );
			LetterBox.ThemeFormat.HeaderColor = Color.FromArgb( 0, 51, 153 );
			LetterBox.ThemeFormat.HeaderTextColor = Color.FromArgb( 214, 223, 245 );
			LetterBox.ThemeFormat.HeaderTextFont = new Font( "Franklin Gothic Medium", (float)14, FontStyle.Bold );
			LetterBox.ThemeFormat.TopBodyColor = Color.FromArgb( 85, 130, 210 );
			imgHourGlass.Image = resources.GetObject( "imgHourGlass.Image" ) as System.Drawing.Image;
			imgHourGlass.Location = new Point( 16, 66 );
			imgHourGlass.Name = "imgHourGlass";
			imgHourGlass.Size = new Size( 72, 72 );
			imgHourGlass.SizeMode = PictureBoxSizeMode.StretchImage;
			imgHourGlass.TabIndex = 1;
			imgHourGlass.TabStop = false;
			lblWait.Font = new Font( "Century Gothic", (float)14.250000, FontStyle.Bold, GraphicsUnit.Point, (byte)0xCC );
			lblWait.ForeColor = Color.White;
			lblWait.Location = new Point( 104, 88 );
			lblWait.Name = "lblWait";
			lblWait.Size = new Size( 192, 24 );
			lblWait.TabIndex = 0;
			lblWait.Text = "Loading Dictionary";
			this.AutoScaleBaseSize = new Size( 5, 14 );
			base.ClientSize = new Size( 328, 206 );
			base.Controls.Add( panelBorder );
			this.Font = new Font( "Tahoma", (float)8.250000, FontStyle.Regular, GraphicsUnit.Point, (byte)0xCC );
			base.FormBorderStyle = FormBorderStyle.None;
			base.Name = "THourGlassForm";
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterScreen;
			base.Load += new System.EventHandler( this.THourGlassForm_Load );
			base.Deactivate += new System.EventHandler( this.THourGlassForm_Deactivate );
			( (Control)panelBorder ).ResumeLayout( false );
			( (Control)LetterBox ).ResumeLayout( false );
			base.ResumeLayout( false );
		}
		private void THourGlassForm_Load( object sender, System.EventArgs e )
		{
			// This is done at load time so both controls take the theme's current top body colour
			// rather than their default background.
			imgHourGlass.BackColor = LetterBox.ThemeFormat.TopBodyColor;
			lblWait.BackColor = LetterBox.ThemeFormat.TopBodyColor;
		}
		private void THourGlassForm_Deactivate( object sender, System.EventArgs e )
		{
			// This reclaims activation whenever focus leaves, so the wait form stays in front
			// until it is closed.
			base.Activate();
			this.Refresh();
		}
		protected override void Dispose( bool Disposing )
		{
			if ( ( Disposing ) && ( components != null ) ) components.Dispose();
			base.Dispose( Disposing );
		}
		static THourGlassForm()
		{
			RuntimeHelpers.RunClassConstructor( typeof( Unit ).TypeHandle );
		}
		public THourGlassForm()
		{
			this.InitializeComponent();
		}
		[ComVisible( false ), CLSCompliant( false )]
		public class HourGlassFormClass : Borland.Delphi.System.ClassReference
		{
			public static THourGlassForm.HourGlassFormClass Default;
			public HourGlassFormClass()
			{
				this.FInstanceTypeHandle = typeof( THourGlassForm ).TypeHandle;
			}
			static HourGlassFormClass()
			{
				// Default is assigned before the form's own class constructor runs, so one shared
				// reference exists as soon as this class is first used.
				Default = new THourGlassForm.HourGlassFormClass();
				RuntimeHelpers.RunClassConstructor( typeof( THourGlassForm ).TypeHandle );
			}
			public virtual object CreateInstance()
			{
				return new THourGlassForm();
			}
		}
	}
}
