// Stand-in for the vendor library (Infragistics.Win): an integer that may be left at its default.
namespace Infragistics.Win
{
	public struct DefaultableInteger
	{
		int value;
		bool isSet;

		public bool IsDefault { get { return !isSet; } }

		public static DefaultableInteger Default { get { return new DefaultableInteger(); } }

		public static bool operator ==(DefaultableInteger a, DefaultableInteger b) { return a.isSet == b.isSet && a.value == b.value; }

		public static bool operator !=(DefaultableInteger a, DefaultableInteger b) { return !(a == b); }

		public override bool Equals(object obj) { return obj is DefaultableInteger && this == (DefaultableInteger)obj; }

		public override int GetHashCode() { return isSet ? value : -1; }
	}
}
