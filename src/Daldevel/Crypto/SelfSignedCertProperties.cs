/*
 * The defaults describe a certificate for the subject cn=self with a 4096-bit key, valid from
 * yesterday to ten years after today in local time, with a private key that is not exportable.
 * Callers change only what they need before passing the object to CreateSelfSignedCertificate.
 */
using System;
using System.Security.Cryptography.X509Certificates;

namespace Daldevel.Crypto
{
    /// <summary>
    /// What CryptContext.CreateSelfSignedCertificate makes: subject, validity and key size.
    /// </summary>
    public class SelfSignedCertProperties
    {
        public SelfSignedCertProperties()
        {
            DateTime today = DateTime.Today;
            this.ValidFrom = today.AddDays(-1);
            this.ValidTo = today.AddYears(10);
            this.Name = new X500DistinguishedName("cn=self");
            this.KeyBitLength = 4096;
        }

        public bool IsPrivateKeyExportable { get; set; }

        public int KeyBitLength { get; set; }

        public X500DistinguishedName Name { get; set; }

        public DateTime ValidFrom { get; set; }

        public DateTime ValidTo { get; set; }
    }
}
