using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Borland.Vcl.Classes
{
	public class EClassNotFound : EFilerError
	{
		[CLSCompliant(false), ComVisible(false)]
		public class EClassNotFoundClass : EFilerError.EFilerErrorClass
		{
			public static EClassNotFoundClass Instance;
			public EClassNotFoundClass() { FInstanceTypeHandle = typeof(EClassNotFound).TypeHandle; FClassParent = Instance4; }
			static EClassNotFoundClass()
			{
				Instance = new EClassNotFoundClass();
				RuntimeHelpers.RunClassConstructor(typeof(EClassNotFound).TypeHandle);
			}
			public override object CreateInstance() { return new EClassNotFound(); }
			public override object CreateInstance(string message) { return new EClassNotFound(message); }
			public override object CreateInstance(string message, Exception innerException) { return new EClassNotFound(message, innerException); }
		}

		public EClassNotFound() { }
		public EClassNotFound(string message) : base(message) { }
		public EClassNotFound(string message, Exception innerException) : base(message, innerException) { }
	}
}
