using System.Data;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using C1.C1Zip;
using Xunit;

namespace Tests.Studio
{
	// XMLDictionary's own code needs the Delphi runtime; these steps are its SaveAsXML/LoadFromXML and
	// CompressString/ExpandString as written there, on the C1ZStream and DataSetSurrogate stand-ins.
	public class DictionaryStreamTests
	{
		[Fact]
		public void DictionarySavedUnclosedLoadsBackEqual()
		{
			DataSet ds = new DataSet("Dictionary");
			DataTable words = ds.Tables.Add("Words");
			words.Columns.Add("a", typeof(string));
			words.Columns.Add("b", typeof(string));
			words.Columns.Add("c", typeof(byte[]));
			words.Columns.Add("d", typeof(string));
			string rtf = @"{\rtf1 maison " + new string('x', 5000) + "}";
			MemoryStream mem = new MemoryStream();
			StreamWriter w = new StreamWriter(new C1ZStreamWriter(mem, CompressionLevelEnum.BestCompression));
			w.Write(rtf);
			w.Flush();
			words.Rows.Add("house", "maison", mem.ToArray(), null);
			words.Rows.Add("tree", "arbre", null, "note");
			ds.Tables.Add("Props").Columns.Add("AuthorName");
			ds.Tables[1].Rows.Add("me");

			string file = Path.GetTempFileName();
			FileStream str = new FileStream(file, FileMode.Create, FileAccess.Write, FileShare.None);
			new BinaryFormatter().Serialize(new C1ZStreamWriter(str, CompressionLevelEnum.BestSpeed), new DataSetSurrogate.DataSetSurrogate(ds));
			str.Close();

			str = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read);
			DataSet back = ((DataSetSurrogate.DataSetSurrogate)new BinaryFormatter().Deserialize(new C1ZStreamReader(str))).ConvertToDataSet();
			str.Close();
			File.Delete(file);

			Assert.Equal(new[] { "Words", "Props" }, new[] { back.Tables[0].TableName, back.Tables[1].TableName });
			Assert.Equal(typeof(byte[]), back.Tables[0].Columns["c"].DataType);
			Assert.Equal(new object[] { "tree", "arbre", System.DBNull.Value, "note" }, back.Tables[0].Rows[1].ItemArray);
			Assert.Equal("me", back.Tables[1].Rows[0][0]);
			byte[] c = (byte[])back.Tables[0].Rows[0]["c"];
			Assert.Equal(rtf, new StreamReader(new C1ZStreamReader(new MemoryStream(c))).ReadToEnd());
			Assert.False(back.HasChanges());
		}
	}
}
