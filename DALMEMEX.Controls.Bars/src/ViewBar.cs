using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Security.Permissions;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.ComponentModel.Design;
using System.Drawing.Imaging;
using DALMEMEX.Win32;
using DALMEMEX.Library;
using DALMEMEX.Controls.Bars.ViewBarRenderers;

namespace DALMEMEX.Controls.Bars
{
	#region ViewBar
	/// <summary>
	/// Displays pages of controls in a view bar.
	/// </summary>
	[LicenseProvider(typeof(DalmeMexLicenseProvider))]
	[DesignTimeVisible(true)]
	[ToolboxBitmap(typeof(ViewBar), "DALMEMEX.Controls.Bars.ViewBar.bmp")]
	[Designer(typeof(ViewBarDesigner), typeof(IDesigner))]
	[ToolboxItem(true)]
	public class ViewBar : UserControl
	{

		private License license = null;
		private ViewBarPageCollection pages;
		private Panel content;
		private ViewBarHeader hdr;
		private ViewBarNav nav;
		private IViewBarRenderer renderer;
		
		private SetupChevronMenuEventHandler setupChevronMenu;

		/// <summary>
		/// Handle this event if you wish to customize the expansion item's menu.
		/// </summary>
		[Description("Handle this event if you wish to customize the expansion item's menu.")]
		[Category("Behavior")]
		public event SetupChevronMenuEventHandler SetupChevronMenu
		{
			add{setupChevronMenu += value;}
			remove{setupChevronMenu -= value;}
		}

		/// <summary>
		/// Event raised when the selected page has changed.
		/// </summary>
		[Description("Event raised when the selected page has changed.")]
		[Category("Behavior")]
		public event EventHandler SelectedIndexChanged;

		/// <summary>
		/// Constructs a new instance of this control.
		/// </summary>
		public ViewBar()
		{
			// Validate throws when no license is granted, so construction fails before any child
			// control is built.
			license = LicenseManager.Validate(typeof(ViewBar), this) ;
			pages = new ViewBarPageCollection();
			// Subscribed before InitializeComponent, which hands the same collection to nav, so
			// both see every change.
			pages.Changed += new EventHandler(pages_Changed);
			renderer = new WindowsDefault();
			InitializeComponent();
			Padding = new System.Windows.Forms.Padding(1);
		}

		private void InitializeComponent()
		{
			content = new Panel();
			hdr = new ViewBarHeader();
			nav = new ViewBarNav();
			nav.Pages = pages;
			hdr.Font = new Font("Arial", 12, FontStyle.Bold);
			nav.Font = Font;
			content.Dock = DockStyle.Fill;
			content.BorderStyle = BorderStyle.None;
			hdr.Dock = DockStyle.Top;
			nav.Dock = DockStyle.Bottom;
			hdr.Page = null;
			nav.SelectedIndexChanged += new EventHandler(nav_SelectedIndexChanged);
			nav.SizeChanged +=new EventHandler(nav_SizeChanged);
			nav.SetupChevronMenu +=new SetupChevronMenuEventHandler(nav_SetupChevronMenu);
			Controls.Add(content);
			Controls.Add(hdr);
			Controls.Add(nav);
			this.SizeChanged +=new EventHandler(ViewBar_SizeChanged);
			this.FontChanged +=new EventHandler(ViewBar_FontChanged);
			UpdateRenderer();
			hdr.Refresh();
		}

		/// <summary>
		/// Updates the renderer for this control and repaints it.  This method is called automatically
		/// when theme changes are detected.  However, if you modify the renderer yourself, you will need
		/// to call this method to reflect those modifications in the control.
		/// </summary>
		public void UpdateRenderer()
		{
			nav.Renderer = renderer;
			hdr.Renderer = renderer;
			Refresh();
		}

		internal bool ProcessHitTest(Point pt)
		{
			// pt is in screen coordinates, and it must fall inside nav's client area before nav
			// runs its own hit test.
			return nav.ClientRectangle.Contains(nav.PointToClient(pt)) && nav.ProcessHitTest(nav.PointToClient(pt));
		}

		private void ViewBar_FontChanged(object sender, EventArgs e)
		{
			nav.Font = Font;
			// nav takes the font explicitly rather than inheriting it, and then rebuilds its pages
			// for the new font.
			nav.UpdatePages();
		}
		
		private void nav_SizeChanged(object sender, EventArgs e)
		{
			EnsureContent();
		}

		/// <summary>
		/// Disposes resources used by this control.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing){
				if (license != null) {
					license.Dispose();
					license = null;
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Overridden, manages license context.
		/// </summary>
		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated (e);
			Utility.Pause2K(license);
		}

		/// <summary>
		/// Overridden, updates the pages.
		/// </summary>
		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout (levent);
			// Pages are rebuilt after the base layout has docked the children, so they use nav's
			// final bounds.
			nav.UpdatePages ();
		}

		private void ViewBar_SizeChanged(object sender, EventArgs e)
		{
			EnsureContent();
		}

		/// <summary>
		/// Overridden, draws the background
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			// base.OnPaint is not called, so Paint handlers attached to this control are not
			// raised.
			renderer.DrawBackground(e.Graphics, ClientRectangle);
		}

		private void nav_SetupChevronMenu(object sender, SetupChevronMenuEventArgs args)
		{
			if(setupChevronMenu != null){
				setupChevronMenu(this, args);
			}
		}

		private void nav_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Cleared first so the content panel only ever hosts the selected page, or nothing
			// when none is selected.
			content.Controls.Clear();
			if (SelectedPage != null){
	            content.Controls.Add(SelectedPage);
	            hdr.Page = SelectedPage;
			} else {
				hdr.Page = null;
			}
			hdr.Refresh();
			// At design time, the shown page is also selected in the designer. Any failure, such
			// as index -1 with no pages or a missing service, is swallowed so the switch still
			// completes.
			if(DesignMode){
				try{
					ViewBarPage page = pages[SelectedIndex];
					ISelectionService svc = (ISelectionService)GetService(typeof(ISelectionService));
					svc.SetSelectedComponents(new object[]{page});					
				} catch(Exception){}
			}
			if(SelectedIndexChanged != null){
				SelectedIndexChanged(this, e);
			}
		}

		private void pages_Changed(object sender, EventArgs e)
		{
			EnsureContent();
			nav.UpdatePages();
			// Keeps the selection in range after removals. For example, with 3 pages and index 4
			// the index becomes 2, and with 0 pages it becomes -1.
			if (pages.Count <= SelectedIndex){
				SelectedIndex = pages.Count - 1;
			}
			// A lone page is always selected.
			if (pages.Count == 1){
				SelectedIndex = 0;
			}
			// Runs on every collection change even when the index is unchanged, so content and
			// header are rebuilt and SelectedIndexChanged is raised each time.
			nav_SelectedIndexChanged(sender, e);
			// Repeated because swapping the page content and header can change heights.
			EnsureContent();
		}

		private int minimumContentSize = 100;
		
		private void EnsureContent()
		{
			// Before the handle exists, or while the height is zero, nav.MaxSize is left as it
			// was.
			if(Created && IsHandleCreated && Height != 0){
				// For example, Height 400, header 30 and MinimumContentSize 100 give nav at most
				// 270 pixels.
				nav.MaxSize = Height - hdr.Height - minimumContentSize;
			} 
		}

		/// <summary>
		/// Gets the currently selected page.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ViewBarPage SelectedPage
		{
			get{
				// -1 means nothing is selected, and then the result is null.
				if (SelectedIndex >= 0){
					return pages[SelectedIndex];
				} else {
					return null;
				}
			}
		}

		/// <summary>
		/// The zero based index of the currently selected page.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int SelectedIndex 
		{
			get{return nav.SelectedIndex;}
			set{nav.SelectedIndex = value;}
		}

		/// <summary>
		/// The number of pages to show in the main section.
		/// </summary>
		[Category("Appearance")]
		[Description("The number of pages to show in the main section.")]
		public int MainPages
		{
			get{return nav.MainPages;}
			// Changing MainPages changes nav's height, so the size cap is recomputed.
			set{nav.MainPages = value; EnsureContent();}
		}

		/// <summary>
		/// The minimum height allowed for a page's content.
		/// </summary>
		[Category("Appearance")]
		[Description("The minimum height allowed for a page's content.")]
		[DefaultValue(100)]
		public int MinimumContentSize
		{
			get{return minimumContentSize;}
			set{minimumContentSize = value; EnsureContent();}
		}

		/// <summary>
		/// Should a customize button be shown on the footer?
		/// </summary>
		[Description("Should a customize button be shown on the footer?")]
		[Category("Appearance")]
		public bool CustomizeButton
		{
			get{return nav.CustomizeButton;}
			set{nav.CustomizeButton = value;}
		}

		/// <summary>
		/// The font of the view bar header.
		/// </summary>
		[Category("Appearance")]
		[Description("The font of the view bar header.")]
		public Font HeaderFont
		{
			get{return hdr.Font;}
			// UpdateRenderer repaints, so the new header font shows at once.
			set{hdr.Font = value; UpdateRenderer();}
		}
		
		/// <summary>
		/// A collection of pages shown on the view bar.
		/// </summary>
		[Category("Behavior")]
		[Description("A collection of pages shown on the view bar.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ViewBarPageCollection Pages {
			get{return pages;}
		}
		/// <summary>
		/// Provides painting services for this control.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public IViewBarRenderer Renderer {
			get{return renderer;}
			set{renderer = value; UpdateRenderer();}
		}

		/// <summary>
		/// The text shown for the Customize menu item.
		/// </summary>
		[Category("Appearance")]
		[Description("The text shown for the Customize menu item.")]
		[Localizable(true)]
		public string CustomizeText {
			get{return nav.CustomizeText;}
			set{nav.CustomizeText = value;}
		}
	}
	#endregion

	#region StatusBarDesigner
	/// <summary>
	/// Provides design-time services for a status bar control.
	/// </summary>
	[DoNotObfuscate]
	internal class StatusBarDesigner : ControlDesigner
	{

		/// <summary>
		/// Constructs the new instance of this object.
		/// </summary>
	    public StatusBarDesigner(){}

		/// <summary>
		/// Overridden, provides design verbs
		/// </summary>
		public override System.ComponentModel.Design.DesignerVerbCollection Verbs
		{
			get{
				System.ComponentModel.Design.DesignerVerbCollection verbs = new System.ComponentModel.Design.DesignerVerbCollection();
				// The ampersand marks the access key in the verb text.
				verbs.Add(new DesignerVerb("Add &Label Panel", new EventHandler(OnAddLabel)));
				verbs.Add(new DesignerVerb("Add &Progress Bar", new EventHandler(OnAddProgress)));
				return verbs;
			}
		}

		/// <summary>
		/// Overridden, prefilters control properties
		/// </summary>
		protected override void PreFilterProperties(System.Collections.IDictionary properties)
		{
			// Removed before base filtering so SizingGrip never appears in the property grid.
			properties.Remove("SizingGrip");
			base.PreFilterProperties (properties);
		}

		/// <summary>
		/// Provides access to the Panels property as an associated component.
		/// </summary>
		public override System.Collections.ICollection AssociatedComponents
		{
			get
			{
				// The designer may be attached to a control that is not a StatusBar, which then
				// gets the base behavior.
				if(Control is StatusBar){
					// Listing the panels makes designer copy and delete operations carry them with
					// the bar.
					return (Control as StatusBar).Panels;
				} else {
					return base.AssociatedComponents;
				}
			}
		}

		private void OnAddProgress(object sender, EventArgs e)
		{
			ProgressPanel panel = new ProgressPanel();
			IDesignerHost host = (IDesignerHost)GetService(typeof(IDesignerHost));
			IComponentChangeService changeService = (IComponentChangeService)GetService(typeof(IComponentChangeService));
			// The transaction groups creation and the change notifications into one undo unit. It
			// is committed only after OnComponentChanged.
			DesignerTransaction dt = host.CreateTransaction("Add Progress Panel");
			// Created through the host so the panel is sited and written into the form's designer
			// code.
			panel = (ProgressPanel)host.CreateComponent(typeof(ProgressPanel));
			// Changing must be raised before Panels is modified and Changed after it, so undo and
			// serialization capture the edit.
			changeService.OnComponentChanging(Control, null);
			(Control as StatusBar).Panels.Add(panel);
			changeService.OnComponentChanged(Control, null, null, null);
			dt.Commit();
		}

		private void OnAddLabel(object sender, EventArgs e)
		{
			StatusBarPanel panel = new StatusBarPanel();
			IDesignerHost host = (IDesignerHost)GetService(typeof(IDesignerHost));
			IComponentChangeService changeService = (IComponentChangeService)GetService(typeof(IComponentChangeService));
			DesignerTransaction dt = host.CreateTransaction("Add Label Panel");
			// Same host creation and notification order as for the progress panel.
			panel = (StatusBarPanel)host.CreateComponent(typeof(StatusBarPanel));
			changeService.OnComponentChanging(Control, null);
			(Control as StatusBar).Panels.Add(panel);
			changeService.OnComponentChanged(Control, null, null, null);
			dt.Commit();
		}
		
	}
	#endregion
}
