// Stand-in for C1.C1Zip.C1ZStreamReader: inflates what C1ZStreamWriter wrote; the end of the
// underlying stream is the end of the data.
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip.Compression;

namespace C1.C1Zip
{
	public class C1ZStreamReader : Stream
	{
		readonly Stream baseStream;
		readonly Inflater inflater = new Inflater(true);
		readonly byte[] buffer = new byte[4096];

		public C1ZStreamReader(Stream stream)
		{
			baseStream = stream;
		}

		public override int Read(byte[] data, int offset, int count)
		{
			int n;
			while ((n = inflater.Inflate(data, offset, count)) == 0 && inflater.IsNeedingInput)
			{
				int read = baseStream.Read(buffer, 0, buffer.Length);
				if (read <= 0)
					break;
				inflater.SetInput(buffer, 0, read);
			}
			return n;
		}

		public override void Flush() { }
		public override bool CanRead => true;
		public override bool CanSeek => false;
		public override bool CanWrite => false;
		public override long Length => throw new NotSupportedException();
		public override long Position { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
		public override void Write(byte[] data, int offset, int count) => throw new NotSupportedException();
		public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();
		public override void SetLength(long value) => throw new NotSupportedException();
	}
}
