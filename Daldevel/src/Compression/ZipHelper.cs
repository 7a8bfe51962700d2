/*
 * Both Create methods open a source stream, either from UTF-8 text or from a file, and hand it to
 * CreateZipFile. CreateZipFile writes a zip file holding one entry with that stream's bytes.
 * GetFileInZipFile opens an existing zip and reads one entry back as text.
 */
using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;

namespace Daldevel.Compression
{
    /// <summary>
    /// One-entry zip files; with a password the entry is encrypted with ZipCrypto or, by default, AES-256.
    /// </summary>
    public static class ZipHelper
    {
        public static void CreateZipFileFromString(string zipFileName, string entryName, string content, string password, bool useZipCrypto)
        {
            // Null content writes an empty entry instead of failing.
            using (var source = new MemoryStream(Encoding.UTF8.GetBytes(content ?? string.Empty)))
                CreateZipFile(source, zipFileName, entryName, password, useZipCrypto);
        }

        public static void CreateZipFileFromFile(string sourceFileName, string zipFileName, string entryName, string password, bool useZipCrypto)
        {
            using (var source = File.OpenRead(sourceFileName))
                CreateZipFile(source, zipFileName, entryName, password, useZipCrypto);
        }

        /// <summary>
        /// The entry's text, or null when the zip has no such entry.
        /// </summary>
        public static string GetFileInZipFile(string zipFileName, string entryName)
        {
            using (var zip = new ZipFile(zipFileName))
            {
                var entry = zip.GetEntry(entryName);
                if (entry == null)
                    return null;

                // StreamReader detects the encoding from a byte-order mark and otherwise reads
                // UTF-8, which matches what CreateZipFileFromString writes.
                using (var reader = new StreamReader(zip.GetInputStream(entry)))
                    return reader.ReadToEnd();
            }
        }

        private static void CreateZipFile(Stream source, string zipFileName, string entryName, string password, bool useZipCrypto)
        {
            // File.Create replaces any existing file of that name; disposing the ZipOutputStream
            // finishes the archive and closes the file.
            using (var zip = new ZipOutputStream(File.Create(zipFileName)))
            {
                // CleanName turns backslashes into forward slashes and drops any drive or leading
                // slash, so the stored entry name is relative.
                var entry = new ZipEntry(ZipEntry.CleanName(entryName));
                if (!string.IsNullOrEmpty(password))
                {
                    zip.Password = password;
                    // With a password set, an AESKeySize of 0 keeps the library's ZipCrypto
                    // encryption and 256 selects AES-256; without a password the entry stays
                    // unencrypted and useZipCrypto has no effect.
                    entry.AESKeySize = useZipCrypto ? 0 : 256;
                }

                zip.PutNextEntry(entry);
                source.CopyTo(zip);
                zip.CloseEntry();
            }
        }
    }
}
