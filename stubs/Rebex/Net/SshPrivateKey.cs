// Stand-in for the Rebex libraries (paid, not used): an SSH private key. Keys are read with SSH.NET
// (OpenSSH, PKCS#1, PKCS#8 and PuTTY files); new RSA and DSA keys come from the framework's
// generators; keys are saved as OpenSSH (PEM), unencrypted PKCS#8 or PuTTY files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Numerics;
using System.Security.Cryptography;
using System.Text;
using Renci.SshNet;
using Renci.SshNet.Security;

namespace Rebex.Net
{
    public enum SshHostKeyAlgorithm
    {
        None,
        RSA,
        DSS
    }

    public enum SshPrivateKeyFormat
    {
        Pkcs8,
        Putty,
        OpenSsh
    }

    public class SshPrivateKey
    {
        private readonly PrivateKeyFile keyFile;
        private readonly RSAParameters? rsa;
        private readonly DSAParameters? dsa;

        public SshPrivateKey(string fileName, string password)
            : this(File.ReadAllBytes(fileName), password)
        {
        }

        public SshPrivateKey(byte[] data, string password)
        {
            using (var stream = new MemoryStream(data))
            {
                this.keyFile = string.IsNullOrEmpty(password) ? new PrivateKeyFile(stream) : new PrivateKeyFile(stream, password);
            }

            // Only an RSA key read from a file gets parameters here. A DSA key loaded from a file
            // therefore reports KeyAlgorithm None and cannot be saved, while Rebex reports DSS for
            // it.
            var rsaKey = this.keyFile.Key as RsaKey;
            if (rsaKey != null)
            {
                int size = Unsigned(rsaKey.Modulus).Length;
                this.rsa = new RSAParameters
                               {
                                   Modulus = Unsigned(rsaKey.Modulus),
                                   Exponent = Unsigned(rsaKey.Exponent),
                                   D = Pad(Unsigned(rsaKey.D), size),
                                   P = Pad(Unsigned(rsaKey.P), (size + 1) / 2),
                                   Q = Pad(Unsigned(rsaKey.Q), (size + 1) / 2),
                                   DP = Pad(Unsigned(rsaKey.DP), (size + 1) / 2),
                                   DQ = Pad(Unsigned(rsaKey.DQ), (size + 1) / 2),
                                   InverseQ = Pad(Unsigned(rsaKey.InverseQ), (size + 1) / 2)
                               };
            }

            this.Comment = this.keyFile.Key.Comment;
        }

        private SshPrivateKey(RSAParameters rsa)
        {
            this.rsa = rsa;
            this.keyFile = new PrivateKeyFile(new RsaKey(Signed(rsa.Modulus), Signed(rsa.Exponent), Signed(rsa.D), Signed(rsa.P), Signed(rsa.Q), Signed(rsa.InverseQ)));
        }

        private SshPrivateKey(DSAParameters dsa)
        {
            this.dsa = dsa;
        }

        public string Comment { get; set; }

        public SshFingerprint Fingerprint
        {
            get { return new SshFingerprint(this.GetPublicKey()); }
        }

        public SshHostKeyAlgorithm KeyAlgorithm
        {
            get { return this.rsa.HasValue ? SshHostKeyAlgorithm.RSA : this.dsa.HasValue ? SshHostKeyAlgorithm.DSS : SshHostKeyAlgorithm.None; }
        }

        /// <summary>
        /// The key as SSH.NET takes it for public key authentication; DSA keys are not supported
        /// there.
        /// </summary>
        internal PrivateKeyFile KeyFile
        {
            get
            {
                if (this.keyFile == null)
                {
                    throw new NotSupportedException("DSA keys cannot be used to sign in.");
                }

                return this.keyFile;
            }
        }

        public static SshPrivateKey Generate(SshHostKeyAlgorithm algorithm, int keySize)
        {
            switch (algorithm)
            {
                case SshHostKeyAlgorithm.RSA:
                    using (var provider = new RSACryptoServiceProvider(keySize))
                    {
                        return new SshPrivateKey(provider.ExportParameters(true));
                    }

                case SshHostKeyAlgorithm.DSS:
                    using (var provider = new DSACryptoServiceProvider(keySize))
                    {
                        return new SshPrivateKey(provider.ExportParameters(true));
                    }

                default:
                    throw new NotSupportedException("Keys of type " + algorithm + " cannot be generated.");
            }
        }

        /// <summary>
        /// The public key in SSH wire format (the blob of an authorized_keys line).
        /// </summary>
        public byte[] GetPublicKey()
        {
            if (this.rsa.HasValue)
            {
                return Blob(w => w.String("ssh-rsa").MpInt(this.rsa.Value.Exponent).MpInt(this.rsa.Value.Modulus));
            }

            if (this.dsa.HasValue)
            {
                DSAParameters p = this.dsa.Value;
                return Blob(w => w.String("ssh-dss").MpInt(p.P).MpInt(p.Q).MpInt(p.G).MpInt(p.Y));
            }

            return this.keyFile.HostKeyAlgorithms.First().Data;
        }

        public void Save(string fileName, string password, SshPrivateKeyFormat format)
        {
            if (!this.rsa.HasValue && !this.dsa.HasValue)
            {
                throw new NotSupportedException("Only RSA and DSA keys can be saved.");
            }

            switch (format)
            {
                case SshPrivateKeyFormat.OpenSsh:
                    File.WriteAllText(fileName, this.ToPem(password));
                    break;
                case SshPrivateKeyFormat.Putty:
                    File.WriteAllText(fileName, this.ToPutty(password));
                    break;
                default:
                    if (!string.IsNullOrEmpty(password))
                    {
                        throw new NotSupportedException("Encrypted PKCS#8 files are not supported; use the OpenSSH or PuTTY format.");
                    }

                    File.WriteAllText(fileName, Armor("PRIVATE KEY", null, this.ToPkcs8()));
                    break;
            }
        }

        public void SavePublicKey(string fileName)
        {
            string type = this.rsa.HasValue ? "ssh-rsa" : "ssh-dss";
            File.WriteAllText(fileName, type + " " + Convert.ToBase64String(this.GetPublicKey()) + (string.IsNullOrEmpty(this.Comment) ? string.Empty : " " + this.Comment) + "\n");
        }

        #region Encoding

        private static string Armor(string label, string headers, byte[] data)
        {
            var text = new StringBuilder("-----BEGIN " + label + "-----\n");
            if (headers != null)
            {
                text.Append(headers).Append('\n');
            }

            text.Append(Lines(Convert.ToBase64String(data), 64)).Append("-----END " + label + "-----\n");
            return text.ToString();
        }

        private static byte[] Blob(Action<SshWriter> write)
        {
            var writer = new SshWriter();
            write(writer);
            return writer.ToArray();
        }

        private static byte[] Der(byte tag, params byte[][] parts)
        {
            byte[] content = parts.SelectMany(p => p).ToArray();
            var result = new List<byte> { tag };
            if (content.Length < 0x80)
            {
                result.Add((byte)content.Length);
            }
            else
            {
                byte[] length = Enumerable.Reverse(BitConverter.GetBytes(content.Length)).SkipWhile(b => b == 0).ToArray();
                result.Add((byte)(0x80 | length.Length));
                result.AddRange(length);
            }

            result.AddRange(content);
            return result.ToArray();
        }

        private static byte[] DerInteger(byte[] unsigned)
        {
            byte[] value = unsigned.SkipWhile(b => b == 0).ToArray();
            if (value.Length == 0 || value[0] >= 0x80)
            {
                value = new byte[] { 0 }.Concat(value).ToArray();
            }

            return Der(0x02, value);
        }

        private static byte[] Encrypt(SymmetricAlgorithm algorithm, byte[] data)
        {
            using (algorithm)
            using (var encryptor = algorithm.CreateEncryptor())
            {
                return encryptor.TransformFinalBlock(data, 0, data.Length);
            }
        }

        private static string Lines(string text, int width)
        {
            var result = new StringBuilder();
            for (int i = 0; i < text.Length; i += width)
            {
                result.Append(text.Substring(i, Math.Min(width, text.Length - i))).Append('\n');
            }

            return result.ToString();
        }

        private static byte[] Pad(byte[] value, int length)
        {
            return value.Length >= length ? value : new byte[length - value.Length].Concat(value).ToArray();
        }

        private static BigInteger Signed(byte[] unsigned)
        {
            return new BigInteger(Enumerable.Reverse(unsigned).Concat(new byte[] { 0 }).ToArray());
        }

        private static byte[] Unsigned(BigInteger value)
        {
            return Enumerable.Reverse(value.ToByteArray()).SkipWhile(b => b == 0).ToArray();
        }

        private byte[] ToPkcs1()
        {
            if (this.rsa.HasValue)
            {
                RSAParameters p = this.rsa.Value;
                return Der(0x30, DerInteger(new byte[] { 0 }), DerInteger(p.Modulus), DerInteger(p.Exponent), DerInteger(p.D), DerInteger(p.P), DerInteger(p.Q), DerInteger(p.DP), DerInteger(p.DQ), DerInteger(p.InverseQ));
            }

            DSAParameters d = this.dsa.Value;
            return Der(0x30, DerInteger(new byte[] { 0 }), DerInteger(d.P), DerInteger(d.Q), DerInteger(d.G), DerInteger(d.Y), DerInteger(d.X));
        }

        private byte[] ToPkcs8()
        {
            byte[] algorithm;
            byte[] key;
            if (this.rsa.HasValue)
            {
                algorithm = Der(0x30, Der(0x06, new byte[] { 0x2A, 0x86, 0x48, 0x86, 0xF7, 0x0D, 0x01, 0x01, 0x01 }), Der(0x05));
                key = this.ToPkcs1();
            }
            else
            {
                DSAParameters d = this.dsa.Value;
                algorithm = Der(0x30, Der(0x06, new byte[] { 0x2A, 0x86, 0x48, 0xCE, 0x38, 0x04, 0x01 }), Der(0x30, DerInteger(d.P), DerInteger(d.Q), DerInteger(d.G)));
                key = DerInteger(d.X);
            }

            return Der(0x30, DerInteger(new byte[] { 0 }), algorithm, Der(0x04, key));
        }

        /// <summary>
        /// Traditional OpenSSH (PEM) file; with a password the key is encrypted with AES-128-CBC
        /// under a key derived from the password as OpenSSL does (MD5, salt = first 8 IV bytes).
        /// </summary>
        private string ToPem(string password)
        {
            string label = this.rsa.HasValue ? "RSA PRIVATE KEY" : "DSA PRIVATE KEY";
            byte[] der = this.ToPkcs1();
            if (string.IsNullOrEmpty(password))
            {
                return Armor(label, null, der);
            }

            var iv = new byte[16];
            using (var random = RandomNumberGenerator.Create())
            {
                random.GetBytes(iv);
            }

            var key = new List<byte>();
            byte[] previous = new byte[0];
            using (var md5 = MD5.Create())
            {
                while (key.Count < 16)
                {
                    previous = md5.ComputeHash(previous.Concat(Encoding.UTF8.GetBytes(password)).Concat(iv.Take(8)).ToArray());
                    key.AddRange(previous);
                }
            }

            byte[] encrypted = Encrypt(new AesManaged { Key = key.Take(16).ToArray(), IV = iv, Mode = CipherMode.CBC, Padding = PaddingMode.PKCS7 }, der);
            string headers = "Proc-Type: 4,ENCRYPTED\nDEK-Info: AES-128-CBC," + string.Concat(iv.Select(b => b.ToString("X2"))) + "\n";
            return Armor(label, headers, encrypted);
        }

        /// <summary>
        /// PuTTY key file, version 2: AES-256-CBC under SHA-1 of the password when one is given,
        /// and an HMAC-SHA1 over the whole content.
        /// </summary>
        private string ToPutty(string password)
        {
            string type = this.rsa.HasValue ? "ssh-rsa" : "ssh-dss";
            string encryption = string.IsNullOrEmpty(password) ? "none" : "aes256-cbc";
            string comment = this.Comment ?? string.Empty;
            byte[] publicBlob = this.GetPublicKey();
            byte[] privateBlob = this.rsa.HasValue
                                     ? Blob(w => w.MpInt(this.rsa.Value.D).MpInt(this.rsa.Value.P).MpInt(this.rsa.Value.Q).MpInt(this.rsa.Value.InverseQ))
                                     : Blob(w => w.MpInt(this.dsa.Value.X));
            if (!string.IsNullOrEmpty(password))
            {
                using (var sha1 = SHA1.Create())
                {
                    byte[] padding = sha1.ComputeHash(privateBlob).Take((16 - (privateBlob.Length % 16)) % 16).ToArray();
                    privateBlob = privateBlob.Concat(padding).ToArray();
                }
            }

            byte[] mac;
            using (var sha1 = SHA1.Create())
            using (var hmac = new HMACSHA1(sha1.ComputeHash(Encoding.ASCII.GetBytes("putty-private-key-file-mac-key" + (password ?? string.Empty)))))
            {
                mac = hmac.ComputeHash(Blob(w => w.String(type).String(encryption).String(comment).Bytes(publicBlob).Bytes(privateBlob)));
            }

            byte[] stored = privateBlob;
            if (!string.IsNullOrEmpty(password))
            {
                byte[] passwordBytes = Encoding.UTF8.GetBytes(password);
                byte[] key;
                using (var sha1 = SHA1.Create())
                {
                    key = sha1.ComputeHash(new byte[] { 0, 0, 0, 0 }.Concat(passwordBytes).ToArray())
                              .Concat(sha1.ComputeHash(new byte[] { 0, 0, 0, 1 }.Concat(passwordBytes).ToArray())).Take(32).ToArray();
                }

                stored = Encrypt(new AesManaged { Key = key, IV = new byte[16], Mode = CipherMode.CBC, Padding = PaddingMode.None }, privateBlob);
            }

            string publicLines = Lines(Convert.ToBase64String(publicBlob), 64);
            string privateLines = Lines(Convert.ToBase64String(stored), 64);
            return "PuTTY-User-Key-File-2: " + type + "\n"
                   + "Encryption: " + encryption + "\n"
                   + "Comment: " + comment + "\n"
                   + "Public-Lines: " + publicLines.Count(c => c == '\n') + "\n" + publicLines
                   + "Private-Lines: " + privateLines.Count(c => c == '\n') + "\n" + privateLines
                   + "Private-MAC: " + string.Concat(mac.Select(b => b.ToString("x2"))) + "\n";
        }

        #endregion

        /// <summary>
        /// Writes SSH wire-format strings and multiple-precision integers.
        /// </summary>
        private sealed class SshWriter
        {
            private readonly List<byte> data = new List<byte>();

            public SshWriter Bytes(byte[] value)
            {
                byte[] length = BitConverter.GetBytes(value.Length);
                Array.Reverse(length);
                this.data.AddRange(length);
                this.data.AddRange(value);
                return this;
            }

            public SshWriter MpInt(byte[] unsigned)
            {
                byte[] value = unsigned.SkipWhile(b => b == 0).ToArray();
                if (value.Length > 0 && value[0] >= 0x80)
                {
                    value = new byte[] { 0 }.Concat(value).ToArray();
                }

                return this.Bytes(value);
            }

            public SshWriter String(string value)
            {
                return this.Bytes(Encoding.UTF8.GetBytes(value));
            }

            public byte[] ToArray()
            {
                return this.data.ToArray();
            }
        }
    }
}
