/*
 * Wraps System.IO for path joining, recursive directory copy, selective delete, attribute changes
 * and reads that tolerate other writers. DeleteDirectory deletes the files in a folder first, then
 * handles each subfolder by calling itself, then removes the folder if it is left empty. Each
 * risky step goes through Try, so ignoreErrors decides whether a failure stops the walk.
 */
using System;
using System.IO;
using System.Linq;

namespace Daldevel.Utils
{
    public static class FileUtils
    {
        /// <summary>
        /// Path.Combine that skips null or empty parts.
        /// </summary>
        public static string Combine(params string[] parts)
        {
            // Example: Combine(@"C:\a", null, "b") passes only the two non-empty parts and gives
            // C:\a\b.
            return Path.Combine(parts.Where(p => !string.IsNullOrEmpty(p)).ToArray());
        }

        public static void CopyDirectoryContent(string source, string destination, bool overwrite)
        {
            // Creates the target tree as it goes; an existing folder is fine, but with overwrite
            // false File.Copy throws on any file already there.
            Directory.CreateDirectory(destination);

            foreach (var file in Directory.GetFiles(source))
                File.Copy(file, Path.Combine(destination, Path.GetFileName(file)), overwrite);

            foreach (var directory in Directory.GetDirectories(source))
                CopyDirectoryContent(directory, Path.Combine(destination, Path.GetFileName(directory)), overwrite);
        }

        /// <summary>
        /// Deletes the files and folders under path, except the excluded file names, extensions and folders;
        /// path itself goes too when deleteRoot is set and nothing was kept.
        /// </summary>
        public static void DeleteDirectory(string path, bool recursive, bool ignoreErrors, bool includeReadOnly, bool deleteRoot,
            string[] excludedFiles, string[] excludedExtensions, string[] excludedDirectories)
        {
            if (!Directory.Exists(path))
                return;

            foreach (var file in Directory.GetFiles(path))
            {
                // Name and extension exclusions match without case and apply at every level; these
                // arrays must not be null once a file is found.
                if (excludedFiles.Contains(Path.GetFileName(file), StringComparer.OrdinalIgnoreCase)
                    || excludedExtensions.Contains(Path.GetExtension(file), StringComparer.OrdinalIgnoreCase))
                    continue;

                Try(ignoreErrors, () =>
                {
                    // A read-only file is kept unless includeReadOnly is set, and then its
                    // attributes are cleared first because File.Delete refuses read-only files.
                    if (File.GetAttributes(file).HasFlag(FileAttributes.ReadOnly))
                    {
                        if (!includeReadOnly)
                            return;
                        File.SetAttributes(file, FileAttributes.Normal);
                    }
                    File.Delete(file);
                });
            }

            if (recursive)
            {
                foreach (var directory in Directory.GetDirectories(path))
                {
                    // Excluded folders match by full path with a case-sensitive comparison, so
                    // relative entries resolve against the current directory; subfolders are
                    // always removed once emptied.
                    if (!excludedDirectories.Any(d => string.Equals(Path.GetFullPath(d), Path.GetFullPath(directory))))
                        DeleteDirectory(directory, true, ignoreErrors, includeReadOnly, true, excludedFiles, excludedExtensions, excludedDirectories);
                }
            }

            // Anything kept below, such as an excluded or read-only file, leaves path non-empty,
            // so it stays.
            if (deleteRoot && !Directory.EnumerateFileSystemEntries(path).Any())
                Try(ignoreErrors, () => Directory.Delete(path));
        }

        /// <summary>
        /// The filter lets exceptions propagate when ignoreErrors is false, which ends the whole
        /// delete at the first failure.
        /// </summary>
        private static void Try(bool ignoreErrors, Action action)
        {
            try
            {
                action();
            }
            catch (Exception) when (ignoreErrors)
            {
            }
        }

        public static bool FileIsValid(string fileName)
        {
            return !string.IsNullOrEmpty(fileName) && File.Exists(fileName);
        }

        public static string GetDirectoryName(string path) => Path.GetDirectoryName(path);

        public static string GetExtension(string path) => Path.GetExtension(path);

        public static string GetFileNameWithoutExtension(string path) => Path.GetFileNameWithoutExtension(path);

        /// <summary>
        /// Reads the file even while another process holds it open for writing.
        /// </summary>
        public static byte[] ReadAllBytes(this string fileName)
        {
            using (var stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var memory = new MemoryStream())
            {
                stream.CopyTo(memory);
                return memory.ToArray();
            }
        }

        public static string ReadAllText(string fileName)
        {
            // The true flag detects a byte order mark; without one the reader assumes UTF-8.
            using (var stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var reader = new StreamReader(stream, true))
                return reader.ReadToEnd();
        }

        public static void SetFileReadOnly(string fileName, bool readOnly)
        {
            if (!File.Exists(fileName))
                return;

            var attributes = File.GetAttributes(fileName);
            // Only the ReadOnly bit changes; other attributes are kept, and a missing file is
            // skipped.
            File.SetAttributes(fileName, readOnly ? attributes | FileAttributes.ReadOnly : attributes & ~FileAttributes.ReadOnly);
        }

        public static string TrimIllegalFileChars(string fileName)
        {
            // Example on Windows: "a:b?.txt" becomes "ab.txt".
            return new string(StringUtils.NullToEmpty(fileName).Where(c => !Path.GetInvalidFileNameChars().Contains(c)).ToArray());
        }
    }
}
