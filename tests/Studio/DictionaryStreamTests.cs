using System;
using System.Data;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using C1.C1Zip;
using XMLDictionary;
using Xunit;

namespace Tests.Studio
{
	public class DictionaryStreamTests
	{
		[Fact]
		public void DictionarySavedToFileLoadsBackEqual()
		{
			string file = Path.GetTempFileName();
			var dict = new TXMLDictionary(file, null);
			DataSet ds = new DataSet("Dictionary");
			DataTable words = ds.Tables.Add("Words");
			words.Columns.Add("a", typeof(string));
			words.Columns.Add("b", typeof(string));
			words.Columns.Add("c", typeof(byte[]));
			words.Columns.Add("d", typeof(string));
			string rtf = @"{\rtf1 maison " + new string('x', 5000) + "}";
			words.Rows.Add("house", "maison", dict.CompressString(rtf), null);
			words.Rows.Add("tree", "arbre", null, "note");
			ds.Tables.Add("Props").Columns.Add("AuthorName");
			ds.Tables[1].Rows.Add("me");

			dict.SaveAsXML(ds);
			DataSet back = dict.LoadFromXML();
			File.Delete(file);

			Assert.Equal(new[] { "Words", "Props" }, new[] { back.Tables[0].TableName, back.Tables[1].TableName });
			Assert.Equal(typeof(byte[]), back.Tables[0].Columns["c"].DataType);
			Assert.Equal(new object[] { "tree", "arbre", System.DBNull.Value, "note" }, back.Tables[0].Rows[1].ItemArray);
			Assert.Equal("me", back.Tables[1].Rows[0][0]);
			Assert.Equal(rtf, dict.ExpandString((byte[])back.Tables[0].Rows[0]["c"]));
			Assert.False(back.HasChanges());
		}

		[Serializable]
		public class NotADictionary
		{
			public static bool Built;
			[OnDeserialized] void Done(StreamingContext context) { Built = true; }
		}

		[Fact]
		public void FileHoldingAnotherTypeIsRefusedBeforeItIsBuilt()
		{
			string file = Path.GetTempFileName();
			using (var f = File.Create(file))
				new BinaryFormatter().Serialize(new C1ZStreamWriter(f, CompressionLevelEnum.BestSpeed), new NotADictionary());
			Assert.Throws<SerializationException>(() => new TXMLDictionary(file, null).LoadFromXML());
			File.Delete(file);
			Assert.False(NotADictionary.Built);
		}
	}
}
