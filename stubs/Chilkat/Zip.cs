// Stand-in for Chilkat.Zip (outside code, not to be had): writes the archive with
// System.IO.Compression. UnlockComponent answers "unlicensed"; zipping itself still works.
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace Chilkat
{
    public class Zip
    {
        private string fileName;
        private List<string> files = new List<string>();

        public bool UnlockComponent(string unlockCode)
        {
            return false;
        }

        public bool NewZip(string zipFileName)
        {
            this.fileName = zipFileName;
            this.files.Clear();
            return true;
        }

        /// <summary>
        /// Adds the files matching a path with an optional wildcard in its file name.
        /// </summary>
        public bool AppendFiles(string filePattern, bool recurse)
        {
            string dir = Path.GetDirectoryName(Path.GetFullPath(filePattern));
            string[] found = Directory.GetFiles(dir, Path.GetFileName(filePattern), recurse ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly);
            this.files.AddRange(found);
            return found.Length > 0;
        }

        public bool WriteZipAndClose()
        {
            using (ZipArchive zip = ZipFile.Open(this.fileName, ZipArchiveMode.Create)) {
                foreach (string f in this.files) zip.CreateEntryFromFile(f, Path.GetFileName(f));
            }
            return true;
        }
    }
}
