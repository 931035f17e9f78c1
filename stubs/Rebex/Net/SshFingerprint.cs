// Stand-in for the Rebex libraries (paid, not used): the fingerprint of an SSH public key.
using System;
using System.Linq;
using System.Security.Cryptography;
using Rebex.Security.Certificates;

namespace Rebex.Net
{
    public class SshFingerprint
    {
        private readonly byte[] publicKey;

        public SshFingerprint(byte[] publicKey)
        {
            this.publicKey = publicKey;
        }

        /// <summary>
        /// The MD5 fingerprint as colon-separated hexadecimal bytes.
        /// </summary>
        public override string ToString()
        {
            return this.ToString(SignatureHashAlgorithm.MD5);
        }

        public string ToString(SignatureHashAlgorithm algorithm)
        {
            using (HashAlgorithm hash = algorithm == SignatureHashAlgorithm.SHA1 ? (HashAlgorithm)SHA1.Create() : MD5.Create())
            {
                return string.Join(":", hash.ComputeHash(this.publicKey).Select(b => b.ToString("x2")));
            }
        }
    }
}
