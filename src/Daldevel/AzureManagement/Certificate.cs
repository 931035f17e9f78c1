using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace Daldevel.AzureManagement
{
    /// <summary>
    /// A certificate of a hosted service; Data is its Base64 public part.
    /// </summary>
    public class Certificate
    {
        /// <summary>
        /// The CN of the subject; null when the data can't be read.
        /// </summary>
        public string CommonName
        {
            get
            {
                X509Certificate2 certificate = this.X509Certificate2;
                return certificate == null ? null : certificate.GetNameInfo(X509NameType.SimpleName, false);
            }
        }

        public string Data { get; set; }

        public HostedService HostedService { get; set; }

        public string Thumbprint { get; set; }

        public string ThumbprintAlgorithm { get; set; }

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
                    return new X509Certificate2(Convert.FromBase64String(this.Data));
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
