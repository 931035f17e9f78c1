using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Daldevel.Utils
{
    /// <summary>
    /// Passphrase encryption: AES-256-CBC with a key derived by PBKDF2 from the passphrase and a
    /// random salt. The encrypted bytes are salt (16), IV (16) and ciphertext; strings carry them
    /// as Base64.
    /// </summary>
    public static class EncryptionUtils
    {
        #region Constants

        private const int SaltSize = 16;
        private const int IvSize = 16;
        private const int KeySize = 32;
        private const int Iterations = 1000;

        #endregion

        #region Methods

        /// <summary>
        /// Lower-case hexadecimal MD5 of the UTF-8 text.
        /// </summary>
        public static string CreateMD5Hash(string value)
        {
            using (MD5 md5 = MD5.Create())
            {
                return ToHex(md5.ComputeHash(Encoding.UTF8.GetBytes(value ?? string.Empty)));
            }
        }

        /// <summary>
        /// Lower-case hexadecimal SHA-256 of the UTF-8 text.
        /// </summary>
        public static string CreateSHAHash(string value)
        {
            using (SHA256 sha = new SHA256CryptoServiceProvider())
            {
                return ToHex(sha.ComputeHash(Encoding.UTF8.GetBytes(value ?? string.Empty)));
            }
        }

        public static byte[] Decrypt(byte[] data, string passPhrase)
        {
            if (data == null || data.Length == 0)
            {
                return data;
            }

            if (data.Length < SaltSize + IvSize)
            {
                throw new CryptographicException("The data is too short to be encrypted data.");
            }

            byte[] salt = data.Take(SaltSize).ToArray();
            byte[] iv = data.Skip(SaltSize).Take(IvSize).ToArray();
            using (Aes aes = CreateAes(passPhrase, salt, iv))
            using (ICryptoTransform decryptor = aes.CreateDecryptor())
            {
                return decryptor.TransformFinalBlock(data, SaltSize + IvSize, data.Length - SaltSize - IvSize);
            }
        }

        /// <summary>
        /// Null or empty text is returned as it is.
        /// </summary>
        public static string Decrypt(string cipherText, string passPhrase)
        {
            if (string.IsNullOrEmpty(cipherText))
            {
                return cipherText;
            }

            return Encoding.UTF8.GetString(Decrypt(Convert.FromBase64String(cipherText), passPhrase));
        }

        public static byte[] Encrypt(byte[] data, string passPhrase)
        {
            if (data == null)
            {
                return null;
            }

            byte[] salt = RandomBytes(SaltSize);
            byte[] iv = RandomBytes(IvSize);
            using (Aes aes = CreateAes(passPhrase, salt, iv))
            using (ICryptoTransform encryptor = aes.CreateEncryptor())
            {
                byte[] cipher = encryptor.TransformFinalBlock(data, 0, data.Length);
                return salt.Concat(iv).Concat(cipher).ToArray();
            }
        }

        /// <summary>
        /// Reads the stream from its current position and returns the encrypted bytes in a new
        /// stream positioned at its start.
        /// </summary>
        public static Stream Encrypt(Stream plainStream, string passPhrase)
        {
            using (var buffer = new MemoryStream())
            {
                plainStream.CopyTo(buffer);
                return new MemoryStream(Encrypt(buffer.ToArray(), passPhrase));
            }
        }

        /// <summary>
        /// Null or empty text is returned as it is.
        /// </summary>
        public static string Encrypt(string plainText, string passPhrase)
        {
            if (string.IsNullOrEmpty(plainText))
            {
                return plainText;
            }

            return Convert.ToBase64String(Encrypt(Encoding.UTF8.GetBytes(plainText), passPhrase));
        }

        public static string GenerateSalt()
        {
            return Convert.ToBase64String(RandomBytes(SaltSize));
        }

        /// <summary>
        /// Encrypts as "openssl enc -aes-256-cbc -a -md md5" does (the format that the
        /// Gibberish-AES JavaScript library decrypts): Base64 of "Salted__", an 8-byte salt and
        /// the ciphertext, with key and IV from EVP_BytesToKey over MD5.
        /// </summary>
        public static string GibberishAesEncrypt(string data, string password)
        {
            byte[] salt = RandomBytes(8);
            byte[] passwordBytes = Encoding.UTF8.GetBytes(password ?? string.Empty);

            var keyAndIv = new byte[48];
            byte[] previous = new byte[0];
            using (MD5 md5 = MD5.Create())
            {
                for (int offset = 0; offset < keyAndIv.Length; offset += 16)
                {
                    previous = md5.ComputeHash(previous.Concat(passwordBytes).Concat(salt).ToArray());
                    Array.Copy(previous, 0, keyAndIv, offset, 16);
                }
            }

            using (Aes aes = Aes.Create())
            {
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;
                aes.Key = keyAndIv.Take(32).ToArray();
                aes.IV = keyAndIv.Skip(32).ToArray();
                using (ICryptoTransform encryptor = aes.CreateEncryptor())
                {
                    byte[] plain = Encoding.UTF8.GetBytes(data ?? string.Empty);
                    byte[] cipher = encryptor.TransformFinalBlock(plain, 0, plain.Length);
                    return Convert.ToBase64String(Encoding.ASCII.GetBytes("Salted__").Concat(salt).Concat(cipher).ToArray());
                }
            }
        }

        /// <summary>
        /// Hashes as the ASP.NET membership store does: Base64 of the hash of the decoded salt
        /// followed by the UTF-16 password. A "Clear" type keeps the password as it is.
        /// </summary>
        public static string HashPassword(string password, string salt, string hashType)
        {
            if (string.Equals(hashType, "Clear", StringComparison.OrdinalIgnoreCase))
            {
                return password;
            }

            byte[] passwordBytes = Encoding.Unicode.GetBytes(password ?? string.Empty);
            byte[] saltBytes = string.IsNullOrEmpty(salt) ? new byte[0] : Convert.FromBase64String(salt);

            using (HashAlgorithm algorithm = HashAlgorithm.Create(hashType))
            {
                if (algorithm == null)
                {
                    throw new ArgumentException("Unknown hash algorithm: " + hashType, nameof(hashType));
                }

                return Convert.ToBase64String(algorithm.ComputeHash(saltBytes.Concat(passwordBytes).ToArray()));
            }
        }

        private static Aes CreateAes(string passPhrase, byte[] salt, byte[] iv)
        {
            Aes aes = Aes.Create();
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            using (var derive = new Rfc2898DeriveBytes(passPhrase ?? string.Empty, salt, Iterations))
            {
                aes.Key = derive.GetBytes(KeySize);
            }

            aes.IV = iv;
            return aes;
        }

        private static byte[] RandomBytes(int count)
        {
            var bytes = new byte[count];
            using (var random = RandomNumberGenerator.Create())
            {
                random.GetBytes(bytes);
            }

            return bytes;
        }

        private static string ToHex(byte[] bytes)
        {
            var builder = new StringBuilder(bytes.Length * 2);
            foreach (byte b in bytes)
            {
                builder.Append(b.ToString("x2", CultureInfo.InvariantCulture));
            }

            return builder.ToString();
        }

        #endregion
    }
}
