// Stand-in for the vendor library (Infragistics.Win.UltraWinTabControl): the tabs of a tab control.
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinTabControl
{
	public class UltraTabsCollection
	{
		readonly UltraTabControlBase owner;
		readonly List<UltraTab> tabs = new List<UltraTab>();

		internal UltraTabsCollection(UltraTabControlBase owner) { this.owner = owner; }

		public int Count { get { return tabs.Count; } }

		internal IEnumerable<UltraTab> Items { get { return tabs; } }

		public UltraTab this[int index] { get { return tabs[index]; } }

		public UltraTab Add()
		{
			UltraTab tab = new UltraTab();
			AddRange(new[] { tab });
			return tab;
		}

		public void AddRange(UltraTab[] newTabs)
		{
			foreach (UltraTab tab in newTabs)
			{
				tab.TabControl = owner;
				tabs.Add(tab);
			}
			owner.OnTabsChanged();
		}

		public void Clear()
		{
			foreach (UltraTab tab in tabs)
				tab.TabControl = null;
			tabs.Clear();
			owner.OnTabsChanged();
		}

		public int IndexOf(UltraTab tab) { return tabs.IndexOf(tab); }

		// The index of the tab with the key, or -1.
		public int IndexOf(string key) { return tabs.FindIndex(t => t.Key == key); }
	}
}
