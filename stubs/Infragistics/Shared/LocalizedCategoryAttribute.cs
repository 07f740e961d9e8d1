// Stand-in for the vendor library (Infragistics.Shared): a property category looked up in SR.
using System;
using System.ComponentModel;

namespace Infragistics.Shared
{
	[AttributeUsage(AttributeTargets.All)]
	public sealed class LocalizedCategoryAttribute : CategoryAttribute
	{
		public LocalizedCategoryAttribute(string category) : base(category) { }

		protected override string GetLocalizedString(string value) { return SR.GetString(value); }
	}
}
