using System;

namespace Borland.Vcl.Classes
{
	public class EThread : Exception
	{
		public EThread(string message) : base(message) { }
	}
}
