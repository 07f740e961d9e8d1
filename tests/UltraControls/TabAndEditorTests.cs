using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabControl;
using Xunit;

namespace Tests.UltraControls
{
	public class TabAndEditorTests
	{
		class TestOptionSet : UltraOptionSet
		{
			public void ClickAt(Point p) { OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0)); }
		}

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

		// The main form's letter bar: filled by key, shown as VisualStudio, read back under the other names.
		[Fact]
		public void LetterBarFindsTabByKeyAndReadsShownUnderEveryName()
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
				Assert.True(letterBar.Style == UltraTabControlStyle.StateButtons && letterBar.Style == UltraTabControlStyle.Excel && letterBar.Style == (UltraTabControlStyle)5);
				letterBar.Style = UltraTabControlStyle.Wizard;
				Assert.NotEqual(UltraTabControlStyle.StateButtons, letterBar.Style);
			}
		}

		[Fact]
		public void OptionSetReportsTheItemClickedAsCheckedIndex()
		{
			using (Form form = new Form())
			{
				TestOptionSet set = new TestOptionSet { BorderStyle = UIElementBorderStyle.None, ItemOrigin = new Point(1, 2), ItemSpacingVertical = 5, Size = new Size(384, 64) };
				foreach (string text in new[] { "Not Enabled", "Background", "Always Enabled" })
					set.Items.Add(new ValueListItem { DataValue = text, DisplayText = text });
				form.Controls.Add(set);
				form.Show();
				Assert.Equal(-1, set.CheckedIndex);

				int row = System.Math.Max(13, set.Font.Height) + 5;
				set.ClickAt(new Point(10, 2 + row + 3));
				Assert.Equal(1, set.CheckedIndex);
				set.CheckedIndex = 2;
				Assert.Equal(2, set.CheckedIndex);
			}
		}

		[Fact]
		public void TextEditorButtonRaisesEditorButtonClick()
		{
			using (Form form = new Form())
			{
				UltraTextEditor editor = new UltraTextEditor { Size = new Size(216, 22) };
				EditorButton browse = new EditorButton { Text = "..." };
				editor.ButtonsRight.Add(browse);
				EditorButton clicked = null;
				editor.EditorButtonClick += (s, e) => clicked = e.Button;
				form.Controls.Add(editor);
				form.Show();

				foreach (Control c in editor.Controls)
					if (c is Button)
						((Button)c).PerformClick();
				Assert.Same(browse, clicked);
			}
		}
	}
}
