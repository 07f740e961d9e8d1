// Stand-in for the vendor library (Infragistics.Win.UltraWinTabControl): the other half of 004's partial
// UltraTabControlBase. It holds the fields (defaults as 004's ShouldSerialize/Reset methods expect), the
// initialization, the tabs and their layout in rows, selection with its events, and shows the selected
// tab's page (with the shared controls moved onto it).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinTabControl
{
	public abstract partial class UltraTabControlBase
	{
		bool hotTrack, showButtonSeparators, delayedInitializePending;
		UltraTab persistedSelectedTab, initialSelectedTab;
		AppearanceHolder hotTrackAppearanceHolder, scrollButtonAppearanceHolder, scrollTrackAppearanceHolder, selectedTabAppearanceHolder, clientAreaAppearanceHolder;
		ImageList imageList;
		Size imageSize;
		Color imageTransparentColor = Color.Transparent;
		DefaultableInteger interRowSpacing, interTabSpacing;
		UltraTabControlKeyActionMappingsCollection keyActionMappings;
		int maxTabWidth, maxVisibleTabRows = 3, minTabWidth = 40, scrollTrackExtent;
		NavigationStyle navigationStyle = NavigationStyle.Default;
		MultiRowSelectionStyle multiRowSelectionStyle = MultiRowSelectionStyle.CondensedUnselectedRows;
		ScaleImage scaleImages = ScaleImage.OnlyWhenNeeded;
		ScrollArrowStyle scrollArrowStyle = ScrollArrowStyle.ForwardBackAndHome;
		TabScrollButtons scrollButtons = TabScrollButtons.SingleAtEnd;
		UIElementButtonStyle scrollButtonStyle = UIElementButtonStyle.Default;
		ScrollButtonTypes scrollButtonTypes = ScrollButtonTypes.NextPrevious;
		SharedControlsCollection sharedControls;
		UltraTabSharedControlsPage sharedControlsPage;
		TabLayoutStyle tabLayoutStyle = TabLayoutStyle.MultiRowAutoSize;

		readonly TabManager tabManager = new TabManager();
		UltraTabsCollection tabs;
		UltraTabControlUIElement controlElement;
		UltraTabControlStyle style;
		int initCount, updateCount, stripHeight;
		ToolTip toolTip;
		internal readonly List<Rectangle> TabRects = new List<Rectangle>();

		protected UltraTabControlBase()
		{
			imageSize = DefaultImageSize;
		}

		protected TabManager TabManager { get { return tabManager; } }

		protected virtual Size DefaultImageSize { get { return new Size(16, 16); } }

		// The stand-in offers no tab data binding.
		protected bool IsBound { get { return false; } }

		protected bool Initialized { get { return initCount == 0; } }

		protected bool Initializing { get { return initCount > 0; } }

		protected bool AreTabsDisplayed { get { return style != UltraTabControlStyle.Wizard; } }

		protected override ControlUIElementBase ControlUIElement
		{
			get { return controlElement ?? (controlElement = new UltraTabControlUIElement(this)); }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public UltraTabsCollection Tabs { get { return tabs ?? (tabs = new UltraTabsCollection(this)); } }

		public UltraTabControlStyle Style
		{
			get { return style; }
			set { style = value; OnTabsChanged(); }
		}

		AppearanceHolder ClientAreaHolder
		{
			get
			{
				if (clientAreaAppearanceHolder == null)
				{
					clientAreaAppearanceHolder = new AppearanceHolder();
					clientAreaAppearanceHolder.SubObjectPropChanged += info => Invalidate(true);
				}
				clientAreaAppearanceHolder.Collection = Appearances;
				return clientAreaAppearanceHolder;
			}
		}

		public AppearanceBase ClientAreaAppearance
		{
			get { return ClientAreaHolder.Appearance; }
			set { ClientAreaHolder.Appearance = value; Invalidate(true); }
		}

		internal bool HasClientAreaAppearance { get { return clientAreaAppearanceHolder != null && clientAreaAppearanceHolder.HasAppearance; } }

		public event SelectedTabChangingEventHandler SelectedTabChanging;

		public event SelectedTabChangedEventHandler SelectedTabChanged;

		public void BeginUpdate() { updateCount++; }

		public void EndUpdate()
		{
			if (updateCount > 0 && --updateCount == 0)
				OnTabsChanged();
		}

		protected abstract UltraTabPageControl CreateTabPage(UltraTab tab);

		void ISupportInitialize.BeginInit() { initCount++; }

		void ISupportInitialize.EndInit()
		{
			if (initCount == 0 || --initCount > 0)
				return;
			UltraTab tab = persistedSelectedTab;
			persistedSelectedTab = null;
			tabManager.SelectedTabItem = tab != null && tab.TabControl == this ? tab : null;
			OnTabsChanged();
		}

		// After a change of the tabs: a tab no longer here is not selected; with none selected the
		// first one is; then the tabs are laid out and the selected page shown.
		internal void OnTabsChanged()
		{
			UltraTab selected = tabManager.SelectedTabItem as UltraTab;
			if (selected != null && selected.TabControl != this)
				tabManager.SelectedTabItem = null;
			if (tabManager.SelectedTabItem == null && Initialized && Tabs.Count > 0)
				tabManager.SelectedTabItem = Tabs[0];
			if (updateCount > 0 || Initializing)
				return;
			LayoutTabs();
			ShowSelectedPage();
			ControlUIElement.DirtyChildElements();
			Invalidate();
		}

		internal void SetSelectedTab(UltraTab tab)
		{
			if (Initializing)
			{
				persistedSelectedTab = tab;
				return;
			}
			UltraTab previous = tabManager.SelectedTabItem as UltraTab;
			if (tab == previous)
				return;
			SelectedTabChangingEventArgs changing = new SelectedTabChangingEventArgs(tab);
			if (SelectedTabChanging != null)
				SelectedTabChanging(this, changing);
			if (changing.Cancel)
				return;
			tabManager.SelectedTabItem = tab;
			ShowSelectedPage();
			Invalidate();
			if (SelectedTabChanged != null)
				SelectedTabChanged(this, new SelectedTabChangedEventArgs(tab));
		}

		// Tabs flow left to right in rows as wide as the control.
		void LayoutTabs()
		{
			TabRects.Clear();
			stripHeight = 0;
			if (!AreTabsDisplayed)
				return;
			int rowHeight = Font.Height + 8, x = 0, y = 0;
			foreach (UltraTab tab in Tabs.Items)
			{
				int w = Math.Max(minTabWidth, TextRenderer.MeasureText(tab.Text ?? "", Font).Width + 12);
				if (maxTabWidth > 0)
					w = Math.Min(w, Math.Max(maxTabWidth, minTabWidth));
				if (x > 0 && x + w > ClientSize.Width)
				{
					x = 0;
					y += rowHeight;
				}
				TabRects.Add(new Rectangle(x, y, w, rowHeight));
				x += w;
			}
			stripHeight = Tabs.Count == 0 ? 0 : y + rowHeight;
			tabManager.FirstDisplayedTabItem = Tabs.Count > 0 ? Tabs[0] : null;
		}

		internal int TabIndexAt(Point pt)
		{
			return TabRects.FindIndex(r => r.Contains(pt));
		}

		protected Rectangle TabPageRect
		{
			get
			{
				Rectangle r = ClientRectangle;
				if (stripHeight > 0)
				{
					r.Y += stripHeight + 1;
					r.Height -= stripHeight + 1;
				}
				return r;
			}
		}

		internal void ResizeTabPage(UltraTabPageControl page, Rectangle rect)
		{
			page.Bounds = rect;
		}

		void ShowSelectedPage()
		{
			UltraTab selected = tabManager.SelectedTabItem as UltraTab;
			UltraTabPageControl shown = selected == null ? null : selected.TabPage;
			foreach (UltraTab tab in Tabs.Items)
				if (tab.TabPage != null && tab.TabPage != shown)
					tab.TabPage.Visible = false;
			if (sharedControlsPage != null)
				sharedControlsPage.Visible = false;
			if (shown != null)
			{
				if (shown.Parent != this)
					Controls.Add(shown);
				ResizeTabPage(shown, TabPageRect);
				shown.Visible = true;
			}
			UltraTabPageControl host = shown ?? sharedControlsPage;
			if (host != null && sharedControls != null)
				foreach (Control c in sharedControls.Controls)
					if (c.Parent != host)
					{
						host.Controls.Add(c);
						c.BringToFront();
					}
		}

		internal void PaintClientArea(Graphics g, Rectangle r)
		{
			AppearanceData a = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.AllRender;
			if (HasClientAreaAppearance)
				ClientAreaAppearance.MergeData(ref a, ref flags);
			if (!a.HasPropertyBeenSet(AppearancePropFlags.BackColor))
				a.BackColor = BackColor;
			new UIElementDrawParams(g, r, a, Enabled).DrawBackColor(r);
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			OnTabsChanged();
		}

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			OnTabsChanged();
		}

		// Hot tracking, and the hot tab's tool tip.
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			int i = TabIndexAt(e.Location);
			UltraTab hot = i >= 0 ? Tabs[i] : null;
			if (hot == tabManager.HotTrackTabItem)
				return;
			tabManager.HotTrackTabItem = hot;
			if (toolTip == null)
				toolTip = new ToolTip();
			toolTip.SetToolTip(this, hot == null ? null : hot.ToolTipText);
			if (hotTrack)
				Invalidate();
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			if (tabManager.HotTrackTabItem != null)
			{
				tabManager.HotTrackTabItem = null;
				Invalidate();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && toolTip != null)
				toolTip.Dispose();
			base.Dispose(disposing);
		}
	}
}
