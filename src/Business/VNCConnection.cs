/*
 * Holds the settings of a VNC connection: host and proxy, display, input, encoding and compression
 * options, plus two credential sets. The passwords are kept only in encrypted form, in
 * SafePassword and MsSafePassword, behind XmlIgnore wrappers that share one Key(). DoSetPassword
 * writes one incoming password into both. ClearPassword empties both passwords, while
 * ClearCredential empties the Ms user name and domain.
 */
using System;
using Daldevel.RemoteDesktopManager.Managers;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class VNCConnection : BaseConnection
    {
        /// <summary>
        /// Each assignment repeats its property's DefaultValue, so elements omitted by
        /// XmlSerializer are restored on read. For example, CustomCompressionLevel and
        /// JPEGCompressionLevel start at 6, EmbeddedDelayx64Only at -1 and ShowStatus at true.
        /// </summary>
        public VNCConnection()
        {
            this.ConfigFileName = String.Empty;
            this.Host = String.Empty;
            this.Options = String.Empty;
            this.SafePassword = String.Empty;
            this.EmbeddedConfiguration = String.Empty;
            this.MsUser= string.Empty;
            this.MsSafePassword = string.Empty;
            this.MsDomain = string.Empty;
            this.DSM = string.Empty;
            this.StretchMode = false;
            this.ShowStatus = true;
            this.ScreenColorDepth = VNCColorDepth.CFull;
            this.ViewOnly = false;
            this.EmbeddedDelayx64Only = -1;
            this.RequestSharedSession = true;
            this.MouseCursorMode = VNCCursorMode.TrackLocally;
            this.EmulateThreeButton = true;
            this.SwapMouseButtons = false;
            this.PreferredEncoding = VNCEncoding.Hextile;
            this.CustomCompressionLevel = 6;
            this.JPEGCompressionLevel = 6;
            this.DisableClipboard = false;
            this.ProxyHost = string.Empty;
        }

        [DefaultValue("")]
        public string ConfigFileName
        {
            get; set;
        }

        [DefaultValue(6)]
        public int CustomCompressionLevel
        {
            get; set;
        }

        [DefaultValue("")]
        public string DSM
        {
            get; set;
        }

        [DefaultValue(false)]
        public bool DisableClipboard
        {
            get; set;
        }

        [DefaultValue("")]
        public string EmbeddedConfiguration
        {
            get; set;
        }

        [DefaultValue(-1)]
        public int EmbeddedDelayx64Only
        {
            get; set;
        }

        [DefaultValue(true)]
        public bool EmulateThreeButton
        {
            get; set;
        }

        [DefaultValue(false)]
        public bool FullScreen
        {
            get; set;
        }

        [DefaultValue("")]
        public string Host
        {
            get; set;
        }
        
        [DefaultValue(6)]
        public int JPEGCompressionLevel
        {
            get; set;
        }
       
        [DefaultValue(VNCCursorMode.TrackLocally)]
        public VNCCursorMode MouseCursorMode
        {
            get; set;
        }

        [DefaultValue("")]
        public string MsDomain
        {
            get; set;
        }

        /// <summary>
        /// Wraps MsSafePassword the same way Password wraps SafePassword, with the same Key(). Null
        /// or empty maps to String.Empty in both directions, without calling SecurityManager.
        /// </summary>
        [XmlIgnore]
        public string MsPassword
        {
            get
            {
                if (String.IsNullOrEmpty(MsSafePassword))
                    return String.Empty;

                return SecurityManager.DecryptBasic(MsSafePassword, Key());
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    MsSafePassword = String.Empty;
                    return;
                }

                MsSafePassword = SecurityManager.EncryptBasic(value, Key());
            }
        }

        [DefaultValue("")]
        public string MsSafePassword
        {
            get; set;
        }

        [DefaultValue("")]
        public string MsUser
        {
            get; set;
        }

        [DefaultValue("")]
        public string Options
        {
            get; set;
        }
        
        [DefaultValue("")]
        public string OtherParameters
        {
            get; set;
        }       

        /// <summary>
        /// Null or empty SafePassword reads as String.Empty without decrypting. Null or empty input
        /// stores String.Empty instead of encrypting.
        /// </summary>
        [XmlIgnore]
        public string Password
        {
            get
            {
                if (String.IsNullOrEmpty(SafePassword))
                    return String.Empty;

                return SecurityManager.DecryptBasic(SafePassword, Key());
            } 
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    SafePassword = String.Empty;
                    return;
                }

                SafePassword = SecurityManager.EncryptBasic(value, Key());
            }
        }

        [DefaultValue(VNCEncoding.Hextile)]
        public VNCEncoding PreferredEncoding
        {
            get; set;
        }

        [DefaultValue("")]
        public string ProxyHost
        {
            get; set;
        }

        [DefaultValue(true)]
        public bool RequestSharedSession
        {
            get; set;
        }

        [DefaultValue("")]
        public string SafePassword
        {
            get; set;
        }

        [DefaultValue(false)]
        public bool Scaled
        {
            get; set;
        }

        [DefaultValue(VNCColorDepth.CFull)]
        public VNCColorDepth ScreenColorDepth
        {
            get; set;
        }

        [DefaultValue(true)]
        public bool ShowStatus
        {
            get; set;
        }

        [DefaultValue(false)]
        public bool StretchMode
        {
            get; set;
        }

        [DefaultValue(false)]
        public bool SwapMouseButtons
        {
            get; set;
        }
        

        [DefaultValue(false)]
        public bool UseConfigFile
        {
            get; set;
        }

        
        [DefaultValue(VNCEmbeddedType.Default)]
        public VNCEmbeddedType VNCEmbeddedType
        {
            get; set;
        }

        
        [DefaultValue(VNCType.RealVNC)]
        public VNCType VNCType
        {
            get; set;
        }

        [DefaultValue(false)]
        public bool ViewOnly
        {
            get; set;
        }

        /// <summary>
        /// Clears the Ms user name and domain after the base credentials. Host, ProxyHost and both
        /// passwords are left; the passwords are cleared by ClearPassword.
        /// </summary>
        public override void ClearCredential()
        {
            base.ClearCredential();
            MsUser = string.Empty;
            MsDomain = string.Empty;
        }

        /// <summary>
        /// Empties both encrypted passwords, so neither credential set keeps a password.
        /// </summary>
        public override void ClearPassword()
        {
            base.ClearPassword();
            Password = string.Empty;
            MsPassword = string.Empty;
        }

        /// <summary>
        /// Shallow MemberwiseClone copy; the members declared here are strings, ints, bools and
        /// enums, so their copied values act independently.
        /// </summary>
        public VNCConnection Clone()
        {
            VNCConnection clone = MemberwiseClone() as VNCConnection;
            return clone;
        }

        /// <summary>
        /// Accepts only ConnectionType.VNC and a non-null value. It then sets both Password and
        /// MsPassword to the same text, so after a successful call the two stored passwords decrypt
        /// to the same value. Any other type or a null password returns false and changes nothing.
        /// </summary>
        protected internal override bool DoSetPassword(ConnectionType connectionTypeValue, string subConnectionType, string password)
        {
            if (connectionTypeValue != ConnectionType.VNC || password == null)
            {
                return false;
            }

            Password = password;
            MsPassword = password;
            return true;
        }
      
        /// <summary>
        /// One key serves both SafePassword and MsSafePassword.
        /// </summary>
        private static string Key()
        {
            return "VNC_CONNECTION_KEY_PLACEHOLDER";
        }
    }
}
