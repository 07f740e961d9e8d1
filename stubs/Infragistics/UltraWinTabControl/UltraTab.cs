// Stand-in for the vendor library (Infragistics.Win.UltraWinTabControl): a tab of a tab control or
// strip, with the page it shows.
namespace Infragistics.Win.UltraWinTabControl
{
	public class UltraTab
	{
		string text;
		UltraTabPageControl tabPage;

		public UltraTab() { }

		public UltraTab(bool flag) : this() { }

		internal UltraTabControlBase TabControl { get; set; }

		public string Text
		{
			get { return text; }
			set { text = value; if (TabControl != null) TabControl.OnTabsChanged(); }
		}

		public string Key { get; set; }

		public string ToolTipText { get; set; }

		public UltraTabPageControl TabPage
		{
			get { return tabPage; }
			set
			{
				tabPage = value;
				if (value != null)
					value.Tab = this;
			}
		}

		public int Index { get { return TabControl == null ? -1 : TabControl.Tabs.IndexOf(this); } }
	}
}
