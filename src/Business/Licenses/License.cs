using System;

namespace Daldevel.RemoteDesktopManager.Business.Licenses
{
    /// <summary>
    /// Stand-in for the product's licence key scheme, which is not part of this code: no serial
    /// is ever decoded or accepted and no key or trial serial is made, so every registration
    /// check refuses and the program runs as it does with no key.
    /// </summary>
    public class License
    {
        #region Enums

        public enum RegistrationError
        {
            Success,
            EmptyRegID,
            NoMatch,
            BlackListed,
            Expired,
            TrialExpired,
            ValidForAnOlderVersion
        }

        #endregion

        #region Constructors

        private License()
        {
        }

        #endregion

        #region Properties

        public int LicenseCount { get; private set; }

        public string RegID { get; private set; }

        public DateTime RegistrationDate { get; private set; }

        public string Serial { get; private set; }

        public bool Subscription { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// The licence held by a serial, or null when the serial holds none (always, here).
        /// </summary>
        public static License ExtractKey(string serial)
        {
            return null;
        }

        public static string GenerateKey(string registrationName, string productName, string productVersion)
        {
            return string.Empty;
        }

        /// <summary>
        /// No key is made: the licence returned holds an empty serial, which no check accepts.
        /// </summary>
        public static License GenerateKey(string registrationName, string productName, string productVersion, DateTime registrationDate, int licenseCount)
        {
            return new License { RegID = registrationName, RegistrationDate = registrationDate, LicenseCount = licenseCount, Serial = string.Empty };
        }

        public static DateTime? GetExpiration(string serial, string productName, string productVersion)
        {
            return null;
        }

        public static int GetLicenseCount(string serial, string productName, string productVersion)
        {
            return 0;
        }

        public static DateTime GetTrialExpiration(License license)
        {
            return DateTime.MinValue;
        }

        public static string GetTrialSerial(string productName, string productVersion)
        {
            return string.Empty;
        }

        public static bool IsInvalid(string serial)
        {
            return !string.IsNullOrEmpty(serial) && ExtractKey(serial) == null;
        }

        public static bool IsProduct(string serial, string productName)
        {
            License license = ExtractKey(serial);
            return license != null && license.Match(productName);
        }

        public static bool IsSubscription(string serial)
        {
            License license = ExtractKey(serial);
            return license != null && license.Subscription;
        }

        public static bool IsTrial(string serial, string productName, string productVersion)
        {
            License license = ExtractKey(serial);
            return license != null && license.IsTrial(productName, productVersion);
        }

        public bool IsTrial(string productName, string productVersion)
        {
            return false;
        }

        public bool Match(string productName)
        {
            return false;
        }

        public bool Match(string productName, string productVersion)
        {
            return false;
        }

        #endregion
    }
}
