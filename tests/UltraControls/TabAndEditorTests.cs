using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using Xunit;

namespace Tests.UltraControls
{
	public class TabAndEditorTests
	{
		// The designer sequence of the Studio's notebooks: pages and shared controls, Wizard style.
		[Fact]
		public void SelectingTabRaisesChangingThenChangedAndShowsItsPage()
		{
			using (Form form = new Form { ClientSize = new Size(300, 200) })
			{
				UltraTabControl tabs = new UltraTabControl();
				UltraTabSharedControlsPage shared = new UltraTabSharedControlsPage();
				UltraTabPageControl page1 = new UltraTabPageControl(), page2 = new UltraTabPageControl();
				Label banner = new Label { Text = "banner" };
				UltraTab tab1 = new UltraTab(), tab2 = new UltraTab(true);
				((ISupportInitialize)tabs).BeginInit();
				shared.Controls.Add(banner);
				tabs.Controls.Add(shared);
				tabs.Controls.Add(page1);
				tabs.Controls.Add(page2);
				tabs.Dock = DockStyle.Fill;
				tabs.SharedControls.AddRange(new Control[] { banner });
				tabs.SharedControlsPage = shared;
				tabs.Style = UltraTabControlStyle.Wizard;
				tab1.TabPage = page1;
				tab2.TabPage = page2;
				tabs.Tabs.AddRange(new[] { tab1, tab2 });
				((ISupportInitialize)tabs).EndInit();
				form.Controls.Add(tabs);
				form.Show();

				Assert.Same(tab1, tabs.SelectedTab);
				Assert.True(page1.Visible);
				Assert.Same(page1, banner.Parent);

				List<string> events = new List<string>();
				tabs.SelectedTabChanging += (s, e) => { events.Add("changing " + e.Tab.Index); e.Cancel = events.Count == 1; };
				tabs.SelectedTabChanged += (s, e) => events.Add("changed " + e.Tab.Index);
				tabs.SelectedTab = page2.Tab;
				Assert.Same(tab1, tabs.SelectedTab);
				tabs.SelectedTab = tabs.Tabs[1];

				Assert.Equal(new[] { "changing 1", "changing 1", "changed 1" }, events);
				Assert.Same(tab2, tabs.SelectedTab);
				Assert.True(page2.Visible);
				Assert.False(page1.Visible);
				Assert.Same(page2, banner.Parent);
				Assert.Equal(tabs.ClientRectangle, page2.Bounds);
			}
		}

		// The main form's letter bar: filled by key, a tab selected by its key.
		[Fact]
		public void LetterBarFindsTabByKey()
		{
			using (Form form = new Form())
			{
				UltraTabStripControl letterBar = new UltraTabStripControl { Dock = DockStyle.Top };
				form.Controls.Add(letterBar);
				form.Show();
				letterBar.Style = UltraTabControlStyle.VisualStudio;
				letterBar.BeginUpdate();
				letterBar.Tabs.Clear();
				foreach (string letter in new[] { "A", "B", "C" })
				{
					UltraTab tab = letterBar.Tabs.Add();
					tab.Text = letter;
					tab.Key = tab.Text;
				}
				letterBar.EndUpdate();
				string changedTo = null;
				letterBar.SelectedTabChanged += (s, e) => changedTo = e.Tab.Text;

				letterBar.SelectedTab = letterBar.Tabs[letterBar.Tabs.IndexOf("B")];
				Assert.Equal("B", changedTo);
				Assert.Equal(-1, letterBar.Tabs.IndexOf("Z"));
			}
		}
	}
}
