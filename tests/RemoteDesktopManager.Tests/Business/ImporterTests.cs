/*
 * Runs the mRemote, RDCMan and Royal TS importers on small files written into a temp folder. Each
 * test instance creates its own folder and Dispose deletes it with everything in it. The tests
 * check the name, the address with its port, the group path and the description of each entry, and
 * show that an mRemote file or password encrypted with the built-in key is read back.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Daldevel.RemoteDesktopManager.Business.Importers;
using Xunit;

namespace RemoteDesktopManager.Tests.Business
{
    public class ImporterTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "rdm-import-" + Guid.NewGuid().ToString("N"));

        public ImporterTests()
        {
            Directory.CreateDirectory(this.folder);
        }

        public void Dispose()
        {
            Directory.Delete(this.folder, true);
        }

        /// <summary>
        /// Writes the content into this test's folder and returns the full path for the importer to
        /// open.
        /// </summary>
        private string Write(string name, string content)
        {
            var fileName = Path.Combine(this.folder, name);
            File.WriteAllText(fileName, content);
            return fileName;
        }

        [Fact]
        public void MRemoteFileGivesEntriesInTheirContainers()
        {
            var fileName = this.Write("confCons.xml", "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n" +
                "<Connections Name=\"Connections\"><Node Name=\"Lab\" Type=\"Container\">" +
                "<Node Name=\"Web\" Type=\"Connection\" Protocol=\"RDP\" Hostname=\"web01\" Port=\"3390\" />" +
                "<Node Name=\"Db\" Type=\"Connection\" Protocol=\"RDP\" Hostname=\"db01\" Port=\"3389\" />" +
                "</Node></Connections>");

            var entries = MRemoteImporter.Import(fileName);

            // Entries come back in document order, and only the Connection nodes become entries;
            // the Container node does not.
            Assert.Equal(new[] { "Web", "Db" }, Array.ConvertAll(entries, e => e.Name));
            // A port is appended only when it differs from 3389, so web01 with 3390 gives
            // "web01:3390" while db01 with 3389 stays "db01".
            Assert.Equal(new[] { "web01:3390", "db01" }, Array.ConvertAll(entries, e => e.Url));
            // Each connection takes the name of the Container node that encloses it as its group.
            Assert.All(entries, e => Assert.Equal("Lab", e.Group));
        }

        [Fact]
        public void RDCManFileGivesOneEntryPerServerUnderItsGroupPath()
        {
            var fileName = this.Write("servers.rdg",
                "<?xml version=\"1.0\" encoding=\"utf-8\"?><RDCMan><file>" +
                "<properties><name>Lab</name><connectionSettings inherit=\"None\"><port>3389</port></connectionSettings></properties>" +
                "<group><properties><name>Web</name></properties>" +
                "<server><name>web01</name><displayName>Front end</displayName><comment>main</comment></server></group>" +
                "<server><name>db01</name><displayName>Database</displayName>" +
                "<connectionSettings inherit=\"None\"><port>3391</port></connectionSettings></server>" +
                "</file></RDCMan>");

            // RDCMan entries take their name from displayName and their host from the server name.
            var entries = RDCMImporter.Import(fileName);

            Assert.Equal(new[] { "Front end", "Database" }, Array.ConvertAll(entries, e => e.Name));
            // The file's own connection settings give port 3389, which adds no suffix; db01
            // overrides it with 3391, so its address becomes "db01:3391".
            Assert.Equal(new[] { "web01", "db01:3391" }, Array.ConvertAll(entries, e => e.Url));
            // The group path joins the file name and the nested group names with a backslash, so
            // web01 inside group Web gets "Lab\\Web" and db01, which sits directly under the file,
            // gets "Lab".
            Assert.Equal(new[] { "Lab\\Web", "Lab" }, Array.ConvertAll(entries, e => e.Group));
            Assert.Equal("main", entries[0].Description);
        }

        [Fact]
        public void MRemoteFileAndPasswordsEncryptedWithTheBuiltInKeyAreRead()
        {
            // The whole file is encrypted, yet the importer still finds the single connection in
            // it.
            var fileName = this.Write("confCons.xml", EncryptForMRemote("<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
                "<Connections Name=\"Connections\"><Node Name=\"Web\" Type=\"Connection\" Protocol=\"RDP\" Hostname=\"web01\" Port=\"3389\" /></Connections>"));

            Assert.Equal("web01", Assert.Single(MRemoteImporter.Import(fileName)).Url);

            var password = EncryptForMRemote("s3cret");
            // The right key gives the password back.
            Assert.Equal("s3cret", MRemoteImporter.DecryptPassword(password, "mR3m"));
            // Any other key gives an empty string instead of throwing.
            Assert.Equal(string.Empty, MRemoteImporter.DecryptPassword(password, "other"));
        }

        [Fact]
        public void RoyalTSDocumentGivesEntriesGroupedByCategory()
        {
            var fileName = this.Write("servers.rts", "<?xml version=\"1.0\" encoding=\"utf-8\"?><RTSDocument><Level>0</Level><Categories>" +
                "<RTSCategory><CategoryName>Lab</CategoryName><Connections>" +
                "<RTSConnection><ConnectionName>Web</ConnectionName><Host>web01</Host><RdpPort>3390</RdpPort><User>admin</User></RTSConnection>" +
                "</Connections></RTSCategory></Categories></RTSDocument>");

            var entry = Assert.Single(RoyalTSImporter.Import(fileName));

            // The category name becomes the group, and RdpPort 3390 is appended to the host
            // because it is not 3389.
            Assert.Equal(new[] { "Web", "web01:3390", "Lab" }, new[] { entry.Name, entry.Url, entry.Group });
        }

        /// <summary>
        /// Encrypts like the importer expects: Rijndael with its default 16-byte block, a key taken
        /// from the MD5 hash of the passphrase (16 bytes, so AES-128), and a 16-byte IV. The IV is
        /// written in front of the cipher text, so a reader takes the first 16 decoded bytes as the
        /// IV. The result is Base64 text.
        /// </summary>
        private static string EncryptForMRemote(string text)
        {
            using (var algorithm = new RijndaelManaged())
            using (var md5 = MD5.Create())
            {
                algorithm.Key = md5.ComputeHash(Encoding.UTF8.GetBytes("mR3m"));
                algorithm.IV = new byte[16];
                var plain = Encoding.UTF8.GetBytes(text);
                var cipher = algorithm.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length);
                return Convert.ToBase64String(algorithm.IV.Concat(cipher).ToArray());
            }
        }
    }
}
