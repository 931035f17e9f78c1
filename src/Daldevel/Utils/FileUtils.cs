/*
 * Helpers for paths, directories and files on disk. Paths are joined and trimmed as plain strings,
 * without touching the disk. The read methods open files with FileShare.ReadWrite, so a file that
 * another process is writing can still be read. DeleteDirectory calls itself for each subdirectory
 * and uses Run, which turns a failure into a false result when ignoreErrors is set. Several
 * methods swallow exceptions and return a neutral value instead: GetDirectoryName, FileIsValid,
 * and CreateDirectory when throwOnError is false.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;

namespace Daldevel.Utils
{
    public static class FileUtils
    {
        #region Constants

        // The Windows rules are used on every platform, so names made here stay valid on Windows.
        private static readonly char[] IllegalFileChars = "<>:\"/\\|?*".ToCharArray().Concat(Enumerable.Range(0, 32).Select(i => (char)i)).ToArray();
        /// <summary>
        /// The same set as IllegalFileChars without ':', '/' and '\\'.
        /// </summary>
        private static readonly char[] IllegalPathChars = "<>\"|?*".ToCharArray().Concat(Enumerable.Range(0, 32).Select(i => (char)i)).ToArray();

        #endregion

        #region Methods

        /// <summary>
        /// Joins two parts with one backslash (a slash when the first part is a Unix path); an
        /// empty part gives the other one. Unlike Path.Combine, a rooted second part is appended,
        /// which also makes it usable for group paths.
        /// </summary>
        public static string Combine(string path1, string path2)
        {
            if (string.IsNullOrEmpty(path1))
            {
                // Combine(null, null) gives "" because of the null check; Combine("", "b") gives
                // "b".
                return path2 ?? string.Empty;
            }

            if (string.IsNullOrEmpty(path2))
            {
                return path1;
            }

            // The separator depends on path1 alone: it is '/' only when path1 holds a '/' and no
            // '\\'. Example: Combine("C:\\a/", "b") holds a backslash, so it gives "C:\\a\\b".
            char separator = path1.IndexOf('/') >= 0 && path1.IndexOf('\\') < 0 ? '/' : '\\';
            // Every trailing and leading separator is trimmed, so "a//" and "//b" join as "a\\b",
            // and Combine("/var/log", "\\app.txt") gives "/var/log/app.txt".
            return path1.TrimEnd('\\', '/') + separator + path2.TrimStart('\\', '/');
        }

        public static void CreateDirectory(string path, bool throwOnError = true)
        {
            try
            {
                // An existing directory is left as it is; a null or empty path does nothing, even
                // when throwOnError is true.
                if (!string.IsNullOrEmpty(path) && !Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
            }
            catch (Exception)
            {
                // Any exception is caught; with throwOnError false the caller cannot tell that the
                // directory was not created.
                if (throwOnError)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Deletes the content of a directory and, with deleteRootDirectory, the directory
        /// itself. Excluded names (file or directory names, not paths) are kept along with the
        /// directories that hold them.
        /// </summary>
        public static bool DeleteDirectory(string path, bool recursive, bool removeReadOnly, bool ignoreErrors, bool deleteRootDirectory, string[] excludedFiles, string[] excludedDirectories)
        {
            if (string.IsNullOrEmpty(path) || !Directory.Exists(path))
            {
                // A missing directory counts as success, because there is nothing to delete.
                return true;
            }

            bool allDeleted = true;

            foreach (string file in Directory.GetFiles(path))
            {
                if (excludedFiles != null && excludedFiles.Contains(Path.GetFileName(file), StringComparer.OrdinalIgnoreCase))
                {
                    // A kept file leaves the directory non-empty. The result becomes false, so
                    // this directory and every directory above it are not removed.
                    allDeleted = false;
                    continue;
                }

                // &= does not short-circuit, so deletion goes on after a failure. With
                // ignoreErrors false, the first failure throws out of the method instead, and the
                // files after it stay.
                allDeleted &= Run(() =>
                {
                    if (removeReadOnly)
                    {
                        // File.Delete fails on a read-only file, so the flag is cleared first when
                        // asked.
                        SetFileReadOnly(file, false);
                    }

                    File.Delete(file);
                }, ignoreErrors);
            }

            if (recursive)
            {
                foreach (string directory in Directory.GetDirectories(path))
                {
                    if (excludedDirectories != null && excludedDirectories.Contains(Path.GetFileName(directory), StringComparer.OrdinalIgnoreCase))
                    {
                        allDeleted = false;
                        continue;
                    }

                    // Subdirectories are always removed once emptied, whatever the caller's
                    // deleteRootDirectory. A false result from a subdirectory propagates up and
                    // keeps each directory above it.
                    allDeleted &= DeleteDirectory(directory, true, removeReadOnly, ignoreErrors, true, excludedFiles, excludedDirectories);
                }
            }
            else if (Directory.GetDirectories(path).Length > 0)
            {
                // Without recursion, any subdirectory leaves the root non-empty, so the
                // non-recursive Directory.Delete below could not succeed.
                allDeleted = false;
            }

            if (deleteRootDirectory && allDeleted)
            {
                // Reached only when everything inside was removed; the non-recursive delete
                // removes only an empty directory.
                allDeleted = Run(() => Directory.Delete(path, false), ignoreErrors);
            }

            return allDeleted;
        }

        public static string ExcludeTraillingSlash(string path)
        {
            // A single character such as "/" or "\\" is returned unchanged.
            if (string.IsNullOrEmpty(path) || path.Length <= 1)
            {
                return path;
            }

            // Every trailing separator goes: "C:\\dir\\\\" gives "C:\\dir". When only separators
            // remain, as with "//", trimmed is empty and the original path is returned.
            string trimmed = path.TrimEnd('\\', '/');
            // A drive root such as C:\ keeps its slash.
            return trimmed.EndsWith(":") || trimmed.Length == 0 ? path : trimmed;
        }

        /// <summary>
        /// A file is valid when it exists and is not empty.
        /// </summary>
        public static bool FileIsValid(string fileName)
        {
            try
            {
                // A zero-length file counts as invalid, and any exception, such as denied access
                // or a malformed name, gives false.
                return !string.IsNullOrEmpty(fileName) && File.Exists(fileName) && new FileInfo(fileName).Length > 0;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static string GetDirectoryName(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return string.Empty;
            }

            try
            {
                // A root such as "C:\\" has no parent, so the null result becomes an empty string;
                // exceptions from malformed paths also give "".
                return Path.GetDirectoryName(path) ?? string.Empty;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// The encoding named by the file's byte order mark; UTF-8 when it has none.
        /// </summary>
        public static Encoding GetFileEncoding(string fileName)
        {
            var bom = new byte[4];
            int read;
            using (var stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                // Reads up to 4 bytes; a shorter file gives a smaller count, and the length checks
                // below keep the zero bytes of the unfilled array from matching.
                read = stream.Read(bom, 0, 4);
            }

            // UTF-32 LE is tested before UTF-16 LE because both marks start with FF FE. In the
            // other order, a UTF-32 file would be reported as UTF-16.
            if (read >= 4 && bom[0] == 0xFF && bom[1] == 0xFE && bom[2] == 0 && bom[3] == 0)
            {
                return Encoding.UTF32;
            }

            if (read >= 3 && bom[0] == 0xEF && bom[1] == 0xBB && bom[2] == 0xBF)
            {
                return Encoding.UTF8;
            }

            if (read >= 2 && bom[0] == 0xFF && bom[1] == 0xFE)
            {
                return Encoding.Unicode;
            }

            if (read >= 2 && bom[0] == 0xFE && bom[1] == 0xFF)
            {
                return Encoding.BigEndianUnicode;
            }

            // Without a mark the result is UTF-8 whatever the content, so text in a legacy code
            // page is not detected.
            return Encoding.UTF8;
        }

        public static long GetFileSize(string fileName)
        {
            // A missing file gives 0, the same as an empty file.
            return File.Exists(fileName) ? new FileInfo(fileName).Length : 0;
        }

        /// <summary>
        /// The file version from the file's version resource; empty when the file has none.
        /// </summary>
        public static string GetFileVersion(string fileName)
        {
            if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
            {
                return string.Empty;
            }

            // FileVersion is null when the file has no version resource, which becomes "".
            return FileVersionInfo.GetVersionInfo(fileName).FileVersion ?? string.Empty;
        }

        /// <summary>
        /// Reads the file even when another process holds it open for writing.
        /// </summary>
        public static byte[] ReadAllBytes(string fileName)
        {
            using (var stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var memoryStream = new MemoryStream())
            {
                // Copies whatever the file holds at this moment; data that another writer adds
                // later is not included.
                stream.CopyTo(memoryStream);
                return memoryStream.ToArray();
            }
        }

        public static string ReadAllText(string fileName)
        {
            using (var stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var reader = new StreamReader(stream, true))
            {
                // The reader detects a byte order mark, and StreamReader reads the file as UTF-8
                // when there is none.
                return reader.ReadToEnd();
            }
        }

        public static string ReadAllText(string fileName, Encoding encoding)
        {
            using (var stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var reader = new StreamReader(stream, encoding, true))
            {
                // A byte order mark in the file overrides the given encoding, which applies only
                // to files without one.
                return reader.ReadToEnd();
            }
        }

        public static void SetFileReadOnly(string fileName, bool readOnly)
        {
            if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
            {
                return;
            }

            FileAttributes attributes = File.GetAttributes(fileName);
            // Only the ReadOnly flag changes; every other attribute is kept.
            FileAttributes newAttributes = readOnly ? attributes | FileAttributes.ReadOnly : attributes & ~FileAttributes.ReadOnly;
            // The attributes are written only when the flag is not already in the requested state.
            if (newAttributes != attributes)
            {
                File.SetAttributes(fileName, newAttributes);
            }
        }

        /// <summary>
        /// Replaces each character that a file name may not hold.
        /// </summary>
        public static string TrimIllegalChars(string fileName, string replacement)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return fileName;
            }

            var builder = new StringBuilder(fileName.Length);
            foreach (char c in fileName)
            {
                if (Array.IndexOf(IllegalFileChars, c) >= 0)
                {
                    // The replacement is added once for each illegal character:
                    // TrimIllegalChars("a:b?c", "_") gives "a_b_c".
                    builder.Append(replacement);
                }
                else
                {
                    builder.Append(c);
                }
            }

            return builder.ToString();
        }

        public static string TrimIllegalfileChars(string fileName)
        {
            // An empty replacement drops the characters, so "a:b" gives "ab".
            return TrimIllegalChars(fileName, string.Empty);
        }

        /// <summary>
        /// Removes the characters that a path may not hold; separators and the drive colon stay.
        /// </summary>
        public static string TrimIllegalPathChars(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return path;
            }

            // Example: "C:\\a<b>\\c.txt" gives "C:\\ab\\c.txt".
            return new string(path.Where(c => Array.IndexOf(IllegalPathChars, c) < 0).ToArray());
        }

        private static bool Run(Action action, bool ignoreErrors)
        {
            try
            {
                action();
                // True means the action finished; false means it failed while ignoreErrors was
                // set.
                return true;
            }
            catch (Exception)
            {
                if (!ignoreErrors)
                {
                    // A bare throw rethrows the exception with its original stack trace.
                    throw;
                }

                return false;
            }
        }

        #endregion
    }
}
