// Stand-in for a button of DevExpress.XtraEditors.DataNavigator: DoClick (or a click on it) raises
// the navigator's ButtonClick and, unless handled, acts on the bound list's current record.
using System;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
	public class NavigatorButton
	{
		readonly DataNavigator navigator;
		readonly Action<CurrencyManager> action;
		readonly Button button;
		bool visible = true;

		internal NavigatorButton(DataNavigator navigator, string text, Action<CurrencyManager> action)
		{
			this.navigator = navigator;
			this.action = action;
			button = new Button { Text = text, Width = 28, Margin = Padding.Empty };
			button.Click += (s, e) => DoClick();
			navigator.Controls.Add(button);
		}

		public bool Visible { get { return visible; } set { visible = value; button.Visible = value; } }

		public void DoClick()
		{
			NavigatorButtonClickEventArgs e = new NavigatorButtonClickEventArgs(this);
			navigator.OnButtonClick(e);
			CurrencyManager list = navigator.List;
			if (!e.Handled && list != null)
				action(list);
		}
	}
}
