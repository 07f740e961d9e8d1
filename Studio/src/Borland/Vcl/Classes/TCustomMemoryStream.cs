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
		public class CustomMemoryStreamMetaclass : TStream.StreamMetaclass
		{
			public static CustomMemoryStreamMetaclass Prototype;
			public CustomMemoryStreamMetaclass() { FInstanceTypeHandle = typeof(TCustomMemoryStream).TypeHandle; FClassParent = TStream.StreamMetaclass.Prototype; }
			static CustomMemoryStreamMetaclass()
			{
				Prototype = new CustomMemoryStreamMetaclass();
				RuntimeHelpers.RunClassConstructor(typeof(TCustomMemoryStream).TypeHandle);
			}
		}

		protected internal long FSize;
		protected internal long FPosition;
		protected internal byte[] FMemory;

		public byte[] Memory { get { return FMemory; } }

		public override int Read(ref byte[] Buffer, int Offset, int Count)
		{
			if (FPosition < 0 || Count < 0) return 0;
			int n = (int)System.Math.Min(Count, FSize - FPosition);
			if (n <= 0) return 0;
			Array.Copy(FMemory, FPosition, Buffer, Offset, n);
			FPosition += n;
			return n;
		}

		public override long Seek([In] long Offset, TSeekOrigin Origin)
		{
			switch (Origin)
			{
				case TSeekOrigin.soBeginning: FPosition = Offset; break;
				case TSeekOrigin.soCurrent: FPosition += Offset; break;
				case TSeekOrigin.soEnd: FPosition = FSize + Offset; break;
			}
			return FPosition;
		}
	}
}
