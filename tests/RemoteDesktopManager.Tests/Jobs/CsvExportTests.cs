/*
 * Exports one RDP entry with ImportExportManager.ExportConnectionToCsvFile and opens the result
 * with SharpZipLib. It checks that the zip is encrypted with the given password and holds a single
 * CSV named after the zip. It then checks the CSV header and the first data row for the entry's
 * fields, with the RTF description expected as plain text.
 */
using System;
using System.Linq;
using System.IO;
using Daldevel.RemoteDesktopManager;
using Daldevel.RemoteDesktopManager.Managers;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace RemoteDesktopManager.Tests.Jobs
{
    public class CsvExportTests : IDisposable
    {
        private readonly string fileName = Path.Combine(Path.GetTempPath(), "rdm-csv-" + Guid.NewGuid().ToString("N") + ".zip");

        public void Dispose()
        {
            File.Delete(this.fileName);
        }

        [Fact]
        public void EntriesAreExportedAsCsvInAPasswordProtectedZip()
        {
            var entry = ConnectionManager.CreateConnectionInstance(ConnectionType.RDPConfigured);
            entry.Name = "Web server";
            entry.Group = "Lab";
            entry.Url = "web01.example.test";
            // Because the description is given as RTF, the export has to turn it into the text
            // "Front end" for the row.
            entry.DescriptionRtf = @"{\rtf1\ansi Front end\par}";

            ImportExportManager.ExportConnectionToCsvFile(new[] { entry }, this.fileName, "zip-pass");

            string csv;
            using (var zip = new ZipFile(this.fileName) { Password = "zip-pass" })
            {
                var item = Assert.Single(zip.Cast<ZipEntry>());
                Assert.True(item.IsCrypted);
                // The entry inside the zip takes the zip's file name with .csv in place of .zip.
                Assert.Equal(Path.GetFileNameWithoutExtension(this.fileName) + ".csv", item.Name);
                using (var reader = new StreamReader(zip.GetInputStream(item)))
                {
                    csv = reader.ReadToEnd();
                }
            }

            // Splitting on both CRLF and LF keeps the checks independent of the line ending the
            // writer uses.
            var lines = csv.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            // Quotes are removed first, so the header check passes whether or not field names are
            // quoted.
            Assert.StartsWith("ConnectionType,ConnectionSubType,SubMode,Name,Group,Description", lines[0].Replace("\"", ""));
            Assert.Contains("Web server", lines[1]);
            Assert.Contains("Lab", lines[1]);
            Assert.Contains("Front end", lines[1]);
            Assert.Contains("web01.example.test", csv);
        }
    }
}
