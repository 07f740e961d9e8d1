using Borland.Delphi.System;
using Borland.Vcl.Classes;
using Xunit;
using SystemUnit = Borland.Delphi.System.Unit;

namespace Tests.Delphi
{
	public class SystemUnitTests
	{
		[Fact]
		public void CopyDeletePosUseOneBasedIndexesAndClipCounts()
		{
			Assert.Equal("cde", SystemUnit.Copy("abcdef", 3, 3));
			Assert.Equal("ef", SystemUnit.Copy("abcdef", 5, 100));
			Assert.Equal("ab", SystemUnit.Copy("abcdef", 0, 2));
			Assert.Equal("", SystemUnit.Copy("abc", 4, 1));
			string s = "\\key";
			SystemUnit.Delete(ref s, 1, 1);
			Assert.Equal("key", s);
			SystemUnit.Delete(ref s, 9, 1);
			Assert.Equal("key", s);
			Assert.Equal(3, SystemUnit.Pos(" ", "ab c"));
			Assert.Equal(0, SystemUnit.Pos("", "abc"));
		}

		[Fact]
		public void CompareStringsIsOrdinalAndLongerPrefixSortsHigher()
		{
			Assert.Equal(-1, SystemUnit.CompareStrings("ab", "abc"));
			Assert.Equal(1, SystemUnit.CompareStrings("b", "a"));
			Assert.Equal(-1, SystemUnit.CompareStrings("B", "a"));
			Assert.Equal(0, SystemUnit.CompareStrings(null, ""));
		}

		[Fact]
		public void RoundIsBankersAndTruncCutsTowardZero()
		{
			Assert.Equal(2L, SystemUnit.Round(2.5));
			Assert.Equal(4L, SystemUnit.Round(3.5));
			Assert.Equal(-2L, SystemUnit.Trunc(-2.9));
			Assert.Throws<System.OverflowException>(() => SystemUnit.Round(1e300));
			Assert.Equal(12345.6789m, (decimal)(Currency)12345.6789);
			Assert.Equal(3.0, (Currency)6 / (Currency)2);
		}

		[Fact]
		public void ExtendedBytesRoundTripThroughDouble()
		{
			foreach (double d in new[] { 0.0, 1.0, -2.5, 1e-310, 123456.789, double.MaxValue })
				Assert.Equal(d, SystemUnit.ExtendedAsBytesToDouble(SystemUnit.DoubleToExtendedAsBytes(d)));
			Assert.Equal(new byte[] { 0, 0, 0, 0, 0, 0, 0, 0x80, 0xFF, 0x3F }, SystemUnit.DoubleToExtendedAsBytes(1.0));
		}

		[Fact]
		public void ClassReferencesNameAndWalkTheirParents()
		{
			ClassReference notFound = EClassNotFound.EClassNotFoundClass.Instance;
			Assert.Equal("EClassNotFound", TObjectHelper.ClassName(notFound));
			Assert.Equal("EFilerError", TObjectHelper.ClassName(TObjectHelper.ClassParent(notFound)));
			Assert.True(TObjectHelper.InheritsFrom(notFound, EFilerError.EFilerErrorClass.Instance4));
			Assert.False(TObjectHelper.InheritsFrom(EFilerError.EFilerErrorClass.Instance4, notFound));
			ClassReference list = SystemUnit.GetMetaFromObject(new TStringList());
			Assert.Same(list, SystemUnit.GetMetaFromHandle(typeof(TStringList).TypeHandle));
			Assert.Equal("TStrings", TObjectHelper.ClassName(list.ClassParent()));
			Assert.True(list.Equals(new ClassReference(typeof(TStringList).TypeHandle)));
		}
	}
}
