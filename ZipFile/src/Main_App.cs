/*
 * Bundles files listed in a list view into a zip, tar, tar.gz or tar.bz2 archive, lists the files
 * inside an existing zip, and extracts the selected entries into a chosen folder. The list view is
 * the shared state. Each row's first, zero-width column holds either a full disk path for an added
 * file or an entry name for a listed archive, followed by the file name and a readable size.
 * archiveChemin remembers which zip was listed, so extraction can reopen it. Menu items,
 * context-menu items and the key handler call the same click handlers, and UpdateText reapplies
 * every label from the "ZipFile.Language" resources whenever the UI culture changes.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Globalization;
using System.Resources;
using System.Reflection;

using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Tar;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.BZip2;
using DALMEMEX.Controls;
using DALMEMEX.Components.Extenders;

namespace ZipFile
{
	/// <summary>
	/// Description résumée de Main_App.
	/// </summary>
	public class Main_App : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private DALMEMEX.Controls.XPGroupBox xpgrouparchive;
		private System.Windows.Forms.MenuItem menuItem1;
		private DALMEMEX.Components.Extenders.MenuImageExtender menuImageExtender1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.Windows.Forms.ListView listviewfiles;
		private System.Windows.Forms.ColumnHeader HeaderChemin;
		private System.Windows.Forms.ColumnHeader HeaderFichier;
		private System.Windows.Forms.ColumnHeader HeaderTaille;
		private System.Windows.Forms.MenuItem menuItem8;
		private System.Windows.Forms.ContextMenu contextMenu;
		private System.Windows.Forms.MenuItem menuItem15;
		private System.Windows.Forms.MenuItem menuItem16;
		private System.Windows.Forms.MenuItem menuItem17;
		private System.Windows.Forms.MenuItem menuItem18;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
		private System.Windows.Forms.MenuItem menuItem9;
		private System.Windows.Forms.MenuItem menuItem10;
		private System.Windows.Forms.MenuItem menuItem11;
		private System.Windows.Forms.MenuItem menuItem12;
		private System.Windows.Forms.MenuItem menuItem13;
		private System.Windows.Forms.MenuItem menuItem14;
		private System.Windows.Forms.MenuItem menuItem19;
		private System.Windows.Forms.StatusBar statusBar1;
		private System.Windows.Forms.StatusBarPanel statusBarPanel1;
		private System.ComponentModel.IContainer components;

		// Gestion Multilangue
		private ResourceManager _ResourceManager = new ResourceManager("ZipFile.Language",Assembly.GetExecutingAssembly());
		/// <summary>
		/// Cultures assigned to the UI thread by the language handlers; GetString without a culture
		/// argument looks up CurrentUICulture, which is how the labels switch language.
		/// </summary>
		private CultureInfo EnglishCulture = new CultureInfo("en-US");
		private CultureInfo FrenchCulture = new CultureInfo("fr-FR");
		private System.Windows.Forms.MenuItem menuItem20;
		private System.Windows.Forms.MenuItem menuItem21;
		private System.Windows.Forms.MenuItem menuItem22;

		// Gestion des archives
		private ICSharpCode.SharpZipLib.Zip.ZipInputStream InputStream = null;
		/// <summary>
		/// Created anew for each extraction; its Path is the destination root used both for writing
		/// files and for the containment check in EstDansRepertoire.
		/// </summary>
		private OpenFolderDialog FolderDialog = null;
		/// <summary>
		/// Path of the zip last listed by OuvrirZipArchive; null at start and after Nouveau_Click,
		/// and UnzipFiles refuses to extract while it is null.
		/// </summary>
		private string archiveChemin = null;
		private System.Windows.Forms.MenuItem menuItem23;
		private System.Windows.Forms.MenuItem menuItem24;
		private System.Windows.Forms.MenuItem menuItem25;
		private System.Windows.Forms.MenuItem menuItem26;
		private System.Windows.Forms.MenuItem menuItem27;
		private System.Windows.Forms.MenuItem menuItem28;
		private System.Windows.Forms.MenuItem menuItem29;
		private System.Windows.Forms.MenuItem menuItem30;
		private System.Windows.Forms.StatusBarPanel statusBarPanel2;


		public Main_App()
		{
			InitializeComponent();

		}

		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on an explicit Dispose; the base form is
			// disposed in both cases.
			if( disposing )
			{
				if (components != null) 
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
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Main_App));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.menuItem27 = new System.Windows.Forms.MenuItem();
			this.menuItem25 = new System.Windows.Forms.MenuItem();
			this.menuItem9 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItem10 = new System.Windows.Forms.MenuItem();
			this.menuItem20 = new System.Windows.Forms.MenuItem();
			this.menuItem21 = new System.Windows.Forms.MenuItem();
			this.menuItem22 = new System.Windows.Forms.MenuItem();
			this.menuItem11 = new System.Windows.Forms.MenuItem();
			this.menuItem12 = new System.Windows.Forms.MenuItem();
			this.menuItem13 = new System.Windows.Forms.MenuItem();
			this.menuItem14 = new System.Windows.Forms.MenuItem();
			this.menuItem19 = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuItem23 = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuItem30 = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItem18 = new System.Windows.Forms.MenuItem();
			this.xpgrouparchive = new DALMEMEX.Controls.XPGroupBox();
			this.listviewfiles = new System.Windows.Forms.ListView();
			this.HeaderChemin = new System.Windows.Forms.ColumnHeader();
			this.HeaderFichier = new System.Windows.Forms.ColumnHeader();
			this.HeaderTaille = new System.Windows.Forms.ColumnHeader();
			this.contextMenu = new System.Windows.Forms.ContextMenu();
			this.menuItem15 = new System.Windows.Forms.MenuItem();
			this.menuItem24 = new System.Windows.Forms.MenuItem();
			this.menuItem28 = new System.Windows.Forms.MenuItem();
			this.menuItem29 = new System.Windows.Forms.MenuItem();
			this.menuItem26 = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.menuItem16 = new System.Windows.Forms.MenuItem();
			this.menuItem17 = new System.Windows.Forms.MenuItem();
			this.menuImageExtender1 = new DALMEMEX.Components.Extenders.MenuImageExtender(this.components);
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.statusBar1 = new System.Windows.Forms.StatusBar();
			this.statusBarPanel1 = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanel2 = new System.Windows.Forms.StatusBarPanel();
			this.xpgrouparchive.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem1,
																					  this.menuItem10,
																					  this.menuItem4,
																					  this.menuItem3});
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 0;
			this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem7,
																					  this.menuItem6,
																					  this.menuItem27,
																					  this.menuItem25,
																					  this.menuItem9,
																					  this.menuItem2});
			this.menuItem1.Text = "Fichier";
			// 
			// menuItem7
			// 
			this.menuImageExtender1.SetImage(this.menuItem7, ((System.Drawing.Image)(resources.GetObject("menuItem7.Image"))));
			this.menuItem7.Index = 0;
			this.menuItem7.OwnerDraw = true;
			this.menuItem7.Shortcut = System.Windows.Forms.Shortcut.CtrlN;
			this.menuItem7.Text = "";
			this.menuItem7.Click += new System.EventHandler(this.Nouveau_Click);
			// 
			// menuItem6
			// 
			this.menuImageExtender1.SetImage(this.menuItem6, ((System.Drawing.Image)(resources.GetObject("menuItem6.Image"))));
			this.menuItem6.Index = 1;
			this.menuItem6.OwnerDraw = true;
			this.menuItem6.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
			this.menuItem6.Text = "";
			this.menuItem6.Click += new System.EventHandler(this.Ouvrir_Click);
			// 
			// menuItem27
			// 
			this.menuImageExtender1.SetImage(this.menuItem27, ((System.Drawing.Image)(resources.GetObject("menuItem27.Image"))));
			this.menuItem27.Index = 2;
			this.menuItem27.OwnerDraw = true;
			this.menuItem27.Text = "";
			this.menuItem27.Click += new System.EventHandler(this.OpenArchive_Click);
			// 
			// menuItem25
			// 
			this.menuImageExtender1.SetImage(this.menuItem25, ((System.Drawing.Image)(resources.GetObject("menuItem25.Image"))));
			this.menuItem25.Index = 3;
			this.menuItem25.OwnerDraw = true;
			this.menuItem25.Shortcut = System.Windows.Forms.Shortcut.CtrlP;
			this.menuItem25.Text = "";
			this.menuItem25.Click += new System.EventHandler(this.Propriétés_Click);
			// 
			// menuItem9
			// 
			this.menuImageExtender1.SetImage(this.menuItem9, null);
			this.menuItem9.Index = 4;
			this.menuItem9.OwnerDraw = true;
			this.menuItem9.Text = "-";
			// 
			// menuItem2
			// 
			this.menuImageExtender1.SetImage(this.menuItem2, ((System.Drawing.Image)(resources.GetObject("menuItem2.Image"))));
			this.menuItem2.Index = 5;
			this.menuItem2.OwnerDraw = true;
			this.menuItem2.Shortcut = System.Windows.Forms.Shortcut.AltF4;
			this.menuItem2.Text = "";
			this.menuItem2.Click += new System.EventHandler(this.Quitter_Click);
			// 
			// menuItem10
			// 
			this.menuItem10.Index = 1;
			this.menuItem10.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.menuItem20,
																					   this.menuItem11});
			this.menuItem10.Text = "Options";
			// 
			// menuItem20
			// 
			this.menuImageExtender1.SetImage(this.menuItem20, null);
			this.menuItem20.Index = 0;
			this.menuItem20.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.menuItem21,
																					   this.menuItem22});
			this.menuItem20.OwnerDraw = true;
			this.menuItem20.Text = "&Langues";
			// 
			// menuItem21
			// 
			this.menuItem21.Checked = true;
			this.menuItem21.DefaultItem = true;
			this.menuImageExtender1.SetImage(this.menuItem21, null);
			this.menuItem21.Index = 0;
			this.menuItem21.OwnerDraw = true;
			this.menuItem21.Text = "&Françcais";
			this.menuItem21.Click += new System.EventHandler(this.French_Click);
			// 
			// menuItem22
			// 
			this.menuImageExtender1.SetImage(this.menuItem22, null);
			this.menuItem22.Index = 1;
			this.menuItem22.OwnerDraw = true;
			this.menuItem22.Text = "&Anglais";
			this.menuItem22.Click += new System.EventHandler(this.English_Click);
			// 
			// menuItem11
			// 
			this.menuImageExtender1.SetImage(this.menuItem11, ((System.Drawing.Image)(resources.GetObject("menuItem11.Image"))));
			this.menuItem11.Index = 1;
			this.menuItem11.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.menuItem12,
																					   this.menuItem13,
																					   this.menuItem14,
																					   this.menuItem19});
			this.menuItem11.OwnerDraw = true;
			this.menuItem11.Text = "&Extensions";
			// 
			// menuItem12
			// 
			this.menuItem12.Checked = true;
			this.menuItem12.DefaultItem = true;
			this.menuImageExtender1.SetImage(this.menuItem12, null);
			this.menuItem12.Index = 0;
			this.menuItem12.OwnerDraw = true;
			this.menuItem12.Text = "&Zip";
			this.menuItem12.Click += new System.EventHandler(this.OptionZip_Click);
			// 
			// menuItem13
			// 
			this.menuImageExtender1.SetImage(this.menuItem13, null);
			this.menuItem13.Index = 1;
			this.menuItem13.OwnerDraw = true;
			this.menuItem13.Text = "&Tar";
			this.menuItem13.Click += new System.EventHandler(this.OptionTar_Click);
			// 
			// menuItem14
			// 
			this.menuImageExtender1.SetImage(this.menuItem14, null);
			this.menuItem14.Index = 2;
			this.menuItem14.OwnerDraw = true;
			this.menuItem14.Text = "&Gzip";
			this.menuItem14.Click += new System.EventHandler(this.OptionGZip_Click);
			// 
			// menuItem19
			// 
			this.menuImageExtender1.SetImage(this.menuItem19, null);
			this.menuItem19.Index = 3;
			this.menuItem19.OwnerDraw = true;
			this.menuItem19.Text = "&BZip2";
			this.menuItem19.Click += new System.EventHandler(this.OptionBZip2_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 2;
			this.menuItem4.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem23,
																					  this.menuItem5,
																					  this.menuItem30});
			this.menuItem4.Text = "&Actions";
			// 
			// menuItem23
			// 
			this.menuImageExtender1.SetImage(this.menuItem23, ((System.Drawing.Image)(resources.GetObject("menuItem23.Image"))));
			this.menuItem23.Index = 0;
			this.menuItem23.OwnerDraw = true;
			this.menuItem23.Shortcut = System.Windows.Forms.Shortcut.Del;
			this.menuItem23.Text = "";
			this.menuItem23.Click += new System.EventHandler(this.DeleteFile_Click);
			// 
			// menuItem5
			// 
			this.menuImageExtender1.SetImage(this.menuItem5, ((System.Drawing.Image)(resources.GetObject("menuItem5.Image"))));
			this.menuItem5.Index = 1;
			this.menuItem5.OwnerDraw = true;
			this.menuItem5.Shortcut = System.Windows.Forms.Shortcut.F5;
			this.menuItem5.Text = "";
			this.menuItem5.Click += new System.EventHandler(this.Zipper_Click);
			// 
			// menuItem30
			// 
			this.menuImageExtender1.SetImage(this.menuItem30, ((System.Drawing.Image)(resources.GetObject("menuItem30.Image"))));
			this.menuItem30.Index = 2;
			this.menuItem30.OwnerDraw = true;
			this.menuItem30.Text = "";
			this.menuItem30.Click += new System.EventHandler(this.UnzipFile_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 3;
			this.menuItem3.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem18});
			this.menuItem3.Text = "&?";
			// 
			// menuItem18
			// 
			this.menuImageExtender1.SetImage(this.menuItem18, ((System.Drawing.Image)(resources.GetObject("menuItem18.Image"))));
			this.menuItem18.Index = 0;
			this.menuItem18.OwnerDraw = true;
			this.menuItem18.Shortcut = System.Windows.Forms.Shortcut.F1;
			this.menuItem18.Text = "";
			this.menuItem18.Click += new System.EventHandler(this.APropos_Click);
			// 
			// xpgrouparchive
			// 
			this.xpgrouparchive.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.xpgrouparchive.BackColor = System.Drawing.SystemColors.Control;
			this.xpgrouparchive.Controls.Add(this.listviewfiles);
			this.xpgrouparchive.Location = new System.Drawing.Point(8, 16);
			this.xpgrouparchive.Name = "xpgrouparchive";
			this.xpgrouparchive.Size = new System.Drawing.Size(552, 304);
			this.xpgrouparchive.TabIndex = 1;
			this.xpgrouparchive.TabStop = false;
			// 
			// listviewfiles
			// 
			this.listviewfiles.AllowDrop = true;
			this.listviewfiles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.listviewfiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							this.HeaderChemin,
																							this.HeaderFichier,
																							this.HeaderTaille});
			this.listviewfiles.ContextMenu = this.contextMenu;
			this.listviewfiles.FullRowSelect = true;
			this.listviewfiles.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listviewfiles.Location = new System.Drawing.Point(8, 16);
			this.listviewfiles.Name = "listviewfiles";
			this.listviewfiles.Size = new System.Drawing.Size(536, 274);
			this.listviewfiles.TabIndex = 0;
			this.listviewfiles.View = System.Windows.Forms.View.Details;
			this.listviewfiles.DoubleClick += new System.EventHandler(this.AfficherInfo_DblClick);
			this.listviewfiles.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PreventLstResize_Click);
			// 
			// HeaderChemin
			// 
			this.HeaderChemin.Text = "";
			this.HeaderChemin.Width = 0;
			// 
			// HeaderFichier
			// 
			this.HeaderFichier.Text = "";
			this.HeaderFichier.Width = 396;
			// 
			// HeaderTaille
			// 
			this.HeaderTaille.Text = "";
			this.HeaderTaille.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.HeaderTaille.Width = 135;
			// 
			// contextMenu
			// 
			this.contextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.menuItem15,
																						this.menuItem24,
																						this.menuItem28,
																						this.menuItem29,
																						this.menuItem26,
																						this.menuItem8,
																						this.menuItem16,
																						this.menuItem17});
			// 
			// menuItem15
			// 
			this.menuImageExtender1.SetImage(this.menuItem15, ((System.Drawing.Image)(resources.GetObject("menuItem15.Image"))));
			this.menuItem15.Index = 0;
			this.menuItem15.OwnerDraw = true;
			this.menuItem15.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
			this.menuItem15.Text = "Ajouter des fichiers";
			this.menuItem15.Click += new System.EventHandler(this.Ouvrir_Click);
			// 
			// menuItem24
			// 
			this.menuImageExtender1.SetImage(this.menuItem24, ((System.Drawing.Image)(resources.GetObject("menuItem24.Image"))));
			this.menuItem24.Index = 1;
			this.menuItem24.OwnerDraw = true;
			this.menuItem24.Shortcut = System.Windows.Forms.Shortcut.Del;
			this.menuItem24.Text = "Supprimer le fichier";
			this.menuItem24.Click += new System.EventHandler(this.DeleteFile_Click);
			// 
			// menuItem28
			// 
			this.menuImageExtender1.SetImage(this.menuItem28, ((System.Drawing.Image)(resources.GetObject("menuItem28.Image"))));
			this.menuItem28.Index = 2;
			this.menuItem28.OwnerDraw = true;
			this.menuItem28.Text = "Ourvrir l\'archive";
			this.menuItem28.Click += new System.EventHandler(this.OpenArchive_Click);
			// 
			// menuItem29
			// 
			this.menuImageExtender1.SetImage(this.menuItem29, ((System.Drawing.Image)(resources.GetObject("menuItem29.Image"))));
			this.menuItem29.Index = 3;
			this.menuItem29.OwnerDraw = true;
			this.menuItem29.Text = "Décompresser les fichiers";
			this.menuItem29.Click += new System.EventHandler(this.UnzipFile_Click);
			// 
			// menuItem26
			// 
			this.menuImageExtender1.SetImage(this.menuItem26, ((System.Drawing.Image)(resources.GetObject("menuItem26.Image"))));
			this.menuItem26.Index = 4;
			this.menuItem26.OwnerDraw = true;
			this.menuItem26.Shortcut = System.Windows.Forms.Shortcut.CtrlP;
			this.menuItem26.Text = "Propriétés";
			this.menuItem26.Click += new System.EventHandler(this.PropContext_Click);
			// 
			// menuItem8
			// 
			this.menuImageExtender1.SetImage(this.menuItem8, ((System.Drawing.Image)(resources.GetObject("menuItem8.Image"))));
			this.menuItem8.Index = 5;
			this.menuItem8.OwnerDraw = true;
			this.menuItem8.Shortcut = System.Windows.Forms.Shortcut.F5;
			this.menuItem8.Text = "Zipper !";
			this.menuItem8.Click += new System.EventHandler(this.Zipper_Click);
			// 
			// menuItem16
			// 
			this.menuImageExtender1.SetImage(this.menuItem16, null);
			this.menuItem16.Index = 6;
			this.menuItem16.OwnerDraw = true;
			this.menuItem16.Text = "-";
			// 
			// menuItem17
			// 
			this.menuImageExtender1.SetImage(this.menuItem17, ((System.Drawing.Image)(resources.GetObject("menuItem17.Image"))));
			this.menuItem17.Index = 7;
			this.menuItem17.OwnerDraw = true;
			this.menuItem17.Shortcut = System.Windows.Forms.Shortcut.AltF4;
			this.menuItem17.Text = "Quitter";
			this.menuItem17.Click += new System.EventHandler(this.Quitter_Click);
			// 
			// openFileDialog
			// 
			this.openFileDialog.Filter = "Tous les fichiers|*.*";
			this.openFileDialog.Multiselect = true;
			this.openFileDialog.Title = "Sélection de fichiers";
			// 
			// saveFileDialog
			// 
			this.saveFileDialog.Title = "Enregistrer l\'archive";
			// 
			// statusBar1
			// 
			this.statusBar1.Location = new System.Drawing.Point(0, 331);
			this.statusBar1.Name = "statusBar1";
			this.statusBar1.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																						  this.statusBarPanel1,
																						  this.statusBarPanel2});
			this.statusBar1.ShowPanels = true;
			this.statusBar1.Size = new System.Drawing.Size(568, 22);
			this.statusBar1.TabIndex = 2;
			// 
			// statusBarPanel1
			// 
			this.statusBarPanel1.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.statusBarPanel1.Width = 452;
			// 
			// statusBarPanel2
			// 
			this.statusBarPanel2.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// Main_App
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(568, 353);
			this.Controls.Add(this.statusBar1);
			this.Controls.Add(this.xpgrouparchive);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Menu = this.mainMenu1;
			this.Name = "Main_App";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ToucheAppuyée);
			this.Load += new System.EventHandler(this.Form1_Load);
			this.xpgrouparchive.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Point d'entrée principal de l'application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// Application.Run blocks until the form closes; the STAThread attribute above is what
			// the common dialogs used here require.
			Application.Run(new Main_App());
		}


		// Gestion du menu Fichier

		private void Quitter_Click(object sender, System.EventArgs e)
		{
			Application.Exit();
		}

		/// <summary>
		/// Appends each chosen file as a new row without clearing the list, so files accumulate
		/// across calls and the same file can appear twice.
		/// </summary>
		private void Ouvrir_Click(object sender, System.EventArgs e)
		{
			// Initialisation du répertoire d'ouverture sur le lecteur principal !
			this.openFileDialog.InitialDirectory = Environment.SystemDirectory.Length > 0 ? Environment.SystemDirectory.Substring(0,2) : "/";
			// Filter and title are reloaded on every call because OuvrirZipArchive reuses this
			// dialog with its own values and because the strings follow the current language.
			this.openFileDialog.Filter = this._ResourceManager.GetString("FiltreOuvrir");
			this.openFileDialog.Title = this._ResourceManager.GetString("TitreOuvrir");
			// Cleared so the previous selection is not prefilled.
			this.openFileDialog.FileName = string.Empty;

			// Cancelling leaves the list untouched.
			if(this.openFileDialog.ShowDialog()==DialogResult.Cancel)
				return;
			
			// With Multiselect set, FileNames holds the full path of every selected file.
			string[] mypath = openFileDialog.FileNames;

			foreach(string s in mypath) 
			{
				// chemin du fichier
				int longueurchemin = s.LastIndexOf(Path.DirectorySeparatorChar)+1;
				// The name is the text after the last separator: for "C:\docs\a.txt" LastIndexOf
				// gives 7, so Substring(8, 5) is "a.txt"; with no separator the index is 0 and the
				// whole string is kept.
				string nomfichier = s.Substring(longueurchemin,s.Length-longueurchemin);

				// taille du fichier
				FileInfo info = new FileInfo(s);
				// Length is already a long, and the result is a short label such as "2 Ko".
				string taille = this.ConvertirTaille(Convert.ToInt64(info.Length));

				// Column order must match the headers: the full path goes first, because
				// Zipper_Click and the properties window read it back through Item.Text.
				string[] chemins = {s,nomfichier,taille.ToString()};
				ListViewItem res = new ListViewItem(chemins);
				this.listviewfiles.Items.Add(res);
			}	
		}

		// Gérer les langues
		private void UpdateText()
		{
			//Form
			this.Text = this._ResourceManager.GetString("MainTitle");
			// Every visible label is reassigned from the resources for the current UI culture, so
			// this must run after CurrentUICulture changes; a key absent from the resources yields
			// null text.
			this.xpgrouparchive.Text = this._ResourceManager.GetString("GroupArchive");
			
			// ListView 
			this.listviewfiles.Columns[0].Text = this._ResourceManager.GetString("Chemin");
			// Indices 0 to 2 follow the order in which InitializeComponent adds the three headers.
			this.listviewfiles.Columns[1].Text = this._ResourceManager.GetString("Fichier");
			this.listviewfiles.Columns[2].Text = this._ResourceManager.GetString("Taille");

			// StatusBar
			this.statusBar1.Text = this._ResourceManager.GetString("StatusBarText");
			// Both get the same string, but with ShowPanels set the bar shows its panels rather
			// than its own Text.
			this.statusBarPanel1.Text = this._ResourceManager.GetString("StatusBarText");

			// Menu 
			this.menuItem1.Text = this._ResourceManager.GetString("MenuFichier");
			this.menuItem6.Text = this._ResourceManager.GetString("MenuOuvrir");
			this.menuItem7.Text = this._ResourceManager.GetString("MenuNouveau");
			this.menuItem2.Text = this._ResourceManager.GetString("MenuQuitter");

			this.menuItem10.Text= this._ResourceManager.GetString("MenuOptions");
			this.menuItem20.Text= this._ResourceManager.GetString("MenuLangues");
			this.menuItem21.Text= this._ResourceManager.GetString("LangueFrancais");
			this.menuItem22.Text= this._ResourceManager.GetString("LangueAnglais");

			this.menuItem11.Text= this._ResourceManager.GetString("MenuExtension");
			this.menuItem12.Text= this._ResourceManager.GetString("ExtensionZip");
			this.menuItem13.Text= this._ResourceManager.GetString("ExtensionTar");
			this.menuItem14.Text= this._ResourceManager.GetString("ExtensionGZip");
			this.menuItem19.Text= this._ResourceManager.GetString("ExtensionBZip2");

			this.menuItem4.Text = this._ResourceManager.GetString("MenuActions");
			this.menuItem5.Text = this._ResourceManager.GetString("ActionZipper");

			this.menuItem3.Text = this._ResourceManager.GetString("MenuHelp");
			this.menuItem18.Text= this._ResourceManager.GetString("HelpAbout");

			this.menuItem23.Text= this._ResourceManager.GetString("DeleteFile");
			this.menuItem25.Text= this._ResourceManager.GetString("Properties");
			// The open-archive and extract items in the main menu and the context menu share
			// resource keys, so both menus change together.
			this.menuItem27.Text= this._ResourceManager.GetString("MenuOuvrirZipFile");
			this.menuItem30.Text= this._ResourceManager.GetString("MenuUnZipFile");

			//Context Menu
			this.menuItem15.Text= this._ResourceManager.GetString("MenuOuvrir");
			this.menuItem8.Text= this._ResourceManager.GetString("ActionZipper");
			this.menuItem17.Text= this._ResourceManager.GetString("MenuQuitter");

			this.menuItem24.Text= this._ResourceManager.GetString("DeleteFile");
			this.menuItem26.Text= this._ResourceManager.GetString("Properties");
			this.menuItem28.Text= this._ResourceManager.GetString("MenuOuvrirZipFile");
			this.menuItem29.Text= this._ResourceManager.GetString("MenuUnZipFile");

		}

		// Permet de convertir la taille d'octet en unité supérieure
		public string ConvertirTaille(long taille_octet)
		{
			// Thresholds are tested in increasing order and each match overwrites the previous
			// one, with integer division truncating. For example, 1536 gives "1 Ko" and 5242880
			// gives "5 Mo"; a negative value passes only the first test and gives, for example,
			// "-5 o".
			string resultat = string.Empty;
			// Octet
			if(taille_octet<1024)
					resultat = Convert.ToString(taille_octet) + " o";
			// Ko
			if(taille_octet/1024>=1)
					resultat = Convert.ToString(taille_octet/1024) + " Ko";
			// Mo
			if(taille_octet/1024>=1024)
				resultat = Convert.ToString(taille_octet/1048576) + " Mo";
			// Go
			if(taille_octet/1024>=1048576)
				resultat = Convert.ToString(taille_octet/1073741824) + " Go";

			// The result is empty only if no branch matched, which the first two tests rule out.
			return resultat;
		}

		// Compression
		private void Zipper_Click(object sender, System.EventArgs e)
		{
			// Verification qu'il y est des fichiers ou pas !
			if (listviewfiles.Items.Count == 0)
			{
				// Nothing is written when the list is empty.
				MessageBox.Show(this._ResourceManager.GetString("NoFiles"),this._ResourceManager.GetString("ErrorNoFiles"),MessageBoxButtons.OK,MessageBoxIcon.Error);
				return;
			}

			// On définit le type d'archive suivant la sélection
			string str = string.Empty;
			// The option handlers keep exactly one of the four type items checked, so only one
			// branch sets str, and zip is checked at start.
			if(menuItem12.Checked)
				str = "zip";
			if(menuItem13.Checked)
				str = "tar";
			if(menuItem14.Checked)
				str = "gzip";
			if(menuItem19.Checked)
				str = "bzip2";
			
			// On affiche la fenêtre de sauvegarde 
			saveFileDialog.Title = this._ResourceManager.GetString("SaveTitre");
			saveFileDialog.FileName = string.Empty;
			// str serves as both the default extension and the filter, for example "Archives
			// tar|*.tar"; the gzip and bzip2 choices write compressed tar data under the
			// extensions "gzip" and "bzip2".
			saveFileDialog.DefaultExt = str;
			saveFileDialog.Filter = "Archives "+ str +"|*."+ str;
			
			// Cancelling returns before the cursor is changed.
			if(saveFileDialog.ShowDialog()==DialogResult.Cancel)
				return;

			// Sablier
			this.Cursor = Cursors.WaitCursor;

			// Fichier à sauvegarder
			string filename = saveFileDialog.FileName;
    
			// Objet d'écriture de l'archive : zip, ou tar (compressé en gzip ou bzip2 s'il le faut)
			Stream fichier = System.IO.File.Create(filename);
			// The streams are stacked as file, then an optional GZip or BZip2 compressor, then the
			// tar writer on top; zip writes straight to the file.
			if(str == "gzip")
				fichier = new GZipOutputStream(fichier);
			if(str == "bzip2")
				fichier = new BZip2OutputStream(fichier);
			// Exactly one of s and tar is non-null, and every later branch tests s to pick the
			// format.
			ZipOutputStream s = str == "zip" ? new ZipOutputStream(fichier) : null;
			TarOutputStream tar = s == null ? new TarOutputStream(fichier, System.Text.Encoding.UTF8) : null;
			// Level 9 is the strongest Deflate setting and applies only to zip.
			if(s != null)
				s.SetLevel(9);

			// Stream de fichier à zipper
			for(int i=0; i <= this.listviewfiles.Items.Count-1; i++)
			{
				// On récupère chaque fchier depuis le liste
				string fileChemin = this.listviewfiles.Items[i].Text;

				// On lit les fichiers à partir du chemin complet
				FileStream fs = System.IO.File.OpenRead(fileChemin);

				// Tampon pour la lecture
				byte[] buffer = new byte[fs.Length];

				// Lecture dans le tampon
				fs.Read(buffer,0,buffer.Length);

				// Création d'une nouvelle entrée dans le zip
				if(s != null)
				{
					// Only the file name is stored, so folder structure is dropped and two files
					// with the same name from different folders both produce the same entry name.
					ZipEntry entry = new ZipEntry(Path.GetFileName(fileChemin));

					// Insertion
					s.PutNextEntry(entry);
				
					// Insertion des octects de taille définie
					s.Write(buffer, 0, buffer.Length);
				}
				else
				{
					// Une entrée tar porte sa taille
					TarEntry entreeTar = TarEntry.CreateTarEntry(Path.GetFileName(fileChemin));
					// A tar header carries the entry size, so it must be set before PutNextEntry
					// writes the header; CloseEntry then completes the entry.
					entreeTar.Size = buffer.Length;
					tar.PutNextEntry(entreeTar);
					tar.Write(buffer, 0, buffer.Length);
					tar.CloseEntry();
				}
				// Each source file is closed before the next one is opened.
				fs.Close();
			}

			// Finalisation du zip file
			if(s != null)
			{
				// Finish writes the zip central directory, which a reader needs to see the
				// entries.
				s.Finish();
				s.Close();
			}
			else
				tar.Close();

			// Retour au curseur
			this.Cursor = Cursors.Arrow;

			// Message de succès 
			MessageBox.Show("Le fichier "+ filename +" a été créé avec succès", "Création d'archive", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
		
		/// <summary>
		/// Forgets both the listed rows and the opened archive, so extraction is refused until
		/// another zip is opened.
		/// </summary>
		private void Nouveau_Click(object sender, System.EventArgs e)
		{
			// On vide la liste d'abord !
			if (this.listviewfiles.Items.Count > 0)
			{
				this.listviewfiles.Items.Clear();
			}
			this.archiveChemin = null;
		}
	
		/// <summary>
		/// Maps keys to the same handlers the menus use, passing the key event arguments through as
		/// plain EventArgs.
		/// </summary>
		private void ToucheAppuyée(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.Control && (e.KeyData == Keys.N))			// CTRL + N
			{
				this.Nouveau_Click(sender,e);
			}

			if (e.Control && (e.KeyData == Keys.O))			// CTRL + O
			{
				this.Ouvrir_Click(sender,e);
			}

			// F5, F1 and Delete are compared with the whole KeyData, so they match only when no
			// modifier is held.
			if (e.KeyData == Keys.F5)			// F5
			{
				this.Zipper_Click(sender,e);
			}
			if (e.Alt && (e.KeyData == Keys.F4))			// ALT + F4
			{
				this.Quitter_Click(sender,e);
			}
			if (e.KeyData == Keys.F1)			// F1
			{
				this.APropos_Click(sender,e);
			}
			if (e.KeyData == Keys.Delete)			// Delete
			{
				this.DeleteFile_Click(sender,e);
			}
		}


		// Gestion du menu ?
		private void APropos_Click(object sender, System.EventArgs e)
		{
			// The two resource strings are joined on separate lines.
			string info = this._ResourceManager.GetString("AboutText")+ "\n" + this._ResourceManager.GetString("EmailText");
			MessageBox.Show(info, "Informations", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
		}

		// Gestion du menu Options	

		// Type d'archive
		private void OptionZip_Click(object sender, System.EventArgs e)
		{
			// Each option handler clears DefaultItem and Checked on all four type items and sets
			// them only on its own item, which is the single-choice rule that Zipper_Click relies
			// on.
			this.menuItem12.DefaultItem = true;
			this.menuItem13.DefaultItem = false;
			this.menuItem14.DefaultItem = false;
			this.menuItem19.DefaultItem = false;
			this.menuItem12.Checked = true;
			this.menuItem13.Checked = false;
			this.menuItem14.Checked = false;
			this.menuItem19.Checked = false;
		}

		private void OptionTar_Click(object sender, System.EventArgs e)
		{
			// Plain tar, with no compression layer.
			this.menuItem12.DefaultItem = false;
			this.menuItem13.DefaultItem = true;
			this.menuItem14.DefaultItem = false;
			this.menuItem19.DefaultItem = false;
			this.menuItem12.Checked = false;
			this.menuItem13.Checked = true;
			this.menuItem14.Checked = false;
			this.menuItem19.Checked = false;
		}

		private void OptionGZip_Click(object sender, System.EventArgs e)
		{
			// Zipper_Click wraps the tar writer in a GZip stream for this choice.
			this.menuItem12.DefaultItem = false;
			this.menuItem13.DefaultItem = false;
			this.menuItem14.DefaultItem = true;
			this.menuItem19.DefaultItem = false;
			this.menuItem12.Checked = false;
			this.menuItem13.Checked = false;
			this.menuItem14.Checked = true;
			this.menuItem19.Checked = false;
		}

		private void OptionBZip2_Click(object sender, System.EventArgs e)
		{
			// Zipper_Click wraps the tar writer in a BZip2 stream for this choice.
			this.menuItem12.DefaultItem = false;
			this.menuItem13.DefaultItem = false;
			this.menuItem14.DefaultItem = false;
			this.menuItem19.DefaultItem = true;
			this.menuItem12.Checked = false;
			this.menuItem13.Checked = false;
			this.menuItem14.Checked = false;
			this.menuItem19.Checked = true;
		}

		// Langues
		private void French_Click(object sender, System.EventArgs e)
		{
			this.menuItem21.DefaultItem = true;
			this.menuItem22.DefaultItem = false;
			this.menuItem21.Checked = true;
			this.menuItem22.Checked = false;
			// on met à jour le texte
			Thread.CurrentThread.CurrentUICulture = FrenchCulture;
			// UpdateText reads CurrentUICulture, so it has to follow the assignment above.
			this.UpdateText();
		}

		private void English_Click(object sender, System.EventArgs e)
		{
			this.menuItem21.DefaultItem = false;
			this.menuItem22.DefaultItem = true;
			this.menuItem21.Checked = false;
			this.menuItem22.Checked = true;
			// on met à jour le texte
			Thread.CurrentThread.CurrentUICulture = EnglishCulture;
			// Same order as the French handler: culture first, then labels.
			this.UpdateText();
		}

		// On applique le texte au premier lancement
		private void Form1_Load(object sender, System.EventArgs e)
		{
			// The window always starts in French, matching the item checked in
			// InitializeComponent, whatever the system culture is.
			Thread.CurrentThread.CurrentUICulture = FrenchCulture;
			this.UpdateText();
			// Set once at load using CurrentCulture formatting, which the language handlers leave
			// unchanged.
			this.statusBarPanel2.Text = DateTime.Today.ToShortDateString();
		}

		// empêcher le resize du listview
		private void PreventLstResize_Click(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Runs on every mouse move over the list, undoing any header drag so the path column
			// stays hidden at 0 and the other two return to the designer widths.
			this.HeaderChemin.Width=0;
			this.HeaderFichier.Width = 396;
			this.HeaderTaille.Width = 135;
		}
	
		// gestion du double click
		private void AfficherInfo_DblClick(object sender, System.EventArgs e)
		{
			// Text is column 0: a full disk path for added files, or an entry name after an
			// archive has been listed.
			Infos wnd = new Infos(this.listviewfiles.FocusedItem.Text,this._ResourceManager);
			wnd.Show();
		}

		// suppression de fichier d'un archive
		private void DeleteFile_Click(object sender, System.EventArgs e)
		{
			// On test si il y a des fichiers
			if (listviewfiles.SelectedItems.Count == 0)
			{
				// Reached when no row is selected; otherwise only the focused row is removed
				// below, even when several are selected, and the file on disk is not touched.
				MessageBox.Show(this._ResourceManager.GetString("NoFiles"),this._ResourceManager.GetString("Error"),MessageBoxButtons.OK,MessageBoxIcon.Error);
				return;
			}
			// on retire le fichier courant de la liste
			this.listviewfiles.Items.Remove(this.listviewfiles.FocusedItem);
		}

		// Liste contextuelle Propriétés de l'archive
		private void Propriétés_Click(object sender, System.EventArgs e)
		{
			// Si il n'y a pas de fichier zip à afficher !!
			if (this.listviewfiles.SelectedItems.Count == 0)
			{
				// Uses the same guard as deletion, then opens the window for the focused row.
				MessageBox.Show(this._ResourceManager.GetString("NoFiles"),this._ResourceManager.GetString("Error"),MessageBoxButtons.OK,MessageBoxIcon.Error);
				return;
			}
			Infos wnd = new Infos(this.listviewfiles.FocusedItem.Text,this._ResourceManager);
			wnd.Show();

		}
		// liste contextuelle sur propriétés
		private void PropContext_Click(object sender, System.EventArgs e)
		{
			// Lets the context-menu item share the main menu's guard and behaviour.
			this.Propriétés_Click(sender,e);
		}

		// Ouvrir une archive
		private void OpenArchive_Click(object sender, System.EventArgs e)
		{
			// on vide les fichiers courants si il y en a
			if (this.listviewfiles.Items.Count > 0)
			{
				// Clearing first means the archive listing replaces any files that were added for
				// compression.
				this.listviewfiles.Items.Clear();
			}
			// puis on ouvre l'archive
			this.OuvrirZipArchive(sender,e);
		}

		private void OuvrirZipArchive(object sender, System.EventArgs e)
		{
			// on ouvre la fêtre d'ouverture
			this.openFileDialog.InitialDirectory = Environment.SystemDirectory.Length > 0 ? Environment.SystemDirectory.Substring(0,2) : "/";
			// Switches the shared dialog to archive filtering and title; Ouvrir_Click restores its
			// own values on the next call.
			this.openFileDialog.Filter = this._ResourceManager.GetString("FiltreOuvrirArchive");
			this.openFileDialog.Title = this._ResourceManager.GetString("MenuOuvrirZipFile");
			this.openFileDialog.FileName = string.Empty;
			// Cancelling after the list was cleared leaves it empty and keeps the previous
			// archiveChemin.
			if(this.openFileDialog.ShowDialog()==DialogResult.Cancel)
				return;
			// on met le zip scanner sur le nom du fichier
			this.archiveChemin = this.openFileDialog.FileName;
			// ZipInputStream walks the entries in stored order from the start of the file; only
			// zip format is read here.
			ZipInputStream zFile = new ZipInputStream(System.IO.File.OpenRead(this.openFileDialog.FileName));
			ZipEntry entry =null;
			// Puis scanne tout le contenu de l'archive!
			while ((entry = zFile.GetNextEntry()) != null)
			{
				// For "docs/a.txt" this gives "a.txt", while a folder entry such as "docs/" gives
				// an empty string.
				string filename = Path.GetFileName(entry.Name);
				string taille = this.ConvertirTaille(Convert.ToInt64(entry.Size));
				// on n'ajoute que des fichiers --> pas de répertoire
				if (filename != string.Empty && entry.Size != 0)
				{
					// The full entry name goes in column 0 so UnzipFiles can match selected rows
					// against entry names; folder entries and zero-size entries are not listed.
					string[] files = {entry.Name,filename,taille};
					ListViewItem fichiers = new ListViewItem(files);
					this.listviewfiles.Items.Add(fichiers);
				}
			}
			zFile.Close();
		}

		// vérifie que l'entrée reste dans le répertoire de destination
		private bool EstDansRepertoire(string racine, string nomEntree)
		{
			// Both sides are reduced to absolute paths so that ".." segments and relative roots
			// compare correctly.
			string baseComplete = Path.GetFullPath(racine);
			// The trailing separator stops a sibling such as "C:\out2\x" from passing as inside
			// "C:\out".
			if (!baseComplete.EndsWith(Path.DirectorySeparatorChar.ToString()))
				baseComplete += Path.DirectorySeparatorChar;
			// GetFullPath resolves "..", so "..\x" under "C:\out\" becomes "C:\x" and fails the
			// prefix test, and a rooted entry name replaces the base in Combine and fails as well.
			string cible = Path.GetFullPath(Path.Combine(baseComplete, nomEntree));
			// The comparison ignores case, like Windows paths.
			return cible.StartsWith(baseComplete, StringComparison.OrdinalIgnoreCase);
		}

		// gestion du unzip
		private void UnzipFile_Click(object sender, System.EventArgs e)
		{
			// On test si il y a des fichiers
			if (this.listviewfiles.SelectedItems.Count == 0)
			{
				MessageBox.Show(this._ResourceManager.GetString("NoFiles"),this._ResourceManager.GetString("Error"),MessageBoxButtons.OK,MessageBoxIcon.Error);
				return;
			}
			// UnzipFiles restores the cursor on its cancel, missing-archive and normal exits.
			this.Cursor = Cursors.WaitCursor;
			this.UnzipFiles(sender,e);
		}

		private void UnzipFiles(object sender, System.EventArgs e)
		{
			// on choisit le répertoire de destination
			this.FolderDialog = new OpenFolderDialog();
			// Cancelling here stops before the archive is opened.
			if(this.FolderDialog.ShowDialog(this._ResourceManager.GetString("ChooseFolder")) == DialogResult.Cancel)
			{
				this.Cursor = Cursors.Default;
				return;
			}
			
			// on défini l'archive à inspecter !
			if (this.archiveChemin == null)
			{
				this.Cursor = Cursors.Default;
				MessageBox.Show(this._ResourceManager.GetString("NoFiles"),this._ResourceManager.GetString("Error"),MessageBoxButtons.OK,MessageBoxIcon.Error);
				return;
			}
			// The archive is reopened from disk, and every entry is scanned in order and matched
			// against the selected names.
			this.InputStream = new ZipInputStream(System.IO.File.OpenRead(this.archiveChemin));
			System.Collections.ArrayList fichiers = new System.Collections.ArrayList(this.listviewfiles.SelectedItems.Count);
			// on récupère les fichiers à extraire
			foreach(ListViewItem i in this.listviewfiles.SelectedItems)
			{
				// i.Text is column 0, which holds the full entry name for rows filled by
				// OuvrirZipArchive.
				fichiers.Add(i.Text);
			}
			ZipEntry entry =null;
			// on scanne l'archive
			while ((entry = this.InputStream.GetNextEntry()) != null)
			{
				// on récupère les chemins de ressources (répertoire + nom de fichier)
				string directoryName = Path.GetDirectoryName(entry.Name);
				// que l'on sépare pour rendre la chose plus propre
				int test = entry.Name.LastIndexOf("/");
				string fileName;
				// The name after the last "/": for "docs/sub/a.txt" test is 8, so Substring(9, 5)
				// gives "a.txt".
				if (test != -1)
				{
					fileName = entry.Name.Substring(test+1,entry.Name.Length-test-1);
				}
				else
				{
					fileName = entry.Name;
				}
				// on vérifie que l'on a des fichiers a décompressés mais pas des répertoires
				if (entry.Name != string.Empty && fichiers.Contains(entry.Name) && this.EstDansRepertoire(this.FolderDialog.Path, entry.Name))
				{
					// on extrait les repertoires si il y en a
					if (directoryName != string.Empty)
						Directory.CreateDirectory(Path.Combine(this.FolderDialog.Path, directoryName));
					// on extrait les fichiers maintenant
					FileStream streamWriter;
					// The output keeps the entry's relative folder under the chosen root, for
					// example root\docs\sub\a.txt.
					if (directoryName != string.Empty)
						streamWriter = System.IO.File.Create(Path.Combine(this.FolderDialog.Path, directoryName, fileName));
					else
						streamWriter = System.IO.File.Create(Path.Combine(this.FolderDialog.Path, fileName));

					// Fixed-size chunk buffer; each entry is copied chunk by chunk instead of
					// being read whole.
					int size = 4196;
					byte[] data = new byte[4196];
					
					// on lit les fichiers d'un tampon
					while(true)
					{
						// Read returns 0 at the end of the current entry, which ends the copy loop
						// for this entry only.
						size = this.InputStream.Read(data, 0, data.Length);
						if (size > 0)
						{
							// on écrit les fichiers dans le chemin correspondant
							streamWriter.Write(data, 0, size);
						}
						else
						{
							break;
						}
					}
					// Each output file is closed before the scan moves on to the next entry.
					streamWriter.Close();
				}
			}
			// on ferme l'archive
			this.InputStream.Close();
			// The success message appears even when no entry matched the selection.
			this.Cursor = Cursors.Default;
			// et si tout est bon on affiche un message !
			MessageBox.Show(this._ResourceManager.GetString("UnzipSuccess"), this._ResourceManager.GetString("UnzipSuccess"), MessageBoxButtons.OK, MessageBoxIcon.Information);		
		}
	}
}
