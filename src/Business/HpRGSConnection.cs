/*
 * Holds the settings of one HP RGS connection and turns the stored values into what a session
 * needs. Most fields the constructor sets get the same value named in their DefaultValue
 * attribute. XmlSerializer skips values equal to that attribute when saving, so omitted ones
 * reload unchanged. The password is kept only in encrypted form in EncryptedPassword; Password
 * encrypts and decrypts through SecurityManager with the class key. UserNameFull joins domain and
 * user name and expands variables, Properties parses free-text name=value lines, and the DoSet
 * overrides accept credentials only when addressed to the HpRgs type.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class HpRGSConnection : BaseConnection
    {
        public HpRGSConnection()
        {
            this.OtherProperties = string.Empty;
            this.Server = string.Empty;
            this.UserName = string.Empty;
            this.Domain = string.Empty;
            // Goes through the Password setter, so EncryptedPassword receives the encrypted form
            // of the empty string.
            this.Password = string.Empty;
            this.Port = 42966;
            this.EmbeddedConfiguration = string.Empty;
            this.ConfigFileName = string.Empty;
            this.MatchDisplayResolution = true;
            this.MatchDisplayLayout = true;
            this.Stereo = true;
            this.AudioQuality = HpRGSAudio.Medium;
            this.EnableClipboard = true;
            this.EnableUSB = true;
            this.EnableMic = true;
            this.EnableAudio = true;
            this.IsMenuBar = true;
            this.IsAutoMenubarEnabled = true;
            // The three timeouts rise in order: warning first, then dialog, then error.
            this.TimeoutWarning = 10000;
            this.TimeoutDialog = 20000;
            this.TimeoutError = 30000;
        }

        [System.ComponentModel.DefaultValue(HpRGSAudio.Medium)]
        public HpRGSAudio AudioQuality { get; set; }

        public string UserNameFull
        {
            get
            {
                // A null or empty user name is returned as is, with no domain prefix and no
                // variable expansion.
                if (string.IsNullOrEmpty(this.UserName))
                    return UserName;

                var UserNameToReturn = this.UserName;

                // A name already containing a backslash is treated as domain-qualified and left
                // alone; otherwise a non-empty domain, passed through EnsureTraillingSlash, is put
                // in front.
                if (!UserNameToReturn.Contains("\\") && !string.IsNullOrEmpty(this.Domain))
                    UserNameToReturn = this.Domain.EnsureTraillingSlash() + UserNameToReturn;

                return VariableManager.ExpandVariables(UserNameToReturn);
            }
        }

        [System.ComponentModel.DefaultValue("")]
        public string ConfigFileName { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string EmbeddedConfiguration { get; set; }

        [System.ComponentModel.DefaultValue(true)]
        public bool EnableAudio { get; set; }

        [System.ComponentModel.DefaultValue(true)]
        public bool EnableClipboard { get; set; }

        [System.ComponentModel.DefaultValue(true)]
        public bool EnableMic { get; set; }

        [System.ComponentModel.DefaultValue(true)]
        public bool EnableUSB { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string EncryptedPassword { get; set; }

        [System.ComponentModel.DefaultValue(false)]
        public bool ForceExternalApplication { get; set; }

        [System.ComponentModel.DefaultValue(false)]
        public bool IsBordersEnabled { get; set; }

        [System.ComponentModel.DefaultValue(true)]
        public bool IsMenuBar { get; set; }

        [System.ComponentModel.DefaultValue(true)]
        public bool MatchDisplayLayout { get; set; }

        [System.ComponentModel.DefaultValue(true)]
        public bool MatchDisplayResolution { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string OtherProperties { get; set; }

        /// <summary>
        /// XmlIgnore keeps the plain password out of the serialized data; only EncryptedPassword is
        /// written, and each read decrypts it again.
        /// </summary>
        [XmlIgnore]
        public string Password
        {
            get { return SecurityManager.DecryptBasic(this.EncryptedPassword, HpRGSConnection.Key()); }
            set { this.EncryptedPassword = SecurityManager.EncryptBasic(value, HpRGSConnection.Key()); }
        }

        [System.ComponentModel.DefaultValue(42966)]
        public int Port { get; set; }

        public KeyValuePair<string, string>[] Properties
        {
            get
            {
                var pairs = new List<KeyValuePair<string, string>>();
                if (!string.IsNullOrEmpty(this.OtherProperties))
                {
                    // Turns CRLF and lone CR into LF so text with any line ending splits the same
                    // way; the split then drops empty lines.
                    var properties = this.OtherProperties.Replace("\r\n", "\n").Replace("\r", "\n");
                    var lines = properties.Split(new[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (var line in lines)
                    {
                        if (!string.IsNullOrEmpty(line) && line.Contains("="))
                        {
                            // Empty parts are removed, so a line is kept only when it yields
                            // exactly two parts. For example, ' width = 10 ' gives (width, 10),
                            // while 'a=b=c', 'key=' and '=value' are skipped. Duplicate keys are
                            // all kept in input order.
                            var keyValues = line.Split(new[] { "=" }, StringSplitOptions.RemoveEmptyEntries);
                            if (keyValues.Length == 2)
                                pairs.Add(new KeyValuePair<string, string>(keyValues[0].Trim(), keyValues[1].Trim()));
                        }
                    }
                }

                return pairs.ToArray();
            }
        }

        [System.ComponentModel.DefaultValue("")]
        public string Server { get; set; }

        [System.ComponentModel.DefaultValue(false)]
        public bool ShowLoginDialog { get; set; }

        [System.ComponentModel.DefaultValue(false)]
        public bool ShowSplashScreen { get; set; }

        [System.ComponentModel.DefaultValue(true)]
        public bool Stereo { get; set; }

        [System.ComponentModel.DefaultValue(20000)]
        public int TimeoutDialog { get; set; }

        [System.ComponentModel.DefaultValue(30000)]
        public int TimeoutError { get; set; }

        [System.ComponentModel.DefaultValue(10000)]
        public int TimeoutWarning { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string UserName { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string Domain { get; set; }

        [System.ComponentModel.DefaultValue(true)]
        public bool IsAutoMenubarEnabled { get; set; }

        /// <summary>
        /// MemberwiseClone makes a shallow copy; reference-typed fields, including inherited ones,
        /// are shared with the original.
        /// </summary>
        public HpRGSConnection Clone()
        {
            return MemberwiseClone() as HpRGSConnection;
        }

        public override void ClearPassword()
        {
            base.ClearPassword();
            this.Password = string.Empty;
        }

        public override void ClearCredential()
        {
            // Clears user name, domain and password after the base class clears its own
            // credentials.
            base.ClearCredential();
            UserName = string.Empty;
            Domain = string.Empty;
            Password = string.Empty;
        }

        protected internal override bool DoSetPassword(ConnectionType connectionTypeValue, string subConnectionType, string password)
        {
            // Returns false without changing anything when the request targets another connection
            // type or passes null, so the caller can tell whether this object took the value.
            if (connectionTypeValue != ConnectionType.HpRgs || password == null)
                return false;

            Password = password;
            return true;
        }

        protected internal override bool DoSetUserName(ConnectionType connectionTypeValue, string subConnectionType, string userName)
        {
            if (connectionTypeValue != ConnectionType.HpRgs || userName == null)
                return false;

            UserName = userName;
            return true;
        }

        protected internal override bool DoSetDomain(ConnectionType connectionTypeValue, string subConnectionTypeValue, string domain)
        {
            if (connectionTypeValue != ConnectionType.HpRgs || domain == null)
                return false;

            Domain = domain;
            return true;
        }

        /// <summary>
        /// One fixed key serves both encryption and decryption; changing it leaves existing
        /// EncryptedPassword values unable to decrypt to their original text.
        /// </summary>
        private static string Key()
        {
            return "{HPRGS-PASSWORD-KEY-PLACEHOLDER}";
        }
    }
}
