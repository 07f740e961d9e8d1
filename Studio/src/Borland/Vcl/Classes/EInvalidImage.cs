namespace Borland.Vcl.Classes
{
	public class EInvalidImage : EFilerError
	{
		public EInvalidImage(string message) : base(message) { }
	}
}
