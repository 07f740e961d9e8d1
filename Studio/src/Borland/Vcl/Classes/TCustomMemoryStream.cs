using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi.System;

namespace Borland.Vcl.Classes
{
	/// <summary>
	/// A stream over a byte array: field a holds the logical size, field b the position.
	/// </summary>
	public abstract class TCustomMemoryStream : TStream
	{
		[CLSCompliant(false), ComVisible(false)]
		public class ev : TStream.StreamMetaclass
		{
			public static ev bfg;
			public ev() { FInstanceTypeHandle = typeof(TCustomMemoryStream).TypeHandle; FClassParent = TStream.StreamMetaclass.Prototype; }
			static ev()
			{
				bfg = new ev();
				RuntimeHelpers.RunClassConstructor(typeof(TCustomMemoryStream).TypeHandle);
			}
		}

		protected internal long a;
		protected internal long b;
		protected internal byte[] FMemory;

		public byte[] Memory { get { return FMemory; } }

		public override int Read(ref byte[] Buffer, int Offset, int Count)
		{
			if (b < 0 || Count < 0) return 0;
			int n = (int)System.Math.Min(Count, a - b);
			if (n <= 0) return 0;
			Array.Copy(FMemory, b, Buffer, Offset, n);
			b += n;
			return n;
		}

		public override long Seek([In] long Offset, TSeekOrigin Origin)
		{
			switch (Origin)
			{
				case TSeekOrigin.soBeginning: b = Offset; break;
				case TSeekOrigin.soCurrent: b += Offset; break;
				case TSeekOrigin.soEnd: b = a + Offset; break;
			}
			return b;
		}
	}
}
