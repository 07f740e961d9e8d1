/*
 * Shows one file's name, folder, size, broad type and icon in a fixed dialog that closes on its
 * button. The constructor only stores the path and a resource manager; Load reads the display
 * strings from that manager, fills the labels, builds the size text with ConvertirTaille and the
 * category with SwitchExtensionType, and stores the icon in a field. PaintForm then draws that
 * stored icon, so it relies on Load having set it.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;
using DALMEMEX.Controls;

namespace ZipFile
{
	/// <summary>
	/// Description résumée de Infos.
	/// </summary>
	public class Infos : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label labelFolder;
		private System.Windows.Forms.Label labelCompletFolder;
		private DALMEMEX.Controls.XPButton xpButton;
		private System.Windows.Forms.Label labelCompletTaille;
		private System.Windows.Forms.Label labelTaille;
		private System.Windows.Forms.Label labelTypeComplet;
		private System.Windows.Forms.Label labelType;
		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.Container components = null;

		// Chemin du fichier que l'on veut connaître les infos
		private string file= string.Empty;
		// Ressource pour les messages
		private System.Resources.ResourceManager ResourceMger = null;
		// Icone du fichier
		private Icon ico = null;

		[DllImport("shell32.dll")]
		static extern IntPtr ExtractAssociatedIcon(IntPtr hInst, 
				[MarshalAs(UnmanagedType.LPStr)] string lpIconPath,
				ref int lpiIcon );

		/// <summary>
		/// The path is not touched here; it is first read in Load, which also looks up the keys
		/// InfoTitre, Folder, CloseButton, TailleLbl and TypeLbl in the given manager.
		/// </summary>
		public Infos(string PathFile,System.Resources.ResourceManager _ResourceManager)
		{
			InitializeComponent();
			file=PathFile;
			ResourceMger=_ResourceManager;
		}

		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Infos));
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.labelTypeComplet = new System.Windows.Forms.Label();
			this.labelType = new System.Windows.Forms.Label();
			this.labelCompletTaille = new System.Windows.Forms.Label();
			this.labelTaille = new System.Windows.Forms.Label();
			this.labelCompletFolder = new System.Windows.Forms.Label();
			this.labelFolder = new System.Windows.Forms.Label();
			this.xpButton = new DALMEMEX.Controls.XPButton();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// textBox1
			// 
			this.textBox1.Enabled = false;
			this.textBox1.Location = new System.Drawing.Point(72, 48);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(208, 20);
			this.textBox1.TabIndex = 0;
			this.textBox1.Text = "";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.labelTypeComplet);
			this.groupBox1.Controls.Add(this.labelType);
			this.groupBox1.Controls.Add(this.labelCompletTaille);
			this.groupBox1.Controls.Add(this.labelTaille);
			this.groupBox1.Controls.Add(this.labelCompletFolder);
			this.groupBox1.Controls.Add(this.labelFolder);
			this.groupBox1.Location = new System.Drawing.Point(32, 96);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(280, 232);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Informations";
			// 
			// labelTypeComplet
			// 
			this.labelTypeComplet.Location = new System.Drawing.Point(96, 168);
			this.labelTypeComplet.Name = "labelTypeComplet";
			this.labelTypeComplet.Size = new System.Drawing.Size(168, 23);
			this.labelTypeComplet.TabIndex = 5;
			this.labelTypeComplet.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelType
			// 
			this.labelType.Location = new System.Drawing.Point(16, 168);
			this.labelType.Name = "labelType";
			this.labelType.Size = new System.Drawing.Size(72, 23);
			this.labelType.TabIndex = 4;
			this.labelType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelCompletTaille
			// 
			this.labelCompletTaille.Location = new System.Drawing.Point(96, 105);
			this.labelCompletTaille.Name = "labelCompletTaille";
			this.labelCompletTaille.Size = new System.Drawing.Size(168, 23);
			this.labelCompletTaille.TabIndex = 3;
			this.labelCompletTaille.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelTaille
			// 
			this.labelTaille.Location = new System.Drawing.Point(16, 105);
			this.labelTaille.Name = "labelTaille";
			this.labelTaille.Size = new System.Drawing.Size(72, 23);
			this.labelTaille.TabIndex = 2;
			this.labelTaille.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelCompletFolder
			// 
			this.labelCompletFolder.Location = new System.Drawing.Point(96, 40);
			this.labelCompletFolder.Name = "labelCompletFolder";
			this.labelCompletFolder.Size = new System.Drawing.Size(168, 23);
			this.labelCompletFolder.TabIndex = 1;
			this.labelCompletFolder.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelFolder
			// 
			this.labelFolder.Location = new System.Drawing.Point(16, 40);
			this.labelFolder.Name = "labelFolder";
			this.labelFolder.Size = new System.Drawing.Size(72, 23);
			this.labelFolder.TabIndex = 0;
			this.labelFolder.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// xpButton
			// 
			this.xpButton.Location = new System.Drawing.Point(112, 352);
			this.xpButton.Name = "xpButton";
			this.xpButton.Size = new System.Drawing.Size(104, 23);
			this.xpButton.TabIndex = 2;
			this.xpButton.Click += new System.EventHandler(this.xpButton_Click);
			// 
			// Infos
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(344, 398);
			this.Controls.Add(this.xpButton);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.textBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "Infos";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Load += new System.EventHandler(this.Infos_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.PaintForm);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Evenements
		private void Infos_Load(object sender, System.EventArgs e)
		{
			this.Text=ResourceMger.GetString("InfoTitre");
			
			// trouver le nom du fichier et de son extention
			int i = file.LastIndexOf(System.IO.Path.DirectorySeparatorChar)+1;
			// The name is the text after the last separator: for "C:\a\b.zip" the separator is at
			// index 4, so i is 5 and the text is "b.zip". With no separator, i is 0 and the whole
			// path is shown.
			textBox1.Text= file.Substring(i,file.Length-i);
			labelFolder.Text= ResourceMger.GetString("Folder");
			labelCompletFolder.Text = System.IO.Path.GetDirectoryName(file);
			xpButton.Text=ResourceMger.GetString("CloseButton");
			xpButton.Focus();
		
			labelTaille.Text=ResourceMger.GetString("TailleLbl");
			System.IO.FileInfo info = new System.IO.FileInfo(file);
			// FileInfo.Length throws if the file does not exist, so the path must name an existing
			// file when the form loads.
			labelCompletTaille.Text=ConvertirTaille(Convert.ToInt64(info.Length));
			labelType.Text=ResourceMger.GetString("TypeLbl");
			// GetExtension keeps the dot, as in ".zip"; lowercasing lets "ZIP" match the lowercase
			// lists.
			labelTypeComplet.Text=SwitchExtensionType(System.IO.Path.GetExtension(file).ToLower());

			// récup de l'icone du fichier
			// shell32 exists only on Windows; elsewhere the managed call gives the file's icon.
			if (Environment.OSVersion.Platform != PlatformID.Win32NT)
			{
				ico = System.Drawing.Icon.ExtractAssociatedIcon(file);
				return;
			}
			// The handle of this assembly's first module is passed as the instance handle for the
			// shell call.
			IntPtr hInst = Marshal.GetHINSTANCE(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0]);
			int index=0;
            // Index 0 asks for the file's first associated icon.
            IntPtr hIcon = ExtractAssociatedIcon(hInst, file, ref index);									
			ico = System.Drawing.Icon.FromHandle(hIcon);
		}

		// Afficher a l'icone du fichier
		private void PaintForm(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Drawn at (36, 44), just left of the name box at x 72.
			e.Graphics.DrawIcon(ico, 36, 44);
		}

		private void xpButton_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		#endregion

		#region Méthodes

		// Affiche le type du fichier, selon son extension
		private string SwitchExtensionType(string extension)
		{
			string type_complet = string.Empty;
			if(extension == null || extension.Length < 1) {
				return "-";
			}
			// Drops the leading dot, so ".tar" becomes "tar", which is in no list and gives "-".
			string ext = extension.Substring(1);
			
			ArrayList s1 = new ArrayList();
			ArrayList s2 = new ArrayList();
			ArrayList s3 = new ArrayList();
			ArrayList s4 = new ArrayList();
			ArrayList s5 = new ArrayList();
			ArrayList s6 = new ArrayList();
			s1.Add("ace");
			s1.Add("rar");
			s1.Add("zip");
			s1.Add("gzip");
			s2.Add("mp3");
			s3.Add("asx");
			s3.Add("mpg");
			s3.Add("mpeg");
			s3.Add("mpg2");
			s3.Add("mpeg2");
			s3.Add("avi");
			s3.Add("divx");
			s4.Add("txt");
			s4.Add("doc");
			s4.Add("xls");
			s5.Add("bmp");
			s5.Add("jpg");
			s5.Add("jpeg");
			s5.Add("gif");
			s6.Add("tmp");
			s6.Add("temp");
			
			// Lists are tested in order and the first match wins; matching is exact,
			// case-sensitive string equality.
			if(s1.Contains(ext)) {
				type_complet="Archive";
			}
			else if(s2.Contains(ext)) {
				type_complet="Audio";
			}
			else if(s3.Contains(ext)) {
				type_complet="Video";
			}
			else if(s4.Contains(ext)) {
				type_complet="Texte";
			}
			else if(s5.Contains(ext)) {
				type_complet="Image";
			}
			else if(s6.Contains(ext)) {
				type_complet="Divers";
			}
			else {
				type_complet="-";
			}
			return type_complet;
		}

		// Convertir taille en octets en Ko/Mo/Go
		public string ConvertirTaille(long taille_octet) 
		{
			string t = string.Empty;
			// Each later test overwrites the earlier text, so the largest unit that fits is kept.
			// Division is integer and truncates: 1,572,864 bytes gives 1536 Ko first, then "1 Mo".
			if(taille_octet<1024) {
				t = Convert.ToString(taille_octet) + " o";
			}
			if(taille_octet/1024 >= 1) {
				t = Convert.ToString(taille_octet/1024) + " Ko";
			}
			if(taille_octet/1024 >= 1024) {
				t = Convert.ToString(taille_octet/1048576) + " Mo";
			}
			if(taille_octet/1024 >= 1048576) {
				t = Convert.ToString(taille_octet/1073741824) + " Go";
			}
			return t;
		}
		#endregion


	}
}
