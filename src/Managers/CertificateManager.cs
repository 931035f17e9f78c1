/*
 * Wraps Windows certificate store work: thumbprint lookups with an in-memory cache, installing a
 * certificate with persisted machine keys, and generating self-signed certificates through a
 * crypto context. It also exports to a PFX file, maps key-size enum values to bit counts and
 * validates distinguished names. Both Is... checks go through FindCertificate and so share its
 * cache.
 */
using System.Collections;
using System.Security.Cryptography.X509Certificates;
using Daldevel.Crypto;
using System.IO;
using System.Windows.Forms;
using System.Security.Cryptography;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class CertificateManager
    {
        /// <summary>
        /// Maps a thumbprint to the found certificate. The key ignores store name and location, so
        /// a thumbprint found in one store is returned for later lookups in any store. Misses are
        /// not stored, so each miss opens the store again.
        /// </summary>
        private static readonly Hashtable certificateCache = new Hashtable();
       public static X509Certificate2 FindCertificate(string thumbprint, StoreName storeName, StoreLocation storeLocation)
        {
            // The lock covers both the cache check and the store search, so concurrent callers
            // asking for a new thumbprint search one at a time.
            lock (certificateCache)
            {
                if(certificateCache.ContainsKey(thumbprint))
                {
                    return certificateCache[thumbprint] as X509Certificate2;
                }
                else
                {
                    X509Store store = new X509Store(storeName, storeLocation);
                    store.Open(OpenFlags.ReadOnly);

                    X509Certificate2Collection certificates = store.Certificates;

                    // validOnly is false, so expired or untrusted certificates are still found.
                    X509Certificate2Collection collection = certificates.Find(X509FindType.FindByThumbprint, thumbprint, false);

                    store.Close();

                    if (collection.Count > 0)
                    {
                        certificateCache[thumbprint] = collection[0];
                        return collection[0];
                    }

                    return null;
                }
            }
        }

        public static X509Certificate2 Generate(SelfSignedCertProperties properties)
        {
            using (CryptContext context = new CryptContext())
            {
                context.Open();
                return context.CreateSelfSignedCertificate(properties);
            }
        }

        public static X509Certificate2 InstallCertificate(X509Certificate2 certificate, StoreName storeName, StoreLocation storeLocation)
        {
            X509Store store = new X509Store(storeName, storeLocation);
            store.Open(OpenFlags.ReadWrite);

            // The certificate goes out to PFX bytes and back in with MachineKeySet and
            // PersistKeySet, so its key is kept in the machine key store. The re-imported instance
            // is the one added to the store and returned.
            byte[] pfx = certificate.Export(X509ContentType.Pfx);
            certificate = new X509Certificate2(pfx, (string)null, X509KeyStorageFlags.MachineKeySet | X509KeyStorageFlags.PersistKeySet);

            store.Add(certificate);

            store.Close();

            return certificate;
        }

        public static bool IsCertificateHasPrivateKey(string thumbprint, StoreName storeName, StoreLocation storeLocation)
        {
            // A null or empty thumbprint returns false without opening the store.
            if (string.IsNullOrEmpty(thumbprint) || string.IsNullOrEmpty(thumbprint))
            {
                return false;
            }

            X509Certificate2 cert = FindCertificate(thumbprint, storeName, storeLocation);
            return cert != null && cert.HasPrivateKey;
        }

        public static bool IsValidateCertificate(string thumbprint, StoreName storeName, StoreLocation storeLocation)
        {
            if (string.IsNullOrEmpty(thumbprint) || string.IsNullOrEmpty(thumbprint))
            {
                return false;
            }

            return !(FindCertificate(thumbprint, storeName, storeLocation) == null);
        }

        public static int KeySizeToInt(CertificateKeySize value)
        {
            switch (value)
            {
                case CertificateKeySize.K384: { return 384; }
                case CertificateKeySize.K512: { return 512; }
                case CertificateKeySize.K1024: { return 1024; }
                case CertificateKeySize.K2048: { return 2048; }
                case CertificateKeySize.K8192: { return 8192; }
                case CertificateKeySize.K16384: { return 16384; }
                // Any value not listed above maps to 4096.
                default: { return 4096; }
            };
        }

        public static void SaveToPfx(X509Certificate2 certificate, string fileName, string password)
        {
            if (string.IsNullOrEmpty(fileName) || certificate == null) { return; }
            // An empty password is turned into null, so the PFX is exported without a password.
            if (password == string.Empty) { password = null; }
            using (Stream str = System.IO.File.Create(fileName))
            {
                byte[] pfx = certificate.Export(X509ContentType.Pfx, password);
                str.Write(pfx, 0, pfx.Length);
                str.Close();
            }
        }

        /// <summary>
        /// Returns true when the text parses as an X.500 name. A CryptographicException is shown as
        /// a validation message at the optional control and gives false.
        /// </summary>
        public static bool ValidateDN(string distinguishedName, Control control = null)
        {
            try
            {
                X500DistinguishedName name = new X500DistinguishedName(distinguishedName);
                return true;
            }
            catch (CryptographicException exc)
            {
                UIManager.ShowValidationMessage(exc.Message, control);
            }
            return false;
        }
    }
}
