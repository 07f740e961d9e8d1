// Stand-in for the vendor library (Infragistics.Win.UltraWinTabControl): the controls shown on every
// page of a tab control; the control moves them onto the page it shows.
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTabControl
{
	public class SharedControlsCollection
	{
		readonly UltraTabControlBase owner;
		readonly List<Control> controls = new List<Control>();

		public SharedControlsCollection(UltraTabControlBase owner, object unused) { this.owner = owner; }

		public event SubObjectPropChangeEventHandler SubObjectPropChanged;

		public int Count { get { return controls.Count; } }

		internal IEnumerable<Control> Controls { get { return controls; } }

		public void AddRange(Control[] newControls)
		{
			controls.AddRange(newControls);
			if (SubObjectPropChanged != null)
				SubObjectPropChanged(new PropChangeInfo(this));
		}
	}
}
