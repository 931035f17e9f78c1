/*
 * Holds the VPN settings attached to a connection: which VPN client to use, its profile,
 * credentials, wait times, close and connect modes, and the commands to run around connecting and
 * disconnecting. The type is XML-serialized, and DefaultValue attributes let XmlSerializer omit
 * members still at their defaults; the constructor sets members to those same defaults, and
 * ShouldSerialize methods drop an empty add-on or command list. The plain-text passwords are
 * XmlIgnore views that encrypt into and decrypt from the Safe password properties with one shared
 * key. Credential overrides and the DoSet methods go through the VPNTypeDescriptor that matches
 * Application and ApplicationSubType.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Business.VPNTypeDescriptors;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class VPNConnection : BaseConnection
    {
        #region Declaration
        /// <summary>
        /// Backs ExistingSessionWaitTime and starts at -1 to match its DefaultValue.
        /// </summary>
        private int existingSessionWaitTime = -1;
        #endregion

        /// <summary>
        /// Strings are set to empty rather than null so they equal their DefaultValue of empty, are
        /// omitted from XML, and can be read without null checks. Non-string values match their
        /// attributes too, such as SonicWaitTime 15, AdapterIPWaitTime -1, wait type Time and both
        /// command-enabled flags true.
        /// </summary>
        public VPNConnection()
        {
            ApplicationSubType = string.Empty;
            SonicWaitTime = 15;
            PersonalConnectionID = string.Empty;
            ExistingGatewayID = string.Empty;
            EmbeddedMicrosoftConfiguration = string.Empty;
            EmbeddedMicrosoftConfigurationFileName = string.Empty;
            ExistingSessionID = string.Empty;
            CiscoProfile = string.Empty;
            CiscoSafePassword = string.Empty;
            CiscoNoCertPwd = false;
            CiscoUserName = string.Empty;
            Domain = string.Empty;
            Name = string.Empty;
            Phonebook = string.Empty;
            PhonebookConnectionID = string.Empty;
            PhonebookEmbedded = string.Empty;
            PhonebookEmbeddedData = string.Empty;
            PhonebookEmbeddedBytes = null;
            PhoneBookType = PhonebookTypeList.Default;
            RasPhoneNumber = string.Empty;
            SafeSonicPassword = string.Empty;
            SonicProfile = string.Empty;
            SonicUserName = string.Empty;
            UserName = string.Empty;
            VPNSafePassword = string.Empty;
            PingCustomHost = string.Empty;
            VPNCredentialConnectionID = string.Empty;
            CredentialConnectionGroup = string.Empty;
            CredentialDynamicDescription = string.Empty;
            CredentialDynamicValue = string.Empty;
            VPNGroupName = string.Empty;
            AdapterName = string.Empty;
            DetectNetworkAdapterName = string.Empty;
            AdapterIPWaitTime = -1;
            IsAfterConnectCommandEnabled = true;
            IsBeforeDisconnectCommandEnabled = true;
            // An empty array rather than null; ShouldSerializeVPNConnectionCommands still leaves
            // it out of the XML.
            VPNConnectionCommands = new VPNConnectionCommand[0];
            VPNConnectionWaitType = VPNConnectionWaitType.Time;

            // A fresh AddOnConnection, so AddOn is not null after construction;
            // ShouldSerializeAddOn decides whether it is written.
            AddOn = new AddOnConnection();

            BeforeVPNConnectionCommandLine = string.Empty;
            BeforeVPNConnectionPromptMessage = string.Empty;
            BeforeVPNConnectionScriptFileName = string.Empty;
            AfterVPNConnectionCommandLine = string.Empty;
            AfterVPNConnectionPromptMessage = string.Empty;
            AfterVPNConnectionScriptFileName = string.Empty;

            BeforeVPNDisconnectionCommandLine = string.Empty;
            BeforeVPNDisconnectionPromptMessage = string.Empty;
            BeforeVPNDisconnectionScriptFileName = string.Empty;
            AfterVPNDisconnectionCommandLine = string.Empty;
            AfterVPNDisconnectionPromptMessage = string.Empty;
            AfterVPNDisconnectionScriptFileName = string.Empty;
        }

        #region Public Properties

        [DefaultValue(-1)]
        public int AdapterIPWaitTime { get; set; }

        [DefaultValue("")]
        public string AdapterName { get; set; }

        public AddOnConnection AddOn { get; set; }

        [DefaultValue("")]
        public string AfterVPNConnectionCommandLine { get; set; }

        [DefaultValue(ConnectionEventType.None)]
        public ConnectionEventType AfterVPNConnectionEvent { get; set; }

        [DefaultValue("")]
        public string AfterVPNConnectionPromptMessage { get; set; }

        [DefaultValue("")]
        public string AfterVPNConnectionScriptFileName { get; set; }

        [DefaultValue("")]
        public string AfterVPNDisconnectionCommandLine { get; set; }

        [DefaultValue(ConnectionEventType.None)]
        public ConnectionEventType AfterVPNDisconnectionEvent { get; set; }

        [DefaultValue("")]
        public string AfterVPNDisconnectionPromptMessage { get; set; }

        [DefaultValue("")]
        public string AfterVPNDisconnectionScriptFileName { get; set; }

        /// <summary>
        /// VPNName maps the Microsoft default to Name, and Application together with
        /// ApplicationSubType selects the VPNTypeDescriptor used for credentials.
        /// </summary>
        [DefaultValue(VPNApplication.Microsoft)]
        public VPNApplication Application { get; set; }

        [DefaultValue("")]
        public string ApplicationSubType { get; set; }

		/// <summary>
		/// Derived from CloseMode rather than stored. It reads true only for OnDisconnect, and
		/// assigning false leaves CloseMode unchanged, so only assigning true has an effect.
		/// </summary>
		[DefaultValue(true)]
        public bool AutoClose
        {
            get { return CloseMode == VPNCloseMode.OnDisconnect; }
            set
            {
                if (value)
                {
                    CloseMode = VPNCloseMode.OnDisconnect;
                }
            }
        }

        [DefaultValue("")]
        public string BeforeVPNConnectionCommandLine { get; set; }

        [DefaultValue(ConnectionEventType.None)]
        public ConnectionEventType BeforeVPNConnectionEvent { get; set; }

        [DefaultValue("")]
        public string BeforeVPNConnectionPromptMessage { get; set; }

        [DefaultValue("")]
        public string BeforeVPNConnectionScriptFileName { get; set; }

        [DefaultValue("")]
        public string BeforeVPNDisconnectionCommandLine { get; set; }

        [DefaultValue(ConnectionEventType.None)]
        public ConnectionEventType BeforeVPNDisconnectionEvent { get; set; }

        [DefaultValue("")]
        public string BeforeVPNDisconnectionPromptMessage { get; set; }

        [DefaultValue("")]
        public string BeforeVPNDisconnectionScriptFileName { get; set; }

        [DefaultValue(false)]
        public bool CiscoNoCertPwd { get; set; }

        /// <summary>
        /// XmlIgnore keeps the plain text out of serialized output, so only CiscoSafePassword is
        /// persisted. Null or empty input stores an empty value without calling the encryption, and
        /// an empty stored value reads back as empty.
        /// </summary>
        [XmlIgnore]
        public string CiscoPassword
        {
	        get
	        {
                if (string.IsNullOrEmpty(CiscoSafePassword))
                {
                    return string.Empty;
                }
                return SecurityManager.DecryptBasic(CiscoSafePassword, Key());
	        }
	        set
	        {
                if(string.IsNullOrEmpty(value))
                {
                    CiscoSafePassword = string.Empty;
                    return ;
                }
                CiscoSafePassword = SecurityManager.EncryptBasic(value, Key());	
	        }
        }

        /// <summary>
        /// VPNName returns this profile when Application is Cisco.
        /// </summary>
        [DefaultValue("")]
        public string CiscoProfile { get; set; }

        [DefaultValue(false)]
        public bool CiscoPromptForPassword { get; set; }

        /// <summary>
        /// Encrypted form written by the CiscoPassword setter; this is the value that gets
        /// serialized.
        /// </summary>
        [DefaultValue("")]
        public string CiscoSafePassword { get; set; }

        [DefaultValue("")]
        public string CiscoUserName { get; set; }

        [DefaultValue(0)]
        public int CloseConnectionAfterTime { get; set; }

        /// <summary>
        /// AutoClose reads and writes this value; setting AutoClose to true is the same as
        /// assigning OnDisconnect here.
        /// </summary>
        [DefaultValue(VPNCloseMode.OnDisconnect)]
        public VPNCloseMode CloseMode { get; set; }

        [DefaultValue("")]
        public string CredentialConnectionGroup { get; set; }

        [DefaultValue("")]
        public string CredentialDynamicDescription { get; set; }

        [DefaultValue("")]
        public string CredentialDynamicValue { get; set; }

        [DefaultValue("")]
        public string DetectNetworkAdapterName { get; set; }

        [DefaultValue("")]
        public string Domain { get; set; }

        [DefaultValue("")]
        public string EmbeddedMicrosoftConfiguration { get; set; }

        [DefaultValue("")]
        public string EmbeddedMicrosoftConfigurationFileName { get; set; }

        /// <summary>
        /// Like AutoClose, a view over Mode. It is true only for AlwaysConnect and ignores an
        /// assigned false, so switching away from AlwaysConnect must go through Mode.
        /// </summary>
        [DefaultValue(false)]
	    public bool Enabled
	    {
		    get { return Mode == VPNMode.AlwaysConnect; }
		    set
		    {
			    if (value)
			    {
				    Mode = VPNMode.AlwaysConnect;
			    }
		    }
	    }

        [DefaultValue("")]
        public string ExistingGatewayID { get; set; }

        /// <summary>
        /// ID of another connection, which VPNName resolves through ConnectionManager for the
        /// ExistingSession and SSH applications.
        /// </summary>
        [DefaultValue("")]
        public string ExistingSessionID { get; set; }

        /// <summary>
        /// Uses the explicit field so the -1 starting value holds even though the constructor does
        /// not set it.
        /// </summary>
        [DefaultValue(-1)]
        public int ExistingSessionWaitTime
        {
            get { return existingSessionWaitTime; }
            set { existingSessionWaitTime = value;}
        }

        [DefaultValue(false)]
        public bool GoOfflineOnConnect { get; set; }

        [DefaultValue(false)]
        public bool GoOnlineOnDisconnect { get; set; }

        [DefaultValue(false)]
        public bool IgnoreErrorCode  { get; set; }

        [DefaultValue(true)]
        public bool IsAfterConnectCommandEnabled { get; set; }

        [DefaultValue(true)]
        public bool IsBeforeDisconnectCommandEnabled { get; set; }

        [DefaultValue(false)]
        public bool IsCompressed { get; set; }

        /// <summary>
        /// The stored value behind Enabled; AlwaysConnect is the only mode that Enabled reports as
        /// true.
        /// </summary>
        [DefaultValue(VPNMode.None)]
        public VPNMode Mode { get; set; }

        /// <summary>
        /// VPNName uses this as the VPN name when Application is Microsoft.
        /// </summary>
        [DefaultValue("")]
        public string Name { get; set; }

        /// <summary>
        /// Plain-text view over VPNSafePassword, with the same empty handling and key as
        /// CiscoPassword.
        /// </summary>
        [XmlIgnore]
        public string Password
        {
	        get
	        {
                if (string.IsNullOrEmpty(VPNSafePassword))
                {
                    return string.Empty;
                }
                return SecurityManager.DecryptBasic(VPNSafePassword, Key());
	        }
	        set
	        {
                if (string.IsNullOrEmpty(value))
                {
                    VPNSafePassword = string.Empty;
                    return;
                }
                VPNSafePassword = SecurityManager.EncryptBasic(value, Key());
	        }
        }

        [DefaultValue("")]
        public string PersonalConnectionID { get; set; }

        [DefaultValue(PhonebookTypeList.Default)]
        public PhonebookTypeList PhoneBookType { get; set; }

        [DefaultValue("")]
        public string Phonebook { get; set; }

        [DefaultValue("")]
        public string PhonebookConnectionID { get; set; }

        [DefaultValue("")]
        public string PhonebookEmbedded { get; set; }

        [DefaultValue(null)]
        public byte[] PhonebookEmbeddedBytes { get; set; }

        [DefaultValue("")]
        public string PhonebookEmbeddedData { get; set; }

        [DefaultValue("")]
        public string PingCustomHost { get; set; }

        [DefaultValue(0)]
        public int PingCustomPort { get; set; }

        [DefaultValue("")]
        public string RasPhoneNumber { get; set; }

        [DefaultValue("")]
        public string SafeSonicPassword { get; set; }

        [DefaultValue(false)]
        public bool ShowConsoleError { get; set; }

        /// <summary>
        /// Plain-text view over SafeSonicPassword, following the same pattern as Password and
        /// CiscoPassword.
        /// </summary>
        [XmlIgnore]
        public string SonicPassword
        {
            get
            {
                if (string.IsNullOrEmpty(SafeSonicPassword))
                {
                    return string.Empty;
                }
                return SecurityManager.DecryptBasic(SafeSonicPassword, Key());
            }
            set
            {
                if(string.IsNullOrEmpty(value))
                {
                    SafeSonicPassword = string.Empty;
                    return;
                }
                SafeSonicPassword = SecurityManager.EncryptBasic(value, Key());
            }
        }

        /// <summary>
        /// VPNName returns this profile when Application is SonicWall.
        /// </summary>
        [DefaultValue("")]
        public string SonicProfile { get; set; }

        [DefaultValue("")]
        public string SonicUserName { get; set; }

        [DefaultValue(15)]
        public int SonicWaitTime { get; set; }

        [DefaultValue(false)]
        public bool UseAdapterToDetectOpened { get; set; }

        [DefaultValue(false)]
        public bool UseCertificateOnly { get; set; }

        [DefaultValue(false)]
        public bool UseConnectionManagerAdministratorKit { get; set; }

        [DefaultValue("")]
        public string UserName { get; set; }

        /// <summary>
        /// Has no DefaultValue; ShouldSerializeVPNConnectionCommands controls whether it is written
        /// instead.
        /// </summary>
        public VPNConnectionCommand[] VPNConnectionCommands { get; set; }

        [DefaultValue(VPNConnectionWaitType.Time)]
        public VPNConnectionWaitType VPNConnectionWaitType { get; set; }

        [DefaultValue("")]
        public string VPNCredentialConnectionID { get; set; }

        [DefaultValue("")]
        public string VPNGroupName { get; set; }

        /// <summary>
        /// Having no setter, it is not written by XmlSerializer. Each read picks the name from the
        /// field that matches Application.
        /// </summary>
        public string VPNName
        {
	        get
	        {
                switch (Application)
                {
                    case VPNApplication.Microsoft:
			            return Name;
                    case VPNApplication.Cisco:
			            return CiscoProfile;
                    case VPNApplication.SonicWall:
			            return SonicProfile;
				    // ExistingSession and SSH both name another stored connection by
				    // ExistingSessionID. An unknown ID falls through to the empty result, as do
				    // applications not listed here.
				    case VPNApplication.ExistingSession:
					case VPNApplication.SSH:
                        Connection conn = ConnectionManager.FindConnection(ExistingSessionID);
                        if (conn != null)
                        {
                            return conn.Name;
                        }
                        break;
                }
                return string.Empty;
	        }
        }

        [DefaultValue("")]
        public string VPNSafePassword { get; set; }
        #endregion

        #region Public Methods

        /// <summary>
        /// Only an override that is non-null and sets OverrideVPNCredential changes anything here;
        /// the base implementation runs in every case, including for a null override.
        /// </summary>
        public override void ApplyOverride(BaseConnectionOverride connectionOverride, bool applyCredentials)
        {
            if (connectionOverride != null && connectionOverride.OverrideVPNCredential)
            {
                VPNCredentialConnectionID = connectionOverride.VPNCredentialConnectionID;
                PersonalConnectionID = connectionOverride.VPNPersonalConnectionID;

                CredentialConnectionGroup = connectionOverride.VPNCredentialConnectionGroup;
                CredentialDynamicValue = connectionOverride.VPNCredentialDynamicValue;
                CredentialDynamicDescription = connectionOverride.VPNCredentialDynamicDescription;

                // User name, domain and password are written through the descriptor for the
                // current Application and ApplicationSubType. With no matching descriptor these
                // three values are dropped, while the ID and credential fields above are still
                // copied.
                VPNTypeDescriptor vpnDesc = VPNManager.Find(Application, ApplicationSubType);
                if (vpnDesc != null)
                {
                    vpnDesc.SetUserName(this, connectionOverride.VPNUserName);
                    vpnDesc.SetDomain(this, connectionOverride.VPNDomain);
                    vpnDesc.SetPassword(this, connectionOverride.VPNPassword);
                }
            }
            // Called last, after the VPN credential fields have been replaced.
            base.ApplyOverride(connectionOverride,applyCredentials);
        }

        /// <summary>
        /// Clearing goes through the three password setters, which store empty values, and replaces
        /// AddOn with a fresh instance so none of the previous add-on settings remain.
        /// </summary>
        public override void ClearPassword()
        {
            base.ClearPassword();
            CiscoPassword = string.Empty;
            Password = string.Empty;
            SonicPassword = string.Empty;
            AddOn = new AddOnConnection();
        }

        /// <summary>
        /// MemberwiseClone copies fields shallowly. AddOn is then cloned separately so the copy can
        /// change it on its own, while arrays such as VPNConnectionCommands and
        /// PhonebookEmbeddedBytes stay shared with the original.
        /// </summary>
        public VPNConnection Clone()
        {
            VPNConnection value = MemberwiseClone() as VPNConnection;

            if (value != null && value.AddOn != null)
            {
                value.AddOn = AddOn.Clone();
            }
            return value;
        }

        public void ExecuteAfterVPNConnection()
        {

        }

        public void ExecuteAfterVPNDisconnection()
        {

        }

        public void ExecuteBeforeVPNConnection()
        {

        }

        public void ExecuteBeforeVPNDisconnection()
        {

        }

        /// <summary>
        /// Follows the XmlSerializer ShouldSerialize naming pattern: AddOn is written only when it
        /// is present and its own ShouldSerialize reports content.
        /// </summary>
        public bool ShouldSerializeAddOn()
        {
            return AddOn != null && AddOn.ShouldSerialize();
        }

        /// <summary>
        /// Omits both a null and a zero-length command array, so the constructor's empty array
        /// produces no element.
        /// </summary>
        public bool ShouldSerializeVPNConnectionCommands()
        {
            return VPNConnectionCommands != null && VPNConnectionCommands.Length > 0;
        }
        #endregion

        #region Internal Methods

        /// <summary>
        /// Returns false without changing anything when the target type is not VPN or the domain is
        /// null. Otherwise it returns true, even if no descriptor matches and the domain is
        /// therefore not stored. An empty string is passed on, unlike null.
        /// </summary>
        protected internal override bool DoSetDomain(ConnectionType connectionTypeValue, string subConnectionType, string domain)
        {
            if (connectionTypeValue != ConnectionType.VPN)
            {
                return false;
            }
            if (domain == null)
            {
                return false;
            }

            VPNTypeDescriptor vpnDesc = VPNManager.Find(Application, ApplicationSubType);
            if (vpnDesc != null)
            {
                vpnDesc.SetDomain(this, domain);
            }
            return true;
        }

        /// <summary>
        /// Same checks as DoSetDomain; any non-null password, empty included, goes to the
        /// descriptor's SetPassword.
        /// </summary>
        protected internal override bool DoSetPassword(ConnectionType connectionTypeValue, string subConnectionType, string password)
        {
            if (connectionTypeValue != ConnectionType.VPN)
            {
                return false;
            }
            if (password == null)
            {
                return false;
            }

            VPNTypeDescriptor vpnDesc = VPNManager.Find(Application, ApplicationSubType);
            if (vpnDesc != null)
            {
                vpnDesc.SetPassword(this, password);
            }
            return true;
        }

        /// <summary>
        /// Same contract as DoSetDomain and DoSetPassword, applied to the user name.
        /// </summary>
        protected internal override bool DoSetUserName(ConnectionType connectionTypeValue, string subConnectionType, string userName)
        {
            if (connectionTypeValue != ConnectionType.VPN)
            {
                return false;
            }
            if (userName == null)
            {
                return false;
            }

            VPNTypeDescriptor vpnDesc = VPNManager.Find(Application, ApplicationSubType);
            if (vpnDesc != null)
            {
                vpnDesc.SetUserName(this, userName);
            }
            return true;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// The one key passed to every EncryptBasic and DecryptBasic call in this class.
        /// </summary>
        private static string Key()
        {
            return "ENCRYPTION_KEY_PLACEHOLDER_00000";
        }
        #endregion
    }
}
