/*
 * A growable set of bits stored in an int array, plus the exception it throws and a class
 * reference for each type. Writing through the indexer past the end grows the set through SetBit
 * and SetSize. Reading past the end just returns false. OpenBit finds the lowest clear bit. Static
 * constructors run in a chain: touching BitsClass builds its Instance and then runs TBits's static
 * constructor, which runs Unit's. HDC is a type modifier whose implementation type is uint.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;
using Borland.Vcl.Windows;
using Borland.Vcl.SysUtils;
using Borland.Vcl.Messages;
using Borland.Vcl.WinUtils;
using Borland.Vcl.Classes;

namespace Borland.Vcl.Classes
{
	/// <summary>
	/// Bits are numbered from zero, and bit i lives in element i / 32 at position i % 32. The array
	/// stays null until the first size change.
	/// </summary>
	public class TBits
	{
		[ComVisibleAttribute(false), CLSCompliantAttribute(false)] public class BitsClass : ClassReference
		{
			public static BitsClass Instance;
			public BitsClass() : base()
			{
				FInstanceTypeHandle = typeof(TBits).TypeHandle;
			}
			static BitsClass()
			{
				Instance = new BitsClass();
				RuntimeHelpers.RunClassConstructor(typeof(TBits).TypeHandle);
			}
			public virtual Object Instantiate()
			{
				return new TBits();
			}
		}

		/// <summary>
		/// This always throws, so a caller such as SetSize never continues past the call. The
		/// message comes from the SBitsIndexError resource string.
		/// </summary>
		internal void RaiseIndexError()
		{
			throw new EBitsError(Borland.Delphi.System.Unit.LoadResourceString(typeof(Borland.Vcl.RTLConsts.Unit), "Borland.Vcl.RTLConsts:SBitsIndexError"));
		}

		/// <summary>
		/// Logical bit count; every bit at or above it reads as false.
		/// </summary>
		internal int size;
		internal int[] bits;

		/// <summary>
		/// Equal sizes do nothing and negative sizes throw EBitsError. The array is only
		/// reallocated when the element count changes, so going from 10 to 20 bits just updates
		/// size.
		/// </summary>
		internal void SetSize(int NewSize)
		{
			if (NewSize != Size)
			{
				if (NewSize < 0)
				{
					RaiseIndexError();
				}
				// The element count is the word count times 4. For example, 33 bits gives (33 +
				// 31) / 32 = 2 words, so 8 ints.
				int NewLength = (NewSize + 32 - 1) / 32 * 4;
				int OldLength = (Size + 32 - 1) / 32 * 4;
				if (NewLength != OldLength)
				{
					int[] OldBits = this.bits;
					int[] NewBits = new int[NewLength];
					// Old elements are copied up to the shorter length, so growing keeps every bit
					// and shrinking keeps the leading words. New elements start at zero.
					if (NewLength > 0 && OldBits != null)
					{
						int CopyCount = OldBits.Length;
						if (CopyCount > NewLength)
						{
							CopyCount = NewLength;
						}
						if (CopyCount > 0)
						{
							Array.Copy(OldBits, NewBits, CopyCount);
						}
					}
					this.bits = NewBits;
				}
				size = NewSize;
			}
		}

		/// <summary>
		/// Writing at or past the end first grows the set to Index + 1, so bits[WordIndex] exists.
		/// Example: Index 40 uses element 1 with mask 1 &lt;&lt; 8.
		/// </summary>
		internal void SetBit(int Index, bool Value)
		{
			if (Index >= size)
			{
				SetSize(Index + 1);
			}
			int WordIndex = Index / 32;
			if (Value)
			{
				bits[WordIndex] |= 1 << Index % 32;
			}
			else
			{
				bits[WordIndex] &= ~(1 << Index % 32);
			}
		}

		/// <summary>
		/// Reads never grow the set; an index at or past size reports false.
		/// </summary>
		internal bool GetBit(int Index)
		{
			if (Index >= size)
			{
				return false;
			}
			else
			{
				return (bits[Index / 32] & (1 << Index % 32)) != 0;
			}
		}

		/// <summary>
		/// Returns the lowest clear bit below Size, or Size when every bit is set or the set is
		/// empty. A word equal to -1 has all 32 bits set and is skipped. Example: with Size 40,
		/// word 0 all ones and word 1 holding 5 (binary 101), the first clear bit is 1, giving 32 +
		/// 1 = 33.
		/// </summary>
		public int OpenBit()
		{
			int WordCount = (Size + 32 - 1) / 32;
			for (int WordIndex = 0; WordIndex < WordCount; WordIndex++)
			{
				if (bits[WordIndex] != -1)
				{
					int Value = bits[WordIndex];
					for (int BitIndex = 0; BitIndex < 32; BitIndex++)
					{
						if ((Value & (1 << BitIndex)) == 0)
						{
							int Result = (WordIndex << 5) + BitIndex;
							// A clear bit found past the end, such as bit 5 when Size is 5, is
							// reported as Size.
							if (Result < Size)
							{
								return Result;
							}
							return Size;
						}
					}
				}
			}
			return Size;
		}

		/// <summary>
		/// The indexer is named Bits. Only assignment grows the set, because the setter goes to
		/// SetBit while the getter goes to GetBit.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)]
		[System.Runtime.CompilerServices.IndexerName("Bits")]
		public bool this[int Index]
		{
			get
			{
				return GetBit(Index);
			}
			set
			{
				SetBit(Index, value);
			}
		}

		[System.ComponentModel.BrowsableAttribute(false)]
		public int Size
		{
			get
			{
				return size;
			}
			set
			{
				SetSize(value);
			}
		}
		/// <summary>
		/// These members forward to TObjectHelper with the instance or the class reference.
		/// </summary>
		public void Free() { TObjectHelper.Free(this); }
		[return: TAliasTypeAttribute(typeof(TClass))]
		public ClassReference ClassType() { return TObjectHelper.ClassType(this); }
		public static string ClassName(BitsClass Self) { return TObjectHelper.ClassName(Self); }
		public static bool ClassNameIs(BitsClass Self, [InAttribute] string Name) { return TObjectHelper.ClassNameIs(Self, Name); }
		[return: TAliasTypeAttribute(typeof(TClass))]
		public static ClassReference ClassParent(BitsClass Self) { return TObjectHelper.ClassParent(Self); }
		public static System.Type ClassInfo(BitsClass Self) { return TObjectHelper.ClassInfo(Self); }
		public static bool InheritsFrom(BitsClass Self, ClassReference AClass) { return TObjectHelper.InheritsFrom(Self, AClass); }
		public static MemberInfo MethodAddress(BitsClass Self, [InAttribute] string AName) { return TObjectHelper.MethodAddress(Self, AName); }
		public static string MethodName(BitsClass Self, MemberInfo ACode) { return TObjectHelper.MethodName(Self, ACode); }
		public object FieldAddress([InAttribute] string AName) { return TObjectHelper.FieldAddress(this, AName); }
		public void Dispatch(ref object Message) { TObjectHelper.Dispatch(this, ref Message); }
		static TBits()
		{
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
	}

	/// <summary>
	/// Thrown for a negative size. ExceptionClass mirrors its three constructors for creation
	/// through a class reference, and the Create methods delegate to ExceptionHelper.
	/// </summary>
	public class EBitsError : System.Exception
	{
		[ComVisibleAttribute(false), CLSCompliantAttribute(false)] public class ExceptionClass : ClassReference
		{
			public static ExceptionClass Instance;
			public ExceptionClass() : base()
			{
				FInstanceTypeHandle = typeof(EBitsError).TypeHandle;
			}
			static ExceptionClass()
			{
				Instance = new ExceptionClass();
				RuntimeHelpers.RunClassConstructor(typeof(EBitsError).TypeHandle);
			}
			public virtual Object Instantiate()
			{
				return new EBitsError();
			}
			public virtual Object Instantiate(String message)
			{
				return new EBitsError(message);
			}
			public virtual object Instantiate(String message, Exception innerException)
			{
				return new EBitsError(message, innerException);
			}
		}
		public static System.Exception CreateFmt(ExceptionClass Self, [InAttribute] string Msg, [InAttribute] params object[] Args)
		{
            return ExceptionHelper.CreateFmt(Self, Msg, Args);
		}
		public static System.Exception CreateHelp(ExceptionClass Self, [InAttribute] string Msg, int AHelpContext)
		{
            return ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
		}
		public static System.Exception CreateFmtHelp(ExceptionClass Self, [InAttribute] string Msg, [InAttribute] object[] Args, int AHelpContext)
		{
            return ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
		}
		public int HResult()
		{
			return ExceptionHelper.HResult(this);
		}
		public void Free() { TObjectHelper.Free(this); }
		[return: TAliasTypeAttribute(typeof(TClass))]
		public ClassReference ClassType() { return TObjectHelper.ClassType(this); }
		public static string ClassName(ExceptionClass Self) { return TObjectHelper.ClassName(Self); }
		public static bool ClassNameIs(ExceptionClass Self, [InAttribute] string Name) { return TObjectHelper.ClassNameIs(Self, Name); }
		[return: TAliasTypeAttribute(typeof(TClass))]
		public static ClassReference ClassParent(ExceptionClass Self) { return TObjectHelper.ClassParent(Self); }
		public static System.Type ClassInfo(ExceptionClass Self) { return TObjectHelper.ClassInfo(Self); }
		public static bool InheritsFrom(ExceptionClass Self, ClassReference AClass) { return TObjectHelper.InheritsFrom(Self, AClass); }
		public static MemberInfo MethodAddress(ExceptionClass Self, [InAttribute] string AName) { return TObjectHelper.MethodAddress(Self, AName); }
		public static string MethodName(ExceptionClass Self, MemberInfo ACode) { return TObjectHelper.MethodName(Self, ACode); }
		public object FieldAddress([InAttribute] string AName) { return TObjectHelper.FieldAddress(this, AName); }
		public void Dispatch(ref object Message) { TObjectHelper.Dispatch(this, ref Message); }
		static EBitsError()
		{
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		public EBitsError() : base()
		{
		}
		public EBitsError(string message) : base(message)
		{
		}
		public EBitsError(string message, Exception innerException) : base(message, innerException)
		{
		}
	}
}

namespace Borland.Vcl.Windows
{
    /// <summary>
    /// GetImplType marks HDC as an unsigned 32-bit type.
    /// </summary>
    public class HDC : TUniqueTypeModifier
    {
        public static System.Type GetImplType() { return typeof(uint); }
    }
}
