// Stand-in for the 1Password keychain reader (OnePasswordManagement). It opens a local
// .agilekeychain folder: the master password is checked against the folder's encryption keys, and
// the entries are read from its contents index.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Web.Script.Serialization;

namespace OnePasswordManagement
{
    public class Keychain : IEnumerable<KeychainItem>
    {
        private readonly Dictionary<string, KeychainItem> items = new Dictionary<string, KeychainItem>();

        public Keychain(string folder, string password)
        {
            string dataFolder = Path.Combine(Path.Combine(folder ?? string.Empty, "data"), "default");
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(dataFolder))
            {
                throw new ArgumentException("The folder is not a 1Password keychain.", "folder");
            }

            var serializer = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
            CheckPassword(serializer, Path.Combine(dataFolder, "encryptionKeys.js"), password);

            var contents = serializer.Deserialize<object[][]>(File.ReadAllText(Path.Combine(dataFolder, "contents.js")));
            var folders = new Dictionary<KeychainItem, string>();
            foreach (object[] entry in contents)
            {
                var item = new KeychainItem
                               {
                                   Id = Convert.ToString(entry[0]),
                                   IsFolder = Convert.ToString(entry[1]).StartsWith("system.folder", StringComparison.Ordinal),
                                   Name = Convert.ToString(entry[2]),
                                   IsDeleted = entry.Length > 7 && Convert.ToString(entry[7]) == "Y"
                               };
                this.items[item.Id] = item;
                folders[item] = entry.Length > 5 ? Convert.ToString(entry[5]) : null;
            }

            foreach (var pair in folders)
            {
                KeychainItem parent;
                if (!string.IsNullOrEmpty(pair.Value) && this.items.TryGetValue(pair.Value, out parent))
                {
                    pair.Key.Folder = parent;
                }
            }
        }

        public IEnumerator<KeychainItem> GetEnumerator()
        {
            return this.items.Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        public bool TryGetItem(string uuid, out KeychainItem item)
        {
            return this.items.TryGetValue(uuid ?? string.Empty, out item);
        }

        /// <summary>
        /// Decrypts the SL5 key with a key derived from the password (PBKDF2) and checks it against
        /// its validation block, which is encrypted with the key itself.
        /// </summary>
        private static void CheckPassword(JavaScriptSerializer serializer, string keysFile, string password)
        {
            var keys = serializer.Deserialize<Dictionary<string, object>>(File.ReadAllText(keysFile));
            var list = ((ArrayList)keys["list"]).Cast<Dictionary<string, object>>();
            var key = list.First(k => Convert.ToString(k["level"]) == "SL5");
            int iterations = key.ContainsKey("iterations") ? Math.Max(1000, Convert.ToInt32(key["iterations"])) : 1000;

            byte[] salt;
            byte[] data = SplitSalt(Convert.FromBase64String(Convert.ToString(key["data"]).Trim('\0')), out salt);
            byte[] derived = new Rfc2898DeriveBytes(Encoding.UTF8.GetBytes(password ?? string.Empty), salt, iterations).GetBytes(32);

            try
            {
                byte[] material = Decrypt(data, derived.Take(16).ToArray(), derived.Skip(16).ToArray());
                byte[] validationSalt;
                byte[] validation = SplitSalt(Convert.FromBase64String(Convert.ToString(key["validation"]).Trim('\0')), out validationSalt);
                byte[] keyAndIv = OpenSslKey(material, validationSalt);
                if (Decrypt(validation, keyAndIv.Take(16).ToArray(), keyAndIv.Skip(16).ToArray()).SequenceEqual(material))
                {
                    return;
                }
            }
            catch (CryptographicException)
            {
            }

            throw new UnauthorizedAccessException("The 1Password master password is not correct.");
        }

        private static byte[] Decrypt(byte[] data, byte[] key, byte[] iv)
        {
            using (var aes = new AesManaged { Key = key, IV = iv, Mode = CipherMode.CBC, Padding = PaddingMode.PKCS7 })
            using (var decryptor = aes.CreateDecryptor())
            {
                return decryptor.TransformFinalBlock(data, 0, data.Length);
            }
        }

        private static byte[] OpenSslKey(byte[] password, byte[] salt)
        {
            var result = new List<byte>();
            byte[] previous = new byte[0];
            using (var md5 = MD5.Create())
            {
                while (result.Count < 32)
                {
                    previous = md5.ComputeHash(previous.Concat(password).Concat(salt).ToArray());
                    result.AddRange(previous);
                }
            }

            return result.Take(32).ToArray();
        }

        private static byte[] SplitSalt(byte[] data, out byte[] salt)
        {
            if (data.Length >= 16 && Encoding.ASCII.GetString(data, 0, 8) == "Salted__")
            {
                salt = data.Skip(8).Take(8).ToArray();
                return data.Skip(16).ToArray();
            }

            salt = new byte[16];
            return data;
        }
    }
}
