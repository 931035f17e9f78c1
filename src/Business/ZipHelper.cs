/*
 * Wraps SharpZipLib to build a single-entry zip from a string, either as bytes or as a file, to
 * read one named entry back as text, and to extract a whole archive into a directory. The
 * file-writing helpers all funnel into CreateZipBytesFromString, which encodes the text as UTF-8.
 * Reading loads the zip file fully into a MemoryStream before searching entries by name, ignoring
 * case. Extraction skips any entry whose resolved path would fall outside the target directory.
 */
using System;
using System.Text;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using Daldevel.Utils;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class ZipHelper
    {
        public static byte[] CreateZipBytesFromString(string internalName, string data)
        {
            return CreateZipBytesFromString(internalName, data, string.Empty);
        }

        /// <summary>
        /// Writes one entry named internalName at compression level 3 into an in-memory zip,
        /// applying password; the shorter overloads pass string.Empty. Size is the UTF-8 byte
        /// count, so "é" gives a Size of 2 while the string length is 1.
        /// </summary>
        public static byte[] CreateZipBytesFromString(string internalName, string data, string password)
        {
            using (MemoryStream s = new MemoryStream())
            {
                using (ZipOutputStream zipStream = new ZipOutputStream(s))
                {
                    zipStream.SetLevel(3); //0-9, 9 being the highest compression
                    zipStream.Password = password;
                    var bytes = Encoding.UTF8.GetBytes(data);
                    ZipEntry entry = new ZipEntry(internalName) { DateTime = DateTime.Now, Size = bytes.Length };
                    zipStream.PutNextEntry(entry);

                    using (MemoryStream oStreamReader = new MemoryStream(bytes))
                    {
                        StreamUtils.Copy(oStreamReader, zipStream);
                        zipStream.CloseEntry();
                        // Finish completes the archive, and only after it is the buffer read back
                        // from position 0, so the returned bytes form a whole zip. Because
                        // IsStreamOwner is true, Close also closes s.
                        zipStream.IsStreamOwner = true;
                        zipStream.Finish();

                        byte[] result = new byte[s.Length];
                        s.Position = 0;
                        s.Read(result, 0, (int)s.Length);
                        zipStream.Close();
                        return result;
                    }
                }
            }
        }

        public static void CreateZipFileFromFile(string inFilename, string outPathname, string internalName)
        {
            // The file content is passed on as a string, so the entry holds the UTF-8 encoding
            // produced by CreateZipBytesFromString.
            var inData = FileUtils.ReadAllText(inFilename);
            CreateZipFileFromString(outPathname, internalName, inData, string.Empty);
        }

        public static void CreateZipFileFromString(string outPathname, string internalName, string data)
        {
            CreateZipFileFromString(outPathname, internalName, data, string.Empty);
        }

        public static void CreateZipFileFromString(string outPathname, string internalName, string data, string password)
        {
            var result = CreateZipBytesFromString(internalName, data, password);
            // File.WriteAllBytes replaces any existing file at outPathname.
            File.WriteAllBytes(outPathname, result);
        }

        /// <summary>
        /// Verify if an internal file name exists in a zip.
        /// Return his content as a string, an empty string if not found, or null if the zip file doesn't exist
        /// </summary>
        public static string GetFileInZipFile(string zipFilename, string internalFilename)
        {
            if (!File.Exists(zipFilename))
                return null;

            var stream = GetFileStream(zipFilename);

            if (stream == null)
            {
                return null;
            }

            return GetFileInZipStream(stream, internalFilename);
        }

        /// <summary>
        /// Scans entries in order and returns the text of the first file entry whose name matches
        /// internalFilename ignoring case; for example, "Config.XML" matches "config.xml". A null
        /// stream, an empty name, a missing entry or an unreadable archive all return string.Empty,
        /// and the unreadable case is also logged.
        /// </summary>
        public static string GetFileInZipStream(Stream dataStream, string internalFilename)
        {
            if (dataStream == null) return string.Empty;
            if (string.IsNullOrEmpty(internalFilename))
                return string.Empty;

            try
            {
                var zipFile = new ZipFile(dataStream);
                foreach (ZipEntry zipEntry in zipFile)
                {
                    if (zipEntry.IsFile && zipEntry.Name.ToUpper() == internalFilename.ToUpper())
                    {
                        var zipStream = zipFile.GetInputStream(zipEntry);
                        using (StreamReader dataReader = new StreamReader(zipStream))
                        {
                            var data = dataReader.ReadToEnd();
                            return data;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex, true);
                LogManager.LogError("Invalid stream for a zipfile.");
                return string.Empty;
            }

            return string.Empty;
        }

        /// <summary>
        /// Extract a compressed Zip file to the destination specified by directory.
        /// By default the zip file is deleted.
        /// </summary>
        public static bool UnzipFile(string zipFile, string directory)
        {
            return UnzipFile(zipFile, directory, true);
        }

        /// <summary>
        /// Extract a compressed Zip file to the destination specified by directory.
        /// </summary>
        public static bool UnzipFile(string zipFile, string directory, bool deleteZip)
        {
            // Empty arguments and non-.zip extensions return false. The extension test ignores
            // case, so "backup.ZIP" passes. The target directory is created before the extension
            // test, so it exists even when the method returns false for that reason.
            if (string.IsNullOrEmpty(zipFile))
                return false;
            if (string.IsNullOrEmpty(directory))
                return false;

            FileUtils.CreateDirectory(directory);

            if (string.Compare(Path.GetExtension(zipFile), ".zip", StringComparison.OrdinalIgnoreCase) != 0)
                return false;

            // The absolute target path with no trailing separator, which is the form IsInDirectory
            // compares against.
            var baseDirectory = Path.GetFullPath(directory).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);

            using (var fileStreamIn = File.OpenRead(zipFile))
            {
                using (var zipInStream = new ZipInputStream(fileStreamIn))
                {
                    ZipEntry entry;
                    while ((entry = zipInStream.GetNextEntry()) != null)
                    {
                        var entryPath = Path.Combine(directory, entry.Name);
                        // Skips entries whose name resolves outside the target; for example,
                        // "../x.txt" extracted into C:\out becomes C:\x.txt and is never written.
                        if (!IsInDirectory(baseDirectory, entryPath))
                        {
                            continue;
                        }

                        // Creates the entry's parent folder before writing. A bare file name gives
                        // a null folder, which NullToEmpty turns into the target directory itself.
                        var directoryName = Path.GetDirectoryName(entry.Name);

                        // create directory
                        FileUtils.CreateDirectory(Path.Combine(directory, StringUtils.NullToEmpty(directoryName)));

                        if (!entry.IsDirectory)
                        {
                            int size = 2048;
                            byte[] data = new byte[2048];
                            // FileMode.Create replaces an existing file. Data is copied in
                            // 2048-byte chunks until Read returns 0 at the end of this entry.
                            using (var fileStreamOut = File.Open(entryPath, FileMode.Create, FileAccess.ReadWrite))
                            {
                                while (true)
                                {
                                    size = zipInStream.Read(data, 0, data.Length);
                                    if (size > 0)
                                    {
                                        fileStreamOut.Write(data, 0, size);
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // The zip is deleted only after every entry has been processed, so an exception during
            // extraction leaves the zip in place.
            if (deleteZip)
            {
                File.Delete(zipFile);
            }

            return true;
        }

        /// <summary>
        /// True when path resolves to baseDirectory itself or lies beneath it, ignoring case.
        /// Appending the separator stops a sibling folder such as C:\out2\a from matching a base of
        /// C:\out.
        /// </summary>
        private static bool IsInDirectory(string baseDirectory, string path)
        {
            var fullPath = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            return string.Equals(fullPath, baseDirectory, StringComparison.OrdinalIgnoreCase)
                || fullPath.StartsWith(baseDirectory + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Loads the whole file into memory and returns it as a MemoryStream. Returns null for an
        /// empty name or a missing file.
        /// </summary>
        private static MemoryStream GetFileStream(string filename)
        {
            if (string.IsNullOrEmpty(filename))
                return null;

            if (!File.Exists(filename))
                return null;

            var zipFileArray = FileUtils.ReadAllBytes(filename);
            MemoryStream ms = new MemoryStream(zipFileArray);
            return ms;
        }
    }


}
