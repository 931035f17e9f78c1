/*
 * Reads the entries of a Password Safe version 3 file. Load gets the passphrase from
 * PassphrasePasswordSafeResolver and Read decodes the file; the records are then kept in the
 * records field, so every getter works on one load until Dispose clears it. Read stretches the
 * passphrase with salted, iterated SHA-256 and checks it against the stored hash. It then decrypts
 * the two 32-byte keys with Twofish, decrypts the fields in CBC mode up to the end-of-file block,
 * groups them into records and checks the HMAC over the field data. Any failed check gives no
 * records.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Parameters;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// Reads the entries of a Password Safe version 3 database (.psafe3), opened with the
    /// passphrase that PassphrasePasswordSafeResolver asks for once per file. A wrong
    /// passphrase, a damaged file or a cancelled prompt gives no entries, and the passphrase is
    /// forgotten so that the next read asks again.
    /// </summary>
    public class PasswordSafeReader : IDisposable
    {
        #region Constants

        /// <summary>
        /// This is the Twofish block length. The encrypted area, the end-of-file marker and every
        /// field are laid out in whole blocks of this size.
        /// </summary>
        private const int BlockSize = 16;
        /// <summary>
        /// These field type codes are read from the fifth byte of each field. Types not listed are
        /// still hashed but are otherwise ignored.
        /// </summary>
        private const byte FieldUuid = 0x01;
        private const byte FieldGroup = 0x02;
        private const byte FieldTitle = 0x03;
        private const byte FieldUser = 0x04;
        private const byte FieldNotes = 0x05;
        private const byte FieldPassword = 0x06;
        private const byte FieldUrl = 0x0D;
        /// <summary>
        /// This type closes the header and then closes each record.
        /// </summary>
        private const byte FieldEnd = 0xFF;
        private static readonly byte[] Tag = Encoding.ASCII.GetBytes("PWS3");
        /// <summary>
        /// This 16-byte plaintext block ends the encrypted fields, and the 32-byte HMAC follows it.
        /// </summary>
        private static readonly byte[] EndOfFile = Encoding.ASCII.GetBytes("PWS3-EOFPWS3-EOF");

        #endregion

        #region Nested Types

        /// <summary>
        /// The password of a record.
        /// </summary>
        public class PasswordSafeSecret
        {
            public PasswordSafeSecret(string password)
            {
                this.Password = password ?? string.Empty;
            }

            public string Password { get; private set; }
        }

        /// <summary>
        /// One entry of the database. Group is the folder path, with '\' between the levels.
        /// </summary>
        public class PasswordSafeRecord
        {
            public PasswordSafeRecord()
            {
                this.Uuid = string.Empty;
                this.Group = string.Empty;
                this.Title = string.Empty;
                this.User = string.Empty;
                this.Notes = string.Empty;
                this.ResourceLocator = string.Empty;
                this.Password = new PasswordSafeSecret(string.Empty);
            }

            public string Group { get; internal set; }

            public string Notes { get; internal set; }

            public PasswordSafeSecret Password { get; internal set; }

            public string ResourceLocator { get; internal set; }

            public string Title { get; internal set; }

            public string User { get; internal set; }

            public string Uuid { get; internal set; }
        }

        #endregion

        #region Fields

        private readonly string fileName;
        /// <summary>
        /// Null until the first GetRecords call loads the file, and null again after Dispose.
        /// </summary>
        private PasswordSafeRecord[] records;

        #endregion

        #region Constructors

        public PasswordSafeReader(string fileName)
        {
            this.fileName = fileName;
        }

        #endregion

        #region Public Methods

        public void Dispose()
        {
            // Only the cached records are dropped. The next getter call runs Load again.
            this.records = null;
        }

        /// <summary>
        /// Each entry by its uuid, with its path as value: "Group\Title", followed by
        /// "[user]" when the entry has a user name.
        /// </summary>
        public KeyValuePair<string, string>[] GetEntries()
        {
            // Example: group "Work\Servers", title "db" and user "admin" give
            // "Work\Servers\db[admin]". With no group and no user the path is just "db".
            return this.GetRecords().Select(r =>
            {
                string path = string.IsNullOrEmpty(r.Group) ? r.Title : r.Group + "\\" + r.Title;
                if (!string.IsNullOrEmpty(r.User))
                {
                    path += "[" + r.User + "]";
                }

                return new KeyValuePair<string, string>(r.Uuid, path);
            }).ToArray();
        }

        public string GetGroup(string uuid)
        {
            PasswordSafeRecord record = this.Find(uuid);
            // An empty or unknown uuid gives an empty string rather than null, as in the other
            // getters.
            return record == null ? string.Empty : record.Group;
        }

        public string GetPassword(string uuid)
        {
            PasswordSafeRecord record = this.Find(uuid);
            return record == null ? string.Empty : record.Password.Password;
        }

        public PasswordSafeRecord[] GetRecords()
        {
            // The file is loaded at most once per reader. An empty result is cached as well, so a
            // failed load is not retried until Dispose.
            if (this.records == null)
            {
                this.records = this.Load();
            }

            return this.records;
        }

        public string GetTitle(string uuid)
        {
            PasswordSafeRecord record = this.Find(uuid);
            return record == null ? string.Empty : record.Title;
        }

        public string GetUserName(string uuid)
        {
            PasswordSafeRecord record = this.Find(uuid);
            return record == null ? string.Empty : record.User;
        }

        public bool IsUiidExists(string uuid)
        {
            return this.Find(uuid) != null;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Each 16-byte block is decrypted on its own with Twofish (ECB). length must be a whole
        /// number of blocks; every call in Read passes 32 or a block-aligned span.
        /// </summary>
        private static byte[] DecryptEcb(byte[] key, byte[] data, int offset, int length)
        {
            TwofishEngine engine = new TwofishEngine();
            engine.Init(false, new KeyParameter(key));
            byte[] result = new byte[length];
            for (int i = 0; i < length; i += BlockSize)
            {
                engine.ProcessBlock(data, offset + i, result, i);
            }

            return result;
        }

        /// <summary>
        /// The group as a path: the levels of a Password Safe group are separated by '.', and a
        /// '.' inside a level is written "\.".
        /// </summary>
        private static string ToPath(string group)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < group.Length; i++)
            {
                // Example: "Work.Servers\.old" gives "Work\Servers.old". A backslash that is not
                // followed by '.' is copied unchanged.
                if (group[i] == '\\' && i + 1 < group.Length && group[i + 1] == '.')
                {
                    sb.Append('.');
                    i++;
                }
                else
                {
                    sb.Append(group[i] == '.' ? '\\' : group[i]);
                }
            }

            return sb.ToString();
        }

        private PasswordSafeRecord Find(string uuid)
        {
            if (string.IsNullOrEmpty(uuid))
            {
                return null;
            }

            // The comparison ignores case, so an upper-case uuid matches the lower-case text that
            // Guid.ToString produces.
            return this.GetRecords().FirstOrDefault(r => string.Equals(r.Uuid, uuid, StringComparison.OrdinalIgnoreCase));
        }

        private PasswordSafeRecord[] Load()
        {
            string passphrase = PassphrasePasswordSafeResolver.GetPassPhrase(this.fileName);
            // No passphrase or no file gives an empty list, which GetRecords then caches.
            if (passphrase == null || !File.Exists(this.fileName))
            {
                return new PasswordSafeRecord[0];
            }

            PasswordSafeRecord[] result = Read(File.ReadAllBytes(this.fileName), passphrase);
            if (result == null)
            {
                // This is reached only when Read rejected the file or the passphrase.
                PassphrasePasswordSafeResolver.RemoveDatabase(this.fileName);
                return new PasswordSafeRecord[0];
            }

            return result;
        }

        /// <summary>
        /// Null when the passphrase does not open the file or the file is damaged.
        /// </summary>
        private static PasswordSafeRecord[] Read(byte[] file, string passphrase)
        {
            // TAG, SALT, ITER, H(P'), B1-B4, IV, then the encrypted fields up to the EOF block
            // and the HMAC.
            const int headerLength = 4 + 32 + 4 + 32 + 32 + 32 + 16;
            // headerLength is 152: tag at 0, salt at 4, iteration count at 36, passphrase hash at
            // 40, the two encrypted keys at 72 and 104, and the IV at 136. The smallest file
            // accepted also needs one end-of-file block and the 32-byte HMAC, which makes 200
            // bytes.
            if (file.Length < headerLength + BlockSize + 32 || !file.Take(4).SequenceEqual(Tag))
            {
                return null;
            }

            byte[] salt = new byte[32];
            Array.Copy(file, 4, salt, 0, 32);
            // BitConverter reads the count in the machine's byte order. It is the number of extra
            // hashing rounds after the first salted hash.
            uint iterations = BitConverter.ToUInt32(file, 36);

            byte[] stretchedKey;
            using (SHA256 sha = SHA256.Create())
            {
                byte[] passphraseBytes = Encoding.UTF8.GetBytes(passphrase);
                // The first round hashes the passphrase bytes followed by the salt. Each iteration
                // then hashes the previous 32-byte result.
                stretchedKey = sha.ComputeHash(passphraseBytes.Concat(salt).ToArray());
                for (uint i = 0; i < iterations; i++)
                {
                    stretchedKey = sha.ComputeHash(stretchedKey);
                }

                // Hashing the stretched key once more and comparing it with bytes 40 to 71 catches
                // a wrong passphrase before anything is decrypted.
                byte[] check = sha.ComputeHash(stretchedKey);
                for (int i = 0; i < 32; i++)
                {
                    if (check[i] != file[40 + i])
                    {
                        return null;
                    }
                }
            }

            // The stretched key decrypts the data key at bytes 72 to 103 and the HMAC key at bytes
            // 104 to 135.
            byte[] key = DecryptEcb(stretchedKey, file, 72, 32);
            byte[] hmacKey = DecryptEcb(stretchedKey, file, 104, 32);
            byte[] iv = new byte[BlockSize];
            Array.Copy(file, 136, iv, 0, BlockSize);

            int end = -1;
            // The scan walks whole blocks from the end of the header, and the first block that
            // equals the marker is taken as the end.
            for (int offset = headerLength; offset + BlockSize <= file.Length; offset += BlockSize)
            {
                bool isEnd = true;
                for (int i = 0; i < BlockSize && isEnd; i++)
                {
                    isEnd = file[offset + i] == EndOfFile[i];
                }

                if (isEnd)
                {
                    end = offset;
                    break;
                }
            }

            // The marker must be followed by the full 32-byte HMAC.
            if (end < 0 || end + BlockSize + 32 > file.Length)
            {
                return null;
            }

            // end is headerLength plus a whole number of blocks, so the length passed here is
            // block-aligned.
            byte[] plain = DecryptEcb(key, file, headerLength, end - headerLength);
            byte[] previous = iv;
            // This loop turns the ECB output into CBC: each block is XORed with the previous
            // ciphertext block, and the first with the IV. previous is copied from file rather
            // than plain, because plain already holds decrypted bytes.
            for (int offset = 0; offset < plain.Length; offset += BlockSize)
            {
                byte[] cipherBlock = new byte[BlockSize];
                Array.Copy(file, headerLength + offset, cipherBlock, 0, BlockSize);
                for (int i = 0; i < BlockSize; i++)
                {
                    plain[offset + i] ^= previous[i];
                }

                previous = cipherBlock;
            }

            List<PasswordSafeRecord> result = new List<PasswordSafeRecord>();
            PasswordSafeRecord current = new PasswordSafeRecord();
            bool inHeader = true;

            using (HMACSHA256 hmac = new HMACSHA256(hmacKey))
            {
                int position = 0;
                while (position + BlockSize <= plain.Length)
                {
                    // Each field is a 4-byte length, a 1-byte type and the data, padded to whole
                    // blocks.
                    int length = BitConverter.ToInt32(plain, position);
                    byte type = plain[position + 4];
                    // Example: length 11 plus the 5-byte prefix fits in one block, while length 12
                    // needs 17 bytes and so two blocks. Length 0 still takes one block.
                    int blocks = Math.Max(1, (length + 5 + BlockSize - 1) / BlockSize);
                    // A negative length, or a field running past the decrypted area, is rejected.
                    // This also keeps the copy below in range.
                    if (length < 0 || position + blocks * BlockSize > plain.Length)
                    {
                        return null;
                    }

                    byte[] data = new byte[length];
                    Array.Copy(plain, position + 5, data, 0, length);
                    // Every field's data goes into the HMAC, header fields included, but its
                    // length and type bytes do not.
                    hmac.TransformBlock(data, 0, data.Length, null, 0);
                    position += blocks * BlockSize;

                    // Header fields are skipped up to and including the first end field. After
                    // that, each end field closes one record.
                    if (inHeader)
                    {
                        inHeader = type != FieldEnd;
                        continue;
                    }

                    string text = Encoding.UTF8.GetString(data);
                    switch (type)
                    {
                        case FieldUuid:
                            // A 16-byte uuid is shown as a Guid string, and any other length is
                            // kept as UTF-8 text.
                            current.Uuid = length == 16 ? new Guid(data).ToString() : text;
                            break;
                        case FieldGroup:
                            current.Group = ToPath(text);
                            break;
                        case FieldTitle:
                            current.Title = text;
                            break;
                        case FieldUser:
                            current.User = text;
                            break;
                        case FieldNotes:
                            current.Notes = text;
                            break;
                        case FieldPassword:
                            current.Password = new PasswordSafeSecret(text);
                            break;
                        case FieldUrl:
                            current.ResourceLocator = text;
                            break;
                        // Fields after the last end field never reach result, so a record without
                        // a closing end field is not returned.
                        case FieldEnd:
                            result.Add(current);
                            current = new PasswordSafeRecord();
                            break;
                    }
                }

                // The finished HMAC is compared with the 32 bytes stored right after the
                // end-of-file block. A mismatch discards every record read.
                hmac.TransformFinalBlock(new byte[0], 0, 0);
                for (int i = 0; i < 32; i++)
                {
                    if (hmac.Hash[i] != file[end + BlockSize + i])
                    {
                        return null;
                    }
                }
            }

            return result.ToArray();
        }

        #endregion
    }
}
