/*
 * Builds and runs the product's About dialog: it shows the registered owner and organization,
 * lists installed add-on products from the registry, and shows the selected product's description
 * and icon. The constructor lays out the controls, then calls LoadOwnerInfo before
 * LoadInstalledProducts. The shared registry store is left on the Installed Products key after
 * that. The selection handler and ShowProductDetails then read each product's values through that
 * open key. The Load handler appends the edition name and a trial suffix to the title and version
 * text. TypeFactory creates instances for the Delphi class-reference runtime.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;
using Borland.Vcl.Classes;
using SteepValley.Windows.Forms;

namespace frmAbout
{
    public class TAboutForm : Form
    {
        /// <summary>
        /// Owns the product list view, which is built with this container, so Dispose releases it
        /// through here.
        /// </summary>
        private IContainer components;
        private Panel panelAboutLogo;
        private Button btnOK;
        private XPLine lineSeparator;
        private LinkLabel linkWebSite;
        private Label lblVersionInfo;
        private Label lblCopyRightInfo;
        private GroupBox grpbLicensed;
        private Label lblUser;
        private Label lblCompany;
        private Label Label2;
        private PictureBox imgProductLogo;
        private TextBox memoDescription;
        private XPListView lstvProducts;
        private ColumnHeader ColumnHeader1;
        /// <summary>
        /// Hidden by default and shown only when list groups are turned off, so the list still has
        /// a heading.
        /// </summary>
        private Label lblProducts;
        private Button btnViewTechSupport;
        private LinkLabel linkReadEULA;
        private Label lblLawInfo;
        private Button btnShowSysInfo;
        /// <summary>
        /// False marks a trial copy: the Load handler then appends " Trial" to the window and
        /// version text.
        /// </summary>
        public bool MyBool;

        /// <summary>
        /// Layout is suspended while the controls are configured and resumed once at the end, so
        /// the form is laid out only once.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ResourceManager resources = new ResourceManager(typeof(TAboutForm));
            this.panelAboutLogo = new Panel();
            this.btnOK = new Button();
            this.lineSeparator = new XPLine();
            this.linkWebSite = new LinkLabel();
            this.lblVersionInfo = new Label();
            this.lblCopyRightInfo = new Label();
            this.grpbLicensed = new GroupBox();
            this.lblUser = new Label();
            this.lblCompany = new Label();
            this.Label2 = new Label();
            this.imgProductLogo = new PictureBox();
            this.memoDescription = new TextBox();
            this.lstvProducts = new XPListView(this.components);
            this.ColumnHeader1 = new ColumnHeader();
            var installedGroup = new XPListViewGroup("Installed Products:", 0);
            this.lblProducts = new Label();
            this.btnViewTechSupport = new Button();
            this.linkReadEULA = new LinkLabel();
            this.lblLawInfo = new Label();
            this.btnShowSysInfo = new Button();
            this.grpbLicensed.SuspendLayout();
            this.SuspendLayout();
            //
            //panelAboutLogo
            //
            this.panelAboutLogo.BackgroundImage = resources.GetObject("panelAboutLogo.BackgroundImage") as Image;
            this.panelAboutLogo.Location = new Point(8, 8);
            this.panelAboutLogo.Name = "panelAboutLogo";
            this.panelAboutLogo.Size = new Size(156, 347);
            this.panelAboutLogo.TabIndex = 0;
            //
            //btnOK
            //
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.FlatStyle = FlatStyle.System;
            this.btnOK.Location = new Point(412, 397);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(96, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "&OK";
            //
            //lineSeparator
            //
            this.lineSeparator.BackColor = SystemColors.Control;
            this.lineSeparator.Location = new Point(0, 380);
            this.lineSeparator.Name = "lineSeparator";
            this.lineSeparator.Size = new Size(520, 8);
            this.lineSeparator.TabIndex = 2;
            //
            //linkWebSite
            //
            this.linkWebSite.FlatStyle = FlatStyle.System;
            this.linkWebSite.Location = new Point(18, 363);
            this.linkWebSite.Name = "linkWebSite";
            this.linkWebSite.Size = new Size(136, 16);
            this.linkWebSite.TabIndex = 3;
            this.linkWebSite.TabStop = true;
            this.linkWebSite.Text = "www.dalvibex-solutions.example";
            this.linkWebSite.LinkClicked += this.linkWebSite_LinkClicked;
            //
            //lblVersionInfo
            //
            this.lblVersionInfo.AutoSize = true;
            this.lblVersionInfo.FlatStyle = FlatStyle.System;
            this.lblVersionInfo.Location = new Point(174, 8);
            this.lblVersionInfo.Name = "lblVersionInfo";
            this.lblVersionInfo.Size = new Size(150, 17);
            this.lblVersionInfo.TabIndex = 4;
            this.lblVersionInfo.Text = "Top Dictionary Studio™ 2005";
            //
            //lblCopyRightInfo
            //
            this.lblCopyRightInfo.FlatStyle = FlatStyle.System;
            this.lblCopyRightInfo.Location = new Point(174, 24);
            this.lblCopyRightInfo.Name = "lblCopyRightInfo";
            this.lblCopyRightInfo.Size = new Size(320, 16);
            this.lblCopyRightInfo.TabIndex = 5;
            this.lblCopyRightInfo.Text = "Copyright © 1996-2005 Dalvibex Solutions, Inc. All Rights Reserved.";
            //
            //grpbLicensed
            //
            this.grpbLicensed.Controls.Add(this.lblCompany);
            this.grpbLicensed.Controls.Add(this.lblUser);
            this.grpbLicensed.FlatStyle = FlatStyle.System;
            this.grpbLicensed.Location = new Point(174, 56);
            this.grpbLicensed.Name = "grpbLicensed";
            this.grpbLicensed.Size = new Size(334, 70);
            this.grpbLicensed.TabIndex = 6;
            this.grpbLicensed.TabStop = false;
            this.grpbLicensed.Text = "This Product is Licensed to:";
            //
            //lblUser
            //
            this.lblUser.FlatStyle = FlatStyle.System;
            this.lblUser.ForeColor = Color.Blue;
            this.lblUser.Location = new Point(8, 24);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new Size(288, 16);
            this.lblUser.TabIndex = 0;
            //
            //lblCompany
            //
            this.lblCompany.FlatStyle = FlatStyle.System;
            this.lblCompany.ForeColor = Color.Blue;
            this.lblCompany.Location = new Point(8, 42);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new Size(288, 22);
            this.lblCompany.TabIndex = 1;
            //
            //Label2
            //
            this.Label2.FlatStyle = FlatStyle.System;
            this.Label2.Location = new Point(176, 263);
            this.Label2.Name = "Label2";
            this.Label2.Size = new Size(100, 16);
            this.Label2.TabIndex = 11;
            this.Label2.Text = "Product Information:";
            //
            //imgProductLogo
            //
            this.imgProductLogo.BackColor = SystemColors.Control;
            this.imgProductLogo.Location = new Point(190, 290);
            this.imgProductLogo.Name = "imgProductLogo";
            this.imgProductLogo.Size = new Size(32, 32);
            this.imgProductLogo.SizeMode = PictureBoxSizeMode.StretchImage;
            this.imgProductLogo.TabIndex = 12;
            this.imgProductLogo.TabStop = false;
            //
            //memoDescription
            //
            this.memoDescription.Location = new Point(240, 280);
            this.memoDescription.Multiline = true;
            this.memoDescription.Name = "memoDescription";
            this.memoDescription.ReadOnly = true;
            this.memoDescription.Size = new Size(268, 88);
            this.memoDescription.TabIndex = 13;
            this.memoDescription.Text = "";
            //
            //lstvProducts
            //
            this.lstvProducts.Columns.AddRange(new ColumnHeader[] {
                this.ColumnHeader1
            });
            installedGroup.GroupIndex = 0;
            installedGroup.GroupText = "Installed Products:";
            this.lstvProducts.Groups.Add(installedGroup);
            this.lstvProducts.HeaderStyle = ColumnHeaderStyle.None;
            this.lstvProducts.Location = new Point(174, 160);
            this.lstvProducts.MultiSelect = false;
            this.lstvProducts.Name = "lstvProducts";
            this.lstvProducts.ShowGroups = true;
            this.lstvProducts.Size = new Size(334, 96);
            this.lstvProducts.TabIndex = 16;
            {
                var productList = this.lstvProducts;
                productList.TileColumns = new int[] {
                    1
                };
                productList.View = ExtendedView.Tile;
                productList.SelectedIndexChanged += this.lstvProducts_SelectedIndexChanged;
            }
            //
            //ColumnHeader1
            //
            this.ColumnHeader1.Text = "Products";
            this.ColumnHeader1.Width = 311;
            //
            //lblProducts
            //
            this.lblProducts.FlatStyle = FlatStyle.System;
            this.lblProducts.Location = new Point(176, 152);
            this.lblProducts.Name = "lblProducts";
            this.lblProducts.Size = new Size(100, 14);
            this.lblProducts.TabIndex = 17;
            this.lblProducts.Text = "Installed Products:";
            this.lblProducts.Visible = false;
            //
            //btnViewTechSupport
            //
            this.btnViewTechSupport.FlatStyle = FlatStyle.System;
            this.btnViewTechSupport.Location = new Point(412, 455);
            this.btnViewTechSupport.Name = "btnViewTechSupport";
            this.btnViewTechSupport.Size = new Size(96, 23);
            this.btnViewTechSupport.TabIndex = 18;
            this.btnViewTechSupport.Text = "Tech &Support...";
            this.btnViewTechSupport.Click += this.btnViewTechSupport_Click;
            //
            //linkReadEULA
            //
            this.linkReadEULA.FlatStyle = FlatStyle.System;
            this.linkReadEULA.Location = new Point(174, 129);
            this.linkReadEULA.Name = "linkReadEULA";
            this.linkReadEULA.Size = new Size(210, 16);
            this.linkReadEULA.TabIndex = 19;
            this.linkReadEULA.TabStop = true;
            this.linkReadEULA.Text = "View the End-User License Agreement";
            this.linkReadEULA.LinkClicked += this.linkReadEULA_LinkClicked;
            //
            //lblLawInfo
            //
            this.lblLawInfo.FlatStyle = FlatStyle.System;
            this.lblLawInfo.Location = new Point(8, 397);
            this.lblLawInfo.Name = "lblLawInfo";
            this.lblLawInfo.Size = new Size(392, 52);
            this.lblLawInfo.TabIndex = 20;
            this.lblLawInfo.Text = "Warning: This computer program is protected by copyright law and international treaties. Unauthorized reproduction or distribution of this program, or any protion of it, may result in severel civil and criminal penalties, and will be prosecuted to the maximum extent possible under the law.";
            //
            //btnShowSysInfo
            //
            this.btnShowSysInfo.FlatStyle = FlatStyle.System;
            this.btnShowSysInfo.Location = new Point(412, 426);
            this.btnShowSysInfo.Name = "btnShowSysInfo";
            this.btnShowSysInfo.Size = new Size(96, 23);
            this.btnShowSysInfo.TabIndex = 21;
            this.btnShowSysInfo.Text = "System &Info...";
            this.btnShowSysInfo.Click += this.btnShowSysInfo_Click;
            //
            //TAboutForm
            //
            this.AcceptButton = this.btnOK;
            this.AutoScaleBaseSize = new Size(5, 14);
            this.ClientSize = new Size(516, 488);
            this.Controls.Add(this.btnShowSysInfo);
            this.Controls.Add(this.lblLawInfo);
            this.Controls.Add(this.linkReadEULA);
            this.Controls.Add(this.btnViewTechSupport);
            this.Controls.Add(this.lblProducts);
            this.Controls.Add(this.lstvProducts);
            this.Controls.Add(this.memoDescription);
            this.Controls.Add(this.lblVersionInfo);
            this.Controls.Add(this.imgProductLogo);
            this.Controls.Add(this.Label2);
            this.Controls.Add(this.grpbLicensed);
            this.Controls.Add(this.lblCopyRightInfo);
            this.Controls.Add(this.linkWebSite);
            this.Controls.Add(this.lineSeparator);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.panelAboutLogo);
            this.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TAboutForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "About Top Dictionary Studio™ 2005";
            this.Load += this.TAboutForm_Load;
            this.grpbLicensed.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void linkWebSite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The link's visible text is used as the address to open.
            frmMain.Unit.OpenURL(this.linkWebSite.Text);
        }

        private void lstvProducts_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reads the focused item rather than the selection, so LoadInstalledProducts must set
            // Focused before calling this directly.
            var focusedItem = lstvProducts.FocusedItem;
            if (focusedItem != null)
                this.ShowProductDetails(focusedItem.Text);
        }

        private void linkReadEULA_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The license file is opened only if it exists in the application folder, so a missing
            // file does nothing.
            string FileName = frmMain.Unit.MyPath + @"\License.rtf";
            if (Borland.Vcl.SysUtils.Unit.FileExists(FileName))
                Process.Start(FileName);
        }

        private void btnShowSysInfo_Click(object sender, EventArgs e)
        {
            // The store holds one open key at a time, so it is closed before the shared-tools key
            // is opened.
            frmMain.Unit.RegistryStoreSecond.CloseKey();
            frmMain.Unit.RegistryStoreSecond.OpenKeyReadOnly(@"Software\Microsoft\Shared Tools");
            string MSInfoPath = frmMain.Unit.RegistryStoreSecond.ReadString("MSInfo", "Path", "");
            
            Process.Start(MSInfoPath);

            // Reopens the Installed Products key afterwards, so later product selections read
            // their values from it again.
            frmMain.Unit.RegistryStoreSecond.CloseKey();
            if (frmMain.Unit.RegistryStoreSecond.KeyExists(@"SOFTWARE\Dalvibex Solutions\Top Dictionary Studio 2005\2.0\Installed Products") == true)
                frmMain.Unit.RegistryStoreSecond.OpenKeyReadOnly(@"SOFTWARE\Dalvibex Solutions\Top Dictionary Studio 2005\2.0\Installed Products");
        }

        private void TAboutForm_Load(object sender, EventArgs e)
        {
            string mybool;
            
            // For example, with edition name "Pro" and MyBool false, the title gets ": Pro Trial"
            // and the version label gets ": Pro Trial (ver. 2.0)".
            if (!MyBool)
                mybool = " Trial";
            else
                mybool = "";

            this.Text = this.Text + ": " + frmMain.Unit.TDEdition.Name + mybool;

            this.lblVersionInfo.Text = this.lblVersionInfo.Text + ": " + frmMain.Unit.TDEdition.Name + mybool + " (ver. 2.0)";
            Application.DoEvents();
        }

        private void btnViewTechSupport_Click(object sender, EventArgs e)
        {
            // The topic path is the lowercased help file name plus the page; for example,
            // "C:\App\Studio.chm" gives "studio.chm::/support_intro.htm".
            Help.ShowHelp(this, frmMain.Unit.TDEdition.HelpFile, Borland.Vcl.SysUtils.Unit.ExtractFileName(frmMain.Unit.TDEdition.HelpFile).ToLower() + @"::/support_intro.htm");
        }

        protected override void Dispose(bool Disposing)
        {
            if (Disposing)
            {
                if ((object)this.components != null)
                    this.components.Dispose();
            }
            base.Dispose(Disposing);
        }

        internal void LoadInstalledProducts()
        {
            TStringList ProductNames = new TStringList();

            // Clears the list first, so a repeated call does not duplicate entries.
            this.lstvProducts.Items.Clear();
            frmMain.Unit.RegistryStoreSecond.CloseKey();
            if (frmMain.Unit.RegistryStoreSecond.KeyExists(@"SOFTWARE\Dalvibex Solutions\Top Dictionary Studio 2005\2.0\Installed Products"))
            {
                frmMain.Unit.RegistryStoreSecond.OpenKeyReadOnly(@"SOFTWARE\Dalvibex Solutions\Top Dictionary Studio 2005\2.0\Installed Products");
                // Each section name under the key becomes one list item. If the key has no
                // sections, nothing is added and nothing is selected.
                frmMain.Unit.RegistryStoreSecond.ReadSections(ProductNames);

                for (int i = 0, lastIndex = ProductNames.Count - 1; i <= lastIndex; i++)
                    this.lstvProducts.Items.Add(new XPListViewItem(ProductNames.get_Strings(i), -1, 0));

                if (ProductNames.Count > 0)
                {
                    this.lstvProducts.Items[0].Selected = true;
                    this.lstvProducts.Items[0].Focused = true;
                    // Called with null arguments to show the first product's details at once. The
                    // handler ignores both arguments.
                    this.lstvProducts_SelectedIndexChanged(null, null);
                }
            }
            // The string list is freed only on this path, after every branch.
            ProductNames.Free();
        }

        internal void ShowProductDetails(string ProductName)
        {
            try
            {
                // The description is set before the icon is loaded. If the icon fails, the
                // description text stays.
                this.memoDescription.Text = frmMain.Unit.RegistryStoreSecond.ReadString(ProductName, "Description", "<no additional information available>");
                string IconFile = frmMain.Unit.RegistryStoreSecond.ReadString(ProductName, "Icon", "none");
                imgProductLogo.Image = Image.FromFile(IconFile);
            }
            catch (Exception ex)
            {
                // Non-Exception throws are unwrapped and exposed through ExceptObject only while
                // the handler runs. Any load failure leaves the picture empty.
                object e = ex is RuntimeWrappedException ? ((RuntimeWrappedException)ex).WrappedException : ex;
                Borland.Delphi.System.Unit.ExceptObject = e;
                this.imgProductLogo.Image = null;
                Borland.Delphi.System.Unit.ExceptObject = null;
            }
        }

        internal void LoadOwnerInfo()
        {
            frmMain.Unit.RegistryStoreSecond.CloseKey();
            // The store is left on this key for the two reads below. On any other platform no key
            // is opened after the close above.
            if (Environment.OSVersion.Platform == global::System.PlatformID.Win32NT) // for Windows NT only;
                frmMain.Unit.RegistryStoreSecond.OpenKeyReadOnly(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion");
            else if (Environment.OSVersion.Platform == global::System.PlatformID.Win32Windows)// for Windows 9x and Windows 95 only;
                frmMain.Unit.RegistryStoreSecond.OpenKeyReadOnly(@"SOFTWARE\Microsoft\Windows\CurrentVersion");

            this.lblUser.Text = frmMain.Unit.RegistryStoreSecond.ReadString("", "RegisteredOwner", "Unknown Owner");
            this.lblCompany.Text = frmMain.Unit.RegistryStoreSecond.ReadString("", "RegisteredOrganization", "Unknown Organization");
        }

        public TAboutForm()
        {
            InitializeComponent();

            this.lineSeparator.Appearance = XPLine.LineStyle.Sunken;

            if (!frmMain.Unit.MainForm.IsModernOSPresent())
            {
                this.lstvProducts.ShowGroups = false;
                // Moving the list down 8 pixels and shrinking it by 8 keeps its bottom edge at
                // 256. This leaves room for the plain label that replaces the group header.
                this.lstvProducts.Top = 168;
                this.lstvProducts.Height = 88;
                this.lblProducts.Visible = true;
            }

            // Owner info must be read first, because LoadInstalledProducts leaves the products key
            // open for the selection handler.
            this.LoadOwnerInfo();
            this.LoadInstalledProducts();
            this.lstvProducts.Select();
        }
        static TAboutForm()
        {
            // Forces the unit's static initialization to run before the form is used.
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }

        [CLSCompliant(false), ComVisible(false)]
        public class TypeFactory : ClassReference
        {
            public static TAboutForm.TypeFactory Default;
            public TypeFactory()
            {

                FInstanceTypeHandle = typeof(TAboutForm).TypeHandle;
            }

            static TypeFactory()
            {
                // Sets the shared Default factory and makes sure the form's own static constructor
                // has run.
                Default = new TAboutForm.TypeFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TAboutForm).TypeHandle);
            }

            public virtual object CreateInstance()
            {
                return new TAboutForm();
            }
        }
    }
}
