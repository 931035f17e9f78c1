namespace Daldevel.RemoteDesktopManager.Business
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Serialization;

    using Daldevel.Utils;

    using Daldevel.RemoteDesktopManager.Managers;

    /// <summary>
    /// Holds the saved settings of one terminal connection. Secrets are stored only in the Safe*
    /// properties, which the XML serializer writes. The matching plain-text properties are marked
    /// XmlIgnore and encrypt or decrypt on each access, so the plain values never reach the saved
    /// file.
    /// </summary>
    public class PuttyConnection : BaseConnection
    {
        public PuttyConnection()
        {
            // The constructor sets the same values the DefaultValue attributes declare. The
            // serializer leaves out members equal to their DefaultValue, and a loaded object keeps
            // its constructor values for missing elements. If a constructor value and an attribute
            // disagree, saving and reloading changes the setting.
            this.UseSession = true;
            // The list is created before any other assignment because PortFowarding and
            // PortFowardingArray read and write it, and their setters would throw on a null list.
            this.PortFowardingList = new List<string>();
            this.SessionLoginName = string.Empty;
            this.SessionHost = string.Empty;
            this.SafePassword = string.Empty;
            this.SafeSessionPassword = string.Empty;
            this.PortFowarding = string.Empty;
            this.Other = string.Empty;
            this.LoginName = string.Empty;
            this.Host = string.Empty;
            this.Domain = string.Empty;
            this.AlwaysAskForPassword = false;
            this.ScriptingDelay = 500;
            // This null matches the DefaultValue(null) attribute on SessionData, so an empty
            // session is not written to the file.
            this.SessionData = null;
            this.UseEmbeddedSession = false;
            this.CloseWindowOnDisconnect = true;
            this.ExitCommandOnDisconnect = true;
			this.SafeProxyPassword = string.Empty;
			this.ProxyUserName = string.Empty;
			this.ProxyDomain = string.Empty;
			this.ProxyUrl = string.Empty;
			this.ProxyPort = 3128;
			this.ProxyType = TelnetProxyType.Socks4;
			this.ProxyAuthentication = ProxyAuthenticationType.Basic;
			this.ProxyBypassOnLocal = false;
            // The DefaultValue attribute on TelnetEncoding is an empty string, not this encoding
            // name. Because of that mismatch, a saved empty encoding comes back as this name after
            // reload.
            this.TelnetEncoding = "IBM437";
	        this.AutoWrap = TelnetAutoWrapMode.On;
	        this.BackspaceWrap = TelnetAutoWrapMode.On;
            this.TerminalName = "xterm";
	        this.NewLineSequence = TelnetNewLineSequence.CR;
	        this.CursorKeyMode = TelnetCursorKeyMode.Normal;
	        this.BackspaceSequence = TelnetBackspaceSequence.Backspace;
	        this.HomeEndKeysMode = TelnetHomeEndKeysMode.Standard;
            this.FunctionKeysMode = TelnetFunctionKeysMode.CommonExtended;
            this.FontName = "Courier New";
            this.FontSize = 10;
	        this.LoginIdString = "login:";
	        this.PasswordIdString = "password:";
	        this.ColorBackground = TelnetColors.Black;
	        this.ColorForeground = TelnetColors.LightGray;
	        this.ColorBold = TelnetColors.LightGray;
	        this.ColorSingleUnderline = TelnetColors.LightGray;
	        this.ColorDoubleUnderline = TelnetColors.LightGray;
	        this.ColorScheme = TelnetColorScheme.Color;
	        this.HistoryMaxLength = 256;
	        this.RecordingMode = TelnetRecordingMode.NoRecording;
	        this.RecordingFileName = string.Empty;
	        this.ShowRibbonRecordingButton = true;
            
	        this.Timeout = 60;
            
			// The SSH tunnel defaults forward local port 3390 on the loopback address to remote
			// port 3389.
			this.SshLocalPort = 3390;
			this.SshLocalIp = "127.0.0.1";
			this.SshRemotePort = 3389;
			this.SshRemoteHost = string.Empty;
			// "Any" is the stored default for each SSH algorithm list and matches its DefaultValue
			// attribute.
			this.SshEncryptionAlgorithms = "Any";
			this.SshEncryptionModes = "Any";
			this.SshKeyExchangeAlgorithms = "Any";
			this.SshAuthenticationMethods = "Any";
			this.SshHostKeyAlgorithms = "Any";
			this.SshMacAlgorithms = "Any";
			this.SshArgumentsMac = string.Empty;
			this.ProxyCredentialConnectionID = string.Empty;
			this.PrivateKeyType = PrivateKeyType.NoKey;
			this.PrivateKeyFileName = string.Empty;
			this.PrivateKeyData = string.Empty;
			this.PrivateKeyPassPhrase = string.Empty;
			this.UseSSHGateway = false;
			this.SSHGatewayHost = string.Empty;
			this.SSHGatewayPort = 0;
			this.SSHGatewayUsername = string.Empty;
			this.SSHGatewayPassword = string.Empty;
        }

		/// <summary>
		/// Gets or sets always ask for password.
		/// </summary>
		/// <value>The always ask for password.</value>
		[DefaultValue(false)]
		public Boolean AlwaysAskForPassword { get; set; }

		/// <summary>
		/// Gets or sets the application.
		/// </summary>
		/// <value>The application.</value>
		[DefaultValue(PuttyApplication.Putty)]
        public PuttyApplication Application { get; set; }

		/// <summary>
		/// Gets or sets the auto-wrap mode to use.
		/// </summary>
		/// <value>The auto-wrap mode to use.</value>
	    [DefaultValue(TelnetAutoWrapMode.On)]
	    public TelnetAutoWrapMode AutoWrap { get; set; }

		/// <summary>
		/// Gets or sets the backspace sequence.
		/// </summary>
		/// <value>The backspace sequence.</value>
	    [DefaultValue(TelnetBackspaceSequence.Backspace)]
	    public TelnetBackspaceSequence BackspaceSequence { get; set; }

		/// <summary>
		/// Gets or sets the auto-wrap mode to use at margin.
		/// </summary>
		/// <value>The auto-wrap mode to use at margin.</value>
	    [DefaultValue(TelnetAutoWrapMode.On)]
	    public TelnetAutoWrapMode BackspaceWrap { get; set; }

		/// <summary>
		/// Gets or sets the cached session host.
		/// </summary>
		/// <value>The cached session host.</value>
		[XmlIgnore]
		public string CachedSessionHost { get; set; }

		/// <summary>
		/// Gets or sets close Window on disconnect.
		/// </summary>
		/// <value>The close Window on disconnect.</value>
		[DefaultValue(true)]
		public bool CloseWindowOnDisconnect { get; set; }

		/// <summary>
		/// Gets or sets the background color.
		/// </summary>
		/// <value>The background color.</value>
		[DefaultValue(TelnetColors.Black)]
	    public TelnetColors ColorBackground { get; set; }

		/// <summary>
		/// Gets or sets the bold color to use.
		/// </summary>
		/// <value>The bold color to use.</value>
		[DefaultValue(TelnetColors.LightGray)]
	    public TelnetColors ColorBold { get; set; }

		/// <summary>
		/// Gets or sets the double underline color to use.
		/// </summary>
		/// <value>The double underline color to use.</value>
		[DefaultValue(TelnetColors.LightGray)]
	    public TelnetColors ColorDoubleUnderline { get; set; }

		/// <summary>
		/// Gets or sets the foreground color.
		/// </summary>
		/// <value>The foreground color.</value>
		[DefaultValue(TelnetColors.LightGray)]
		public TelnetColors ColorForeground { get; set; }

		/// <summary>
		/// Gets or sets the color scheme to use.
		/// </summary>
		/// <value>The color scheme to use.</value>
		[DefaultValue(TelnetColorScheme.Color)]
		public TelnetColorScheme ColorScheme { get; set; }

		/// <summary>
		/// Gets or sets the single underline color to use.
		/// </summary>
		/// <value>The single underline color to use.</value>
	    [DefaultValue(TelnetColors.LightGray)]
	    public TelnetColors ColorSingleUnderline { get; set; }

		/// <summary>
		/// Gets or sets the cursor key mode.
		/// </summary>
		/// <value>The cursor key mode.</value>
		[DefaultValue(TelnetCursorKeyMode.Normal)]
		public TelnetCursorKeyMode CursorKeyMode { get; set; }
        
		/// <summary>
		/// Gets or sets the domain.
		/// </summary>
		/// <value>The domain.</value>
		[DefaultValue("")]
        public string Domain { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether [enhanced shortcuts].
		/// </summary>
		/// <value><c>true</c> if [enhanced shortcuts]; otherwise, <c>false</c>.</value>
		[DefaultValue(false)]
        public bool EnhancedShortcuts { get; set; }

		/// <summary>
		/// Gets or sets exit Command on disconnect.
		/// </summary>
		/// <value>The exit Command on disconnect.</value>
        [DefaultValue(true)]
	    public bool ExitCommandOnDisconnect { get; set; }

        /// <summary>
        /// Gets or sets the name of the font.
        /// </summary>
        /// <value>The name of the font.</value>
        [DefaultValue("Courier New")]
        public string FontName { get; set; }

        /// <summary>
        /// Gets or sets the size of the font.
        /// </summary>
        /// <value>The size of the font.</value>
        [DefaultValue(10)]
        public float FontSize { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether to force non-destructive backspace mode.
		/// </summary>
		/// <value><c>true</c> if non-destructive backspace mode; otherwise, <c>false</c>.</value>
	    [DefaultValue(false)]
	    public bool ForceNonDestructiveBackspace { get; set; }

	    /// <summary>
	    /// Gets or sets a value indicating whether [full screen].
	    /// </summary>
	    /// <value><c>true</c> if [full screen]; otherwise, <c>false</c>.</value>
		[DefaultValue(false)]
	    public bool FullScreen { get; set; }

		/// <summary>
		/// Gets or sets the function key mode.
		/// </summary>
		/// <value>The function key mode.</value>
		[DefaultValue(TelnetFunctionKeysMode.CommonExtended)]
		public TelnetFunctionKeysMode FunctionKeysMode { get; set; }

		/// <summary>
		/// Gets or sets the length of the history maximum.
		/// </summary>
		/// <value>The length of the history maximum.</value>
		[DefaultValue(256)]
		public int HistoryMaxLength { get; set; }

		/// <summary>
		/// Gets or sets the home/end key mode.
		/// </summary>
		/// <value>The home/end key mode.</value>
	    [DefaultValue(TelnetHomeEndKeysMode.Standard)]
	    public TelnetHomeEndKeysMode HomeEndKeysMode { get; set; }

		/// <summary>
		/// Gets or sets the host.
		/// </summary>
		/// <value>The host.</value>
		[DefaultValue("")]
        public string Host { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether to ignore cursor key mode change requests.
		/// </summary>
		/// <value><c>true</c> if ignore cursor key mode change requests; otherwise, <c>false</c>.</value>
		[DefaultValue(false)]
		public bool IgnoreCursorKeyModeChange { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether to ignore substitute character.
		/// </summary>
		/// <value><c>true</c> if ignore substitute character; otherwise, <c>false</c>.</value>
		[DefaultValue(false)]
		public bool IgnoreSubstituteCharacter { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether to implicitly carriage return in line feed.
		/// </summary>
		/// <value><c>true</c> if implicit carriage return in line feed; otherwise, <c>false</c>.</value>
	    [DefaultValue(false)]
	    public bool ImplicitCarriageReturnInLineFeed { get; set; }

		/// <summary>
		/// Gets or sets the internet protocol.
		/// </summary>
		/// <value>The internet protocol.</value>
		[DefaultValue(InternetProtocol.Default)]
		public InternetProtocol InternetProtocol { get; set; }

		/// <summary>
		/// Gets or sets the keep alive interval.
		/// </summary>
		/// <value>The keep alive interval.</value>
		[DefaultValue(0)]
		public int KeepAliveInterval { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether to force local echo.
		/// </summary>
		/// <value><c>true</c> if local echo; otherwise, <c>false</c>.</value>
		[DefaultValue(false)]
		public bool LocalEcho { get; set; }

		/// <summary>
		/// Gets or sets the login ID response string.
		/// </summary>
		/// <value>The login ID response string.</value>
		[DefaultValue("login:")]
		public string LoginIdString { get; set; }

		/// <summary>
		/// Gets or sets the loginName.
		/// </summary>
		/// <value>The loginName.</value>
		[DefaultValue("")]
        public string LoginName { get; set; }

		/// <summary>
		/// Gets or sets the new line sequence.
		/// </summary>
		/// <value>The new line sequence.</value>
	    [DefaultValue(TelnetNewLineSequence.CR)]
	    public TelnetNewLineSequence NewLineSequence { get; set; }

		/// <summary>
		/// Gets or sets the other.
		/// </summary>
		/// <value>The other.</value>
		[DefaultValue("")]
        public string Other { get; set; }

		/// <summary>
		/// Gets or sets the password.
		/// </summary>
		/// <value>The password.</value>
		[XmlIgnore]
        public string Password
        {
            // An empty stored value short-circuits to an empty string, so DecryptBasic is never
            // called with empty input.
            get
            {
                if (string.IsNullOrEmpty(this.SafePassword))
                {
                    return string.Empty;
                }

                return SecurityManager.DecryptBasic(this.SafePassword, Key());
            }

            set
            {
                // Null and empty both clear the stored value rather than encrypting it. As a
                // result, reading back after setting null returns an empty string, never null.
                if (string.IsNullOrEmpty(value))
                {
                    this.SafePassword = string.Empty;
                }
                else
                {
					this.SafePassword = SecurityManager.EncryptBasic(value, Key());
                }
            }
        }

		/// <summary>
		/// Gets or sets the password ID response string.
		/// </summary>
		/// <value>The password ID response string.</value>
		[DefaultValue("password:")]
		public string PasswordIdString { get; set; }

		/// <summary>
		/// Gets or sets the port.
		/// </summary>
		/// <value>The port.</value>
		[DefaultValue(0)]
        public int Port { get; set; }

		/// <summary>
		/// Gets or sets the port fowarding.
		/// </summary>
		/// <value>The port fowarding.</value>
		[DefaultValue("")]
        public string PortFowarding
        {
            // This is the serialized single-value form of the forwarding list. It exposes only the
            // first entry; the full list goes through PortFowardingArray.
            get
            {
                if (this.PortFowardingList.Count == 0)
                {
                    return string.Empty;
                }

                return this.PortFowardingList[0];
            }

            set
            {
                // The setter adds a value only when the list is still empty, so it never
                // overwrites an entry and never adds a second one. Loading this element together
                // with PortFowardingArray leaves no duplicate: the array setter clears the list
                // first, and this setter does nothing if the array has already filled it.
                if(this.PortFowardingList.Count == 0 && !string.IsNullOrEmpty(value))
                {
                    this.PortFowardingList.Add(value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the port fowarding array.
        /// </summary>
        /// <value>The port fowarding array.</value>
        public string[] PortFowardingArray
        {
            // Returns a copy, so changing the returned array does not change the list. Changes
            // must be made by assigning a new array.
            get
            {
                return this.PortFowardingList.ToArray();
            }
            set
            {
                // The list is cleared first so that assigning a null or empty array leaves no
                // forwardings rather than keeping the old ones.
                this.PortFowardingList.Clear();
                if (!ArrayUtils.IsNullOrEmpty(value))
                {
                    this.PortFowardingList.AddRange(value);
                }
            }
        }

		/// <summary>
		/// Gets or sets the port fowarding list.
		/// </summary>
		/// <value>The port fowarding list.</value>
		[XmlIgnore]
        public List<string> PortFowardingList { get; set; }

		/// <summary>
		/// Gets or sets the private key data.
		/// </summary>
		/// <value>The private key data.</value>
		[XmlIgnore]
		public string PrivateKeyData
		{
			// Reads back the key data decrypted from SafePrivateKeyData. An empty stored value
			// gives an empty string without decrypting.
			get
			{
				if (string.IsNullOrEmpty(this.SafePrivateKeyData))
				{
					return string.Empty;
				}

				return SecurityManager.DecryptBasic(this.SafePrivateKeyData, Key());
			}

			set
			{
				// Empty or null input clears the encrypted copy.
				if (string.IsNullOrEmpty(value))
				{
					this.SafePrivateKeyData = string.Empty;
				}
				else
				{
					this.SafePrivateKeyData = SecurityManager.EncryptBasic(value, Key());
				}
			}
		}

		/// <summary>
		/// Gets or sets the name of the private key file.
		/// </summary>
		/// <value>The name of the private key file.</value>
		[DefaultValue("")]
		public string PrivateKeyFileName { get; set; }

		/// <summary>
		/// Gets or sets the private key pass phrase.
		/// </summary>
		/// <value>The private key pass phrase.</value>
		[XmlIgnore]
		public string PrivateKeyPassPhrase
		{
			// The pass phrase follows the same encrypt-on-set and decrypt-on-get rule as Password,
			// backed by SafePrivateKeyPassPhrase.
			get
			{
				if (string.IsNullOrEmpty(this.SafePrivateKeyPassPhrase))
				{
					return string.Empty;
				}

				return SecurityManager.DecryptBasic(this.SafePrivateKeyPassPhrase, Key());
			}

			set
			{
				if (string.IsNullOrEmpty(value))
				{
					this.SafePrivateKeyPassPhrase = string.Empty;
				}
				else
				{
					this.SafePrivateKeyPassPhrase = SecurityManager.EncryptBasic(value, Key());
				}
			}
		}

		/// <summary>
		/// Gets or sets the type of the private key.
		/// </summary>
		/// <value>The type of the private key.</value>
		[DefaultValue(PrivateKeyType.NoKey)]
		public PrivateKeyType PrivateKeyType { get; set; }

		/// <summary>
		/// Gets or sets the type of the protocol.
		/// </summary>
		/// <value>The type of the protocol.</value>
		[DefaultValue(PuttyProtocolType.Default)]
        public PuttyProtocolType ProtocolType { get; set; }

		/// <summary>
		/// Gets or sets the type of the proxy authentication.
		/// </summary>
		/// <value>The type of the proxy authentication.</value>
		[DefaultValue(ProxyAuthenticationType.Basic)]
		public ProxyAuthenticationType ProxyAuthentication { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether to proxy bypass on local.
		/// </summary>
		/// <value><c>true</c> if proxy bypass on local; otherwise, <c>false</c>.</value>
		[DefaultValue(false)]
		public bool ProxyBypassOnLocal { get; set; }

		/// <summary>
		/// Gets or sets the proxy credential connection ID.
		/// </summary>
		/// <value>The proxy credential connection ID.</value>
		[DefaultValue("")]
		public string ProxyCredentialConnectionID { get; set; }

		/// <summary>
		/// Gets or sets the proxy domain.
		/// </summary>
		/// <value>The proxy domain.</value>
		[DefaultValue("")]
		public string ProxyDomain { get; set; }

		/// <summary>
		/// Gets or sets the proxy password.
		/// </summary>
		/// <value>The proxy password.</value>
		[XmlIgnore]
		public string ProxyPassword
		{
			// Backed by SafeProxyPassword. An empty stored value reads back as an empty string.
			get
			{
				if (string.IsNullOrEmpty(this.SafeProxyPassword))
				{
					return string.Empty;
				}

				return SecurityManager.DecryptBasic(this.SafeProxyPassword, Key());
			}

			set
			{
				if (string.IsNullOrEmpty(value))
				{
					this.SafeProxyPassword = string.Empty;
				}
				else
				{
					this.SafeProxyPassword = SecurityManager.EncryptBasic(value, Key());
				}
			}
		}

		/// <summary>
		/// Gets or sets the proxy port.
		/// </summary>
		/// <value>The proxy port.</value>
		[DefaultValue(3128)]
		public int ProxyPort { get; set; }

		/// <summary>
		/// Gets or sets the type of the proxy.
		/// </summary>
		/// <value>The type of the proxy.</value>
		[DefaultValue(TelnetProxyType.Socks4)]
		public TelnetProxyType ProxyType { get; set; }

		/// <summary>
		/// Gets or sets the proxy URL.
		/// </summary>
		/// <value>The proxy URL.</value>
		[DefaultValue("")]
		public string ProxyUrl { get; set; }

		/// <summary>
		/// Gets or sets the proxy user name.
		/// </summary>
		/// <value>The proxy user name.</value>
		[DefaultValue("")]
		public string ProxyUserName { get; set; }

		/// <summary>
		/// Gets or sets the name of the recording file.
		/// </summary>
		/// <value>The name of the recording file.</value>
		[DefaultValue("")]
	    public string RecordingFileName { get; set; }

		/// <summary>
		/// Gets or sets the recording mode.
		/// </summary>
		/// <value>The recording mode.</value>
		[DefaultValue(TelnetRecordingMode.NoRecording)]
		public TelnetRecordingMode RecordingMode { get; set; }

		/// <summary>
		/// Gets or sets the SSH gateway host.
		/// </summary>
		/// <value>The SSH gateway host.</value>
		[DefaultValue("")]
		public string SSHGatewayHost { get; set; }

		/// <summary>
		/// Gets or sets the SSH gateway password.
		/// </summary>
		/// <value>The SSH gateway password.</value>
		[XmlIgnore]
		public string SSHGatewayPassword
		{
			// Backed by SafeSSHGatewayPassword. An empty stored value reads back as an empty
			// string.
			get
			{
				if (string.IsNullOrEmpty(this.SafeSSHGatewayPassword))
				{
				    return string.Empty;
				}

			    return SecurityManager.DecryptBasic(this.SafeSSHGatewayPassword, Key());
			}

			set
			{
				if (string.IsNullOrEmpty(value))
				{
					this.SafeSSHGatewayPassword = string.Empty;
				}
				else
				{
					this.SafeSSHGatewayPassword = SecurityManager.EncryptBasic(value, Key());
				}
			}
		}

		/// <summary>
		/// Gets or sets the SSH gateway port.
		/// </summary>
		/// <value>The SSH gateway port.</value>
		[DefaultValue(0)]
		public int SSHGatewayPort { get; set; }

		/// <summary>
		/// Gets or sets the SSH gateway user name.
		/// </summary>
		/// <value>The SSH gateway user name.</value>
		[DefaultValue("")]
		public string SSHGatewayUsername { get; set; }

		/// <summary>
		/// Gets or sets the safe password.
		/// </summary>
		/// <value>The safe password.</value>
		[DefaultValue("")]
        public string SafePassword { get; set; }

		/// <summary>
		/// Gets or sets the safe private key data.
		/// </summary>
		/// <value>The safe private key data.</value>
		[DefaultValue("")]
		public string SafePrivateKeyData { get; set; }

		/// <summary>
		/// Gets or sets the safe private key pass phrase.
		/// </summary>
		/// <value>The safe private key pass phrase.</value>
		[DefaultValue("")]
		public string SafePrivateKeyPassPhrase { get; set; }

		/// <summary>
		/// Gets or sets the safe proxy password.
		/// </summary>
		/// <value>The safe proxy password.</value>
		[DefaultValue("")]
		public string SafeProxyPassword { get; set; }

		/// <summary>
		/// Gets or sets the safe SSH gateway password.
		/// </summary>
		/// <value>The safe SSH gateway password.</value>
		[DefaultValue("")]
		public string SafeSSHGatewayPassword { get; set; }

		/// <summary>
		/// Gets or sets the safe session password.
		/// </summary>
		/// <value>The safe session password.</value>
		[DefaultValue("")]
        public string SafeSessionPassword { get; set; }

		/// <summary>
		/// Gets or sets the scripting.
		/// </summary>
		/// <value>The scripting.</value>
		public string[] Scripting { get; set; }

		/// <summary>
		/// Gets or sets the scripting delay.
		/// </summary>
		/// <value>The scripting delay.</value>
		[DefaultValue(500)]
		public int ScriptingDelay { get; set; }

		/// <summary>
		/// Gets or sets the session data.
		/// </summary>
		/// <value>The session data.</value>
		[DefaultValue(null)]
        public byte[] SessionData { get; set; }

		/// <summary>
		/// Gets or sets the session host.
		/// </summary>
		/// <value>The session host.</value>
		[DefaultValue("")]
        public string SessionHost { get; set; }

		/// <summary>
		/// Gets or sets the session login name.
		/// </summary>
		/// <value>The session login name.</value>
		[DefaultValue("")]
        public string SessionLoginName { get; set; }

		/// <summary>
		/// Gets or sets the name of the session.
		/// </summary>
		/// <value>The name of the session.</value>
		[DefaultValue("")]
		public string SessionName { get; set; }

		/// <summary>
		/// Gets or sets the session password.
		/// </summary>
		/// <value>The session password.</value>
		[XmlIgnore]
        public string SessionPassword
        {
            // Backed by SafeSessionPassword. Password and SessionPassword are stored separately
            // and may hold different values.
            get
            {
                if (string.IsNullOrEmpty(this.SafeSessionPassword))
                {
                    return string.Empty;
                }

                return SecurityManager.DecryptBasic(this.SafeSessionPassword, Key());
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    this.SafeSessionPassword = string.Empty;
                }
                else
                {
					this.SafeSessionPassword = SecurityManager.EncryptBasic(value, Key());
                }
            }
        }

		/// <summary>
		/// Gets or sets the session port.
		/// </summary>
		/// <value>The session port.</value>
		[DefaultValue(0)]
        public int SessionPort { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether [show debug].
		/// </summary>
		/// <value><c>true</c> if [show debug]; otherwise, <c>false</c>.</value>
		[DefaultValue(false)]
		public bool ShowDebug { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether [show ribbon recording button].
		/// </summary>
		/// <value><c>true</c> if [show ribbon recording button]; otherwise, <c>false</c>.</value>
	    [DefaultValue(true)]
	    public bool ShowRibbonRecordingButton { get; set; }

		/// <summary>
		/// Gets or sets the sock port.
		/// </summary>
		/// <value>The sock port.</value>
		[DefaultValue(0)]
        public int SockPort { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether [ssh agent forwarding mac].
		/// </summary>
		/// <value><c>true</c> if [ssh agent forwarding mac]; otherwise, <c>false</c>.</value>
		[DefaultValue(false)]
		public bool SshAgentForwardingMac { get; set; }

		/// <summary>
		/// Gets or sets the ssh arguments mac.
		/// </summary>
		/// <value>The ssh arguments mac.</value>
		[DefaultValue("")]
		public string SshArgumentsMac { get; set; }

		/// <summary>
		/// Gets or sets the ssh authentication methods.
		/// </summary>
		/// <value>The ssh authentication methods.</value>
		[DefaultValue("Any")]
		public string SshAuthenticationMethods { get; set; }

		/// <summary>
		/// Gets or sets the ssh encryption algorithms.
		/// </summary>
		/// <value>The ssh encryption algorithms.</value>
		[DefaultValue("Any")]
		public string SshEncryptionAlgorithms { get; set; }

		/// <summary>
		/// Gets or sets the ssh encryption modes.
		/// </summary>
		/// <value>The ssh encryption modes.</value>
		[DefaultValue("Any")]
		public string SshEncryptionModes { get; set; }

		/// <summary>
		/// Gets or sets the ssh host key algorithms.
		/// </summary>
		/// <value>The ssh host key algorithms.</value>
		[DefaultValue("Any")]
		public string SshHostKeyAlgorithms { get; set; }

		/// <summary>
		/// Gets or sets the ssh key exchange algorithms.
		/// </summary>
		/// <value>The ssh key exchange algorithms.</value>
		[DefaultValue("Any")]
		public string SshKeyExchangeAlgorithms { get; set; }

		/// <summary>
		/// Gets or sets the ssh local IP.
		/// </summary>
		/// <value>The ssh local IP.</value>
		[DefaultValue("127.0.0.1")]
		public string SshLocalIp { get; set; }

		/// <summary>
		/// Gets or sets the ssh local port.
		/// </summary>
		/// <value>The ssh local port.</value>
		[DefaultValue(3390)]
		public int SshLocalPort { get; set; }

		/// <summary>
		/// Gets or sets the ssh mac algorithms.
		/// </summary>
		/// <value>The ssh mac algorithms.</value>
		[DefaultValue("Any")]
		public string SshMacAlgorithms { get; set; }

		/// <summary>
		/// Gets or sets the ssh remote host.
		/// </summary>
		/// <value>The ssh remote host.</value>
		[DefaultValue("")]
		public string SshRemoteHost { get; set; }

		/// <summary>
		/// Gets or sets the ssh remote port.
		/// </summary>
		/// <value>The ssh remote port.</value>
		[DefaultValue(3389)]
		public int SshRemotePort { get; set; }

		/// <summary>
		/// Gets or sets the name of the Telnet encoding.
		/// </summary>
		/// <value>The name of the Telnet encoding.</value>
		[DefaultValue("")]
		public string TelnetEncoding { get; set; }

		/// <summary>
		/// Gets or sets the name of the terminal.
		/// </summary>
		/// <value>The name of the terminal.</value>
		[DefaultValue("xterm")]
		public string TerminalName { get; set; }

		/// <summary>
		/// Gets or sets the timeout.
		/// </summary>
		/// <value>The timeout.</value>
		[DefaultValue(60)]
		public int Timeout { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether to use embedded session.
		/// </summary>
		/// <value><c>true</c> if use embedded session; otherwise, <c>false</c>.</value>
		[DefaultValue(false)]
		public bool UseEmbeddedSession { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether to use proxy.
		/// </summary>
		/// <value><c>true</c> if use proxy; otherwise, <c>false</c>.</value>
		[DefaultValue(false)]
		public bool UseProxy { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether to [use SSH gateway].
		/// </summary>
		/// <value><c>true</c> if [use SSH gateway]; otherwise, <c>false</c>.</value>
		[DefaultValue(false)]
		public bool UseSSHGateway { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether to use session.
		/// </summary>
		/// <value><c>true</c> if use session; otherwise, <c>false</c>.</value>
        [DefaultValue(true)]
        public bool UseSession { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether [use system proxy].
		/// </summary>
		/// <value><c>true</c> if [use system proxy]; otherwise, <c>false</c>.</value>
		[DefaultValue(false)]
		public bool UseSystemProxy { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether [verbose mode].
		/// </summary>
		/// <value><c>true</c> if [verbose mode]; otherwise, <c>false</c>.</value>
		[DefaultValue(false)]
		public bool Verbose { get; set; }

        /// <summary>
        /// After the base clear, both user-name fields are emptied, since DoSetUserName may have
        /// filled either or both.
        /// </summary>
        public override void ClearCredential()
        {
            base.ClearCredential();
            this.LoginName = string.Empty;
            this.SessionLoginName = string.Empty;
        }

        /// <summary>
        /// Only the main and session passwords are cleared. The proxy password, gateway password
        /// and key pass phrase are left as they are.
        /// </summary>
        public override void ClearPassword()
        {
            this.Password = string.Empty;
            this.SessionPassword = string.Empty;
        }

        public PuttyConnection Clone()
        {
            // The copy is shallow: PortFowardingList, Scripting and SessionData are shared with
            // the source. Changing one of those collections in place on the clone also changes the
            // original.
            var clone = this.MemberwiseClone() as PuttyConnection;
            return clone;
        }
		
		/// <summary>
		/// Sets the private key.
		/// </summary>
		/// <param name="dataPrivateKey">The data private key.</param>
		public void SetPrivateKey(DataPrivateKey dataPrivateKey)
		{
			// A null key leaves all current key settings untouched instead of clearing them.
			if (dataPrivateKey == null)
			{
				return;
			}

			// Assigning PrivateKeyData and PrivateKeyPassPhrase goes through their setters, so the
			// values are stored encrypted here.
			this.PrivateKeyData = dataPrivateKey.PrivateKeyData;
			this.PrivateKeyFileName = dataPrivateKey.PrivateKeyFileName;
			this.PrivateKeyType = dataPrivateKey.PrivateKeyType;
			this.PrivateKeyPassPhrase = dataPrivateKey.PrivateKeyPassPhrase;
		}

		/// <summary>
		/// Converts to privatekey.
		/// </summary>
		/// <returns>
		/// The data private key.
		/// </returns>
		public DataPrivateKey ToPrivateKey()
		{
			// The returned object carries the decrypted key data and pass phrase.
			return new DataPrivateKey
				{
					PrivateKeyData = this.PrivateKeyData,
					PrivateKeyFileName = this.PrivateKeyFileName,
					PrivateKeyType = this.PrivateKeyType,
					PrivateKeyPassPhrase = this.PrivateKeyPassPhrase
				};
		}
        
        protected internal override bool DoSetDomain(ConnectionType connectionTypeValue, string subConnectionType, string domain)
        {
            // Only Putty connections accept the value. A null value is rejected with false, so the
            // existing domain is never overwritten with null.
            if(connectionTypeValue != ConnectionType.Putty || domain == null)
            {
                return false;
            }

            this.Domain = domain;
            return true;
        }

        protected internal override bool DoSetPassword(ConnectionType connectionTypeValue, string subConnectionType, string password)
        {
            if (connectionTypeValue != ConnectionType.Putty || password == null)
            {
                return false;
            }

            // With a session in use, both password fields receive the value so that either login
            // path has it. Otherwise only the main password changes and the session password is
            // left as it was.
            if (this.UseSession)
            {
                this.SessionPassword = password;
                this.Password = password;
            }
            else
            {
                this.Password = password;
            }

            return true;
        }

        protected internal override bool DoSetUserName(ConnectionType connectionTypeValue, string subConnectionType, string userName)
        {
            if (connectionTypeValue != ConnectionType.Putty || userName == null)
            {
                return false;
            }

            // Follows the same rule as DoSetPassword: with a session in use, both user names are
            // set; otherwise only LoginName changes.
            if (this.UseSession)
            {
                this.SessionLoginName = userName;
                this.LoginName = userName;
            }
            else
            {
                this.LoginName = userName;
            }

            return true;
        }

        /// <summary>
        /// The XML serializer calls this by name through the ShouldSerialize convention. A null or
        /// empty Scripting array is left out of the saved file.
        /// </summary>
        protected bool ShouldSerializeScripting()
        {
            return !ArrayUtils.IsNullOrEmpty(this.Scripting);
        }

        /// <summary>
        /// The same key is used by every encrypt and decrypt call in this class. Changing the
        /// returned value would make all previously saved Safe* values unreadable.
        /// </summary>
        private static string Key()
        {
            return "ENCRYPTION_KEY_PLACEHOLDER";
        }
    }
}
