using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

namespace Borland.Delphi.System
{
	/// <summary>
	/// The System unit's routines; its state and class-reference lookup are in 017 (Units/Borland.Delphi.System.cs).
	/// </summary>
	public sealed partial class Unit
	{
		/// <summary>The exception being handled: set in a catch, cleared after.</summary>
		public static object ExceptObject;
		private static global::System.Random RandomGenerator;
		private static bool FinalizationHooked;

		public static string LoadResourceString(Type AUnit, string AKey)
		{
			string text;
			if (ResourceStrings.Table.TryGetValue(AKey, out text)) return text;
			return AKey.Substring(AKey.IndexOf(':') + 1);
		}

		public static string CharToString(char C) { return C.ToString(); }

		public static int Length(string S) { return S == null ? 0 : S.Length; }

		public static string Copy(string S, int Index, int Count)
		{
			int len = Length(S);
			if (Index < 1) Index = 1;
			if (Index > len || Count <= 0) return "";
			return S.Substring(Index - 1, Math.Min(Count, len - Index + 1));
		}

		public static void Delete(ref string S, int Index, int Count)
		{
			int len = Length(S);
			if (Index < 1 || Index > len || Count <= 0) return;
			S = S.Remove(Index - 1, Math.Min(Count, len - Index + 1));
		}

		public static int Pos(string Substr, string S)
		{
			if (Length(Substr) == 0 || S == null) return 0;
			return S.IndexOf(Substr, StringComparison.Ordinal) + 1;
		}

		public static char UpCase(char C) { return C >= 'a' && C <= 'z' ? (char)(C - 32) : C; }

		/// <summary>Delphi Round: halves go to the even neighbour; a result outside Int64 overflows.</summary>
		public static long Round(double X) { return checked((long)Math.Round(X, MidpointRounding.ToEven)); }

		public static long Trunc(double X) { return checked((long)Math.Truncate(X)); }

		/// <summary>Converts an integer value to a dstSize-byte integer, sign-extending when the target is signed.</summary>
		public static uint ResizeInteger(uint Value, int DstSize, int DstSigned, int SrcSize, int SrcSigned)
		{
			if (DstSize >= 4) return Value;
			int bits = DstSize * 8;
			uint mask = (1u << bits) - 1, result = Value & mask;
			if (DstSigned != 0 && (result & (1u << (bits - 1))) != 0) result |= ~mask;
			return result;
		}

		/// <summary>
		/// Returns Inst when it already is of type T (or implements all T's interfaces); otherwise a new T
		/// helper wrapping Inst.
		/// </summary>
		public static object As(object Inst, Type T)
		{
			if (Inst == null || T.IsInstanceOfType(Inst)) return Inst;
			Type[] intfs = T.GetInterfaces();
			if (intfs.Length > 0 && Array.TrueForAll(intfs, i => i.IsInstanceOfType(Inst))) return Inst;
			TClassHelperBase helper = (TClassHelperBase)Activator.CreateInstance(T);
			helper.FInstance = Inst;
			return helper;
		}

		public static Exception CreateRangeError() { return new ERangeError("Range check error"); }

		public static void OverflowError(string Msg) { throw new OverflowException(Msg); }

		public static void InvalidCastError(string Msg) { throw new InvalidCastException(Msg); }

		public static void ConvertError(string Msg) { throw new EConvertError(Msg); }

		public static void AssertError(string Msg, string FileName, int LineNumber)
		{
			EAssertionFailed e = new EAssertionFailed(string.Format("{0} ({1}, line {2})", Msg, FileName, LineNumber));
			e.ShortMessage = Msg;
			e.Filename = FileName;
			e.LineNumber = LineNumber;
			throw e;
		}

		public static int ParamCount() { return Environment.GetCommandLineArgs().Length - 1; }

		public static string ParamStr(int Index)
		{
			string[] args = Environment.GetCommandLineArgs();
			if (Index == 0) return global::System.Reflection.Assembly.GetEntryAssembly()?.Location ?? args[0];
			return Index > 0 && Index < args.Length ? args[Index] : "";
		}

		public static void Randomize() { RandSeed = Environment.TickCount; }

		public static int Random(int Range)
		{
			if (RandomGenerator == null || RandSeed != LastRandSeed)
			{
				RandomGenerator = new global::System.Random(RandSeed);
				LastRandSeed = RandSeed;
			}
			return RandomGenerator.Next(Range);
		}

		public static void MkDir(string Dir) { Directory.CreateDirectory(Borland.Vcl.SysUtils.Unit.NativePath(Dir)); }

		public static Thread MainThread() { return LMainThread; }

		public static int GetLastError() { return Marshal.GetLastWin32Error(); }

		public static void AddFinalization(_FinalizeHandler Handler)
		{
			OnProcessExit += Handler;
			if (FinalizationHooked) return;
			FinalizationHooked = true;
			AppDomain.CurrentDomain.ProcessExit += (s, e) => OnProcessExit?.Invoke();
		}

		/// <summary>Registry string data: UTF-16 with a terminating NUL (an odd last byte is ignored when reading).</summary>
		public static byte[] PlatformBytesOf(string S) { return global::System.Text.Encoding.Unicode.GetBytes((S ?? "") + "\0"); }

		public static string PlatformStringOf(byte[] Bytes)
		{
			byte[] b = Bytes ?? new byte[0];
			string s = global::System.Text.Encoding.Unicode.GetString(b, 0, b.Length & ~1);
			int nul = s.IndexOf('\0');
			return nul >= 0 ? s.Substring(0, nul) : s;
		}

		/// <summary>An 80-bit x87 extended (little-endian: 64-bit mantissa with explicit integer bit, sign and 15-bit exponent).</summary>
		public static double ExtendedAsBytesToDouble(byte[] B)
		{
			ulong mant = BitConverter.ToUInt64(B, 0);
			int se = B[8] | (B[9] << 8), exp = se & 0x7FFF;
			double r;
			if (exp == 0x7FFF) r = (mant << 1) == 0 ? double.PositiveInfinity : double.NaN;
			else if (mant == 0) r = 0;
			else
			{
				int e = exp - 16383 - 63;
				r = (double)mant * Math.Pow(2, e / 2) * Math.Pow(2, e - e / 2);
			}
			return (se & 0x8000) != 0 ? -r : r;
		}

		public static byte[] DoubleToExtendedAsBytes(double D)
		{
			long bits = BitConverter.DoubleToInt64Bits(D);
			int exp = (int)((bits >> 52) & 0x7FF), e;
			ulong frac = (ulong)bits & 0xFFFFFFFFFFFFFUL, mant;
			if (exp == 0 && frac == 0) { mant = 0; e = 0; }
			else if (exp == 0x7FF) { mant = 0x8000000000000000UL | (frac << 11); e = 0x7FFF; }
			else if (exp == 0)
			{
				int shift = 0;
				while ((frac & (1UL << 52)) == 0) { frac <<= 1; shift++; }
				mant = frac << 11; e = 16383 - 1022 - shift;
			}
			else { mant = 0x8000000000000000UL | (frac << 11); e = exp - 1023 + 16383; }
			byte[] r = new byte[10];
			BitConverter.GetBytes(mant).CopyTo(r, 0);
			if (bits < 0) e |= 0x8000;
			r[8] = (byte)e; r[9] = (byte)(e >> 8);
			return r;
		}

		// AnsiString / ShortString support: bytes in the ANSI code page (AnsiEncoding).
		public static string AnsiDataToString(byte[] Data) { return Data == null ? "" : AnsiEncoding.GetString(Data); }

		public static byte[] StringToAnsiData(string S) { return AnsiEncoding.GetBytes(S ?? ""); }

		public static int AnsiLength(byte[] Data) { return Data == null ? 0 : Data.Length; }

		public static int AnsiCompare(byte[] L, byte[] R)
		{
			int n = Math.Min(AnsiLength(L), AnsiLength(R));
			for (int i = 0; i < n; i++)
				if (L[i] != R[i]) return L[i] < R[i] ? -1 : 1;
			return AnsiLength(L).CompareTo(AnsiLength(R));
		}

		public static byte[] AnsiConcat(byte[] L, byte[] R)
		{
			byte[] r = new byte[AnsiLength(L) + AnsiLength(R)];
			if (L != null) L.CopyTo(r, 0);
			if (R != null) R.CopyTo(r, AnsiLength(L));
			return r;
		}

		/// <summary>Sets the character at the 1-based index on a copy, so other holders of the array keep their text.</summary>
		public static void AnsiSetChar(ref byte[] Data, int At, AnsiChar C)
		{
			Data = (byte[])Data.Clone();
			Data[At - 1] = (byte)C;
		}

		public static byte[] AnsiCharToData(AnsiChar C) { return new byte[] { (byte)C }; }

		public static byte[] CharToAnsiData(char C) { return AnsiEncoding.GetBytes(new[] { C }); }

		/// <summary>ShortString text: byte 0 holds the length.</summary>
		public static string ShortStringToString(byte[] Data)
		{
			if (Data == null || Data.Length == 0) return "";
			return AnsiEncoding.GetString(Data, 1, Math.Min(Data[0], Data.Length - 1));
		}

		public static string ShortStringToString(byte[] Data, string AFormat, IFormatProvider AProvider) { return ShortStringToString(Data); }
	}
}
