using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace Daldevel.AzureManagement
{
    /// <summary>
    /// A certificate to upload to a hosted service: Data is the Base64 content of the file
    /// (CertificateFormat "pfx" or "cer"), opened with Password.
    /// </summary>
    public class CertificateFile
    {
        public string CertificateFormat { get; set; }

        public string Data { get; set; }

        public string Password { get; set; }

        /// <summary>
        /// The certificate in Data; null when Data can't be read with Password.
        /// </summary>
        public X509Certificate2 X509Certificate2
        {
            get
            {
                if (string.IsNullOrEmpty(this.Data))
                {
                    return null;
                }

                try
                {
                    return new X509Certificate2(Convert.FromBase64String(this.Data), this.Password, X509KeyStorageFlags.Exportable);
                }
                catch (FormatException)
                {
                    return null;
                }
                catch (CryptographicException)
                {
                    return null;
                }
            }
        }
    }
}
