namespace Borland.Delphi.System
{
	public partial struct TDateTime
	{
		/// <summary>1 for Sunday through 7 for Saturday.</summary>
		public int DayOfWeek() { return (int)FValue.DayOfWeek + 1; }
	}
}
