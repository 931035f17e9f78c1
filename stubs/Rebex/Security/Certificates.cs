// Stand-in for the Rebex libraries (paid, not used): certificates, chains and stores, handed on to
// the framework's X.509 classes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace Rebex.Security.Certificates
{
    public enum SignatureHashAlgorithm
    {
        MD5,
        SHA1
    }

    public enum CertificateFindOptions
    {
        Default = 0
    }

    public enum CertificateStoreName
    {
        Root
    }

    public enum ValidationOptions
    {
        None = 0
    }

    [Flags]
    public enum ValidationStatus
    {
        TimeNotValid = 0x1,
        Revoked = 0x4,
        UnknownCA = 0x8,
        RootNotTrusted = 0x10,
        IncompleteChain = 0x20,
        Malformed = 0x40,
        CnNotMatch = 0x80,
        UnknownError = 0x100000
    }

    public class DistinguishedName
    {
        public DistinguishedName(string name)
        {
            this.Name = name;
        }

        public string Name { get; private set; }

        public override string ToString()
        {
            return this.Name;
        }
    }

    public class Certificate
    {
        public Certificate(X509Certificate2 certificate)
        {
            this.X509 = certificate;
        }

        internal X509Certificate2 X509 { get; private set; }

        public byte[] GetCertHash()
        {
            return this.X509.GetCertHash();
        }

        public string GetCommonName()
        {
            return this.X509.GetNameInfo(X509NameType.SimpleName, false);
        }

        public DateTime GetEffectiveDate()
        {
            return this.X509.NotBefore;
        }

        public DateTime GetExpirationDate()
        {
            return this.X509.NotAfter;
        }

        public string GetIssuerName()
        {
            return this.X509.Issuer;
        }

        public string GetSubjectName()
        {
            return this.X509.Subject;
        }
    }

    public class ValidationResult
    {
        internal ValidationResult(ValidationStatus status, int errorCode)
        {
            this.Status = status;
            this.ErrorCode = errorCode;
        }

        public int ErrorCode { get; private set; }
        public ValidationStatus Status { get; private set; }

        public bool Valid
        {
            get { return this.Status == 0; }
        }
    }

    public class CertificateChain
    {
        private readonly List<Certificate> certificates;

        public CertificateChain(IEnumerable<Certificate> certificates)
        {
            this.certificates = certificates.ToList();
        }

        public Certificate LeafCertificate
        {
            get { return this.certificates.FirstOrDefault(); }
        }

        /// <summary>
        /// The last certificate of the chain when it is self-signed, otherwise null.
        /// </summary>
        public Certificate RootCertificate
        {
            get
            {
                Certificate last = this.certificates.LastOrDefault();
                return last != null && last.X509.Subject == last.X509.Issuer ? last : null;
            }
        }

        public static CertificateChain BuildFrom(Certificate certificate)
        {
            using (var chain = new X509Chain())
            {
                chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
                chain.Build(certificate.X509);
                return new CertificateChain(chain.ChainElements.Cast<X509ChainElement>().Select(e => new Certificate(e.Certificate)));
            }
        }

        public ValidationResult Validate(string serverName, ValidationOptions options)
        {
            ValidationStatus status = 0;
            int errorCode = 0;
            using (var chain = new X509Chain())
            {
                chain.ChainPolicy.RevocationMode = X509RevocationMode.Online;
                foreach (Certificate extra in this.certificates.Skip(1))
                {
                    chain.ChainPolicy.ExtraStore.Add(extra.X509);
                }

                try
                {
                    chain.Build(this.LeafCertificate.X509);
                }
                catch (CryptographicException ex)
                {
                    return new ValidationResult(ValidationStatus.Malformed, ex.HResult);
                }

                foreach (X509ChainStatus chainStatus in chain.ChainStatus)
                {
                    switch (chainStatus.Status)
                    {
                        case X509ChainStatusFlags.NoError:
                        case X509ChainStatusFlags.RevocationStatusUnknown:
                        case X509ChainStatusFlags.OfflineRevocation:
                            break;
                        case X509ChainStatusFlags.NotTimeValid:
                        case X509ChainStatusFlags.NotTimeNested:
                            status |= ValidationStatus.TimeNotValid;
                            break;
                        case X509ChainStatusFlags.Revoked:
                            status |= ValidationStatus.Revoked;
                            break;
                        case X509ChainStatusFlags.UntrustedRoot:
                            status |= ValidationStatus.RootNotTrusted;
                            break;
                        case X509ChainStatusFlags.PartialChain:
                            status |= ValidationStatus.IncompleteChain;
                            break;
                        case X509ChainStatusFlags.NotSignatureValid:
                        case X509ChainStatusFlags.InvalidExtension:
                            status |= ValidationStatus.Malformed;
                            break;
                        default:
                            status |= ValidationStatus.UnknownError;
                            errorCode = (int)chainStatus.Status;
                            break;
                    }
                }
            }

            if (!string.IsNullOrEmpty(serverName) && !MatchesName(this.LeafCertificate.GetCommonName(), serverName))
            {
                status |= ValidationStatus.CnNotMatch;
            }

            return new ValidationResult(status, errorCode);
        }

        private static bool MatchesName(string certificateName, string serverName)
        {
            if (string.Equals(certificateName, serverName, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            int dot = serverName.IndexOf('.');
            return certificateName != null && certificateName.StartsWith("*.", StringComparison.Ordinal) && dot > 0
                   && string.Equals(certificateName.Substring(1), serverName.Substring(dot), StringComparison.OrdinalIgnoreCase);
        }
    }

    public class CertificateStore
    {
        private readonly X509Store store;

        public CertificateStore(string name)
        {
            this.store = new X509Store(name, StoreLocation.CurrentUser);
        }

        public CertificateStore(CertificateStoreName name)
        {
            // The name argument is ignored, and the current user's Root store is opened every
            // time; Rebex opens the store that the argument names.
            this.store = new X509Store(StoreName.Root, StoreLocation.CurrentUser);
        }

        public void AddCertificate(Certificate certificate)
        {
            this.store.Open(OpenFlags.ReadWrite);
            try
            {
                this.store.Add(certificate.X509);
            }
            finally
            {
                this.store.Close();
            }
        }

        public Certificate[] FindCertificates(CertificateFindOptions options)
        {
            return this.FindCertificates(null, options);
        }

        /// <summary>
        /// Certificates with a private key, issued by one of the issuers when any are given.
        /// </summary>
        public Certificate[] FindCertificates(DistinguishedName[] issuers, CertificateFindOptions options)
        {
            this.store.Open(OpenFlags.ReadOnly);
            try
            {
                return this.store.Certificates.Cast<X509Certificate2>()
                           .Where(c => c.HasPrivateKey && (issuers == null || issuers.Length == 0 || issuers.Any(i => string.Equals(i.Name, c.Issuer, StringComparison.OrdinalIgnoreCase))))
                           .Select(c => new Certificate(c))
                           .ToArray();
            }
            finally
            {
                this.store.Close();
            }
        }
    }
}
