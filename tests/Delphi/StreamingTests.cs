using System;
using System.ComponentModel;
using System.Reflection;
using Borland.Vcl.Classes;
using Borland.Vcl.Variants;
using Xunit;
using TypInfo = Borland.Vcl.TypInfo.Unit;

namespace Tests.Delphi
{
	public enum Shade { Light, Dark }

	public class Panel : Component
	{
		public int Width { get; set; }
		public string Caption { get; set; }
		public bool Visible { get; set; }
		public Shade Shade { get; set; }
		public double Ratio { get; set; }
	}

	public class StreamingTests
	{
		[Fact]
		public void ComponentWrittenWithTWriterReadsBackWithTReader()
		{
			Panel root = new Panel { Width = 300, Caption = "Main \u00e9", Visible = true, Shade = Shade.Dark, Ratio = 0.25 };
			TComponentHelper.set_Name(root, "Root1");
			TComponentHelper.set_DesignInfo(root, (7 << 16) | 9);
			Panel child = new Panel { Width = -70000, Caption = "" };
			TComponentHelper.InsertComponent(root, child);
			TComponentHelper.set_Name(child, "Child1");
			TComponentHelper.set_DesignInfo(child, 5 << 16);
			TMemoryStream stream = new TMemoryStream();
			stream.WriteComponent(root);

			stream.Position = 0;
			Panel copy = (Panel)stream.ReadComponent(new Panel());
			Assert.Equal("Root1", TComponentHelper.get_Name(copy));
			Assert.Equal(300, copy.Width);
			Assert.Equal("Main \u00e9", copy.Caption);
			Assert.True(copy.Visible);
			Assert.Equal(Shade.Dark, copy.Shade);
			Assert.Equal(0.25, copy.Ratio);
			Assert.Equal((7 << 16) | 9, TComponentHelper.get_DesignInfo(copy));
			Panel copyChild = (Panel)TComponentHelper.FindComponent(copy, "Child1");
			Assert.Equal(-70000, copyChild.Width);
			Assert.Equal(5 << 16, TComponentHelper.get_DesignInfo(copyChild));

			stream.Position = 1;
			Assert.Throws<EInvalidImage>(() => stream.ReadComponent(new Panel()));
		}

		[Fact]
		public void OwnerlessIndexMoveDoesNothingAndADuplicateObjectGivesAListError()
		{
			TComponentHelper.set_ComponentIndex(new Panel(), 1);
			TThreadList list = new TThreadList { Duplicates = TDuplicates.dupError };
			Panel item = new Panel();
			list.Add(item);
			Assert.Throws<EListError>(() => list.Add(item));
		}

		[Fact]
		public void VariantArithmeticAndComparisonConvertOperands()
		{
			Assert.Equal(5, Convert.ToInt32(Op("op_Addition", 2, 3)));
			Assert.Equal(7.5, Convert.ToDouble(Op("op_Addition", "5", 2.5)));
			Assert.Equal("ab", Op("op_Addition", "a", "b"));
			Assert.Equal(2.5, Convert.ToDouble(Op("op_Division", 5, 2)));
			Assert.True(Op("op_LessThan", 2, "10"));
			Assert.True(Op("op_Equality", 1, 1.0));
			Assert.True(Borland.Vcl.Variants.Unit.VarIsClear(Borland.Vcl.Variants.Unit.Unassigned()));
			Assert.ThrowsAny<Exception>(() => Op("op_Multiply", "x", 2));
			Func<object, object> not = value => typeof(VariantHelper).GetMethod("op_LogicalNot").Invoke(null, new[] { value });
			Assert.Equal((sbyte)-6, not((sbyte)5));
			Assert.Equal((byte)250, not((byte)5));
		}

		private static dynamic Op(string name, object a, object b)
		{
			try { return typeof(VariantHelper).GetMethod(name, new[] { typeof(object), typeof(object) }).Invoke(null, new[] { a, b }); }
			catch (TargetInvocationException e) { throw e.InnerException; }
		}

		[Fact]
		public void TypInfoReadsAndSetsProperties()
		{
			Panel p = new Panel { Width = 10 };
			MemberInfo width = TypInfo.GetPropInfo(typeof(Panel), "Width", 0);
			Assert.Equal(10, TypInfo.GetOrdProp(p, width));
			TypInfo.SetOrdProp(p, width, 42);
			Assert.Equal(42, p.Width);
			MemberInfo shade = TypInfo.GetPropInfo(typeof(Panel), "Shade", 0);
			TypInfo.SetEnumProp(p, shade, "Dark");
			Assert.Equal(Shade.Dark, p.Shade);
			Assert.Equal("Light", TypInfo.GetEnumName(typeof(Shade), 0));
			Assert.Equal(1L, TypInfo.GetTypeData(typeof(Shade)).MaxValue());
		}
	}
}
