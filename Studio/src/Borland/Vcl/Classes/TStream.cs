/*
 * Provides an abstract byte stream on which derived classes supply only Read, Write, Seek and
 * SetSize over byte arrays. Every typed Read and Write overload packs or unpacks a primitive into
 * a small temporary array, using explicit little-endian shifts or BitConverter, and then calls
 * those abstract members; the Count overloads move the stream by exactly Count bytes, skipping any
 * excess with SeekRelative. Position and Size are computed entirely from Seek, and the
 * ReadBuffer/WriteBuffer wrappers turn short transfers into EReadError or EWriteError. On top of
 * these, CopyFrom copies in chunks, and component streaming runs through TReader and TWriter.
 * Resource output must be called in order: WriteResourceHeader, then the data, then
 * FixupResourceHeader with the FixupInfo the header call returned, which patches the header's size
 * field.
 */
using System ;
using System.ComponentModel ;
using System.Reflection ;
using System.Runtime.InteropServices ;
using System.Runtime.CompilerServices ;
using Borland.Delphi ;
using Borland.Delphi.System ;
using Borland.Vcl ;

namespace Borland.Vcl.Classes {
    /// <summary>
    /// Derived streams implement the four abstract members; every other member is built from them,
    /// so their contract (return the number of bytes moved, and have Seek return the new absolute
    /// position) governs all the helpers below.
    /// </summary>
    public abstract class TStream
    {
        /// <summary>
        /// Class-reference object for TStream, so code can hold and pass the stream class itself as
        /// a value in the ClassReference style that the static class helpers at the end of TStream
        /// accept.
        /// </summary>
        [System.CLSCompliant(false), ComVisible(false)]
        public class StreamMetaclass : ClassReference
        {
            /// <summary>
            /// Creates the shared Prototype on first use and then forces TStream's own static
            /// constructor to run, which in turn runs the class constructor of
            /// Borland.Vcl.Classes.Unit, so touching the metaclass initializes the whole chain.
            /// </summary>
            static StreamMetaclass()
            {
                Prototype = new StreamMetaclass();
                RuntimeHelpers.RunClassConstructor(typeof(TStream).TypeHandle);
            }
            public StreamMetaclass()
            {
                // Ties this class reference to the TStream type through the handle field inherited
                // from ClassReference.
                this.FInstanceTypeHandle = typeof(TStream).TypeHandle;
            }
            /// <summary>
            /// Virtual, so a metaclass derived from this one can override it to produce instances
            /// of its own stream type; this version asks Activator for typeof(TStream).
            /// </summary>
            public virtual Object CreateInstance()
            {
                return Activator.CreateInstance(typeof(TStream));
            }
            /// <summary>
            /// Single shared instance set by the static constructor above.
            /// </summary>
            public static StreamMetaclass Prototype;
        }
        /// <summary>
        /// Backs the Size property setter; the base class never calls it anywhere else.
        /// </summary>
        protected internal abstract void SetSize(long NewSize);

        /// <summary>
        /// Buffer is passed by ref, so an implementation may replace the array; the returned count
        /// is what all typed Read overloads and ReadBuffer compare against the requested size.
        /// </summary>
        public abstract int Read(ref byte[] Buffer, int Offset, int Count);

        public abstract int Write([In] byte[] Buffer, int Offset, int Count);

        /// <summary>
        /// Must return the resulting absolute position: GetPosition, GetSize and SeekRelative all
        /// read their answers from this return value.
        /// </summary>
        public abstract long Seek([In] long Offset, TSeekOrigin Origin);

        /// <summary>
        /// A zero move from the current position changes nothing and only reports where the stream
        /// is.
        /// </summary>
        internal long GetPosition()
        {
            return this.Seek(0, TSeekOrigin.soCurrent);
        }

        internal void SetPosition([In] long APosition)
        {
            this.Seek(APosition, TSeekOrigin.soBeginning);
        }

        /// <summary>
        /// Result here holds the caller's position, not the return value. Example: at position 10
        /// in a 100-byte stream, Result = 10, LSize = 100, the stream is put back at 10, and 100 is
        /// returned.
        /// </summary>
        internal long GetSize()
        {
            long Result;
            long LSize;
            Result = this.Seek(0, TSeekOrigin.soCurrent);
            LSize = this.Seek(0, TSeekOrigin.soEnd);
            this.Seek(Result, TSeekOrigin.soBeginning);
            return LSize;
        }

        /// <summary>
        /// Moves by AOffset bytes from the current position and returns how far the position
        /// actually moved. That can be less than AOffset if Seek clamps. Positions are truncated to
        /// int, so this assumes streams under 2 GB.
        /// </summary>
        internal int SeekRelative(int AOffset)
        {
            // The position before the move is captured so the return value is the actual distance
            // travelled, not the requested one.
            int LOldPosition = (int)Position;
            return (int)(Seek(AOffset, TSeekOrigin.soCurrent) - LOldPosition);
        }

        public TStream()
        {
        }

        /// <summary>
        /// Convenience form that always fills the array from index 0.
        /// </summary>
        public int Read(ref byte[] Buffer, int Count)
        {
            return this.Read(ref Buffer, 0, Count);
        }

        /// <summary>
        /// Reads into a fresh one-byte array; if nothing was read, Buffer receives 0 from that
        /// array and the return value of 0 tells the caller.
        /// </summary>
        public int Read(ref byte Buffer)
        {
            int Result;
            byte[] LBytes = new byte[1];
            Result = this.Read(ref LBytes, 1);
            Buffer = LBytes[0];
            return Result;
        }

        /// <summary>
        /// Stores only the first byte but advances the stream by Count: one byte is read and the
        /// remaining Count - 1 are skipped. Example: Count = 3 reads 1 byte, skips 2 and returns 3
        /// when both succeed. With Count = 0 nothing is read and Buffer keeps its value.
        /// </summary>
        public int Read(ref byte Buffer, int Count)
        {
            int Result;
            byte[] LBytes = new byte[1];
            if (Count != 0)
            {
                Result = Read(ref LBytes, 1);
                if (Count > 1)
                    Result += SeekRelative(Count - 1);
                Buffer = LBytes[0];
            }
            else
                Result = 0;
            return Result;
        }

        /// <summary>
        /// Any nonzero byte becomes true; only 0 gives false.
        /// </summary>
        public int Read(ref bool Buffer)
        {
            int Result;
            byte[] LBytes = new byte[1];
            Result = this.Read(ref LBytes, 1);
            Buffer = LBytes[0] != 0;
            return Result;
        }

        /// <summary>
        /// Same read-one-then-skip pattern as the byte overload, with any nonzero first byte giving
        /// true.
        /// </summary>
        public int Read(ref bool Buffer, int Count)
        {
            int Result;
            byte[] LBytes = new byte[1];
            if (Count != 0)
            {
                Result = Read(ref LBytes, 1);
                if (Count > 1)
                    Result += SeekRelative(Count - 1);
                Buffer = LBytes[0] != 0;
            }
            else
                Result = 0;
            return Result;
        }

        /// <summary>
        /// Little-endian: the first byte is the low half. Example: bytes 0x41, 0x00 give 'A'.
        /// </summary>
        public int Read(ref char Buffer)
        {
            int Result;
            byte[] LBytes = new byte[2];
            Result = this.Read(ref LBytes, 2);
            Buffer = (char)(LBytes[0] | (LBytes[1] << 8));
            return Result;
        }

        /// <summary>
        /// Here Result holds the bytes to skip beyond the two a char occupies, and Index is the
        /// value returned. Example: Count = 5 sets Result = 3, reads 2 bytes, skips 3 and returns 5
        /// when both succeed.
        /// </summary>
        public int Read(ref char Buffer, int Count)
        {
            int Result;
            int Index;
            byte[] LBytes = new byte[2];
            Result = 0;
            if (Count > 2)
            {
                Result = Count - 2;
                Count = 2;
            }
            if (Count != 0)
            {
                // The high byte is kept at zero so that when Count is 1 only the low byte is
                // filled and the char equals that byte.
                LBytes[1] = 0;
                Index = this.Read(ref LBytes, Count);
                Buffer = (char)(LBytes[0] | (LBytes[1] << 8));
                if (Result != 0)
                    Index += this.SeekRelative(Result);
            }
            else
                Index = 0;
            return Index;
        }

        /// <summary>
        /// One byte is converted straight to AnsiChar with no code-page step.
        /// </summary>
        public int Read(ref AnsiChar Buffer)
        {
            int Result;
            byte[] LBytes = new byte[1];
            Result = this.Read(ref LBytes, 1);
            Buffer = (AnsiChar)LBytes[0];
            return Result;
        }

        /// <summary>
        /// Same read-one-then-skip pattern as the byte overload.
        /// </summary>
        public int Read(ref AnsiChar Buffer, int Count)
        {
            int Result;
            byte[] LBytes = new byte[1];
            if (Count != 0)
            {
                Result = this.Read(ref LBytes, 1);
                if (Count > 1)
                    Result += this.SeekRelative(Count - 1);
                Buffer = (AnsiChar)LBytes[0];
            }
            else
                Result = 0;
            return Result;
        }

        /// <summary>
        /// The byte is reinterpreted as signed, so 0xFF comes back as -1 under the default
        /// unchecked conversion.
        /// </summary>
        public int Read(ref sbyte Buffer)
        {
            int Result;
            byte[] LBytes = new byte[1];
            Result = this.Read(ref LBytes, 1);
            Buffer = (sbyte)LBytes[0];
            return Result;
        }

        /// <summary>
        /// Same read-one-then-skip pattern as the byte overload.
        /// </summary>
        public int Read(ref sbyte Buffer, int Count)
        {
            int Result;
            byte[] LBytes = new byte[1];
            if (Count != 0)
            {
                Result = this.Read(ref LBytes, 1);
                if (Count > 1)
                    Result += SeekRelative(Count - 1);
                Buffer = (sbyte)LBytes[0];
            }
            else
                Result = 0;
            return Result;
        }

        /// <summary>
        /// Two little-endian bytes are combined into an int and narrowed, so a high byte of 0x80 or
        /// above yields a negative short.
        /// </summary>
        public int Read(ref short Buffer)
        {
            int Result;
            byte[] LBytes = new byte[2];
            Result = Read(ref LBytes, 2);
            Buffer = (short)(LBytes[0] | (LBytes[1] << 8));
            return Result;
        }

        /// <summary>
        /// Reads at most two bytes and skips the rest of Count; with Count = 1 the zeroed high byte
        /// makes the result equal to the single byte read.
        /// </summary>
        public int Read(ref short Buffer, int Count)
        {
            int Result;
            int Index;
            byte[] LBytes = new byte[2];
            Result = 0;
            if (Count > 2)
            {
                Result = Count - 2;
                Count = 2;
            }
            if (Count != 0)
            {
                LBytes[1] = 0;
                Index = Read(ref LBytes, Count);
                Buffer = (short)(LBytes[0] | (LBytes[1] << 8));
                if (Result != 0)
                    Index += SeekRelative(Result);
            }
            else
                Index = 0;
            return Index;
        }

        /// <summary>
        /// Same little-endian combination as the short overload, with no sign involved.
        /// </summary>
        public int Read(ref ushort Buffer)
        {
            int Result;
            byte[] LBytes = new byte[2];
            Result = Read(ref LBytes, 2);
            Buffer = (ushort)(LBytes[0] | (LBytes[1] << 8));
            return Result;
        }

        /// <summary>
        /// Same clamp-to-two-then-skip logic as the short Count overload.
        /// </summary>
        public int Read(ref ushort Buffer, int Count)
        {
            int Result;
            int Index;
            byte[] LBytes = new byte[2];
            Result = 0;
            if (Count > 2)
            {
                Result = Count - 2;
                Count = 2;
            }
            if (Count != 0)
            {
                LBytes[1] = 0;
                Index = this.Read(ref LBytes, Count);
                Buffer = (ushort)(LBytes[0] | (LBytes[1] << 8));
                if (Result != 0)
                    Index += SeekRelative(Result);
            }
            else
                Index = 0;
            return Index;
        }

        /// <summary>
        /// Each byte is promoted to int before shifting, and the top byte shifted by 24 supplies
        /// the sign bit.
        /// </summary>
        public int Read(ref int Buffer)
        {
            int Result;
            byte[] LBytes = new byte[4];
            Result = Read(ref LBytes, 4);
            Buffer = LBytes[0] | (LBytes[1] << 8) | (LBytes[2] << 16) | (LBytes[3] << 24);
            return Result;
        }

        /// <summary>
        /// The three upper bytes are cleared so a shorter Count zero-fills them. Example: Count = 2
        /// with bytes 0x34, 0x12 gives 0x1234, and Count = 6 reads 4 bytes and skips 2.
        /// </summary>
        public int Read(ref int Buffer, int Count)
        {
            int Result;
            int Index;
            byte[] LBytes = new byte[4];
            Result = 0;
            if (Count > 4)
            {
                Result = Count - 4;
                Count = 4;
            }
            if (Count != 0)
            {
                LBytes[1] = 0;
                LBytes[2] = 0;
                LBytes[3] = 0;
                Index = Read(ref LBytes, Count);
                Buffer = LBytes[0] | (LBytes[1] << 8) | (LBytes[2] << 16) | (LBytes[3] << 24);
                if (Result != 0)
                    Index += SeekRelative(Result);
            }
            else
                Index = 0;
            return Index;
        }

        public int Read(ref uint Buffer)
        {
            int Result;
            byte[] LBytes = new byte[4];
            Result = Read(ref LBytes, 4);
            Buffer = (uint)(LBytes[0] | (LBytes[1] << 8) | (LBytes[2] << 16) | (LBytes[3] << 24));
            return Result;
        }

        /// <summary>
        /// Same clamp-to-four-then-skip logic as the int Count overload, with the result cast to
        /// uint.
        /// </summary>
        public int Read(ref uint Buffer, int Count)
        {
            int Result;
            int Index;
            byte[] LBytes = new byte[4];
            Result = 0;
            if (Count > 4)
            {
                Result = Count - 4;
                Count = 4;
            }
            if (Count != 0)
            {
                LBytes[1] = 0;
                LBytes[2] = 0;
                LBytes[3] = 0;
                Index = Read(ref LBytes, Count);
                Buffer = (uint)(LBytes[0] | (LBytes[1] << 8) | (LBytes[2] << 16) | (LBytes[3] << 24));
                if (Result != 0)
                    Index += SeekRelative(Result);
            }
            else
                Index = 0;
            return Index;
        }

        /// <summary>
        /// Each byte is widened to 64 bits before shifting because C# masks an int shift count to
        /// five bits, so shifting an int by 32 or more would wrap instead of reaching the upper
        /// bytes.
        /// </summary>
        public int Read(ref long Buffer)
        {
            int Result;
            byte[] LBytes = new byte[8];
            Result = Read(ref LBytes, 8);
            Buffer = (long)(ulong)LBytes[0] | ((long)(ulong)LBytes[1] << 8) | ((long)(ulong)LBytes[2] << 16) | ((long)(ulong)LBytes[3] << 24) | ((long)(ulong)LBytes[4] << 32) | ((long)(ulong)LBytes[5] << 40) | ((long)(ulong)LBytes[6] << 48) | ((long)(ulong)LBytes[7] << 56);
            return Result;
        }

        /// <summary>
        /// Reads at most eight bytes into a zeroed buffer and skips any excess. Example: Count = 4
        /// fills only the low 32 bits, and Count = 10 reads 8 bytes and skips 2.
        /// </summary>
        public int Read(ref long Buffer, int Count)
        {
            int Result;
            int Index;
            byte[] LBytes = new byte[8];
            Result = 0;
            if (Count > 8)
            {
                Result = Count - 8;
                Count = 8;
            }
            if (Count != 0)
            {
                // Bytes 1 to 7 are cleared so a Count below eight leaves the high bytes zero.
                LBytes[1] = 0;
                LBytes[2] = 0;
                LBytes[3] = 0;
                LBytes[4] = 0;
                LBytes[5] = 0;
                LBytes[6] = 0;
                LBytes[7] = 0;
                Index = Read(ref LBytes, Count);
                Buffer = (long)(ulong)LBytes[0] | ((long)(ulong)LBytes[1] << 8) | ((long)(ulong)LBytes[2] << 16) | ((long)(ulong)LBytes[3] << 24) | ((long)(ulong)LBytes[4] << 32) | ((long)(ulong)LBytes[5] << 40) | ((long)(ulong)LBytes[6] << 48) | ((long)(ulong)LBytes[7] << 56);
                if (Result != 0)
                    Index += SeekRelative(Result);
            }
            else
                Index = 0;
            return Index;
        }

        /// <summary>
        /// Unsigned counterpart of the long read; each byte is widened to ulong before shifting for
        /// the same reason.
        /// </summary>
        public int Read(ref ulong Buffer)
        {
            int Result;
            byte[] LBytes = new byte[8];
            Result = Read(ref LBytes, 8);
            Buffer = LBytes[0] | ((ulong)LBytes[1] << 8) | ((ulong)LBytes[2] << 16) | ((ulong)LBytes[3] << 24) | ((ulong)LBytes[4] << 32) | ((ulong)LBytes[5] << 40) | ((ulong)LBytes[6] << 48) | ((ulong)LBytes[7] << 56);
            return Result;
        }

        /// <summary>
        /// Same clamp-to-eight-then-skip logic as the long Count overload.
        /// </summary>
        public int Read(ref ulong Buffer, int Count)
        {
            int Result;
            int Index;
            byte[] LBytes = new byte[8];
            Result = 0;
            if (Count > 8)
            {
                Result = Count - 8;
                Count = 8;
            }
            if (Count != 0)
            {
                LBytes[1] = 0;
                LBytes[2] = 0;
                LBytes[3] = 0;
                LBytes[4] = 0;
                LBytes[5] = 0;
                LBytes[6] = 0;
                LBytes[7] = 0;
                Index = Read(ref LBytes, Count);
                Buffer = LBytes[0] | ((ulong)LBytes[1] << 8) | ((ulong)LBytes[2] << 16) | ((ulong)LBytes[3] << 24) | ((ulong)LBytes[4] << 32) | ((ulong)LBytes[5] << 40) | ((ulong)LBytes[6] << 48) | ((ulong)LBytes[7] << 56);
                if (Result != 0)
                    Index += SeekRelative(Result);
            }
            else
                Index = 0;
            return Index;
        }

        /// <summary>
        /// BitConverter.ToSingle decodes the four bytes in the machine's byte order, not through
        /// explicit shifts.
        /// </summary>
        public int Read(ref float Buffer)
        {
            int Result;
            byte[] LBytes = new byte[4];
            Result = this.Read(ref LBytes, 4);
            Buffer = BitConverter.ToSingle(LBytes, 0);
            return Result;
        }

        /// <summary>
        /// Only Count = 4 reads a value; any other Count sets Buffer to 0 and just moves the stream
        /// by Count, returning the distance actually moved. Example: Count = 2 skips 2 bytes and
        /// returns 2, so ReadBuffer with Count = 2 succeeds with a zero value.
        /// </summary>
        public int Read(ref float Buffer, int Count)
        {
            int Result;
            byte[] LBytes = new byte[4];
            if (Count != 4)
            {
                Buffer = 0.0f;
                Result = SeekRelative(Count);
            }
            else
            {
                Result = Read(ref LBytes, 4);
                Buffer = BitConverter.ToSingle(LBytes, 0);
            }
            return Result;
        }

        public int Read(ref double Buffer)
        {
            int Result;
            byte[] LBytes = new byte[8];
            Result = this.Read(ref LBytes, 8);
            Buffer = BitConverter.ToDouble(LBytes, 0);
            return Result;
        }

        /// <summary>
        /// Mirrors the float Count overload: exactly 8 reads a double, any other Count zeroes
        /// Buffer and only seeks.
        /// </summary>
        public int Read(ref double Buffer, int Count)
        {
            int Result;
            byte[] LBytes = new byte[8];
            if (Count == 8)
            {
                Result = Read(ref LBytes, 8);
                Buffer = BitConverter.ToDouble(LBytes, 0);
            }
            else
            {
                Buffer = 0.0;
                Result = SeekRelative(Count);
            }
            return Result;
        }

        /// <summary>
        /// The ten raw bytes are handed to ExtendedAsBytesToDouble, which produces the double
        /// stored in Buffer.
        /// </summary>
        public int ReadExtended([Extended] ref double Buffer)
        {
            int Result;
            byte[] LBytes = new byte[10];
            Result = Read(ref LBytes, 10);
            Buffer = Borland.Delphi.System.Unit.ExtendedAsBytesToDouble(LBytes);
            return Result;
        }

        /// <summary>
        /// Count selects the stored form: 8 means a plain double, 10 means the ten-byte form, and
        /// anything else zeroes Buffer and skips Count bytes.
        /// </summary>
        public int ReadExtendedCount([Extended] ref double Buffer, int Count)
        {
            int Result;
            byte[] LBytes = new byte[10];
            if (Count == 8)
            {
                Result = this.Read(ref LBytes, 8);
                Buffer = BitConverter.ToDouble(LBytes, 0);
            }
            else if (Count == 10)
            {
                Result = this.Read(ref LBytes, 10);
                Buffer = Borland.Delphi.System.Unit.ExtendedAsBytesToDouble(LBytes);
            }
            else
            {
                Buffer = 0.0;
                Result = this.SeekRelative(Count);
            }
            return Result;
        }

        /// <summary>
        /// Convenience form that always writes from index 0 of the array.
        /// </summary>
        public int Write([In] byte[] Buffer, int Count)
        {
            return Write(Buffer, 0, Count);
        }

        /// <summary>
        /// Wraps the byte in a one-element array for the abstract Write.
        /// </summary>
        public int Write([In] byte Buffer)
        {
            byte[] LBytes = new byte[1];
            LBytes[0] = Buffer;
            return this.Write(LBytes, 1);
        }

        /// <summary>
        /// Here Result is the number of data bytes actually written (at most 1), and Index is the
        /// value returned. Bytes beyond the first are not written as padding; the stream is moved
        /// past them with SeekRelative. Example: Count = 4 writes 1 byte, seeks 3 and returns 4.
        /// </summary>
        public int Write([In] byte Buffer, int Count)
        {
            int Result;
            int Index;
            byte[] LBytes = new byte[1];
            Result = Count;
            if (Result > 1)
                Result = 1;
            LBytes[0] = Buffer;
            Index = Write(LBytes, Result);
            if (Result < Count)
                Index += SeekRelative(Count - Result);
            return Index;
        }

        /// <summary>
        /// Stored as a single byte, 1 for true and 0 for false.
        /// </summary>
        public int Write([In] bool Buffer)
        {
            byte[] LBytes = new byte[1];
            LBytes[0] = (byte)(Buffer ? 1 : 0);
            return Write(LBytes, 1);
        }

        /// <summary>
        /// Same write-one-then-seek pattern as the byte Count overload.
        /// </summary>
        public int Write([In] bool Buffer, int Count)
        {
            int Result;
            int Index;
            byte[] LBytes = new byte[1];
            Result = Count;
            if (Result > 1)
                Result = 1;
            LBytes[0] = (byte)(Buffer ? 1 : 0);
            Index = Write(LBytes, Result);
            if (Result < Count)
                Index += SeekRelative(Count - Result);
            return Index;
        }

        /// <summary>
        /// Low byte first, then high byte, which is the order the char Read overloads expect.
        /// </summary>
        public int Write([In] char Buffer)
        {
            byte[] LBytes = new byte[2];
            LBytes[0] = (byte)(Buffer & 0xFF);
            LBytes[1] = (byte)((Buffer >> 8) & 0xFF);
            return Write(LBytes, 2);
        }

        /// <summary>
        /// Writes at most the two char bytes and seeks over the rest; Count = 1 writes only the low
        /// byte.
        /// </summary>
        public int Write([In] char Buffer, int Count)
        {
            int Result;
            int Index;
            byte[] LBytes = new byte[2];
            Result = Count;
            if (Result > 2)
                Result = 2;
            LBytes[0] = (byte)(Buffer & 0xFF);
            LBytes[1] = (byte)((Buffer >> 8) & 0xFF);
            Index = Write(LBytes, Result);
            if (Result < Count)
                Index += SeekRelative(Count - Result);
            return Index;
        }

        /// <summary>
        /// The AnsiChar's single byte is written as is.
        /// </summary>
        public int Write([In] AnsiChar Buffer)
        {
            byte[] LBytes = new byte[1];
            LBytes[0] = (byte)Buffer;
            return Write(LBytes, 1);
        }

        /// <summary>
        /// Same write-one-then-seek pattern as the byte Count overload.
        /// </summary>
        public int Write([In] AnsiChar Buffer, int Count)
        {
            int Result;
            int Index;
            byte[] LBytes = new byte[1];
            Result = Count;
            if (Result > 1)
                Result = 1;
            LBytes[0] = (byte)Buffer;
            Index = this.Write(LBytes, Result);
            if (Result < Count)
                Index += SeekRelative(Count - Result);
            return Index;
        }

        /// <summary>
        /// The sbyte's bit pattern is written unchanged, so -1 becomes 0xFF.
        /// </summary>
        public int Write([In] sbyte Buffer)
        {
            byte[] LBytes = new byte[1];
            LBytes[0] = (byte)Buffer;
            return Write(LBytes, 1);
        }

        /// <summary>
        /// Same write-one-then-seek pattern as the byte Count overload.
        /// </summary>
        public int Write([In] sbyte Buffer, int Count)
        {
            int Result;
            int Index;
            byte[] LBytes = new byte[1];
            Result = Count;
            if (Result > 1)
                Result = 1;
            LBytes[0] = (byte)Buffer;
            Index = Write(LBytes, Result);
            if (Result < Count)
                Index += SeekRelative(Count - Result);
            return Index;
        }

        /// <summary>
        /// Shifting a short promotes it to int with sign extension, and the 0xFF mask keeps only
        /// the wanted eight bits of each byte.
        /// </summary>
        public int Write([In] short Buffer)
        {
            byte[] LBytes = new byte[2];
            LBytes[0] = (byte)(Buffer & 0xFF);
            LBytes[1] = (byte)((Buffer >> 8) & 0xFF);
            return Write(LBytes, 2);
        }

        /// <summary>
        /// Writes at most the two value bytes, low first, and seeks over any excess Count.
        /// </summary>
        public int Write([In] short Buffer, int Count)
        {
            int Result;
            int Index;
            byte[] LBytes = new byte[2];
            Result = Count;
            if (Result > 2)
                Result = 2;
            LBytes[0] = (byte)(Buffer & 0xFF);
            LBytes[1] = (byte)((Buffer >> 8) & 0xFF);
            Index = Write(LBytes, Result);
            if (Result < Count)
                Index += SeekRelative(Count - Result);
            return Index;
        }

        /// <summary>
        /// Same low-then-high layout as the short overload.
        /// </summary>
        public int Write([In] ushort Buffer)
        {
            byte[] LBytes = new byte[2];
            LBytes[0] = (byte)(Buffer & 0xFF);
            LBytes[1] = (byte)((Buffer >> 8) & 0xFF);
            return Write(LBytes, 2);
        }

        /// <summary>
        /// Same clamp-to-two-then-seek logic as the short Count overload.
        /// </summary>
        public int Write([In] ushort Buffer, int Count)
        {
            int Result;
            int Index;
            byte[] LBytes = new byte[2];
            Result = Count;
            if (Result > 2)
                Result = 2;
            LBytes[0] = (byte)(Buffer & 0xFF);
            LBytes[1] = (byte)((Buffer >> 8) & 0xFF);
            Index = Write(LBytes, Result);
            if (Result < Count)
                Index += SeekRelative(Count - Result);
            return Index;
        }

        /// <summary>
        /// Four little-endian bytes, the layout that Read(ref int) reassembles.
        /// </summary>
        public int Write([In] int Buffer)
        {
            byte[] LBytes = new byte[4];
            LBytes[0] = (byte)(Buffer & 0xFF);
            LBytes[1] = (byte)((Buffer >> 8) & 0xFF);
            LBytes[2] = (byte)((Buffer >> 16) & 0xFF);
            LBytes[3] = (byte)((Buffer >> 24) & 0xFF);
            return Write(LBytes, 4);
        }

        /// <summary>
        /// Example: Count = 2 writes only the two low bytes, and Count = 6 writes all 4 and then
        /// seeks 2 more.
        /// </summary>
        public int Write([In] int Buffer, int Count)
        {
            int Result;
            int Index;
            byte[] LBytes = new byte[4];
            Result = Count;
            if (Result > 4)
                Result = 4;
            LBytes[0] = (byte)(Buffer & 0xFF);
            LBytes[1] = (byte)((Buffer >> 8) & 0xFF);
            LBytes[2] = (byte)((Buffer >> 16) & 0xFF);
            LBytes[3] = (byte)((Buffer >> 24) & 0xFF);
            Index = this.Write(LBytes, Result);
            if (Result < Count)
                Index += SeekRelative(Count - Result);
            return Index;
        }

        /// <summary>
        /// Same four-byte little-endian layout as the int overload.
        /// </summary>
        public int Write([In] uint Buffer)
        {
            byte[] LBytes = new byte[4];
            LBytes[0] = (byte)(Buffer & 0xFF);
            LBytes[1] = (byte)((Buffer >> 8) & 0xFF);
            LBytes[2] = (byte)((Buffer >> 16) & 0xFF);
            LBytes[3] = (byte)((Buffer >> 24) & 0xFF);
            return Write(LBytes, 4);
        }

        /// <summary>
        /// Same clamp-to-four-then-seek logic as the int Count overload.
        /// </summary>
        public int Write([In] uint Buffer, int Count)
        {
            int Result;
            int Index;
            byte[] LBytes = new byte[4];
            Result = Count;
            if (Result > 4)
                Result = 4;
            LBytes[0] = (byte)(Buffer & 0xFF);
            LBytes[1] = (byte)((Buffer >> 8) & 0xFF);
            LBytes[2] = (byte)((Buffer >> 16) & 0xFF);
            LBytes[3] = (byte)((Buffer >> 24) & 0xFF);
            Index = this.Write(LBytes, Result);
            if (Result < Count)
                Index += SeekRelative(Count - Result);
            return Index;
        }

        /// <summary>
        /// BitConverter.GetBytes gives the eight bytes in the machine's byte order rather than
        /// through explicit shifts.
        /// </summary>
        public int Write([In] long Buffer)
        {
            return Write(BitConverter.GetBytes(Buffer), 8);
        }

        /// <summary>
        /// A Count under 8 writes only the first Count bytes of the GetBytes array; a larger Count
        /// writes all 8 and seeks over the rest.
        /// </summary>
        public int Write([In] long Buffer, int Count)
        {
            int Result = Count;
            if (Result > 8)
                Result = 8;
            int Index = Write(BitConverter.GetBytes(Buffer), Result);
            if (Result < Count)
                Index += SeekRelative(Count - Result);
            return Index;
        }

        /// <summary>
        /// Unsigned counterpart using BitConverter.GetBytes.
        /// </summary>
        public int Write([In] ulong Buffer)
        {
            return Write(BitConverter.GetBytes(Buffer), 8);
        }

        /// <summary>
        /// Same clamp-to-eight-then-seek logic as the long Count overload.
        /// </summary>
        public int Write([In] ulong Buffer, int Count)
        {
            int Result = Count;
            if (Result > 8)
                Result = 8;
            int Index = Write(BitConverter.GetBytes(Buffer), Result);
            if (Result < Count)
                Index += SeekRelative(Count - Result);
            return Index;
        }

        /// <summary>
        /// Four bytes from BitConverter.GetBytes, matching what Read(ref float) decodes with
        /// ToSingle.
        /// </summary>
        public int Write([In] float Buffer)
        {
            return Write(BitConverter.GetBytes(Buffer), 4);
        }

        /// <summary>
        /// Writes up to the four float bytes and seeks over any excess.
        /// </summary>
        public int Write([In] float Buffer, int Count)
        {
            int Result = Count;
            if (Result > 4)
                Result = 4;
            int Index = Write(BitConverter.GetBytes(Buffer), Result);
            if (Result < Count)
                Index += SeekRelative(Count - Result);
            return Index;
        }

        public int Write([In] double Buffer)
        {
            return Write(BitConverter.GetBytes(Buffer), 8);
        }

        /// <summary>
        /// Writes up to the eight double bytes and seeks over any excess.
        /// </summary>
        public int Write([In] double Buffer, int Count)
        {
            int Result = Count;
            if (Result > 8)
                Result = 8;
            int Index = Write(BitConverter.GetBytes(Buffer), Result);
            if (Result < Count)
                Index += SeekRelative(Count - Result);
            return Index;
        }

        /// <summary>
        /// DoubleToExtendedAsBytes supplies the ten-byte form, the counterpart of ReadExtended.
        /// </summary>
        public int WriteExtended([In, Extended] double Buffer)
        {
            return Write(Borland.Delphi.System.Unit.DoubleToExtendedAsBytes(Buffer), 10);
        }

        /// <summary>
        /// Mirrors ReadExtendedCount: 8 writes a plain double, 10 writes the ten-byte form, and any
        /// other Count writes nothing and only moves the stream.
        /// </summary>
        public int WriteExtendedCount([In, Extended] double Buffer, int Count)
        {
            if (Count == 8)
                return Write(BitConverter.GetBytes(Buffer), 8);
            else if (Count == 10)
                return Write(Borland.Delphi.System.Unit.DoubleToExtendedAsBytes(Buffer), 10);
            else
                return this.SeekRelative(Count);
        }
        /// <summary>
        /// A zero Count skips the call entirely; any other short result throws. Read takes the
        /// array by ref, but this parameter is not ref, so the caller keeps its original array
        /// reference.
        /// </summary>
        public void ReadBuffer(byte[] Buffer, int Count)
        {
            if ((Count != 0) && (Read(ref Buffer, Count) != Count))
                throw new EReadError((string)Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SReadError"));
        }

        /// <summary>
        /// The single-value ReadBuffer overloads each require the full width of their type, here
        /// one byte.
        /// </summary>
        public void ReadBuffer(ref byte Buffer)
        {
            if (Read(ref Buffer) != 1)
                throw new EReadError((string)Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SReadError"));
        }

        /// <summary>
        /// The Count overloads succeed when read plus skipped bytes equal Count, so a skip that
        /// falls short also raises EReadError.
        /// </summary>
        public void ReadBuffer(ref byte Buffer, int Count)
        {
            if ((Count != 0) && (Read(ref Buffer, Count) != Count))
                throw new EReadError((string)Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SReadError"));
        }

        public void ReadBuffer(ref bool Buffer)
        {
            if (Read(ref Buffer) != 1)
                throw new EReadError((string)Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SReadError"));
        }

        public void ReadBuffer(ref bool Buffer, int Count)
        {
            if ((Count != 0) && (Read(ref Buffer, Count) != Count))
                throw new EReadError((string)Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SReadError"));
        }

        /// <summary>
        /// A char must yield both of its bytes.
        /// </summary>
        public void ReadBuffer(ref char Buffer)
        {
            if (Read(ref Buffer) != 2)
                throw new EReadError((string)Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SReadError"));
        }

        /// <summary>
        /// Succeeds for any Count whose read-and-skip total is reached, including Count values
        /// above two.
        /// </summary>
        public void ReadBuffer(ref char Buffer, int Count)
        {
            if ((Count != 0) && (Read(ref Buffer, Count) != Count))
                throw new EReadError((string)Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SReadError"));
        }

        public void ReadBuffer(ref AnsiChar Buffer)
        {
            if (Read(ref Buffer) != 1)
                throw new EReadError((string)Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SReadError"));
        }

        public void ReadBuffer(ref AnsiChar Buffer, int Count)
        {
            if ((Count != 0) && (Read(ref Buffer, Count) != Count))
                throw new EReadError((string)Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SReadError"));
        }

        public void ReadBuffer(ref sbyte Buffer)
        {
            if (Read(ref Buffer) != 1)
                throw new EReadError((string)Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SReadError"));
        }

        public void ReadBuffer(ref sbyte Buffer, int Count)
        {
            if ((Count != 0) && (Read(ref Buffer, Count) != Count))
                throw new EReadError((string)Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SReadError"));
        }

        /// <summary>
        /// Requires both bytes of the short.
        /// </summary>
        public void ReadBuffer(ref short Buffer)
        {
            if (Read(ref Buffer) != 2)
                throw new EReadError((string)Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SReadError"));
        }

        public void ReadBuffer(ref short Buffer, int Count)
        {
            if ((Count != 0) && (Read(ref Buffer, Count) != Count))
                throw new EReadError((string)Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SReadError"));
        }

        public void ReadBuffer(ref ushort Buffer)
        {
            if (Read(ref Buffer) != 2)
                throw new EReadError((string)Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SReadError"));
        }

        public void ReadBuffer(ref ushort Buffer, int Count)
        {
            if ((Count != 0) && (Read(ref Buffer, Count) != Count))
                throw new EReadError((string)Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SReadError"));
        }

        /// <summary>
        /// Requires all four bytes of the int.
        /// </summary>
        public void ReadBuffer(ref int Buffer)
        {
            if (Read(ref Buffer) != 4)
                throw new EReadError((string)Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SReadError"));
        }

        public void ReadBuffer(ref int Buffer, int Count)
        {
            if ((Count != 0) && (Read(ref Buffer, Count) != Count))
                throw new EReadError((string)Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SReadError"));
        }

        public void ReadBuffer(ref uint Buffer)
        {
            if (Read(ref Buffer) != 4)
                throw new EReadError((string)Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SReadError"));
        }

        public void ReadBuffer(ref uint Buffer, int Count)
        {
            if ((Count != 0) && (Read(ref Buffer, Count) != Count))
                throw new EReadError((string)Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SReadError"));
        }

        /// <summary>
        /// Requires all eight bytes of the long.
        /// </summary>
        public void ReadBuffer(ref long Buffer)
        {
            if (Read(ref Buffer) != 8)
                throw new EReadError((string)Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SReadError"));
        }

        public void ReadBuffer(ref long Buffer, int Count)
        {
            if ((Count != 0) && (Read(ref Buffer, Count) != Count))
                throw new EReadError((string)Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SReadError"));
        }

        public void ReadBuffer(ref ulong Buffer)
        {
            if (Read(ref Buffer) != 8)
                throw new EReadError((string)Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SReadError"));
        }

        public void ReadBuffer(ref ulong Buffer, int Count)
        {
            if ((Count != 0) && (Read(ref Buffer, Count) != Count))
                throw new EReadError((string)Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SReadError"));
        }

        /// <summary>
        /// Requires all four bytes of the float.
        /// </summary>
        public void ReadBuffer(ref float Buffer)
        {
            if (Read(ref Buffer) != 4)
                throw new EReadError((string)Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SReadError"));
        }

        /// <summary>
        /// Because Read(ref float, Count) only seeks when Count is not 4, this succeeds with a zero
        /// value whenever that seek covers Count bytes.
        /// </summary>
        public void ReadBuffer(ref float Buffer, int Count)
        {
            if ((Count != 0) && (Read(ref Buffer, Count) != Count))
                throw new EReadError((string)Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SReadError"));
        }

        /// <summary>
        /// Requires all eight bytes of the double.
        /// </summary>
        public void ReadBuffer(ref double Buffer)
        {
            if (Read(ref Buffer) != 8)
                throw new EReadError((string)Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SReadError"));
        }

        public void ReadBuffer(ref double Buffer, int Count)
        {
            if ((Count != 0) && (Read(ref Buffer, Count) != Count))
                throw new EReadError((string)Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SReadError"));
        }

        /// <summary>
        /// Requires all ten bytes of the extended form.
        /// </summary>
        public void ReadExtendedBuffer([Extended] ref double Buffer)
        {
            if (ReadExtended(ref Buffer) != 10)
                throw new EReadError((string)Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SReadError"));
        }

        /// <summary>
        /// Count 8, 10 or a pure skip are all accepted as long as the returned count matches Count.
        /// </summary>
        public void ReadExtendedBufferCount([Extended] ref double Buffer, int Count)
        {
            if ((Count != 0) && (ReadExtendedCount(ref Buffer, Count) != Count))
                throw new EReadError((string)Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SReadError"));
        }

        /// <summary>
        /// A zero Count writes nothing and never throws; any shorter write raises EWriteError.
        /// </summary>
        public void WriteBuffer([In] byte[] Buffer, int Count)
        {
            if ((Count != 0) && (Write(Buffer, Count) != Count))
                throw new EWriteError((string)Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SWriteError"));
        }

        /// <summary>
        /// The single-value WriteBuffer overloads each require the full width of their type, here
        /// one byte.
        /// </summary>
        public void WriteBuffer([In] byte Buffer)
        {
            if (Write(Buffer) != 1)
                throw new EWriteError((string)Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SWriteError"));
        }

        /// <summary>
        /// Success counts the seek past the first byte, so a Count larger than one passes only if
        /// that seek completes.
        /// </summary>
        public void WriteBuffer([In] byte Buffer, int Count)
        {
            if ((Count != 0) && (this.Write(Buffer, Count) != Count))
                throw new EWriteError((string)Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SWriteError"));
        }

        public void WriteBuffer([In] bool Buffer)
        {
            if (this.Write(Buffer) != 1)
                throw new EWriteError((string)Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SWriteError"));
        }

        public void WriteBuffer([In] bool Buffer, int Count)
        {
            if ((Count != 0) && (this.Write(Buffer, Count) != Count))
                throw new EWriteError((string)Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SWriteError"));
        }

        /// <summary>
        /// Both char bytes must be written.
        /// </summary>
        public void WriteBuffer([In] char Buffer)
        {
            if (this.Write(Buffer) != 2)
                throw new EWriteError((string)Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SWriteError"));
        }

        public void WriteBuffer([In] char Buffer, int Count)
        {
            if ((Count != 0) && (this.Write(Buffer, Count) != Count))
                throw new EWriteError((string)Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SWriteError"));
        }

        public void WriteBuffer([In] AnsiChar Buffer)
        {
            if (this.Write(Buffer) != 1)
                throw new EWriteError((string)Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SWriteError"));
        }

        public void WriteBuffer([In] AnsiChar Buffer, int Count)
        {
            if ((Count != 0) && (this.Write(Buffer, Count) != Count))
                throw new EWriteError((string)Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SWriteError"));
        }

        public void WriteBuffer([In] sbyte Buffer)
        {
            if (this.Write(Buffer) != 1)
                throw new EWriteError((string)Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SWriteError"));
        }

        public void WriteBuffer([In] sbyte Buffer, int Count)
        {
            if ((Count != 0) && (this.Write(Buffer, Count) != Count))
                throw new EWriteError((string)Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SWriteError"));
        }

        public void WriteBuffer([In] short Buffer)
        {
            if (this.Write(Buffer) != 2)
                throw new EWriteError((string)Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SWriteError"));
        }

        public void WriteBuffer([In] short Buffer, int Count)
        {
            if ((Count != 0) && (this.Write(Buffer, Count) != Count))
                throw new EWriteError((string)Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SWriteError"));
        }

        public void WriteBuffer([In] ushort Buffer)
        {
            if (this.Write(Buffer) != 2)
                throw new EWriteError((string)Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SWriteError"));
        }

        public void WriteBuffer([In] ushort Buffer, int Count)
        {
            if ((Count != 0) && (this.Write(Buffer, Count) != Count))
                throw new EWriteError((string)Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SWriteError"));
        }

        /// <summary>
        /// Calls the Count overload with 4, which writes all four bytes and does no seek, so the
        /// result matches Write(int).
        /// </summary>
        public void WriteBuffer([In] int Buffer)
        {
            if (this.Write(Buffer, 4) != 4)
                throw new EWriteError((string)Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SWriteError"));
        }

        public void WriteBuffer([In] int Buffer, int Count)
        {
            if ((Count != 0) && (this.Write(Buffer, Count) != Count))
                throw new EWriteError((string)Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SWriteError"));
        }

        public void WriteBuffer([In] uint Buffer)
        {
            if (this.Write(Buffer) != 4)
                throw new EWriteError((string)Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SWriteError"));
        }

        public void WriteBuffer([In] uint Buffer, int Count)
        {
            if ((Count != 0) && (this.Write(Buffer, Count) != Count))
                throw new EWriteError((string)Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SWriteError"));
        }

        /// <summary>
        /// Requires all eight BitConverter bytes to be written.
        /// </summary>
        public void WriteBuffer([In] long Buffer)
        {
            if (this.Write(Buffer) != 8)
                throw new EWriteError((string)Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SWriteError"));
        }

        public void WriteBuffer([In] long Buffer, int Count)
        {
            if ((Count != 0) && (this.Write(Buffer, Count) != Count))
                throw new EWriteError((string)Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SWriteError"));
        }

        public void WriteBuffer([In] ulong Buffer)
        {
            if (this.Write(Buffer) != 8)
                throw new EWriteError((string)Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SWriteError"));
        }

        public void WriteBuffer([In] ulong Buffer, int Count)
        {
            if ((Count != 0) && (this.Write(Buffer, Count) != Count))
                throw new EWriteError((string)Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SWriteError"));
        }

        public void WriteBuffer([In] float Buffer)
        {
            if (this.Write(Buffer) != 4)
                throw new EWriteError((string)Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SWriteError"));
        }

        public void WriteBuffer([In] float Buffer, int Count)
        {
            if ((Count != 0) && (this.Write(Buffer, Count) != Count))
                throw new EWriteError((string)Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SWriteError"));
        }

        public void WriteBuffer([In] double Buffer)
        {
            if (this.Write(Buffer) != 8)
                throw new EWriteError((string)Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SWriteError"));
        }

        public void WriteBuffer([In] double Buffer, int Count)
        {
            if ((Count != 0) && (this.Write(Buffer, Count) != Count))
                throw new EWriteError((string)Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SWriteError"));
        }

        /// <summary>
        /// Requires all ten bytes of the extended form.
        /// </summary>
        public void WriteExtendedBuffer([In, Extended] double Buffer)
        {
            if (WriteExtended(Buffer) != 10)
                throw new EWriteError((string)Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SWriteError"));
        }

        /// <summary>
        /// Count 8, 10 or a pure seek are all accepted when the returned count equals Count.
        /// </summary>
        public void WriteExtendedBufferCount([In, Extended] double Buffer, int Count)
        {
            if ((Count != 0) && (WriteExtendedCount(Buffer, Count) != Count))
                throw new EWriteError((string)Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SWriteError"));
        }

        /// <summary>
        /// A Count of 0 means copy the whole source from its start: the source is rewound and Count
        /// becomes its Size. The return value is that final Count, so an empty source copies
        /// nothing and returns 0.
        /// </summary>
        public long CopyFrom(TStream Source, long Count)
        {
            if (Count == 0)
            {
                Source.Position = 0;
                Count = Source.Size;
            }
            long Result = Count;
            int BufSize;
            // The transfer buffer is capped at 61440 bytes. Example: Count = 100000 copies one
            // 61440-byte chunk and then one of 38560.
            if (Count > 61440)
                BufSize = 61440;
            else
                BufSize = (int)Count;
            // The guard keeps the array length non-negative when Count is negative.
            byte[] Buffer = new byte[BufSize < 0 ? 0 : BufSize];
            int Chunk;
            while (Count != 0)
            {
                if (Count > BufSize)
                    Chunk = BufSize;
                else
                    Chunk = (int)Count;
                // ReadBuffer and WriteBuffer both throw on a short transfer, so a failure stops
                // the loop with the earlier chunks already written.
                Source.ReadBuffer(Buffer, Chunk);
                WriteBuffer(Buffer, Chunk);
                Count -= Chunk;
            }
            return Result;
        }

        /// <summary>
        /// The reader is freed in finally so it is released even when ReadRootComponent throws; the
        /// component it returns is passed back to the caller.
        /// </summary>
        public Component ReadComponent(Component Instance)
        {
            TReader LReader = new TReader(this, 4096);
            Component Result;
            try
            {
                Result = LReader.ReadRootComponent(Instance);
            }
            finally
            {
                LReader.Free();
            }
            return Result;
        }

        /// <summary>
        /// The resource header must sit at the current position; ReadResHeader consumes it, or
        /// throws EInvalidImage, before the component is read.
        /// </summary>
        public Component ReadComponentRes(Component Instance)
        {
            ReadResHeader();
            return ReadComponent(Instance);
        }

        /// <summary>
        /// A null ancestor means the component is written in full rather than as differences from
        /// an ancestor.
        /// </summary>
        public void WriteComponent(Component Instance)
        {
            WriteDescendent(Instance, null);
        }

        public void WriteComponentRes([In] string ResName, Component Instance)
        {
            WriteDescendentRes(ResName, Instance, null);
        }

        /// <summary>
        /// Virtual so derived streams can change how components are written; the writer is freed in
        /// finally even if writing fails.
        /// </summary>
        public virtual void WriteDescendent(Component Instance, Component Ancestor)
        {
            TWriter LWriter = new TWriter(this, 4096);
            try
            {
                LWriter.WriteDescendent(Instance, Ancestor);
            }
            finally
            {
                LWriter.Free();
            }
        }

        /// <summary>
        /// FixupInfo is the position just after the header, which FixupResourceHeader uses to
        /// measure the data and find the size field.
        /// </summary>
        public void WriteDescendentRes([In] string ResName, Component Instance, Component Ancestor)
        {
            int FixupInfo;
            WriteResourceHeader(ResName, out FixupInfo);
            WriteDescendent(Instance, Ancestor);
            FixupResourceHeader(FixupInfo);
        }

        /// <summary>
        /// Layout written: three marker bytes 255, 10, 0; the upper-cased name as ANSI bytes, at
        /// most 63; a zero terminator; the two bytes 48 and 16; then four zero bytes for the data
        /// size. Example: "Form1" becomes "FORM1" at indexes 3 to 7, the terminator at 8, the two
        /// bytes at 9 and 10, the size at 11 to 14, giving a 15-byte header. The largest header, 73
        /// bytes, fits the 80-byte array.
        /// </summary>
        public void WriteResourceHeader([In] string ResName, out int FixupInfo)
        {
            int LCopyEnd;
            int LNameLength;
            byte[] LHeader = new byte[80];
            LHeader[0] = 255;
            LHeader[1] = 10;
            LHeader[2] = 0;
            AnsiString LUpperName;
            LUpperName.Data = Borland.Delphi.System.Unit.StringToAnsiData(Borland.Vcl.SysUtils.Unit.UpperCase(ResName));
            // A null conversion result is treated as an empty name.
            if (LUpperName.Data == (byte[])null)
                LNameLength = 0;
            else
                LNameLength = LUpperName.Data.Length;
            if (LNameLength > 63)
                LNameLength = 63;
            if (LUpperName.Data == (byte[])null)
                LCopyEnd = 0;
            else
                LCopyEnd = LUpperName.Data.Length;
            // LCopyEnd is the number of name bytes to copy, the smaller of the data length and the
            // capped length.
            if (LCopyEnd > LNameLength)
                LCopyEnd = LNameLength;
            int LIndex = 1;
            if (LCopyEnd >= LIndex)
            {
                // Raising LCopyEnd by one makes the do-while stop after copying bytes
                // 1..LCopyEnd, because the loop test is "!=" and not "<=".
                LCopyEnd++;
                do
                {
                    // LIndex counts from 1, so name byte LIndex - 1 lands at header index LIndex +
                    // 2, putting the first name byte at index 3.
                    LHeader[(int)(2 + LIndex)] = LUpperName.Data[LIndex - 1];
                    LIndex++;
                }
                while (LIndex != LCopyEnd);
            }
            // With an empty name the terminator sits at index 3, right after the markers.
            LHeader[(int)(3 + LNameLength)] = 0;
            // LHeaderSize is the full header length: 3 marker bytes, LNameLength name bytes, 1
            // terminator, 2 flag bytes and 4 size bytes, which adds up to LNameLength + 10.
            int LHeaderSize = LNameLength + 10;
            LHeader[LHeaderSize - 6] = 48;
            LHeader[LHeaderSize - 5] = 16;
            // The four size bytes start at zero and are later overwritten by FixupResourceHeader.
            LHeader[LHeaderSize - 4] = 0;
            LHeader[LHeaderSize - 3] = 0;
            LHeader[LHeaderSize - 2] = 0;
            LHeader[LHeaderSize - 1] = 0;
            WriteBuffer(LHeader, LHeaderSize);
            // After the header is written, the current position is the start of the data, and that
            // is what the caller must hand to FixupResourceHeader.
            FixupInfo = (int)Position;
        }

        /// <summary>
        /// The image size is the number of bytes written since FixupInfo. The method seeks to the
        /// four size bytes just before the data, writes the size as a little-endian int, and then
        /// returns to the end of the data. Example: FixupInfo = 15 and Position = 215 give a size
        /// of 200, written at 11, and the stream ends at 215 again. The stream must support seeking
        /// backwards.
        /// </summary>
        public void FixupResourceHeader(int FixupInfo)
        {
            int LImageSize = (int)(Position - FixupInfo);
            Position = FixupInfo - 4;
            WriteBuffer(LImageSize);
            Position = FixupInfo + LImageSize;
        }

        public void ReadResHeader()
        {
            int LIndex;
            int LNameLength;
            int LReadCount;
            byte[] LHeader = new byte[80];
            // All 80 bytes are cleared before reading, so any bytes the read leaves untouched are
            // zero.
            LIndex = 0;
            do
            {
                LHeader[LIndex] = 0;
                LIndex++;
            }
            while (LIndex != 80);
            // Only 79 bytes are requested, so index 79 always stays zero; that guarantees the
            // terminator scan below stops inside the array even when no terminator was read.
            LReadCount = Read(ref LHeader, 79);
            // The three marker bytes written by WriteResourceHeader must be present; otherwise the
            // method throws EInvalidImage and the stream keeps the position reached by the read.
            if (LHeader[0] == 255 && LHeader[1] == 10 && LHeader[2] == 0)
            {
                LNameLength = 0;
                // Counts name bytes from index 3 up to the first zero byte, which is the
                // terminator for a well-formed header.
                for (; LHeader[(int)(3 + LNameLength)] != 0; LNameLength++)
                {
                }
                // The header length is the name length + 10 (see WriteResourceHeader), and
                // LReadCount bytes were already read. Seeking by the difference, which is usually
                // negative, leaves the stream at the start of the data. Example: a 5-byte name with
                // LReadCount = 79 gives a seek of 15 - 79 = -64.
                Seek((long)(LNameLength + 10 - LReadCount), TSeekOrigin.soCurrent);
            }
            else
                throw new EInvalidImage((string)Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SInvalidImage"));
        }

        /// <summary>
        /// Both accessors go through Seek: reading is a zero move from the current position, and
        /// setting seeks from the beginning.
        /// </summary>
        [Browsable(false)]
        public long Position
        {
            get
            {
                return GetPosition();
            }
            [param: In]
            set
            {
                SetPosition(value);
            }
        }

        /// <summary>
        /// Reading Size seeks to the end and back, so it moves the stream temporarily; setting it
        /// calls the abstract SetSize.
        /// </summary>
        [Browsable(false)]
        public long Size
        {
            get
            {
                return GetSize();
            }
            set
            {
                SetSize(value);
            }
        }

        /// <summary>
        /// Delegates to TObjectHelper.Free with this stream.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        /// <summary>
        /// Returns the class reference that TObjectHelper reports for this instance.
        /// </summary>
        [return: TAliasType(typeof(TClass))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// The class-level helpers are static and take the metaclass as an explicit Self, each
        /// delegating to the TObjectHelper member of the same name.
        /// </summary>
        public static string ClassName(StreamMetaclass Self)
        {
            return (string)TObjectHelper.ClassName(Self);
        }

        public static bool ClassNameIs(StreamMetaclass Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [return: TAliasType(typeof(TClass))]
        public static ClassReference ClassParent(StreamMetaclass Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        public static Type ClassInfo(StreamMetaclass Self)
        {
            return (Type)TObjectHelper.ClassInfo(Self);
        }

        public static bool InheritsFrom(StreamMetaclass Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        public static MemberInfo MethodAddress(StreamMetaclass Self, [In] string AName)
        {
            return (MemberInfo)TObjectHelper.MethodAddress(Self, AName);
        }

        public static string MethodName(StreamMetaclass Self, MemberInfo ACode)
        {
            return (string)TObjectHelper.MethodName(Self, ACode);
        }

        /// <summary>
        /// Instance-level lookup delegated to TObjectHelper with this stream as the target.
        /// </summary>
        public Object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        /// <summary>
        /// Message is passed by ref so the handler reached through TObjectHelper.Dispatch can
        /// replace it.
        /// </summary>
        public void Dispatch(ref Object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Forces the class constructor of Borland.Vcl.Classes.Unit to run before any TStream
        /// member is used.
        /// </summary>
        static TStream()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Classes.Unit).TypeHandle);
        }
    }
}
