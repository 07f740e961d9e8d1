// Stand-in for the entry list of C1.C1Zip.C1ZipFile: Add stores a file under its own name.
using ICSharpCode.SharpZipLib.Zip;
using System.IO;

namespace C1.C1Zip
{
	public class C1ZipEntryCollection
	{
		readonly ZipFile zip;

		internal C1ZipEntryCollection(ZipFile zip)
		{
			this.zip = zip;
		}

		public void Add(string fileName)
		{
			zip.Add(fileName, Path.GetFileName(fileName));
		}
	}
}
