using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace Daldevel.Crypto
{
    /// <summary>
    /// Makes self-signed certificates: a new RSA key pair, signed with SHA-256, with the key in
    /// the returned certificate. It needs the Windows certificate support of .NET Framework 4.7.2
    /// or later; Mono has no CertificateRequest and can't attach a private key.
    /// </summary>
    public sealed class CryptContext : IDisposable
    {
        private bool isOpen;

        public void Open()
        {
            this.isOpen = true;
        }

        public X509Certificate2 CreateSelfSignedCertificate(SelfSignedCertProperties properties)
        {
            if (!this.isOpen)
            {
                throw new InvalidOperationException("The context must be opened first.");
            }

            using (RSA rsa = new RSACryptoServiceProvider(properties.KeyBitLength))
            {
                var request = new CertificateRequest(properties.Name, rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                request.CertificateExtensions.Add(new X509BasicConstraintsExtension(false, false, 0, false));
                request.CertificateExtensions.Add(new X509KeyUsageExtension(X509KeyUsageFlags.DigitalSignature | X509KeyUsageFlags.KeyEncipherment | X509KeyUsageFlags.DataEncipherment, false));
                request.CertificateExtensions.Add(new X509SubjectKeyIdentifierExtension(request.PublicKey, false));

                using (X509Certificate2 certificate = request.CreateSelfSigned(properties.ValidFrom, properties.ValidTo))
                {
                    // Round-tripping through PFX gives a certificate whose key lives in a key
                    // container, with the exportability asked for.
                    X509KeyStorageFlags flags = properties.IsPrivateKeyExportable ? X509KeyStorageFlags.Exportable : X509KeyStorageFlags.DefaultKeySet;
                    return new X509Certificate2(certificate.Export(X509ContentType.Pfx), (string)null, flags | X509KeyStorageFlags.PersistKeySet);
                }
            }
        }

        public void Dispose()
        {
            this.isOpen = false;
        }
    }
}
