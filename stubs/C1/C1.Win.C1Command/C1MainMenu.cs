// Stand-in for C1.Win.C1Command.C1MainMenu: a MenuStrip showing its command links.
using System;
using System.Windows.Forms;

namespace C1.Win.C1Command
{
	public class C1MainMenu : MenuStrip
	{
		public C1MainMenu()
		{
			CommandLinks.Changed += (s, e) => Rebuild();
		}

		public C1CommandLinks CommandLinks { get; } = new C1CommandLinks();
		public C1CommandHolder CommandHolder { get; set; }

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			Rebuild();
		}

		void Rebuild()
		{
			if (IsHandleCreated)
				CommandLinks.Fill(Items, true, ButtonLookFlags.Text);
		}
	}
}
