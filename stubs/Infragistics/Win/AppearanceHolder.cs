// Stand-in for the vendor library (Infragistics.Win): holds one appearance of a control, creates it on
// first use and passes its changes on to the control.
using System;
using Infragistics.Shared;

namespace Infragistics.Win
{
	public class AppearanceHolder
	{
		AppearanceBase appearance;

		public event SubObjectPropChangeEventHandler SubObjectPropChanged;

		public AppearancesCollection Collection { get; set; }

		public AppearanceBase Appearance
		{
			get
			{
				if (appearance == null)
					Appearance = new Appearance();
				return appearance;
			}
			set
			{
				if (appearance != null)
					appearance.SubObjectPropChanged -= OnAppearanceChanged;
				appearance = value;
				if (appearance != null)
					appearance.SubObjectPropChanged += OnAppearanceChanged;
			}
		}

		public bool HasAppearance { get { return appearance != null; } }

		public AppearanceBase RootAppearance { get { return appearance; } }

		public bool ShouldSerialize() { return appearance != null && appearance.ShouldSerialize(); }

		[Obsolete("Drops the held appearance.")]
		public void Reset() { Appearance = null; }

		void OnAppearanceChanged(PropChangeInfo info)
		{
			if (SubObjectPropChanged != null)
				SubObjectPropChanged(info);
		}
	}
}
