using System.IO;
using System.Runtime.InteropServices;
using Borland.Delphi.System;

namespace Borland.Vcl.Classes
{
	/// <summary>
	/// A stream over a file. Mode: 0xFFFF creates the file; otherwise the low two bits are the access
	/// (0 read, 1 write, 2 both) and 0x10/0x20/0x30/0x40 the sharing (exclusive, deny write, deny read, deny none).
	/// </summary>
	public class TFileStream : TStream, System.IDisposable
	{
		private readonly FileStream FStream;

		public TFileStream(string FileName, ushort Mode)
		{
			if (Mode == 0xFFFF)
				FStream = new FileStream(Borland.Vcl.SysUtils.Unit.NativePath(FileName), FileMode.Create, FileAccess.ReadWrite, FileShare.Read);
			else
			{
				FileAccess access = (Mode & 3) == 0 ? FileAccess.Read : (Mode & 3) == 1 ? FileAccess.Write : FileAccess.ReadWrite;
				FileShare[] shares = { FileShare.ReadWrite, FileShare.None, FileShare.Read, FileShare.Write, FileShare.ReadWrite };
				FStream = new FileStream(Borland.Vcl.SysUtils.Unit.NativePath(FileName), FileMode.Open, access, shares[System.Math.Min((Mode >> 4) & 7, 4)]);
			}
		}

		protected internal override void SetSize(long NewSize) { FStream.SetLength(NewSize); }

		public override int Read(ref byte[] Buffer, int Offset, int Count) { return FStream.Read(Buffer, Offset, Count); }

		public override int Write([In] byte[] Buffer, int Offset, int Count)
		{
			FStream.Write(Buffer, Offset, Count);
			return Count;
		}

		public override long Seek([In] long Offset, TSeekOrigin Origin) { return FStream.Seek(Offset, (SeekOrigin)(int)Origin); }

		public void Dispose() { FStream.Dispose(); }
	}
}
