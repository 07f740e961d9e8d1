// Stand-in for C1.C1Zip.C1ZStreamWriter: deflate-compresses what is written into the underlying
// stream. Each Write is sync-flushed, so the bytes reach the underlying stream at once (callers read
// or close that stream without closing this one).
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip.Compression;

namespace C1.C1Zip
{
	public class C1ZStreamWriter : Stream
	{
		readonly Stream baseStream;
		readonly Deflater deflater;
		readonly byte[] buffer = new byte[4096];

		public C1ZStreamWriter(Stream stream, CompressionLevelEnum level)
		{
			baseStream = stream;
			deflater = new Deflater(level == CompressionLevelEnum.BestSpeed ? Deflater.BEST_SPEED : Deflater.BEST_COMPRESSION, true);
		}

		public override void Write(byte[] data, int offset, int count)
		{
			deflater.SetInput(data, offset, count);
			deflater.Flush();
			int n;
			while ((n = deflater.Deflate(buffer)) > 0)
				baseStream.Write(buffer, 0, n);
		}

		public override void Flush() { baseStream.Flush(); }
		public override bool CanRead => false;
		public override bool CanSeek => false;
		public override bool CanWrite => true;
		public override long Length => throw new NotSupportedException();
		public override long Position { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
		public override int Read(byte[] data, int offset, int count) => throw new NotSupportedException();
		public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();
		public override void SetLength(long value) => throw new NotSupportedException();
	}
}
