// Stand-in for SevenZipSharp (not on NuGet; its 7z.dll is Windows-only), extracting zip files.
using System.IO;
using System.IO.Compression;

namespace SevenZip {
    public static class SevenZipBase {
        // No native library to load here.
        public static void SetLibraryPath(string libraryPath) {
        }
    }

    public class SevenZipExtractor {
        private readonly string archiveName;

        public SevenZipExtractor(string archiveName) {
            if (!File.Exists(archiveName)) {
                throw new FileNotFoundException("Archive not found", archiveName);
            }
            this.archiveName = archiveName;
        }

        // Makes subfolders and overwrites files.
        public void ExtractArchive(string directory) {
            using (ZipArchive archive = ZipFile.OpenRead(archiveName)) {
                foreach (ZipArchiveEntry entry in archive.Entries) {
                    string target = Path.Combine(directory, entry.FullName);
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    if (entry.Name.Length != 0) {
                        entry.ExtractToFile(target, true);
                    }
                }
            }
        }
    }
}
