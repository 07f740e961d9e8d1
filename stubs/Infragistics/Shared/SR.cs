// Stand-in for the vendor library (Infragistics.Shared): the string table of exception texts and
// categories. The vendor's texts are not in the tree; these are short new ones.
using System.Collections.Generic;

namespace Infragistics.Shared
{
	public static class SR
	{
		static readonly Dictionary<string, string> strings = new Dictionary<string, string>
		{
			{ "LE__Exception_2", "value" },
			{ "LE__Exception_4", "AutoRepeatDelay must be 0 or greater." },
			{ "LE__Exception_5", "AutoRepeatInterval must be -1 or greater." },
			{ "LE_V2_Exception_4", "InitialSelectedTab can only be set at design time; use SelectedTab." },
			{ "LE_V2_Exception_6", "SharedControlsPage has already been set." },
			{ "LC_Appearance", "Appearance" }, { "LC_Behavior", "Behavior" }, { "LC_Design", "Design" },
			{ "LC_Action", "Action" }, { "LC_Misc", "Misc" },
		};

		public static string GetString(string name)
		{
			string s;
			return strings.TryGetValue(name, out s) ? s : name;
		}
	}
}
