// Stand-in for Chilkat.Zip (zip component) on System.IO.Compression. UnlockComponent answers "unlicensed" (false).
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace Chilkat
{
    public class Zip
    {
        private string zipPath;
        private readonly List<string> files = new List<string>();

        public bool UnlockComponent(string unlockCode)
        {
            return false;
        }

        public bool NewZip(string zipPath)
        {
            this.zipPath = zipPath;
            files.Clear();
            return true;
        }

        /// <summary>A file name or a wildcard pattern in a folder.</summary>
        public bool AppendFiles(string pattern, bool recurse)
        {
            string dir = Path.GetDirectoryName(Path.GetFullPath(pattern));
            string[] found = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(pattern), recurse ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly) : new string[0];
            files.AddRange(found);
            return found.Length > 0;
        }

        public bool WriteZipAndClose()
        {
            try
            {
                using (ZipArchive zip = ZipFile.Open(zipPath, ZipArchiveMode.Create))
                    foreach (string f in files)
                        zip.CreateEntryFromFile(f, Path.GetFileName(f));
                return true;
            }
            catch (IOException)
            {
                return false;
            }
        }
    }
}
