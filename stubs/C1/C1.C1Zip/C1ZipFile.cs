// Stand-in for C1.C1Zip.C1ZipFile (on SharpZipLib): Open creates or opens a zip file, Entries.Add
// adds files, Comment sets the archive comment, Close writes it all.
using ICSharpCode.SharpZipLib.Zip;
using System.IO;

namespace C1.C1Zip
{
	public class C1ZipFile
	{
		ZipFile zip;
		public C1ZipEntryCollection Entries;

		public void Open(string fileName)
		{
			zip = File.Exists(fileName) ? new ZipFile(fileName) : ZipFile.Create(fileName);
			zip.BeginUpdate();
			Entries = new C1ZipEntryCollection(zip);
		}

		public string Comment
		{
			set { zip.SetComment(value); }
		}

		public void Close()
		{
			zip.CommitUpdate();
			zip.Close();
		}
	}
}
