/*
 * Holds the settings of one RDP connection as auto-properties, most with a DefaultValue that the
 * constructor repeats, so new and deserialized objects start from the same values. The session and
 * gateway passwords are stored only in encrypted form. Password and GatewayPassword are XmlIgnore
 * wrappers that encrypt into SafePassword and GatewaySafePassword through SecurityManager, using
 * the key from Key(), so only the encrypted strings are serialized. UserNameFull and
 * GatewayUserNameFull build a domain-qualified name each time they are read. ApplyOverride,
 * ClearCredential and ClearPassword change RDP-specific fields around calls to BaseConnection, and
 * Clone returns a shallow copy.
 */
using System;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Managers;
using System.ComponentModel;

namespace Daldevel.RemoteDesktopManager.Business
{
    
    public class RDPConnection : BaseConnection
    {
        /// <summary>
        /// Assigns the same values as the DefaultValue attributes below. XmlSerializer leaves out a
        /// property whose value equals its DefaultValue, so on reading, the object keeps whatever
        /// this constructor set. If the two disagreed, such a value would come back changed. For
        /// example, BarPinned = true is not written, and it is restored here as true. Strings start
        /// as String.Empty rather than null so they match their "" defaults.
        /// </summary>
        public RDPConnection()
        {
            BarPinned = true;
            RedirectDirectX = true;
            GatewayUsageMethod = RDPGatewayUsageMethod.ProxyModeDetect;
            GatewayCredentialsSource = RDPGatewayCredentialsSource.AskMeLater;
            GatewayProfileUsageMethod = RDPGatewayProfileUsageMethod.Default;
            VideoPlaybackMode = RDPVideoPlaybackMode.Default;
            AudioQualityMode = RDPAudioQualityMode.Dynamic;
            Compression = true;
            LoadAddOns = true;
            GatewayHostname = String.Empty;
            GatewaySafePassword = String.Empty;
            GatewayDomain = String.Empty;
            GatewayUserName = String.Empty;
            GatewayCredentialConnectionGroup = String.Empty;
            GatewayCredentialDynamicValue = String.Empty;
            GatewayCredentialDynamicDescription = String.Empty;
            SafePassword = String.Empty;
            Winposstr = String.Empty;
            Domain = String.Empty;
            RemoteApplicationProgram = String.Empty;
            RemoteApplicationCmdLine = String.Empty;
            GatewayCredentialConnectionID = String.Empty;
            GatewayPersonalConnectionID = String.Empty;
            HyperVInstanceID = String.Empty;
            AzureInstanceID = 0;
            AzureRoleName = String.Empty;
            // Qualified with the namespace so it names the RDPType enum rather than the property
            // of the same name.
            RDPType = Daldevel.RemoteDesktopManager.RDPType.Normal;
            SmartSizingStreched = true;
            LoadBalanceInfo = String.Empty;
            AlternateFullAddress = String.Empty;
            WorkspaceId = String.Empty;
            KeyboardLayoutStr = String.Empty;
            MinInputSendInterval = 100;
            BandWidthAutoDetect = true;
            EnableCredSSPSupport = DefaultBoolean.Default;
            AccomodateWindowChromeMac = true;
            WindowsKeyPassthroughMac = true;
        }

        [DefaultValue(true)]
        public bool AccomodateWindowChromeMac
        {
            get; set;
        }

        [DefaultValue(false)]
        public bool AllowBackgroundInput
        {
            get; set;
        }

        [DefaultValue("")]
        public string AlternateFullAddress
        {
            get; set;
        }

        [DefaultValue(RDPApplicationExternal.Default)]
        public RDPApplicationExternal ApplicationExternalExternal
        {
            get; set;
        }

        [DefaultValue(false)]
        public bool AudioCaptureRedirectionMode
        {
            get; set;
        }

        [DefaultValue(RDPAudioQualityMode.Dynamic)]
        public RDPAudioQualityMode AudioQualityMode
        {
            get; set;
        }

        [DefaultValue(0)]
        public int AzureInstanceID
        {
            get; set;
        }

        [DefaultValue("")]
        public string AzureRoleName
        {
            get; set;
        }

        [DefaultValue(true)]
        public bool BandWidthAutoDetect
        {
            get; set;
        }

        [DefaultValue(true)]
        public bool BarPinned
        {
            get; set;
        }
        
        [DefaultValue(false)]
        public bool Centered
        {
            get; set;
        }

        [DefaultValue(RDPClientSpec.Default)]
        public RDPClientSpec ClientSpec
        {
            get; set;
        }
        
        [DefaultValue(true)]
        public bool Compression
        {
            get; set;
        }

        [DefaultValue(RDPNetworkConnectionType.Default)]
        public RDPNetworkConnectionType ConnectionType
        {
            get; set;
        }

        [DefaultValue(0)]
        public int CustomHeight
        {
            get; set;
        }

        [DefaultValue(0)]
        public int CustomWidth
        {
            get; set;
        }

        [DefaultValue("")]
        public string Domain
        {
            get; set;
        }
        
        [DefaultValue(DefaultBoolean.Default)]
        public DefaultBoolean EnableCredSSPSupport
        {
            get; set;
        }

        [DefaultValue("")]
        public string GatewayCredentialConnectionGroup
        {
            get; set;
        }

        [DefaultValue("")]
        public string GatewayCredentialConnectionID
        {
            get; set;
        }

        [DefaultValue("")]
        public string GatewayCredentialDynamicDescription
        {
            get; set;
        }

        [DefaultValue("")]
        public string GatewayCredentialDynamicValue
        {
            get; set;
        }

        [DefaultValue(RDPGatewayCredentialsSource.AskMeLater)]
        public RDPGatewayCredentialsSource GatewayCredentialsSource
        {
            get; set;
        }

        [DefaultValue("")]
        public string GatewayDomain
        {
            get; set;
        }

        [DefaultValue("")]
        public string GatewayHostname
        {
            get; set;
        }
        
        /// <summary>
        /// Plain-text view of GatewaySafePassword, excluded from XML serialization so that only the
        /// encrypted value is written.
        /// </summary>
        [XmlIgnore]
        public string GatewayPassword
        {
            get
            {
                // A null or empty stored value yields String.Empty without calling DecryptBasic,
                // so this getter never returns null.
                if (String.IsNullOrEmpty(GatewaySafePassword))
                    return String.Empty;

                return SecurityManager.DecryptBasic(GatewaySafePassword, Key());
            }
            set
            {
                // Null and empty input both store String.Empty instead of being encrypted, so the
                // getter's empty short-circuit applies. ClearCredential relies on this to wipe the
                // value.
                if (String.IsNullOrEmpty(value))
                {
                    GatewaySafePassword = String.Empty;
                    return;
                }

                // Uses the same Key() that the getter decrypts with.
                GatewaySafePassword = SecurityManager.EncryptBasic(value, Key());
            }
        }

        [DefaultValue("")]
        public string GatewayPersonalConnectionID
        {
            get; set;
        }

        [DefaultValue(RDPGatewayProfileUsageMethod.Default)]
        public RDPGatewayProfileUsageMethod GatewayProfileUsageMethod
        {
            get; set;
        }

        /// <summary>
        /// The persisted, encrypted form of GatewayPassword. The getter passes whatever non-empty
        /// value it holds to DecryptBasic, so it is meant to hold EncryptBasic output or be empty.
        /// </summary>
        [DefaultValue("")]
        public string GatewaySafePassword
        {
            get; set;
        }

        [DefaultValue(RDPGatewayUsageMethod.ProxyModeDetect)]
        public RDPGatewayUsageMethod GatewayUsageMethod
        {
            get; set;
        }

        [DefaultValue("")]
        public string GatewayUserName
        {
            get; set;
        }

        /// <summary>
        /// Read-only, so XmlSerializer does not write it. It is recomputed on every read from
        /// GatewayUserName and GatewayDomain.
        /// </summary>
        public string GatewayUserNameFull
        {
            get
            {
                // A null or empty user name is returned as is, with no domain prefix and no
                // variable expansion; null stays null.
                if (String.IsNullOrEmpty(GatewayUserName))
                    return GatewayUserName;

                var ret = GatewayUserName;

                // A name that already contains a backslash keeps its own domain: GatewayUserName
                // "CORP\admin" with GatewayDomain "LAB" stays "CORP\admin". Otherwise,
                // GatewayDomain is passed through EnsureTraillingSlash and put in front of the
                // name. Variables are expanded after that join, so they are expanded in both
                // parts.
                if (!ret.Contains(@"\") && !String.IsNullOrEmpty(GatewayDomain))
                    ret = Utils.StringUtils.EnsureTraillingSlash(GatewayDomain) + ret;
                return VariableManager.ExpandVariables(ret);
            }
        }

        [DefaultValue("")]
        public string HyperVInstanceID
        {
            get; set;
        }

        [DefaultValue(0)]
        public int KeepAliveInterval
        {
            get; set;
        }

        [DefaultValue("")]
        public string KeyboardLayoutStr
        {
            get; set;
        }

        [DefaultValue(true)]
        public bool LoadAddOns
        {
            get; set;
        }

        [DefaultValue("")]
        public string LoadBalanceInfo
        {
            get; set;
        }

        [DefaultValue(100)]
        public int MinInputSendInterval
        {
            get; set;
        }

        [DefaultValue(0)]
        public int MinutesToIdleTimeout
        {
            get; set;
        }

        [DefaultValue(false)]
        public bool MultiMonitors
        {
            get; set;
        }

        [DefaultValue(false)]
        public bool NetworkAutoDetect
        {
            get; set;
        }

        [DefaultValue(false)]
        public bool NetworkLevelAuthentication
        {
            get; set;
        }

        /// <summary>
        /// Same encrypt-on-set, decrypt-on-get wrapper as GatewayPassword, here over SafePassword
        /// with the same Key(). Null or empty maps to String.Empty in both directions.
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

        [DefaultValue(false)]
        public bool PingForGateway
        {
            get; set;
        }

        [DefaultValue(false)]
        public bool PromptCredentialOnce
        {
            get; set;
        }

        [DefaultValue(RDPLogOffMethod.Default)]
        public RDPLogOffMethod RDPLogOffMethod
        {
            get; set;
        }

        [DefaultValue(RDPType.Normal)]
        public RDPType RDPType
        {
            get; set;
        }

        [DefaultValue(true)]
        public bool RedirectDirectX
        {
            get; set;
        }

        [DefaultValue(false)]
        public bool RedirectDrivesMac
        {
            get; set;
        }

        [DefaultValue(false)]
        public bool RedirectHomeMac
        {
            get; set;
        }

        [DefaultValue(false)]
        public bool RedirectRootMac
        {
            get; set;
        }

        /// <summary>
        /// Has no DefaultValue and is not set by the constructor, so it is null on a new object.
        /// Clone shares the same array instance with the copy.
        /// </summary>
        public string[] RedirectedDrives
        {
            get; set;
        }

        public string[] RedirectedDrivesMac
        {
            get; set;
        }

        [DefaultValue(false)]
        public bool RemoteApp
        {
            get; set;
        }

        [DefaultValue("")]
        public string RemoteApplicationCmdLine
        {
            get; set;
        }

        [DefaultValue("")]
        public string RemoteApplicationProgram
        {
            get; set;
        }

        [DefaultValue(false)]
        public bool RestrictedAdminMode
        {
            get; set;
        }

        [DefaultValue("")]
        public string SafePassword
        {
            get; set;
        }

        [DefaultValue(true)]
        public bool SmartSizingStreched
        {
            get; set;
        }

        [DefaultValue(false)]
        public bool UseEnhancedSessionMode
        {
            get; set;
        }

        [DefaultValue(false)]
        public bool UseRedirectionServerName
        {
            get; set;
        }

        [DefaultValue(false)]
        public bool UseWinposstr
        {
            get; set;
        }

        [DefaultValue("")]
        public string UserName
        {
            get; set;
        }

        /// <summary>
        /// Built like GatewayUserNameFull, from UserName and Domain. An empty name is returned
        /// unchanged. A backslash keeps the name's own domain; otherwise a non-empty Domain is
        /// prefixed. The result then goes through ExpandVariables.
        /// </summary>
        public string UserNameFull
        {
            get
            {
                if (String.IsNullOrEmpty(UserName))
                    return UserName;

                var ret = UserName;

                if (!ret.Contains(@"\") && !String.IsNullOrEmpty(Domain))
                    ret = Utils.StringUtils.EnsureTraillingSlash(Domain) + ret;

                return VariableManager.ExpandVariables(ret);

            }
        }

        [DefaultValue(RDPVideoPlaybackMode.Default)]
        public RDPVideoPlaybackMode VideoPlaybackMode
        {
            get; set;
        }

        [DefaultValue(true)]
        public bool WindowsKeyPassthroughMac
        {
            get; set;
        }

        [DefaultValue("")]
        public string Winposstr
        {
            get; set;
        }

        [DefaultValue("")]
        public string WorkspaceId
        {
            get; set;
        }

        /// <summary>
        /// Copies the override's values for each area whose flag is set, then always calls the base
        /// implementation, including when connectionOverride is null. applyCredentials is not read
        /// here; it is only passed on to the base.
        /// </summary>
        public override void ApplyOverride(BaseConnectionOverride connectionOverride, bool applyCredentials)
        {
            if (connectionOverride != null)
            {
                if (connectionOverride.OverrideCredential)
                {
                    // Only the password is copied under OverrideCredential in this method. It goes
                    // through the Password setter, so it is re-encrypted with this class's key,
                    // and a null or empty value clears SafePassword.
                    Password = connectionOverride.Password;
                }

                if (connectionOverride.OverrideScreenSize)
                {
                    CustomHeight = connectionOverride.CustomHeight;
                    CustomWidth = connectionOverride.CustomWidth;
                }

                // All eight gateway fields are assigned unconditionally, so an empty value in the
                // override blanks the matching field rather than keeping the old one.
                if (connectionOverride.OverrideGateway)
                {
                    GatewayCredentialConnectionID = connectionOverride.GatewayCredentialConnectionID;
                    GatewayPersonalConnectionID = connectionOverride.GatewayPersonalConnectionID;
                    GatewayCredentialConnectionGroup = connectionOverride.GatewayCredentialConnectionGroup;
                    GatewayCredentialDynamicValue = connectionOverride.GatewayCredentialDynamicValue;
                    GatewayCredentialDynamicDescription = connectionOverride.GatewayCredentialDynamicDescription;
                    GatewayUserName = connectionOverride.GatewayUserName;
                    GatewayDomain = connectionOverride.GatewayDomain;
                    GatewayPassword = connectionOverride.GatewayPassword;
                }

            }
            // Runs after the RDP-specific copy and outside the null check.
            base.ApplyOverride(connectionOverride, applyCredentials);
        }

        /// <summary>
        /// Base credentials are cleared first, then the gateway connection ID, domain, user name
        /// and password. GatewayPersonalConnectionID and the group and dynamic value/description
        /// fields are left unchanged.
        /// </summary>
        public override void ClearCredential()
        {
            base.ClearCredential();
            GatewayCredentialConnectionID = String.Empty;
            GatewayDomain = String.Empty;
            GatewayUserName = String.Empty;
            GatewayPassword = String.Empty;
        }

        /// <summary>
        /// Empties only the session password (SafePassword). The gateway password is cleared by
        /// ClearCredential, not here.
        /// </summary>
        public override void ClearPassword()
        {
            base.ClearPassword();
            Password = String.Empty;
        }

        /// <summary>
        /// MemberwiseClone makes a shallow copy. Strings and value-type fields act independently,
        /// but RedirectedDrives and RedirectedDrivesMac are the same array instances in both
        /// objects, so changing an element in one shows in the other. The copy has the object's own
        /// runtime type, so the as cast succeeds.
        /// </summary>
        public RDPConnection Clone()
        {
            return MemberwiseClone() as RDPConnection;
        }

        /// <summary>
        /// Returns the constant key passed to both EncryptBasic and DecryptBasic for SafePassword
        /// and GatewaySafePassword. Stored values were encrypted with it, so the getters depend on
        /// it staying the same.
        /// </summary>
        private static string Key()
        {
            return "RDP_CONNECTION_KEY_PLACEHOLDER";
        }

    }
}
