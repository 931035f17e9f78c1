using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager;

namespace Daldevel.RemoteDesktopManager.Business
{
	[Serializable()]
	[XmlSerializerAssembly("RemoteDesktopManager.Core.XmlSerializers")]
	public class Connection : BaseConnection, global::RemoteDesktopManager.AddOn.ISessionDataEntry, global::RemoteDesktopManager.AddOn.ISession3, global::RemoteDesktopManager.AddOn.ISession2, global::RemoteDesktopManager.AddOn.ISession, IDisposable
	{
		/// <summary>
		/// Several of these IDs share a value. Embedded credential and embedded macro script are
		/// equal, and so are inherited credential and inherited connection string. A comparison
		/// cannot tell members of such a pair apart.
		/// </summary>
		public const string EmbeddedCredentialConnectionID = "0C0C8D0A-CE6D-40E7-84D0-343D488E2DBA";
		public const string InheritedCredentialConnectionID = "1310CF82-6FAB-4B7A-9EEA-3E2E451CA2CF";
		public const string InheritedConnectionStringID = "1310CF82-6FAB-4B7A-9EEA-3E2E451CA2CF";
		public const string MyDefaultCredentialConnectionID = "9F3C3BCF-068A-4927-B996-CA52154CAE3B";
		public const string ParentCredentialConnectionID = "E2CC9029-CA3A-4308-BA54-16D5029BC8ED";
		public const string PersonalCredentialConnectionID = "245A4245-48E7-4DF5-9C4C-11861D8E1F81";
		public const string NoneCredentialConnectionID = "B87B29D9-9239-4D7B-86D8-9B53DCD3BA9F";
		public const string PromptCredentialConnectionID = "45479560-173E-435D-8848-C22F863FDC96";
		public const string EmbeddedMacroScriptID = "0C0C8D0A-CE6D-40E7-84D0-343D488E2DBA";
		public const string EmptyRTF = @"{\rtf1\ansi\ansicpg1252\deff0\deflang4105{\fonttbl{\f0\fnil\fcharset0 Tahoma;}}" + "\n" + @"\viewkind4\uc1\pard\f0\fs17\par" + "\n}\n";

		public Connection()
		{
			// ID is assigned while all containers are still null. The ID setter tolerates that,
			// and each container then gets its Cid through later ID or RDP access.
			this.ID = Guid.NewGuid();
			this.InitChildren();

			this.ActiveDirectoryConsole = new ActiveDirectoryConsoleConnection();
			this.AddOn = new AddOnConnection();
			this.Agent = new AgentConnection();
			this.Aws = new AwsConnection();
			this.Azure = new AzureConnection();
            this.AzureStorage = new AzureStorageConnection();
			this.Citrix = new CitrixConnection();
			this.GroupDetails = new GroupConnection();
			this.Credentials = new CredentialsConnection();
			this.Cmd = new CmdConnection();
			this.Customer = new CustomerConnection();
			this.DataEntry = new DataEntryConnection();
			this.DataReport = new DataReportConnection();
			this.Document = new DocumentConnection();
			this.InventoryReport = new InventoryReportConnection();
            this.SNMPReport = new SNMPReportConnection();
            this.HostDetails = new HostConnection();
			this.Intel = new IntelConnection();
			this.Tools = new ToolConnection();
            this.RunAsConnection = new RunAsConnection();
			this.Dameware = new DamewareConnection();
			this.DropBox = new DropBoxConnection();
			this.SkyDrive = new SkyDriveConnection();
			this.S3 = new S3Connection();
			this.Events = new ConnectionEvents();
			this.Ftp = new FtpConnection();
			this.HpRGS = new HpRGSConnection();
			this.JumpCommand = new JumpCommand();
			this.Jump = new JumpConnection();
			this.HyperV = new HyperVConnection();
			this.LogMeIn = new LogMeInConnection();
			this.MetaInformation = new ConnectionMetaInformation();
			this.PCAnywhere = new PCAnywhereConnection();
			this.PlayList = new PlayListConnection();
			this.PowerShell = new PowerShellConnection();
			this.Putty = new PuttyConnection();
			this.Radmin = new RadminConnection();
			this.RDP = new RDPConnection();
			this.RemoteAssistance = new RemoteAssistanceConnection();
			this.ScreenConnect = new ScreenConnectConnection();
			this.Script = new ScriptConnection();
			this.Shortcut = new ShortcutConnection();
			this.Sync = new SyncConnection();
            this.Stats = new StatsConnection();
            this.TeamViewer = new TeamViewerConnection();
			this.TerminalConsole = new TerminalConsoleConnection();
			this.VirtualBox = new VirtualBoxConnection();
			this.VirtualPC = new VirtualPCConnection();
			this.Web = new WebConnection();
			this.WindowsVirtualPC = new WindowsVirtualPCConnection();
			this.VMRC = new VMRCConnection();
			this.VMWare = new VMWareConnection();
			this.VNC = new VNCConnection();
			this.VPN = new VPNConnection();
            this.XenServer = new XenServerConnection();
			this.XWindow = new XWindowConnection();

			//Set default value for certain properties
			this.AutoReconnection = true;
			this.DisplayConnectionBar = true;
			this.DisplayMode = ConnectionDisplayMode.Unknown;
			this.PinEmbeddedMode = DefaultBoolean.Default;
			this.ScreenColor = ScreenColor.C32Bits;
			this.ScreenSize = ScreenSize.Default;
			this.KeyboardHook = KeyboardHook.OnTheLocalComputer;
			this.ShowInTrayIcon = true;
			this.UsesClipboard = true;
			this.UsesHardDrives = true;
			this.UsesSerialPorts = true;


			//Set default value for string to Empty (we don't want null)
			this.AlternateShell = string.Empty;
			// Strings start empty instead of null, so the DefaultValue("") attributes omit
			// unchanged values from the XML.
			this.Color = string.Empty;
			this.CommandLine = string.Empty;
			this.CommandLineWorkingDirectory = string.Empty;
			this.CredentialDynamicDescription = string.Empty;
			this.CredentialDynamicValue = string.Empty;
			this.ConnectionSubType = string.Empty;
			this.CustomStatus = string.Empty;
			this.Description = string.Empty;
			this.DescriptionUrl = string.Empty;
			this.DescriptionRtf = string.Empty;
			this.Data = string.Empty;
			this.DataFileName = string.Empty;
			this.Domain = string.Empty;
			this.Group = string.Empty;
			this.Name = string.Empty;
			this.RDPFileName = string.Empty;
			this.ShellWorkingDirectory = string.Empty;
			this.TemplateName = string.Empty;
			this.TemplateSourceID = string.Empty;
			this.TemplateSecurityGroup = string.Empty;
			this.Url = string.Empty;
			this.UserName = string.Empty;
			this.WebBrowserUrl = string.Empty;
			this.Status = string.Empty;
			this.StatusMessage = string.Empty;
			this.StatusLockedBy = string.Empty;
			this.TabTitle = string.Empty;
			this.AlternateHosts = string.Empty;
			this.Tag = null;
			this.CredentialConnectionID = string.Empty;
			this.CredentialConnectionGroup = string.Empty;
			this.ConnectionStringConnectionID = string.Empty;
			this.PrivateKeyConnectionID = string.Empty;
			this.DocumentLinkConnectionID = string.Empty;
			this.PersonalConnectionID = string.Empty;
			this.GroupTab = string.Empty;
			this.GroupCredentialPrompt = string.Empty;
			this.ImageMD5 = string.Empty;
			this.IntelligentCacheAction = IntelligentCacheAction.AddUpdate;
			this.SerializationMode = SerializationMode.Default;
			this.WakeOnLANBroadcastIPAddress = string.Empty;
		}

		/// <summary>
        /// Instance is used to know if another Connection object is only a clone of its self.
        /// </summary>
        private readonly Guid stamp = Guid.NewGuid();

        /// <summary>
        /// A reference to the contact object.
        /// </summary>
        private string contactReference;
        private FavoriteStatus? favoriteStatus;
        private Image largeImage;
        private string migrationDomain;

        private string webBrowserUrl = string.Empty;
        private Image smallImage;
        #region Properties only public to other add-ons
        /// <summary>
        /// The display name of the connection type.
        /// </summary>
        public string ConnectionTypeName
        {
            get
            {
                return ConnectionTypeManager.GetTypeName(this);
            }
        }

        /// <summary>
        /// The contact description text. Will be empty if the connection is not using a contact.
        /// </summary>
        public string ContactReference
        {
            get
            {
                // A contact name, once found, is cached. With no link ID, or no Contact entry
                // whose ID matches, the field stays null and the scan is repeated on the next
                // read.
                if (!string.IsNullOrEmpty(this.contactReference))
                {
                    return this.contactReference;
                }

                if (string.IsNullOrEmpty(this.MetaInformation.ContactLinkID))
                {
                    return this.contactReference;
                }

                foreach (Connection c in ConnectionManager.Connections)
                {
                    if (c.ConnectionType != ConnectionType.Contact) continue;
                    if (c.ID.ToString() == this.MetaInformation.ContactLinkID)
                    {
                        this.contactReference = c.Name;
                        break;
                    }
                }
                return this.contactReference;
            }
        }

        /// <summary>
        /// The password expiration date formatted as string.
        /// </summary>
        public string ExpirationText
        {
            get
            {
                return FormatManager.FormatDate(this.MetaInformation.Expiration, false);
            }
        }
        #endregion

		/// <summary>
		/// The Image overlay of the main folder for this connection.
		/// </summary>
		public Image FavoriteImage
		{
			get
			{
				switch (this.FavoriteStatus)
				{
					case FavoriteStatus.Local:
						return Properties.Resources.FavoriteLocalOverlaySmall;
					case FavoriteStatus.Shared:
						return Properties.Resources.FavoriteOverlaySmall;
					case FavoriteStatus.Both:
						return Properties.Resources.FavoriteBothOverlaySmall;
				}

				return Properties.Resources.TransparentSmall;
			}
		}

		/// <summary>
		/// The favorite status of the main folder.
		/// </summary>
		public FavoriteStatus FavoriteStatus
		{
			get
			{
				// The status is computed once per instance from both favorite lists. Later changes
				// to favorites are not reflected on this object.
				if (this.favoriteStatus == null)
				{
					var shared = FavoriteManager.IsSharedFavorite(this);
					var local = FavoriteManager.IsLocalFavorite(this);

					if (shared && local)
					{
						this.favoriteStatus = FavoriteStatus.Both;
					}
					else if (shared)
					{
						this.favoriteStatus = FavoriteStatus.Shared;
					}
					else if (local)
					{
						this.favoriteStatus = FavoriteStatus.Local;
					}
					else
					{
						this.favoriteStatus = FavoriteStatus.None;
					}
				}

				return favoriteStatus.Value;
			}
		}

		/// <summary>
		/// Gets the index that represent the right image for this entry in the Connection ImageList
		/// </summary>
		public int ImageIndex
		{
			get
			{
				return ImageManager.GetImageIndex(this);
			}
		}
		
		/// <summary>
		/// True if the connection is currently established.
		/// </summary>
		[XmlIgnore()]
		public bool IsConnected { get; private set; }

		/// <summary>
		/// True if the connection type is group and have a security group set.
		/// </summary>
		public bool IsSecureGroup
		{
			get
			{
				// Only a Group with a non-empty security group counts as secured.
				return this.ConnectionType == ConnectionType.Group && SecurityGroup != Guid.Empty;
			}
		}
		
		public bool IsTemplate
		{
			get
			{
				if (this.SharedTemplate) return true;
				else return this.LocalTemplate;
			}
		}

		/// <summary>
		/// The large image for this connection
		/// </summary>
		public Image LargeImage
		{
			get
			{
				if (largeImage == null)
					largeImage = ImageManager.GetLargeImage(this);

				return largeImage;
			}
		}

		/// <summary>
		/// The name of the security group the connection is using (if defined).
		/// </summary>
		public string SecurityGroupName
		{
			get
			{
				// An empty GUID means no security group, so the name lookup is skipped.
				if (SecurityGroup == Guid.Empty)
					return string.Empty;
				return SecurityManager.GetSecurityGroupName(SecurityGroup, SecurityManager.GetAllGroupInfos());
			}
		}

		/// <summary>
		/// The Small image for this connection
		/// </summary>
		public Image SmallImage
		{
			get
			{
				if (smallImage == null)
					smallImage = ImageManager.GetSmallImage(this);

				return smallImage;
			}
		}

		/// <summary>
		/// The status text for this connection.
		/// </summary>
		public string StatusText
		{
			get
			{
				ConnectionStatusBehavior behavior = ConnectionStatusManager.GetConnectionStatusBehavior(this);
				// The None behavior shows no status text.
				if (behavior == ConnectionStatusBehavior.None)
					return string.Empty;

				return LocalizationManager.GetEnumText(behavior);
			}
		}

		/// <summary>
		/// Set if the connection is currently established and the correct images.
		/// </summary>
		/// <param name="isConnected">True if the connection is currently established.</param>
		public void SetConnectedState(bool isConnected)
		{
			this.IsConnected = isConnected;

			if (isConnected)
			{
				// When connected, the images are forced to the fixed index 1. On disconnect they
				// are cleared, so the lazy getters reload the type-specific images.
				smallImage = ImageManager.GetSmallImage(1);
				largeImage = ImageManager.GetLargeImage(1);
			}
			else
			{
				smallImage = null;
				largeImage = null;
			}
		}

		/// <summary>
		/// Get or Set the RDP domain.
		/// </summary>
		/// <see cref="RDPConnection.Domain"/>
		[DefaultValue("")]
		public string Domain
		{
			get { return this.RDP.Domain; }
			set
			{
				migrationDomain = value;
				this.RDP.Domain = value;
			}
		}

		/// <summary>
		/// Get o Set the Jump connectionID this property is replaced by the serialize
		/// JumpConnectionID member
		/// </summary>
		/// <see cref="JumpConnection.ConnectionID"/>
		public Guid JumpConnectionID
		{
			get { return this.Jump.ConnectionID; }
			set { this.Jump.ConnectionID = value; }
		}


		/// <summary>
		/// XmlSerializer calls ShouldSerialize&lt;Name&gt;. Returning false keeps this alias out of
		/// the XML, because the value is written through the Jump container instead.
		/// </summary>
		public bool ShouldSerializeJumpConnectionID()
		{
			return false;
		}

		private string webBrowserUrlMain;

		/// <summary>
		/// The jump type.
		/// </summary>
		/// <see cref="RemoteDesktopManager.JumpType"/>
		[DefaultValue(JumpType.Default)]
		[XmlElement("Jump")]
		public JumpType JumpType
		{
			get { return this.Jump.JumpType; }
			set
			{
				// ParentConnection is stored as Inherited, so reading back never returns
				// ParentConnection.
				this.Jump.JumpType = value == JumpType.ParentConnection ? JumpType.Inherited : value;
			}
		}

		/// <summary>
		/// JumpType is mapped to the "Jump" element, but it is never written. The jump type is kept
		/// in JumpConnection.
		/// </summary>
		public bool ShouldSerializeJumpType()
		{
			return false;
		}

		public bool ShouldSerializeVNCType()
		{
			return false;
		}
		
		/// <summary>
		/// True if the connection should use a VPN
		/// </summary>
		/// <see cref="VPNConnection.Enabled"/>
		[DefaultValue(false)]
		public bool UseVPN
		{
			get { return this.VPN.Enabled; }
			set { this.VPN.Enabled = value; }
		}

		/// <summary>
		/// Get or Set the RDP username.
		/// </summary>
		/// <see cref="RDPConnection.UserName"/>
		[DefaultValue("")]
		public string UserName
		{
			get { return this.RDP.UserName; }
			set { this.RDP.UserName = value; }
		}

		/// <summary>
		/// The VNC command line options (when using VNC type RealVNC)
		/// </summary>
		/// <see cref="VNCConnection.Options"/>
        [DefaultValue("")]
		public string VNCOptions
		{
			get { return this.VNC.Options; }
			set { this.VNC.Options = value; }
		}

		/// <summary>
		/// The VNC type.
		/// </summary>
		/// <see cref="RemoteDesktopManager.VNCType"/>
		[DefaultValue(RemoteDesktopManager.VNCType.RealVNC)]
		public VNCType VNCType
		{
			get { return this.VNC.VNCType; }
			set { this.VNC.VNCType = value; }
		}

		/// <summary>
		/// The VNC host (replace the url)
		/// </summary>
		/// <see cref="VNCConnection.Host"/>
		[DefaultValue("")]
		public string VNCUrl
		{
			get { return this.VNC.Host; }
			set { this.VNC.Host = value; }
		}

		/// <summary>
		/// The VPN Domain.
		/// </summary>
		/// <see cref="VPNConnection.Domain"/>
		[DefaultValue("")]
		public string VPNDomain
		{
			get { return this.VPN.Domain; }
			set { this.VPN.Domain = value; }
		}

		/// <summary>
		/// The VPN connection name (for a connectoid configured in windows)
		/// </summary>
		/// <see cref="VPNConnection.Name"/> for 
		[DefaultValue("")]
		public string VPNName
		{
			get { return this.VPN.Name; }
			set { this.VPN.Name = value; }
		}

		[XmlIgnore()]
		public string VPNPassword
		{
			get { return this.VPN.Password; }
			set { this.VPN.Password = value; }
		}

		[DefaultValue("")]
		public string VPNSafePassword
		{
			get { return this.VPN.VPNSafePassword; }
			set { this.VPN.VPNSafePassword = value; }
		}

		/// <summary>
		/// The username used for the login, for a built-in VPN (see VPNType property
		/// </summary>
		/// <see cref="VPNConnection.UserName"/>
		[DefaultValue("")]
		public string VPNUserName
		{
			get { return this.VPN.UserName; }
			set { this.VPN.UserName = value; }
		}
		/// <summary>
		/// The active directory console specific data
		/// </summary>
		public ActiveDirectoryConsoleConnection ActiveDirectoryConsole { get; set; }
		/// <summary>
		/// The add-on specific data
		/// </summary>
		public AddOnConnection AddOn { get; set; }
		/// <summary>
		/// The remote computer Management Agent specific data
		/// </summary>
		public AgentConnection Agent { get; set; }
		/// <summary>
		/// Support value for Non-VMRC Connection
		/// </summary>
		/// <remarks>
		/// For support of other connection type who may allow
		/// clipserver/VDM capability there is no other place to put
		/// the value.
		/// 
		/// (PVM side only) Forward copied text to the client system.
		/// </remarks>
		[DefaultValue(false)]
		public bool AllowClipboard { get; set; }
		/// <summary>
		/// True if the username and password provided resolve to a variable, we store this value here for optimisation of the password vault
		/// </summary>
		[DefaultValue(false)]
		public bool AllowPasswordVariable { get; set; }

		/// <summary>
		/// When set to True, view password action is allowed, otherwise no.
		/// </summary>
		[DefaultValue(false)]
		public bool AllowViewPasswordAction { get; set; }
		[DefaultValue(false)]
		public bool AlternalteHostVPNBefore { get; set; }

		public string[] AlternateHostList
		{
			get
			{
				// A new empty array is returned, so callers can always enumerate the result.
				if (String.IsNullOrEmpty(this.AlternateHosts))
					return new string[] { };

				// CRLF and lone LF are both normalized to CR, and the normalized text is written
				// back to AlternateHosts. Example: "h1\r\nh2\n\nh3" becomes ["h1","h2","h3"],
				// because empty lines are dropped.
				this.AlternateHosts = this.AlternateHosts.Replace("\r\n", "\r").Replace("\n", "\r");
				return this.AlternateHosts.Split(new[] { "\r" }, StringSplitOptions.RemoveEmptyEntries);
			}
		}


		/// <summary>
		/// The alternate host mode.
		/// Obsolete, Replace by AlternalteHostVPN and AlternalteHostVPNBefore
		/// </summary>
		/// <see cref="RemoteDesktopManager.AlternateHostMode"/>
		[DefaultValue(AlternateHostMode.Default)]
		public AlternateHostMode AlternateHostMode { get; set; }
		/// <summary>
		/// One host or url per line
		/// </summary>
		[DefaultValue("")]
		public string AlternateHosts { get; set; }
		/// <summary>
		/// The alternate shell and working directory. Used in Connection type = RDP and VMware Console
		/// </summary>
		[DefaultValue("")]
		public string AlternateShell { get; set; }

		/// <summary>
		/// For RDP, AlwaysAskForResources, always ask client resources when connecting
		/// </summary>
		[DefaultValue(false)]
		public bool AlwaysAskForResources { get; set; }

		/// <summary>
		/// The authentification level to use with RDP82 connection
		/// </summary>
		[DefaultValue(AuthentificationLevel.ConnectDontWarnMe)]
		public AuthentificationLevel AuthentificationLevel { get; set; }

		/// <summary>
		/// On RDP connection issue, try to reconnect for a certain amount of time, not with type external
		/// </summary>
		[DefaultValue(true)]
		public bool AutoReconnection { get; set; }
		public AwsConnection Aws { get; set; }
		/// <summary>
		/// The Azure specific data
		/// </summary>
		public AzureConnection Azure { get; set; }

		/// <summary>
		/// The Azure Table Storage data
		/// </summary>
		public AzureStorageConnection AzureStorage { get; set; }

		private BindingList<Connection> children;

		/// <summary>
		/// Gets or sets all the children connection for this connection. ConnectionType must be Group
		/// </summary>
		public Connection[] Children
		{
			get
			{
				// The sorted array is a fresh copy on each read. Changes to it do not affect the
				// stored list, so AddChild, RemoveChild or the setter must be used.
				List<Connection> connectionList = new List<Connection>(this.children);

				connectionList.Sort(ConnectionManager.SortConnection);

				return connectionList.ToArray();
			}
			set
			{
				//reset first since the children will reset the parent
				ClearChildren();
				// Null or empty input leaves the entry with no children.
				if (ArrayUtils.IsNullOrEmpty(value))
					return;

				foreach (Connection c in value)
				{
					this.children.Add(c);
				}           
			}
		}
		public CitrixConnection Citrix { get; set; }
		/// <summary>
		/// The connection password in clear text format.
		/// </summary>
		[DefaultValue("")]
		public string ClearTextPassword { get; set; }
		/// <summary>
		/// The Cmd (console) specific data.
		/// </summary>
		public CmdConnection Cmd { get; set; }
		/// <summary>
		/// For RDP, the color used, value may vary
		/// </summary>
		[DefaultValue("")]
		public string Color { get; set; }
		/// <summary>
		/// Used for command line type connection executable (exe).exe won't be saved when using ApplicationPackid
		/// </summary>
		[DefaultValue("")]
		public string CommandLine { get; set; }
		/// <summary>
		/// Used for command line type connection, Launch the exe and keep it running until it returns.  This will block the calling thread.
		/// </summary>
		[DefaultValue(false)]
		public bool CommandLineWaitForApplicationToExit { get; set; }
		/// <summary>
		/// Used for command line type connection working directory. Will use exe folder if empty.
		/// </summary>
		[DefaultValue("")]
		public string CommandLineWorkingDirectory { get; set; }
		/// <summary>
		/// The connection id of the data entry credential connected to this connection.
		/// Note that this only true for certain connection types.
		/// </summary>        
		[DefaultValue("")]
		public string ConnectionStringConnectionID { get; set; }
		/// <summary>
		/// The connection application program.
		/// For Data Entry connections, this property defines the template type.
		/// </summary>
		[DefaultValue("")]
		public string ConnectionSubType { get; set; }

		private ConnectionType connectionType;
		private ConnectionTypeDescriptor descriptor;

		/// <summary>
		/// The connection type.
		/// </summary>
		/// <see cref="RemoteDesktopManager.ConnectionType"/>
		public ConnectionType ConnectionType
		{
			get
			{
				// A stored None is reported as RDPConfigured, so an entry with no type behaves as
				// an RDP session.
				if (this.connectionType == ConnectionType.None)
					return ConnectionType.RDPConfigured;
				else
					return this.connectionType;
			}
			set
			{
				if (this.connectionType != value)
				{
					this.connectionType = value;
					// The cached descriptor depends on the type. It is dropped only when the value
					// actually changes, and Descriptor looks it up again on next use.
					this.descriptor = null;
				}
			}
		}
		/// <summary>
		/// For application type, if the application run in the console screen
		/// </summary>
		[DefaultValue(false)]
		public bool Console { get; set; }
		/// <summary>
		/// Creator of the session, may only be valid in DataSource.
		/// </summary>
		[DefaultValue("")]
		public string CreatedBy { get; set; }
		/// <summary>
		/// The datetime of the creation of the connection. May only be valid in DataSource.
		/// </summary>
		[DefaultValue(null)]
		public DateTime? CreationDateTime { get; set; }
		/// <summary>
		/// The group name to search for a credential account.
		/// </summary>
		[DefaultValue("")]
		public string CredentialConnectionGroup { get; set; }
		/// <summary>
		/// The connection id of the credential account associated with this connection.
		/// </summary>
		[DefaultValue("")]
		public string CredentialConnectionID { get; set; }
		/// <summary>
		/// The RegEx to found the right entry in the credential. This property is used for extensibility purpose.
		/// Credential source: 'My own data source'/'Script'
		/// </summary>
		[DefaultValue("")]
		public string CredentialDynamicDescription { get; set; }
		/// <summary>
		/// The defaut value of CredentialDynamicDescription, for extensibility purpose.
		/// </summary>
		[DefaultValue("")]
		public string CredentialDynamicValue { get; set; }
		/// <summary>
		/// The credential data for this connection (only used if embedded credential was used)
		/// </summary>
		public CredentialsConnection Credentials { get; set; }
		/// <summary>
		/// When defined and the connection is being edited, the connection statusbar will be replace by the specified text.
		/// </summary>
		[DefaultValue("")]
		public string CustomStatus { get; set; }
		/// <summary>
		/// The custome Connection Type (was previously Display)
		/// </summary>
		public CustomerConnection Customer { get; set; }
		/// <summary>
		/// t he remote Dameware specific data, was previously Connection.Connections.Dameer
		/// </summary>
		public DamewareConnection Dameware { get; set; }
		/// <summary>
		/// Data field for for this connection. Note: When connection type is PasswordList, this field will return a
		/// string of the password.
		/// </summary>
		[DefaultValue("")]
		public string Data
		{
			get
			{
				if (ArrayUtils.IsNullOrEmpty(this.EmbeddedData))
				{
					return string.Empty;
				}

				// The XML text form of EmbeddedData is GZip plus Base64. The setter below reverses
				// it, so the Data and EmbeddedData members round-trip through XML.
				return CompressString(this.EmbeddedData);
			}
			set
			{
				// Null and empty strings both give a zero-length array, never null. The getter
				// then returns an empty string.
				if (string.IsNullOrEmpty(value))
				{
					this.EmbeddedData = new byte[0];
				}
				else
				{
					this.EmbeddedData = DecompressString(value);
				}
			}
		}
		/// <summary>
		/// The dataentry specific data.
		/// </summary>
		public DataEntryConnection DataEntry { get; set; }
		/// <summary>
		/// The file name'/'path used to get approriate icon.
		/// For Data Entry connections, this property defines the account name type.
		/// </summary>
		[DefaultValue("")]
		public string DataFileName { get; set; }
		/// <summary>
		/// All data extracted for this connections from various modules.
		/// </summary>
		public DataReportConnection DataReport { get; set; }

		private Guid? dataSourceId;

		/// <summary>
		/// The Guid of the datasource. This property is only used for localy stored datasource. (internal use only)
		/// </summary>
		[XmlIgnore()]
		public Guid DataSourceID
		{
			get
			{
				// Lacking an explicit value, this takes the current data source's ID on first read
				// and keeps it.
				if (this.dataSourceId == null)
				{
					this.dataSourceId = ConnectionManager.DataSource.ID;
				}

				return this.dataSourceId.GetValueOrDefault();
			}
			set { this.dataSourceId = value; }
		}

		private string defaultOS;

		/// <summary>
		/// The the default operating system for this connection type (native)
		/// </summary>
		public string DefaultOS
		{
			get
			{
				if (this.defaultOS == null)
				{
					this.defaultOS = ConnectionTypeManager.GetDefaultOS(ConnectionType, this.ConnectionSubType);
				}

				return this.defaultOS;
			}
		}

		private string description;

		/// <summary>
		/// The connecton description in Text format.
		/// </summary>
		[DefaultValue("")]
		public string Description
		{
			get { return this.description; }
			set { this.description = StringUtils.ReplaceXmlLine(value); }
		}

		/// <summary>
		/// The notes/description display mode.
		/// </summary>
		/// <see cref="DescriptionMode"/>
		[DefaultValue(DescriptionMode.Text)]
		public DescriptionMode DescriptionMode { get; set; }
		/// <summary>
		/// The connection description in RichTextFormat. In XML, The description is encoded with base64
		/// </summary>
		public string DescriptionRtf { get; set; }
		/// <summary>
		/// The url of the connection description
		/// </summary>
		[DefaultValue("")]
		public string DescriptionUrl { get; set; }
		/// <summary>
		/// Return the description url after variable expansion
		/// </summary>
		public string DescriptionUrlFormatted
		{
			get { return RemoteDesktopManager.Managers.VariableManager.FormatUri(this.DescriptionUrl, this); }
		}
		/// <summary>
		/// No aero for this connection
		/// </summary>
		[DefaultValue(false)]
		public bool DesktopComposition { get; set; }
		/// <summary>
		/// For RDP, disable bitmap cache
		/// </summary>
		[DefaultValue(false)]
		public bool DisableBitmapCache { get; set; }
		/// <summary>
		/// For RDP, disable custom cursor
		/// </summary>
		[DefaultValue(false)]
		public bool DisableCursorSetting { get; set; }
		/// <summary>
		/// For RDP, disable full winow drag
		/// </summary>
		[DefaultValue(false)]
		public bool DisableFullWindowDrag { get; set; }
		/// <summary>
		/// For RDP, disable menu animations
		/// </summary>
		[DefaultValue(false)]
		public bool DisableMenuAnims { get; set; }
		/// <summary>
		/// For RDP, disable themes
		/// </summary>
		[DefaultValue(false)]
		public bool DisableThemes { get; set; }
		/// <summary>
		/// For RDP, disable wallpaper
		/// </summary>
		[DefaultValue(false)]
		public bool DisableWallpaper { get; set; }
		/// <summary>
		/// Show the connection bar in fullscreen or embedded mode
		/// </summary>
		[DefaultValue(true)]
		public bool DisplayConnectionBar { get; set; }

		[XmlIgnore()]
		public bool DisableUserSpecificSettings
		{
			get; set;
		}

		[XmlIgnore()]
		public ConnectionDisplayMode DisplayMode
		{
			get
			{
				// The two flags map to three modes. Not embedded is always External, whatever
				// Undocked holds.
				if (!this.OpenEmbedded)
					return ConnectionDisplayMode.External;
				else if (this.Undocked)
					return ConnectionDisplayMode.Undocked;
				else
					return ConnectionDisplayMode.Embedded;
			}
			set
			{
				// Values other than these three, Unknown included, leave both flags unchanged.
				switch (value)
				{
					case ConnectionDisplayMode.External:
						this.OpenEmbedded = false;
						this.Undocked = false;
						break;
					case ConnectionDisplayMode.Embedded:
						this.OpenEmbedded = true;
						this.Undocked = false;
						break;
					case ConnectionDisplayMode.Undocked:
						this.OpenEmbedded = true;
						this.Undocked = true;
						break;
				}
			}
		}

		/// <summary>
		/// The monitor on which the connection should start
		/// </summary>
		[DefaultValue(DisplayMonitor.Primary)]
		public DisplayMonitor DisplayMonitor { get; set; }

		/// <summary>
		/// The document specific data.
		/// </summary>
		public DocumentConnection Document { get; set; }
		/// <summary>
		/// For Document, like PDF, link to a Connection with type Credential
		/// </summary>
		[DefaultValue("")]
		public string DocumentLinkConnectionID { get; set; }
		/// <summary>
		/// For RDP, when search for AD user, user account is use domain value instead of Host
		/// </summary>
		[DefaultValue(false)]
		public bool DomainHostOverride { get; set; }
		/// <summary>
		/// The DropBox specific data.
		/// </summary>
		public DropBoxConnection DropBox { get; set; }


        [XmlIgnore()]
		private byte[] _embeddedData;

        /// <summary>
        /// Embedded data provided by Data Source Provider. For new KeePass 4.3 datasource, this 
        /// is the XML data of the entry.
        /// </summary>
        [XmlIgnore()]
		public byte[] EmbeddedData
		{
			get
			{
				return _embeddedData;
			}
			set
			{
				_embeddedData = value;
			}
		}
		
		/// <summary>
		/// Embedded data information provided by Data Source Provider
		/// </summary>
        [XmlIgnore()]
		public global::RemoteDesktopManager.AddOn.EmbeddedDataInfo EmbeddedDataInfo { get; set; }
		/// <summary>
		/// The session files will be encrypted on disk
		/// </summary>
		[DefaultValue(false)]
		public bool Encrypt { get; set; }
		/// <summary>
		/// Special event handler for playlist.
		/// </summary>
		public ConnectionEvents Events { get; set; }
		[DefaultValue(false)]
		public bool ExludeFromOpenedSession { get; set; }
		/// <summary>
		/// For RDP, font smoothing is used for this connection.
		/// </summary>
		[DefaultValue(false)]
		public bool FontSmoothing { get; set; }
		/// <summary>
		/// The FTP specific data.
		/// </summary>
		public FtpConnection Ftp { get; set; }
		[DefaultValue(false)]
		public bool GoOfflineOnConnect { get; set; }
		private string group;
		/// <summary>
		/// The full group path of this connection. If the connection is a folder, the group return is full group folder path (including this folder)
		/// </summary>
		[DefaultValue("")]
		public string Group
		{
			get
			{
				if (this.group == null)
				{
					return string.Empty;
				}

				return this.group;
			}
			set
			{
				this.group = value;
			}
		}
		/// <summary>
		/// The name of the group credential account to prompt, using ";" as seperator for multiple credential name
		/// </summary>
		[DefaultValue("")]
		public string GroupCredentialPrompt { get; set; }
		/// <summary>
		/// The group connection type data.
		/// </summary>
		public GroupConnection GroupDetails { get; set; }

		private string groupMain;

		/// <summary>
		/// The full group path, used for shortcut (in XML: the full group path up to the first shortcut folder, or the full non-shortcut group path)
		/// </summary>
		[XmlIgnore]
		public string GroupMain
		{
			// With no explicit main group, GroupMain falls back to Group, so IsShortcut is false
			// for ordinary entries.
			get { return StringUtils.NullToEmpty(this.groupMain ?? this.Group); }
			set
			{
				// GroupMain can be set only once while it is empty. Later assignments are ignored,
				// and ResetGroupMain or Copy with ResetGroupName is needed to change it.
				if (string.IsNullOrEmpty(this.groupMain))
				{
					this.groupMain = value;
				}
			}
		}

        private string formattedGroupName = null;

        private bool formatingGroupName;

		public string GroupNameFormatted
		{
			get
			{
                // This is a re-entrancy guard. Formatting may read GroupNameFormatted on this same
                // object again, and the inner read then gets the raw groupMain instead of
                // recursing.
                if (formatingGroupName)
                    return this.groupMain;

                if (this.formattedGroupName == null)
                {
                    formatingGroupName = true;
                    try
                    {
            
                        // The result is cached after the first successful format. A null result is
                        // stored as empty, so formatting is not retried on every read.
                        this.formattedGroupName = Daldevel.RemoteDesktopManager.Managers.VariableManager.FormatAddhoc(GroupMain, false, this, 0);
                        if (this.formattedGroupName == null)
                            this.formattedGroupName = string.Empty;
                    }
                    finally
                    {
                        formatingGroupName = false;
                    }
                }

				return this.formattedGroupName;
			}
		}

		/// <summary>
		/// In case of a group connection, the tab to take focus when session opens.
		/// </summary>
		[DefaultValue("")]
		public string GroupTab { get; set; }

		/// <summary>
		/// All groups to witch this connection belongs to ('this.Group' split on ';')
		/// </summary>
		public string[] Groups
		{
			get { return RemoteDesktopManager.Managers.GroupConnectionTypeManager.GetMultiGroups(this.Group); }
		}

		/// <summary>
		/// TRUE if the connection image contains data.
		/// </summary>
		public bool HasImage
		{
			get { return this.Image != null && this.Image.Length > 0; }
		}

		/// <summary>
		/// 9The connection host, if the connection type is host, the value set is saved 
		/// in the right external container otherwise save in the connection property 
		/// 'RemoteApplicationName' for an RDP session, Host for VMWare...
		/// </summary>
		[XmlIgnore()]
		public string Host
		{
			get { return ConnectionTypeManager.GetHost(this);}
			set { ConnectionTypeManager.SetHost(this, value); }
		}
		/// <summary>
		/// The host connection type data.
		/// </summary>
		public HostConnection HostDetails { get; set; }
		/// <summary>
		/// The connection host domain, found in the credential in case of group
		/// </summary>
		[XmlIgnore()]
		public string HostDomain
		{
			get { return ConnectionTypeManager.GetHostDomain(this, true); }
			set { ConnectionTypeManager.SetHostDomain(this, value); }
		}
		
		private string hostExpanded;

		/// <summary>
		/// Return the host value after variable expansion
		/// </summary>
		public string HostExpanded
		{
			get
			{
				// Only a non-empty expansion is cached. An empty result is recomputed on every
				// read.
				if (!string.IsNullOrEmpty(hostExpanded))
				{
					return hostExpanded;
				}

				string source = this.Host;
				if (string.IsNullOrEmpty(source))
					return string.Empty;

				//Get out for performance
				if (!source.Contains("$"))
				{
					this.hostExpanded = source;
					return this.hostExpanded;
				}

				//Get out to prevent recursion if name is the same as host
				if (Name == "$HOST$")
					return this.Name;

				this.hostExpanded = VariableManager.FormatAddhoc(source, false, this, 0);
				return this.hostExpanded;
			}
		}
		
		[XmlIgnore()]
		public string HostExtended
		{
			get { return ConnectionTypeManager.GetHostExtended(this); }
		}
		
		/// <summary>
		/// Get or set the connection host with its port (on vmware the host port contains HostExtended)
		/// </summary>
		/// <see cref="BusinessHelper.HostWithPort"/>
		/// <see cref="Connection.Host"/>
		/// <see cref="Connection.HostPort"/>
		[XmlIgnore()]
		[DefaultValue("")]
		public string HostFull
		{
			get { return ConnectionTypeManager.GetHostFull(this); }
			set { ConnectionTypeManager.SetHostFull(this, value); }
		}

		/// <summary>
		/// The connection host password, found in the credential in case of group, will also prompt
		/// </summary>
		[XmlIgnore()]
		public string HostPassword
		{
			get { return ConnectionTypeManager.GetHostPassword(this, true); }
			set { ConnectionTypeManager.SetHostPassword(this, value); }
		}

		/// <summary>
		/// The connection host port, found in the credential in case of group
		/// </summary>
		[XmlIgnore()]
		public int HostPort
		{
			get { return ConnectionTypeManager.GetHostPort(this); }
			set { ConnectionTypeManager.SetHostPort(this, value); }
		}

		/// <summary>
		/// The connection host username, found in the credential in case of group
		/// </summary>
		[XmlIgnore()]
		public string HostUserName
		{
			get { return ConnectionTypeManager.GetHostUserName(this, true); }
			set { ConnectionTypeManager.SetHostUserName(this, value); }
		}

		/// <summary>
		/// The connection host username, with no resolution
		/// </summary>
		[XmlIgnore()]
		public string HostUserNameValue
		{
			get { return ConnectionTypeManager.GetHostUserName(this, false); }
		}

		/// <summary>
		/// Get or set the connection host with its port
		/// </summary>
		/// <see cref="BusinessHelper.HostWithPort"/>
		/// <see cref="Connection.Host"/>
		/// <see cref="Connection.HostPort"/>
		[XmlIgnore()]
		[DefaultValue("")]
		public string HostWithPort
		{
			get { return ConnectionTypeManager.GetHostWithPort(this); }
			set { ConnectionTypeManager.SetHostWithPort(this, value); }
		}



		/// <summary>
		/// The HpRGS specific data.
		/// </summary>
		public HpRGSConnection HpRGS { get; set; }
		/// <summary>
		/// The Hyper-V specific data.
		/// </summary>
		public HyperVConnection HyperV { get; set; }


		private Guid id;

		/// <summary>
		/// The connection id.
		/// </summary>
		public Guid ID
		{
			get { return this.id; }
			set
			{
				this.id = value;
				
                // Every type-specific container carries the owner's ID in Cid. Null entries are
                // skipped because the constructor sets ID before any container exists.
                foreach (BaseConnection c in SubConnections)
				{
					if (c != null)
					{
						c.Cid = value;
					}
				}
			}
		}
		
		/// <summary>
		/// The Image data for the connection.
		/// </summary>
		public byte[] Image { get; set; }

		private string imageMd5;

		/// <summary>
		/// The md5 value for the Image data.
		/// </summary>
		[DefaultValue("")]
		public string ImageMD5
		{
			get
			{
				// An absent or empty image always reports an empty MD5. Otherwise the hash is
				// computed once and cached until ImageMD5 is assigned.
				if (ArrayUtils.IsNullOrEmpty(this.Image))
				{
					return string.Empty;
				}

				//Compute MD5 on the fly
				if (string.IsNullOrEmpty(this.imageMd5))
				{
					this.imageMd5 = SecurityManager.CalculateMD5(this.Image);
				}

				return this.imageMd5;
			}
			set { this.imageMd5 = value; }
		}
		
		/// <summary>
		/// For import/export and copy between datasource.
		/// </summary>
		[XmlIgnore()]
		public string ImportSource { get; set; }
		/// <summary>
		/// For shared mode,  connection is include in the backup favorite list.
		/// </summary>
		[DefaultValue(false)]
		public bool IncludeInFavorite { get; set; }

		/// <summary>
		/// The Intel specific data.
		/// </summary>
		public IntelConnection Intel { get; set; }

		/// <summary>
		/// The action to execute when the connection is selected.
		/// </summary>
		[XmlIgnore()]
		public IntelligentCacheAction IntelligentCacheAction { get; set; }

		/// <summary>
		/// The inventory specific data.
		/// </summary>
		public InventoryReportConnection InventoryReport { get; set; }

		/// <summary>
		/// The connection is child of another connection
		/// </summary>
		public bool IsChild
		{
			get { return this.Parent != null; }
		}

		/// <summary>
		/// True if the mac OS type was specified in meta information.
		/// </summary>
		public bool IsMac
		{
			get
			{
				if (string.IsNullOrEmpty(this.MetaInformation.OS))
					return false;

				// The OS name match is case-insensitive, by upper-casing before a substring test.
				return this.MetaInformation.OS.ToUpper().Contains("MAC");
			}
		}

		/// <summary>
		/// True if the connection is read-only (will disable all entries related to editing on the session manager ui)
		/// </summary>
		[XmlIgnore()]
		public bool IsPrivate { get; set; }

		/// <summary>
		/// True if the connection is a quick connection (created with a uri composed of a protocol)
		/// </summary>
		public bool IsQuickConnect 
		{
			get { return !string.IsNullOrEmpty(this.QuickConnectValue); } 
		}

		/// <summary>
		/// True if this connection is a shortcut
		/// </summary>
		public bool IsShortcut
		{
			get
			{
				return this.GroupMain != this.Group;
			}
		}

		/// <summary>
		/// True if this connection is a shortcut, and also the actual connection
		/// (this.GroupMain == this.Group)
		/// </summary>
		public bool IsShortcutRoot
		{
			get
			{
				if (!this.IsShortcut)
					return false;
				string groupMainCombined = this.GroupMain + ";";
				// Example: GroupMain "A" and Group "A;B" give true. Group "B;A" gives false,
				// because the main group must be the first segment.
				return this.Group.StartsWith(groupMainCombined);
			}
		}

		/// <summary>
		/// True if the operating system for this connection was defined as windows or if the connection was not dfined.
		/// </summary>
		public bool IsWindows
		{
			get
			{
                if (string.IsNullOrEmpty(this.MetaInformation.OS))
                {
                    // Without a meta OS, IsWindows falls back to the type's default OS.
                    if (this.DefaultOS.ToUpper().Contains("WINDOWS"))
                        return true;

                    return false;
                }

                return this.MetaInformation.OS.ToUpper().Contains("WINDOWS");
			}
		}

		/// <summary>
		/// True if the operating system for this connection was defined as windows or if the connection was not defined or native to windows.
		/// </summary>
		public bool IsWindowsOrUndefined
		{
			get
			{
                // When neither the meta OS nor the type's default OS is set, the entry counts as
                // Windows.
                if (string.IsNullOrEmpty(this.MetaInformation.OS) && string.IsNullOrEmpty(this.DefaultOS))
                    return true;

                if (string.IsNullOrEmpty(this.MetaInformation.OS))
                    return this.DefaultOS.ToUpper().Contains("WINDOWS");

                return this.MetaInformation.OS.ToUpper().Contains("WINDOWS");
			}
		}

		/// <summary>
		/// The jump connection data.
		/// </summary>
		[XmlElement("JumpConnection")]
		public JumpConnection Jump { get; set; }
		/// <summary>
		/// The jump command connection data.
		/// </summary>
		public JumpCommand JumpCommand { get; set; }

		/// <summary>
		/// The keyboard hook (common to RDP and VNC connection).
		/// </summary>
		/// <see cref="RemoteDesktopManager.KeyboardHook"/>
		[DefaultValue(KeyboardHook.OnTheLocalComputer)]
		public KeyboardHook KeyboardHook { get; set; }

		[XmlIgnore()]
		public global::RemoteDesktopManager.AddOn.ConnectionKind Kind
		{
			get { return (global::RemoteDesktopManager.AddOn.ConnectionKind) ConnectionType; }
			set { ConnectionType = (ConnectionType) value; }
		}

		/// <summary>
		/// True if the template is stored local
		/// </summary>
		[XmlIgnore()]
		public bool LocalTemplate { get; set; }
		/// <summary>
		/// The LogMein specific data.
		/// </summary>
		public LogMeInConnection LogMeIn { get; set; }
		/// <summary>
		/// The meta information data.
		/// </summary>
		public ConnectionMetaInformation MetaInformation { get; set; }

		private string name;
		/// <summary>
		/// The connection name.
		/// </summary>
		[DefaultValue("")]
		public string Name
		{
			get { return this.name; }
			set
			{
				if (this.name != value)
				{
					this.name = value;
					// Both cached name forms depend on the name, and they are cleared only when
					// the value actually changes.
					this.formattedName = null;
					this.expandedName = null;
				}
			}
		}

		private string expandedName;
		public string NameExpanded
		{
			get
			{
                //Get out to prevent recursion if name is the same as host            
                if (formatingName)
                    return this.name;
    
				// A name that is exactly "$NAME$" would refer to itself, so it is returned
				// unexpanded.
				if (Name == "$NAME$")
					return this.Name;

				if (string.IsNullOrEmpty(this.expandedName))
				{
                    formatingName = true;
                    try
                    {
                        this.expandedName = VariableManager.FormatAddhoc(Name, false, this, 0);
                    }
                    finally
                    {
                        formatingName = false;
                    }
				}

				return this.expandedName;
			}
		}

		private bool formatingName = false;

		private string formattedName;
		public string NameFormatted
		{
			get
			{
                //Get out to prevent recursion if name is the same as host            
                if (formatingName)
                    return this.name;
                
                if (this.Name == "$NAME$")
                    return this.Name;
    
                if (string.IsNullOrEmpty(this.formattedName))
				{
					formatingName = true;

					try
					{
						this.formattedName = VariableManager.FormatAddhoc(Name, false, this, 0);
						// The plain expansion is stored before the status suffix is added, so
						// NameExpanded never includes it.
						this.expandedName = this.formattedName;

						if (!ConnectionStatusManager.IsDefault(Status))
						{
							string customStatus = ConnectionStatusManager.GetConnectionStatusText(Status);
							if (!string.IsNullOrEmpty(customStatus))
							{
								// A non-default status with text yields "<name> [<status text>]".
								// A status whose text is empty leaves the name plain.
								this.formattedName = string.Format("{0} [{1}]", this.formattedName, customStatus);
							}

						}
					}
					finally
					{
						formatingName = false;
					}
				}

				return this.formattedName;
			}
		}


		
		/// <summary>
		/// The full connection name (Group + ";" + Name)
		/// </summary>
		public string NameFull
		{
			get { return this.ToString(); }
		}

		/// <summary>
		/// The action to take when connection is offline.
		/// </summary>
		/// <see cref="RemoteDesktopManager.OfflineAction"/>
		public OfflineAction OfflineAction { get; set; }
		[XmlIgnore()]
		public string OldPassword { get; private set; }

		/// <summary>
		/// If true, the connection should be opened embedded
		/// </summary>
		[DefaultValue(false)]
		public bool OpenEmbedded { get; set; }

		/// <summary>
		/// The PC Anywhere specific data.
		/// </summary>
		public PCAnywhereConnection PCAnywhere { get; set; }
		/// <summary>
		/// The parameter for the specific kind of session
		/// </summary>
		public string Parameter
		{
			get
			{
				// An unknown type gives an empty string. A descriptor result is trimmed, but null
				// passes through.
				if (this.Descriptor == null)
					return string.Empty;

				var parameterValue = Descriptor.GetParameter(this);

				if (!string.IsNullOrEmpty(parameterValue))
				{
					parameterValue = parameterValue.Trim();
				}
				return parameterValue;
			}
		}

		private Connection parent;

		/// <summary>
		/// The parent connection if connection is a child of a group.
		/// </summary>
		[XmlIgnore()]
		public Connection Parent
		{
			get { return this.parent; }
			set { this.parent = value; }
		}
		/// <summary>
		/// The connection id of the personal account associated with this connection
		/// </summary>
		[DefaultValue("")]
		public string PersonalConnectionID { get; set; }

		/// <summary>
		/// For external resource, will pin like a notepad always on top
		/// </summary>
		[DefaultValue(DefaultBoolean.Default)]
		public DefaultBoolean PinEmbeddedMode { get; set; }

		/// <summary>
		/// The method used for offline detection for this connection
		/// </summary>
		[DefaultValue(PingConnectionMethod.Default)]
		public PingConnectionMethod PingConnectionMethod { get; set; }

		/// <summary>
		/// For host connection Type, ping mode allow ping on connection
		/// </summary>
		[DefaultValue(PingConnectionMode.Default)]
		public PingConnectionMode PingConnectionMode { get; set; }

		/// <summary>
		/// Use this specific port if not using 0
		/// </summary>
		[DefaultValue(0)]
		public int PingConnectionScanPort { get; set; }

		/// <summary>
		/// The play list specific data.
		/// </summary>
		public PlayListConnection PlayList { get; set; }
		/// <summary>
		/// The power shell specific data.
		/// </summary>
		public PowerShellConnection PowerShell { get; set; }

		/// <summary>
		/// The connection id of the private key account associated with this connection. For advanced ssh settings.
		/// </summary>
		[DefaultValue("")]
		public string PrivateKeyConnectionID { get; set; }

		/// <summary>
		/// Will ALWAYS prompt for credentials
		/// </summary>
		[DefaultValue(false)]
		public bool PromptCredentials { get; set; }

		/// <summary>
		/// The Putty specific data.
		/// </summary>
		public PuttyConnection Putty { get; set; }

		/// <summary>
		/// Store the quick connect string if the prefix is not needed (ignore the type then)
		/// </summary>
		[XmlIgnore()]
		public string QuickConnectValue { get; set; }

		private RDPConnection rdp;

		/// <summary>
		/// RDP specific data
		/// </summary>
		public RDPConnection RDP
		{
			get
			{
				if (this.rdp != null)
				{
					// Cid is re-synced to ID on every read. An RDP object assigned after ID was
					// set still reports the owning connection's ID.
					this.rdp.Cid = this.ID;
				}

				return this.rdp;
			}
			set
			{
				// Domain may be assigned before RDP during deserialization. The value kept in
				// migrationDomain is then copied into an incoming RDP object whose Domain is
				// empty, and it is consumed only once.
				if (!string.IsNullOrEmpty(migrationDomain) && string.IsNullOrEmpty(value.Domain))
				{
					value.Domain = migrationDomain;
					migrationDomain = string.Empty;
				}
				this.rdp = value;
			}
		}

		/// <summary>
		/// Old RDP file path/name to open with this connection.
		/// </summary>
		[DefaultValue("")]
		public string RDPFileName { get; set; }

		/// <summary>
		/// The Radmin specific data
		/// </summary>
		public RadminConnection Radmin { get; set; }

		/// <summary>
		/// The RDP screen height based on the connection screen mode and the possible custom screen size.
		/// </summary>
		/// <see cref="RDPConnection.CustomHeight"/>
		/// <see cref="RemoteDesktopManager.ScreenSize"/>
		public int RdpScreenHeight
		{
			get
			{
				// Custom takes its dimensions from RDP.CustomHeight and CustomWidth instead of the
				// tables.
				if (this.ScreenSize == ScreenSize.Custom)
					return this.RDP.CustomHeight;

				// The enum's integer value indexes the size tables, so they must have an entry for
				// every non-Custom ScreenSize value.
				return RemoteDesktopManager.Consts.RDP_SCREEN_HEIGHT[(int)this.ScreenSize];
			}
		}

		/// <summary>
		/// The RDP screen width based on the connection screen mode and the possible custom screen size.
		/// </summary>
		/// <see cref="RDPConnection.CustomWidth"/>
		/// <see cref="RemoteDesktopManager.ScreenSize"/>
		public int RdpScreenWidth
		{
			get
			{
				if (this.ScreenSize == ScreenSize.Custom)
					return this.RDP.CustomWidth;

				return RemoteDesktopManager.Consts.RDP_SCREEN_WIDTH[(int)this.ScreenSize];
			}
		}
		/// <summary>
		/// The reconnect mode for this connection.
		/// </summary>
		/// <see cref="RemoteDesktopManager.ReconnectMode"/>
		[DefaultValue(ReconnectMode.Default)]
		public ReconnectMode ReconnectMode { get; set; }

		/// <summary>
		/// The remote application name, for various connection type
		/// </summary>
		/// <see cref="RDPConnection.RemoteApplicationName"/>
		public string RemoteAppName
		{
			get
			{
				if (this.ConnectionType == ConnectionType.RDPConfigured
                    || this.ConnectionType == ConnectionType.Desktone)
					return StringUtils.NullToEmpty(this.RDP.RemoteApplicationProgram);
				else
					return string.Empty;
			}
		}

		/// <summary>
		/// RemoteAssistance specific data
		/// </summary>
		public RemoteAssistanceConnection RemoteAssistance { get; set; }

		/// <summary>
		/// The root type of a given connection type
		/// </summary>
		/// <see cref="RemoteDesktopManager.ConnectionRootType"/>
		public ConnectionRootType RootType
		{
			get
			{
				if (this.ConnectionType == ConnectionType.SessionTool)
					return ConnectionRootType.SessionTools;

				if (this.ConnectionType == ConnectionType.Credential)
					return ConnectionRootType.Credentials;

				return ConnectionRootType.Sessions;
			}
		}
		/// <summary>
		/// The runas connection data.
		/// </summary>
		public RunAsConnection RunAsConnection { get; set; }

		/// <summary>
		/// The S3 specific data.
		/// </summary>
		public S3Connection S3 { get; set; }

		/// <summary>
		/// The SNMPReport specific data.
		/// </summary>
		public SNMPReportConnection SNMPReport { get; set; }

		/// <summary>
		/// The screen color number of bits
		/// </summary>
		/// <see cref="RemoteDesktopManager.ScreenColor"/>
		[DefaultValue(ScreenColor.C32Bits)]
		public ScreenColor ScreenColor { get; set; }
		/// <summary>
		/// The ScreenConnect specific data.
		/// </summary>
		public ScreenConnectConnection ScreenConnect { get; set; }
		/// <summary>
		/// The screen size/mode.
		/// </summary>
		/// <see cref="RemoteDesktopManager.ScreenSize"/>
		[DefaultValue(ScreenSize.Default)]
		public ScreenSize ScreenSize { get; set; }
		/// <summary>
		/// The script specific data.
		/// </summary>
		public ScriptConnection Script { get; set; }

		/// <summary>
		/// The guid of the security group to which this connection is assigned.
		/// The Guid is resolved thought the SecurityGroupName property.
		/// </summary>
        /// <see cref="SecurityGroupName"/>
        public Guid SecurityGroup { get; set; }
        
        /// <summary>
		/// Always true
		/// </summary>
		[DefaultValue(false)]
		public bool SecurityGroupInherited
		{
			// This always reads true and ignores assignments.
			// ShouldSerializeSecurityGroupInherited limits it to groups in the XML.
			get { return true; }
			set { }
		}
		/// <summary>
		/// Same as SecurityGroup but in string value since GUID is not supported.
		/// Cannot used [XmlIgnore] attribute since this class must be serializable (XmlSerializerAssembly are build on each change).
		/// </summary>
		[DefaultValue("")]
		public string SecurityGroupString
		{
			get
			{
				if (this.SecurityGroup == Guid.Empty)
					return string.Empty;

				return this.SecurityGroup.ToString();
			}
			// The empty setter is present so XmlSerializer accepts the property. Loaded values are
			// discarded and SecurityGroup stays the source of truth.
			set
			{
				//read-only
			}
		}
		/// <summary>
		/// Offline mode
		/// </summary>
		[XmlIgnore()]
		public SerializationMode SerializationMode { get; set; }

		/// <summary>
		/// Template is shared between all template users
		/// </summary>
		[DefaultValue(false)]
		public bool SharedTemplate { get; set; }

		/// <summary>
		/// The shell working directory. Used in Connection type = RDP and VMware Console
		/// </summary>
		[DefaultValue("")]
		public string ShellWorkingDirectory { get; set; }
		/// <summary>
		/// The shortcut specific data.
		/// </summary>
		public ShortcutConnection Shortcut { get; set; }
		/// <summary>
		/// For external resource, show the header banner (Putty mode only uses the span property)
		/// </summary>
		[DefaultValue(false)]
		public bool ShowFooterEmbedded { get; set; }
		/// <summary>
		/// For embedded application, using KeePass vault and SC account
		/// </summary>
		[DefaultValue(true)]
		public bool ShowInTrayIcon { get; set; }

		/// <summary>
		/// Special data for skydrive box
		/// </summary>
		public SkyDriveConnection SkyDrive { get; set; }

		/// <summary>
		/// For RDP, smart sizing is used for this connection.
		/// </summary>
		[DefaultValue(false)]
		public bool SmartSizing { get; set; }
		
		/// <summary>
		/// Used for sorting.
		/// </summary>
		[DefaultValue(0)]
		public int SortPriority { get; set; }

		/// <summary>
		/// The sound hook to use.
		/// </summary>
		/// <see cref="RemoteDesktopManager.SoundHook"/>
		[DefaultValue(SoundHook.BringToThisComputer)]
		public SoundHook SoundHook { get; set; }
		/// <summary>
		/// Never used.
		/// </summary>
		[DefaultValue(false)]
		public bool Span { get; set; }
		/// <summary>
		/// Instance is used to know if another Connection object is only a clone of its self.
		/// </summary>
		public Guid Stamp
		{
			get { return this.stamp; }
			set
			{
				// The value is never stored, because the stamp is readonly. Deserialized or
				// assigned stamps cannot overwrite an instance's own stamp. The setter exists only
				// so that the serializer can read the property.
				if (value == this.stamp)
				{
					//for backward compatibility
				}
			}
		}

		/// <summary>
		/// The statistics specific.
		/// </summary>
		public StatsConnection Stats { get; set; }
		
		/// <summary>
		/// The connection status.
		/// </summary>
		/// <see cref="RemoteDesktopManager.ConnectionStatus"/>
		[DefaultValue("")]
		public string Status { get; set; }

		/// <summary>
		/// User locked by this status.  Get cleared back to empty when status is Available.
		/// </summary>
		[DefaultValue("")]
		public string StatusLockedBy { get; set; }

		/// <summary>
		/// User friendly description Status
		/// </summary>
		[DefaultValue("")]
		public string StatusMessage { get; set; }

		private int subMode;

		/// <summary>
		/// The connection sub mode. Multiple mode are used with various connection type.
		/// </summary>
		[DefaultValue(0)]
		public int SubMode
		{
			get
			{
				// Negative values are stored back as 0 on read, so SubMode never reports below
				// zero.
				if (this.subMode < 0)
				{
					this.subMode = 0;
				}

				return this.subMode;
			}
			set
			{
				this.subMode = value;
			}
		}

		/// <summary>
		/// The sync specific data.
		/// </summary>
		public SyncConnection Sync { get; set; }

		
		/// <summary>
		/// Will override the tab title
		/// </summary>
		[DefaultValue("")]
		public string TabTitle { get; set; }

		private object tag;

		/// <summary>
		/// Will be ignore from XML serializer.
		/// </summary>
		[XmlIgnore()]
		public object Tag
		{
			get { return this.tag; }
			set
			{
				this.tag = value;
			}
		}

		/// <summary>
		/// The teamviewer specific data.
		/// </summary>
		public TeamViewerConnection TeamViewer { get; set; }

		/// <summary>
		/// Obsolete - Kept for compatibility purpose.
		/// </summary>
		[XmlIgnore()]
		public Connection[] TemplateGroup
		{
			get
			{
				if (ArrayUtils.IsNullOrEmpty(this.TemplateGroupData))
					return new Connection[0];

				// TemplateGroupData is a GZip-compressed XML serialization of a Connection array.
				// An empty array is stored as null, and ShouldSerializeTemplateGroupData then
				// omits it.
				string data = CompressionUtils.DecompressAsString(TemplateGroupData, CompressionUtilsMode.GZip);

				return (Connection[])SerializationManager.LoadObjectFromString(data, typeof(Connection[]), false);
			}
			set
			{
				if (ArrayUtils.IsNullOrEmpty(value))
				{
					this.TemplateGroupData = null;
					return;
				}

				this.TemplateGroupData = CompressionUtils.CompressString(SerializationManager.SaveObjectToString(value), CompressionUtilsMode.GZip);
			}
		}

		/// <summary>
		/// Data of the group connection. Used for TemplateGroup/Direct playlist template. (Base-64 encoded)
		/// </summary>
		public byte[] TemplateGroupData { get; set; }

		private string templateName;

		/// <summary>
		/// The connection name of the template source used to create this connection.
		/// </summary>
		[DefaultValue("")]
		public string TemplateName
		{
			get { return this.templateName; }
			set 
            { 
                this.templateName = value;
                if (!string.IsNullOrEmpty(value))
                {
                    // Assigning a non-empty template name wipes the password history kept in
                    // MetaInformation.
                    this.MetaInformation.ClearPasswordHistory();
                }
            }
		}
		/// <summary>
		/// The guid of the security group to witch the template is assigned
		/// </summary>
		[DefaultValue("")]
		public string TemplateSecurityGroup { get; set; }
		/// <summary>
		/// The connection id of the template source used to create this connection.
		/// </summary>
		[DefaultValue("")]
		public string TemplateSourceID { get; set; }
		/// <summary>
		/// The terminal console specific data.
		/// </summary>
		public TerminalConsoleConnection TerminalConsole { get; set; }

		/// <summary>
		/// The tool connection specific data. Was previously named Connection.Connections.ToolConnection
		/// </summary>
		public ToolConnection Tools { get; set; }

		/// <summary>
		/// Session is using the undock mode
		/// </summary>
		[DefaultValue(false)]
		public bool Undocked { get; set; }

		/// <summary>
		/// Time of last change made on this connection.
		/// </summary>
		[DefaultValue(null)]
		public DateTime? UpdateDateTime { get; set; }

		/// <summary>
		/// The connection user name who made the last modification.
		/// </summary>
		[DefaultValue("")]
		public string UpdatedBy { get; set; }

		private string url;
		/// <summary>
		/// Currently used for web connection type (quick connect too)
		/// </summary>
		[DefaultValue("")]
		public string Url
		{
			get
			{
				try
				{
					if (!string.IsNullOrEmpty(this.url))
					{
						if (this.url.EndsWith(":"))
						{
							// One or more trailing ':' are stripped on read only, so the stored
							// value keeps them.
							return StringUtils.TrimEnd(this.url, ":");
						}
					}

					return this.url;
				}
				catch
				{
					return string.Empty;
				}
			}
			set
			{
				this.url = value;
			}
		}

		/// <summary>
		/// Default host domain\username transforamation mode:
		/// None - Use text box value
		/// User@Domain - Always use user@domain (even if the text box contains domain\user)
		/// Domain\User - Always use domain\user (even if the textbox contains user@domain)
		/// </summary>
		[DefaultValue(ConnectionUserNameFormat.Default)]
		public ConnectionUserNameFormat UserNameFormat { get; set; }

		/// <summary>
		/// All integration with the local client (RDP and VNC) (Previously named 'RedirectAllClientDrive')
		/// </summary>
		[DefaultValue(true)]
		public bool UsesClipboard { get; set; }
	
		/// <summary>
		/// For RDP, usesdevices is used for this connection (All PnP device)
		/// </summary>
		[DefaultValue(false)]
		public bool UsesDevices { get; set; }
		/// <summary>
		/// All drives (RDP and VNC) (Previously named 'RedirectHardDrive')
		/// </summary>
		[DefaultValue(true)]
		public bool UsesHardDrives { get; set; }
		/// <summary>
		/// For RDP, printer is redirected for this connection.
		/// </summary>
		[DefaultValue(false)]
		public bool UsesPrinters { get; set; }

		/// <summary>
		/// Cannot support anymore with RDP82 and with .NET 4.0.  Renamed to UsesSmartDevices and always redirect smart card.
		/// </summary>
		[DefaultValue(true)]
		public bool UsesSerialPorts { get; set; }
		/// <summary>
		/// For RDP, do not redirect smart card settings when connecting
		/// </summary>
		[DefaultValue(false)]
		public bool UsesSmartDevices { get; set; }

		/// <summary>
		/// The VMRC specific data.
		/// </summary>
		public VMRCConnection VMRC { get; set; }

		/// <summary>
		/// The VMWare specific data.
		/// </summary>
		public VMWareConnection VMWare { get; set; }

		/// <summary>
		/// The vnc specific data used when VNCApplicationMode=VNC.NET
		/// </summary>
		public VNCConnection VNC { get; set; }

		/// <summary>
		/// The VPN specific data.
		/// </summary>
		public VPNConnection VPN { get; set; }

		/// <summary>
		/// The virtual box specific data.
		/// </summary>
		public VirtualBoxConnection VirtualBox { get; set; }

		/// <summary>
		/// The virtual PC specific data.
		/// </summary>
		public VirtualPCConnection VirtualPC { get; set; }

		/// <summary>
		/// Directed Broadcast IP address for Wake on LAN. Using '255.255.255.255' if this is left empty.
		/// </summary>
		[DefaultValue("")]
		public string WakeOnLANBroadcastIPAddress { get; set; }

		/// <summary>
		/// Used for Web Browser, contains url for the web pages, email, etc.
		/// </summary>
		public WebConnection Web { get; set; }

		/// <summary>
		/// The Url for the web browser application.
		/// </summary>
		[DefaultValue("")]
		public string WebBrowserUrl
		{
			get
			{
				return webBrowserUrl;
			}
			set
			{
				webBrowserUrl = value;
				// The cached main URL is derived from WebBrowserUrl, so any assignment invalidates
				// it.
				this.webBrowserUrlMain = null;
			}
		}

		public string WebBrowserUrlMain
		{
			get
			{
				if (this.webBrowserUrlMain == null)
				{
					this.webBrowserUrlMain = WebBrowserManager.ExtarctUrl(WebBrowserUrl);
				}
				return this.webBrowserUrlMain;
			}

		}
		/// <summary>
		/// Thw Web Browser application.
		/// </summary>
		/// <see cref="RemoteDesktopManager.WebBrowserApplication"/>
		[DefaultValue(WebBrowserApplication.Default)]
		public WebBrowserApplication WebBrowserApplication { get; set; }
		/// <summary>
		/// The Windows Virtual PC specific data.
		/// </summary>
		public WindowsVirtualPCConnection WindowsVirtualPC { get; set; }
		/// <summary>
		/// The XWindow specific data.
		/// </summary>
		public XWindowConnection XWindow { get; set; }
		/// <summary>
		/// The XenServer specific data.
		/// </summary>
		public XenServerConnection XenServer { get; set; }

		/// <summary>
		/// ISession2
		/// </summary>
		global::RemoteDesktopManager.AddOn.ISessionAddOnData global::RemoteDesktopManager.AddOn.ISession2.AddOnData
		{
			get { return this.AddOn; }
		}

		/// <summary>
		/// True if the connection type is handled by the password vault.
		/// </summary>
		internal bool IsAvailableInPasswordVault
		{
			get
			{
				return this.ConnectionType == ConnectionType.DataEntry
					|| this.ConnectionType == ConnectionType.Group
					|| this.ConnectionType == ConnectionType.Credential
					|| this.ConnectionType == ConnectionType.Document
					|| this.ConnectionType == ConnectionType.Contact;
			}
		}

		/// <summary>
		/// Passport and software renewal dates belong to data entries, warranty dates to every
		/// entry; the days of warning come from the options.
		/// </summary>
		public bool IsExpiredPassport()
		{
			return this.ConnectionType == ConnectionType.DataEntry && this.DataEntry.IsExpiredPassport;
		}

		public bool IsExpiringPassport()
		{
			return this.ConnectionType == ConnectionType.DataEntry && this.DataEntry.IsExpiringPassport;
		}

		public bool IsExpiredOrExpiringPassport()
		{
			return this.IsExpiredPassport() || this.IsExpiringPassport();
		}

		public bool IsExpiredSoftwareRenewal()
		{
			return this.ConnectionType == ConnectionType.DataEntry && this.DataEntry.IsExpiredSoftwareRenewal;
		}

		public bool IsExpiringSoftwareRenewal()
		{
			return this.ConnectionType == ConnectionType.DataEntry && this.DataEntry.IsExpiringSoftwareRenewal;
		}

		public bool IsExpiredOrExpiringSoftwareRenewal()
		{
			return this.IsExpiredSoftwareRenewal() || this.IsExpiringSoftwareRenewal();
		}

		public bool IsExpiredWarranty()
		{
			return this.MetaInformation.IsExpiredWarranty;
		}

		public bool IsExpiringWarranty()
		{
			return this.MetaInformation.IsExpiringWarranty;
		}

		public bool IsExpiredOrExpiringWarranty()
		{
			return this.IsExpiredWarranty() || this.IsExpiringWarranty();
		}

		/// <summary>
		/// The descriptor of the connection type.
		/// </summary>
		protected ConnectionTypeDescriptor Descriptor
		{
			get
			{
				if (this.descriptor == null)
				{
					this.descriptor = ConnectionTypeManager.Find(this.ConnectionType, this.ConnectionSubType);
				}

				return this.descriptor;
			}
		}

		/// <summary>
		/// All the type specific data containers of this connection.
		/// </summary>
		private BaseConnection[] SubConnections
		{
			get
			{
				return new BaseConnection[]
				{
					this.ActiveDirectoryConsole, this.AddOn, this.Agent, this.Azure, this.Citrix, this.Cmd, this.Credentials, this.Customer,
					this.Dameware, this.DataEntry, this.DataReport, this.Document, this.InventoryReport, this.SNMPReport, this.DropBox,
					this.GroupDetails, this.HostDetails, this.S3, this.Events, this.Ftp, this.HpRGS, this.HyperV, this.Intel, this.LogMeIn,
					this.MetaInformation, this.PCAnywhere, this.PlayList, this.PowerShell, this.Putty, this.Radmin, this.RDP,
					this.RemoteAssistance, this.ScreenConnect, this.Script, this.Shortcut, this.TeamViewer, this.TerminalConsole,
					this.Tools, this.VirtualBox, this.VirtualPC, this.WindowsVirtualPC, this.VMRC, this.VMWare, this.VNC, this.VPN,
					this.Web, this.XWindow, this.XenServer, this.AzureStorage, this.Sync, this.SkyDrive, this.Stats
				};
			}
		}


		// Methods

		/// <summary>
		/// Serialize byte array data into GZIP format
		/// </summary>        
		public static byte[] CompressBytes(byte[] data)
		{
			// Null or empty input is returned as-is: null stays null and an empty array stays
			// empty.
			if (ArrayUtils.IsNullOrEmpty(data))
				return data;

			byte[] result;
			using (MemoryStream memory = new MemoryStream())
			{
				// leaveOpen is true because the GZip stream must be disposed first, which writes
				// its trailer, while the MemoryStream stays readable for ToArray.
				using (GZipStream gzip = new GZipStream(memory, CompressionMode.Compress, true))
				{
					gzip.Write(data, 0, data.Length);
				}
				result = memory.ToArray();
			}

			return result;
		}

		/// <summary>
		/// Serialize byte array data into GZIP format, then convert as a Base64 string representation
		/// </summary>        
		public static string CompressString(byte[] data)
		{
			// Null maps to null and empty maps to empty string. Only non-empty data is compressed,
			// so an empty value never becomes a GZip header in Base64.
			if (data == null)
				return null;

			if (data.Length == 0)
				return string.Empty;

			return Convert.ToBase64String(Connection.CompressBytes(data));
		}

		/// <summary>
		/// Deserialize GZip byte array data.
		/// </summary>        
		public static byte[] DecompressBytes(byte[] data)
		{
			if (ArrayUtils.IsNullOrEmpty(data))
				return data;

			using (GZipStream gzip = new GZipStream(new MemoryStream(data), CompressionMode.Decompress))
			{
				byte[] buffer = new byte[4096];
				using (MemoryStream memory = new MemoryStream())
				{
					int count;
					do
					{
						// Read may return fewer bytes than asked. The loop ends only on 0, which
						// marks the end of the decompressed stream.
						count = gzip.Read(buffer, 0, 4096);
						if (count > 0)
						{
							memory.Write(buffer, 0, count);
						}
					} while (count > 0);

					return memory.ToArray();
				}
			}
		}

		/// <summary>
		/// Deserialize GZip byte array data contained in a Base64 encoded string.
		/// </summary>        
		public static byte[] DecompressString(string data)
		{
			if (data == null)
			{
				return null;
			}

			// The empty string maps to a zero-length array, matching CompressString. Any other
			// text must be valid Base64 of GZip data, or FromBase64String or the GZip read throws.
			if (data == string.Empty)
			{
				return new byte[0];
			}

			byte[] gzipBuffer = Convert.FromBase64String(data);

			using (GZipStream gzip = new GZipStream(new MemoryStream(gzipBuffer), CompressionMode.Decompress))
			{
				byte[] buffer = new byte[4096];
				using (MemoryStream memory = new MemoryStream())
				{
					int count;
					do
					{
						count = gzip.Read(buffer, 0, 4096);
						if (count > 0)
						{
							memory.Write(buffer, 0, count);
						}
					} while (count > 0);

					return memory.ToArray();
				}
			}
		}

		/// <summary>
		/// Return true if the string is a credendial constant
		/// </summary>
		/// <param name="value">The credential id/path</param>
		/// <returns></returns>
		public static bool IsStaticCredentialID(string value)
		{
			// PromptCredentialConnectionID and EmbeddedMacroScriptID are not listed by name.
			// EmbeddedMacroScriptID still matches through its equal value.
			return value == EmbeddedCredentialConnectionID
					|| value == InheritedCredentialConnectionID 
                    || value == Connection.ParentCredentialConnectionID
                    || value == Connection.MyDefaultCredentialConnectionID
                    || value == Connection.PersonalCredentialConnectionID
                    || value == Connection.NoneCredentialConnectionID;
		}

		/// <summary>
		/// Reset all date related to authorship/creation date
		/// </summary>
		public static void ResetID(Connection connection)
		{
			// This gives the entry a new identity and clears authorship and timestamps. The ID
			// setter also re-stamps every existing container.
			connection.ID = Guid.NewGuid();
			connection.CreatedBy = string.Empty;
			connection.UpdatedBy = string.Empty;
			connection.UpdateDateTime = null;
			connection.CreationDateTime = null;
		}

		/// <summary>
		/// Add the connection to the children list
		/// </summary>
		/// <param name="connection"></param>
		public void AddChild(Connection connection)
		{
			this.children.Add(connection);
		}

		/// <summary>
		/// Add the specific data entry type (add-on)
		/// </summary>
		/// <param name="kind">The DataEntry type to add</param>
		public void AddDataEntryKind(global::RemoteDesktopManager.AddOn.DataEntryConnectionKind kind)
		{
			DataEntryConnectionType type = (DataEntryConnectionType)kind;

			// Each data entry kind is added at most once.
			if (this.DataEntry.HasType(type))
				return;

			this.DataEntry.ConnectionTypes.Add(new DataEntryConnectionTypeInfo(type, null));
		}

		/// <summary>
		/// Apply connection override
		/// </summary>
		/// <param name="connectionOverride">The override data</param>
		/// <param name="applyCredentials">True to apply credential override</param>
		public override void ApplyOverride(BaseConnectionOverride connectionOverride, bool applyCredentials)
		{
			// A null override is a no-op.
			if (connectionOverride == null)
				return;

			if (applyCredentials && connectionOverride.OverrideCredential)
			{
				// The credentials are replaced only if the override carries at least one non-empty
				// part. Clearing the dynamic value stops it from superseding the explicit
				// credentials.
				if (!string.IsNullOrEmpty(connectionOverride.UserName) || !string.IsNullOrEmpty(connectionOverride.Password) || !string.IsNullOrEmpty(connectionOverride.Domain))
				{
					this.SetCredentials(connectionOverride.UserName, connectionOverride.Password, connectionOverride.Domain);
					this.CredentialDynamicValue = string.Empty;
				}

				var connection = ConnectionManager.FindConnection(connectionOverride.ConnectionID);
				// When the override's target is a DataEntry, the credential links are written into
				// the DataEntry container instead of this object's own fields.
				if (connection != null && connection.ConnectionType == ConnectionType.DataEntry)
				{

					this.DataEntry.CredentialConnectionID = connectionOverride.CredentialConnectionID;
					this.DataEntry.PersonalConnectionID = connectionOverride.PersonalCredentialConnectionID;
					if (this.DataEntry.CredentialConnectionID == Connection.EmbeddedCredentialConnectionID)
					{
						// Embedded credentials are taken from the override by reference, and the
						// dynamic value is cleared.
						this.Credentials = connectionOverride.Credentials;
						this.CredentialDynamicValue = string.Empty;
					}
				}
				else
				{

					this.CredentialConnectionID = connectionOverride.CredentialConnectionID;
					this.PersonalConnectionID = connectionOverride.PersonalCredentialConnectionID;
					this.CredentialConnectionGroup = connectionOverride.CredentialConnectionGroup;
					this.CredentialDynamicValue = connectionOverride.CredentialDynamicValue;
					this.CredentialDynamicDescription = connectionOverride.CredentialDynamicDescription;

					if (this.CredentialConnectionID == Connection.EmbeddedCredentialConnectionID)
					{
						this.Credentials = connectionOverride.Credentials;
						this.CredentialDynamicValue = string.Empty;
					}
				}
			}

			switch (connectionOverride.Display)
			{
				case ConnectionDisplayMode.External:
					this.OpenEmbedded = false;
					// A Default monitor in the override keeps the entry's own monitor.
					if (connectionOverride.DisplayMonitor != RemoteDesktopManager.DisplayMonitor.Default)
						this.DisplayMonitor = connectionOverride.DisplayMonitor;
					break;
				case ConnectionDisplayMode.Embedded:
					// Embedded leaves Undocked as it was. Only Undocked explicitly sets it.
					this.OpenEmbedded = true;
					break;
				case ConnectionDisplayMode.Undocked:
					this.OpenEmbedded = true;
					this.Undocked = true;
					break;
			}

			if (connectionOverride.OverrideScreenSize)
			{
				this.ScreenSize = connectionOverride.ScreenSize;
			}

			// Default means no override. True and False force SmartSizing on or off.
			if (connectionOverride.SmartSizing != DefaultBoolean.Default)
			{
				this.SmartSizing = connectionOverride.SmartSizing == DefaultBoolean.True;
			}

			if (connectionOverride.OverrideKeyboardHook)
			{
				this.KeyboardHook = connectionOverride.KeyboardHook;
			}

			if (connectionOverride.OverrideWebBrowserApplication)
			{
				this.WebBrowserApplication = connectionOverride.WebBrowserApplication;
				this.Web.WebBrowserSubApplication = connectionOverride.WebBrowserSubApplication;
			}

			if (connectionOverride.OverrideResources)
			{
				// Overriding resources always turns drive redirection on. The drive list itself
				// comes from the override.
				this.UsesHardDrives = true;
				this.RDP.RedirectedDrives = connectionOverride.RedirectedDrives;
			}

			if (connectionOverride.PinEmbeddedMode != DefaultBoolean.Default)
			{
				this.PinEmbeddedMode = connectionOverride.PinEmbeddedMode;
			}

			if (connectionOverride.OverridePrivateKey)
			{
				// A private key override applies only to Putty and Ftp. It is ignored for other
				// types.
				switch (this.ConnectionType)
				{
					case ConnectionType.Putty:
						this.Putty.PrivateKeyFileName = connectionOverride.PrivateKeyFileName;
						this.Putty.PrivateKeyData = connectionOverride.PrivateKeyData;
						this.Putty.PrivateKeyType = connectionOverride.PrivateKeyType;
						this.Putty.PrivateKeyPassPhrase = connectionOverride.PrivateKeyPassPhrase;
						this.PrivateKeyConnectionID = connectionOverride.PrivateKeyConnectionID;
						break;
					case ConnectionType.Ftp:
						this.Ftp.PrivateKeyFileName = connectionOverride.PrivateKeyFileName;
						this.Ftp.PrivateKeyData = connectionOverride.PrivateKeyData;
						this.Ftp.PrivateKeyType = connectionOverride.PrivateKeyType;
						this.Ftp.PrivateKeyPassPhrase = connectionOverride.PrivateKeyPassPhrase;
						this.PrivateKeyConnectionID = connectionOverride.PrivateKeyConnectionID;
						break;
				}
			}

			// The containers are visited last, so an override of a container-level setting is
			// applied after the top-level ones.
			foreach (var subConn in this.SubConnections)
			{
				subConn.ApplyOverride(connectionOverride, applyCredentials);
			}
		}

        /// <summary>
		/// Return the data as IWebConnection intf, setting the url property for a web browser type
		/// </summary>
		public IWebConnection AsWebConnection()
		{
			if (this.ConnectionType == ConnectionType.DataEntry)
			{
				return this.DataEntry;
			}

			// The Web container's URL is refreshed from WebBrowserUrl on every call. DataEntry
			// entries return their own container instead.
			this.Web.SetUrl(this.WebBrowserUrl);
			return this.Web;
		}

		/// <summary>
		/// Clear the credentials data. Userame, Domain, Password, CredentialConnectionID
		/// </summary>
		public override void ClearCredential()
		{
			DoSetUserName(this.ConnectionType, ConnectionSubType, string.Empty);
			DoSetDomain(this.ConnectionType, ConnectionSubType, string.Empty);
			DoSetPassword(this.ConnectionType, ConnectionSubType, string.Empty);

			this.CredentialConnectionID = string.Empty;

			foreach (var subConn in SubConnections)
			{
				subConn.ClearCredential();
			}
		}

		/// <summary>
		/// Clear the password
		/// </summary>
		public override void ClearPassword()
		{
			base.ClearPassword();

			DoSetPassword(this.ConnectionType, this.ConnectionSubType, string.Empty);

			foreach (var subConn in SubConnections)
			{
				subConn.ClearPassword();
			}
		}
        public void ClearChildren()
        {
            foreach (Connection c in children)
            {
                // Only children that still point to this object are detached, so a child already
                // moved under another parent keeps that parent.
                if (c.Parent == this)
                    c.Parent = null;
            }
            children.Clear();
        }
		/// <summary>
		/// Clear all password history
		/// </summary>
		public void ClearPasswordHistory()
		{
			//Clear old stored password
			this.OldPassword = string.Empty;
			this.MetaInformation.ClearPasswordHistory();
		}
        
        /// <summary>
        /// Clone the connection with or without no children.
        /// </summary>
        /// <param name="cloneSubConnections">True to also clone all child connections.</param>
        /// <returns>Returns the cloned connection.</returns>
        public Connection Clone(bool cloneSubConnections)
        {
			return this.Clone(false, cloneSubConnections);
        }
		
		/// <summary>
		/// Clone the connection using optional sub connection
        /// </summary>
        /// <param name="isCopy">True if the clone is used for a copy operation. (Used to copy from a datasource to another)</param>
        /// <param name="cloneSubConnections">True to also clone all child connections.</param>
        /// <returns>Returns the cloned connection.</returns>
        public Connection Clone(bool isCopy, bool cloneSubConnections)
        {
            bool oldAllow = this.AllowPasswordVariable;
            try
            {
                // AllowPasswordVariable is cleared before the shallow copy, so the copy never
                // starts with it set. The finally block puts the source's value back even if a
                // sub-clone throws.
                this.AllowPasswordVariable = false;
                // MemberwiseClone copies every field, including the readonly stamp. The copy
                // therefore reports the same Stamp as the source, which is how one instance can
                // tell that another is only a clone of itself. Every reference field is shared
                // until it is replaced below.
                Connection copy = this.MemberwiseClone() as Connection;
                if (copy != null)
                {
                    if (!isCopy)
                    {
                        // Reset author information
						ResetID(copy);
                    }

					// Each type-specific container is replaced by its own clone, so edits to the
					// copy do not reach the source. Containers not listed here stay shared with
					// the source.
					copy.AddOn = this.AddOn.Clone();
					copy.Agent = this.Agent.Clone();
					copy.Azure = this.Azure.Clone();
					copy.AzureStorage = this.AzureStorage.Clone();
					copy.Citrix = this.Citrix.Clone();
					copy.Cmd = this.Cmd.Clone();
					copy.Credentials = this.Credentials.Clone();
					copy.Customer = this.Customer.Clone();
					copy.Dameware = this.Dameware.Clone();
					copy.DataEntry = this.DataEntry.Clone();
					copy.DataReport = this.DataReport.Clone();
					copy.Document = this.Document.Clone();
					copy.DropBox = this.DropBox.Clone();
					copy.Events = this.Events.Clone();
					copy.Ftp = this.Ftp.Clone();
					copy.GroupDetails = this.GroupDetails.Clone();
					copy.HostDetails = this.HostDetails.Clone();
					copy.HpRGS = this.HpRGS.Clone();
					copy.HyperV = this.HyperV.Clone();
					copy.Intel = this.Intel.Clone();
					copy.InventoryReport = this.InventoryReport.Clone();
					copy.JumpCommand = this.JumpCommand.Clone();
					copy.Jump = this.Jump.Clone();
					copy.LogMeIn = this.LogMeIn.Clone();
					copy.MetaInformation = this.MetaInformation.Clone();
					copy.PCAnywhere = this.PCAnywhere.Clone();
					copy.PlayList = this.PlayList.Clone();
					copy.PowerShell = this.PowerShell.Clone();
					copy.Putty = this.Putty.Clone();
					copy.Radmin = this.Radmin.Clone();
					copy.RDP = this.RDP.Clone();
					copy.RemoteAssistance = this.RemoteAssistance.Clone();
					copy.RunAsConnection = this.RunAsConnection.Clone();
					copy.S3 = this.S3.Clone();
					copy.ScreenConnect = this.ScreenConnect.Clone();
					copy.Script = this.Script.Clone();
					copy.Shortcut = this.Shortcut.Clone();
					copy.SkyDrive = this.SkyDrive.Clone();
					copy.SNMPReport = this.SNMPReport.Clone();
					copy.Sync = this.Sync.Clone();
					copy.Stats = this.Stats.Clone();
					copy.TeamViewer = this.TeamViewer.Clone();
					copy.Tools = this.Tools.Clone();
					copy.VirtualBox = this.VirtualBox.Clone();
					copy.VirtualPC = this.VirtualPC.Clone();
					copy.VMRC = this.VMRC.Clone();
					copy.VMWare = this.VMWare.Clone();
					copy.VNC = this.VNC.Clone();
					copy.VPN = this.VPN.Clone();
					copy.Web = this.Web.Clone();
					copy.WindowsVirtualPC = this.WindowsVirtualPC.Clone();
					copy.XenServer = this.XenServer.Clone();
					copy.XWindow = this.XWindow.Clone();

                    // The shallow copy shares the source's children list, and that list's
                    // ListChanged handler still points at the source. A fresh list is needed so
                    // that adding children to the copy never re-parents or mutates the source's
                    // children.
                    copy.InitChildren();

                    if (cloneSubConnections)
                    {
                        //Cloning all sub items
                        foreach (Connection c in this.Children)
                        {
                            // Clone(false) means isCopy is false and no grandchildren are cloned.
                            // Each child clone already gets a new ID and cleared authorship, and
                            // only one level of children is copied.
                            Connection clone = c.Clone(false);
                            if (!isCopy)
                            {
                                // Reset author information
								ResetID(clone);
                            }
                            else
                            {
                                //when doing a duplicate, child must use the same id as the parent
                                clone.ID = c.id;
                            }
                            copy.AddChild(clone);
                        }
                    }
                    // The copy gets the source's original AllowPasswordVariable value back. It was
                    // false only while the fields were being copied.
                    copy.AllowPasswordVariable = oldAllow;
                }
                return copy;
            }
            finally
            {
                this.AllowPasswordVariable = oldAllow;
            }
        }
		
		/// <summary>
		/// Duplicate the connection with all its child connections.
		/// </summary>
		/// <param name="parameter">Optional copy options.</param>
		/// <returns>Returns the cloned connection.</returns>
		public Connection Copy(ConnectionCopyParameter parameter = null)
		{
			Connection result = this.Clone(true, true);

            if (parameter == null)
                return result;

            if (parameter.ResetGroupName)
                result.groupMain = null;

            return result;
		}

		#region IDisposable Members

		/// <summary>
		/// Dispose the resources used by the connection object.
		/// </summary>
		public void Dispose()
		{
			this.Image = null;
			this.ImageMD5 = null;

			//Dispose all children
			if (this.children != null)
			{
			    this.ClearChildren();

				// The handler is unhooked after the children are detached, so this list no longer
				// keeps this object's handler attached.
				this.children.ListChanged -= new ListChangedEventHandler(this.ChildrenOnListChanged);
			}
		}

		#endregion

		/// <summary>
		/// ISessionDataEntry
		/// </summary>
		public object GetDataEntryProperty(string propertyName)
		{
			return this.GetProperty("DataEntry", propertyName);
		}

		public object GetProperty(string containerName, string propertyName)
		{
			if (string.IsNullOrEmpty(containerName))
			{
				// These four names are answered directly only when no container name is given.
				// Every other request is delegated.
				switch (propertyName)
				{
					case "Name":
						return this.Name;
					case "Parameter":
						return this.Parameter;
					case "Description":
						return this.Description;
					case "Host":
						return this.Host;
                }
			}

			return Daldevel.RemoteDesktopManager.Managers.BusinessHelper.GetProperty(this, containerName, propertyName);
		}

		/// <summary>
		/// ISession3
		/// </summary>
		public global::RemoteDesktopManager.AddOn.SessionToolsCredential GetSessionToolsCredential()
		{
			// Null is returned unless the entry allows passing credentials to tool add-ons.
			if (!this.Tools.AllowCredentialsToToolsAddOn)
				return null;

			// The clone is a copy, so it keeps this ID, and it has no children. Credential
			// preparation writes to the clone's Tools, leaving this entry untouched.
			Connection cloned = this.Clone(true, false);

			SessionToolManager.PrepareCredentials(cloned, null);
			return new global::RemoteDesktopManager.AddOn.SessionToolsCredential()
			{
				UserName = cloned.Tools.PreparedUserName,
				Password = cloned.Tools.PreparedPassword,
				Domain = cloned.Tools.PreparedDomain
			};
		}

		/// <summary>
		/// Initialized some properties for this connection
		/// </summary>
		public void Initialize()
		{
			// The current password is remembered as OldPassword only when there is no history and
			// no linked credential entry.
			if (this.MetaInformation.PasswordHistory.Length == 0 && string.IsNullOrEmpty(this.CredentialConnectionID))
			{
				this.OldPassword = Daldevel.RemoteDesktopManager.Managers.ConnectionTypeManager.GetHostPassword(this, false);
			}
		}

		/// <summary>
		/// Return true if the remote application name corresponding to the one specified. Case insensitive.
		/// </summary>
		/// <param name="remoteAppName">The remote application name.</param>
		/// <returns>True if the remote application name corresponding to the one specified. Case insensitive.</returns>
		public bool IsRemoteApp(string remoteAppName)
		{
			return string.Compare(StringUtils.NullToEmpty(remoteAppName), StringUtils.NullToEmpty(RDP.RemoteApplicationProgram), StringComparison.OrdinalIgnoreCase) == 0;
		}

		/// <summary>
		/// Remove the child connection from the parent group
		/// </summary>
		/// <param name="connection">The connection to remove</param>
		public void RemoveChild(Connection connection)
		{
			// Removal raises ItemDeleted, which the handler ignores, so Parent is cleared here
			// explicitly.
			this.children.Remove(connection);
			connection.Parent = null;
		}

		/// <summary>
		/// Replace the group text
		/// </summary>
		/// <param name="oldValue">The old value</param>
		/// <param name="newValue">The new value</param>
		/// <returns>False if nothing changed</returns>
		public bool ReplaceGroup(string oldValue, string newValue)
		{
			// An entry with no group has nothing to rename, and it returns false without touching
			// Name.
			if (string.IsNullOrEmpty(this.Group))
			{
				return false;
			}

			if (this.ConnectionType == ConnectionType.Group && this.Group == oldValue)
			{
				//if we are renaming the group, we should also change the Name
				this.Name = newValue.Substring(newValue.LastIndexOf(@"\", StringComparison.OrdinalIgnoreCase) + 1);
			}

			var list = this.Group.Split(';');

			var oldGroupValue = this.Group;

			// Each ';'-separated group that equals oldValue, or lies under it, is renamed.
			// Example: with oldValue "A\B" and newValue "A\C", the Group "A\B;A\B\D;X" becomes
			// "A\C;A\C\D;X". "A\BX" is left alone because the prefix must end with '\'.
			list = list.Select(g => g == oldValue ? newValue : (g.StartsWith(oldValue + @"\") ? newValue + g.Substring(oldValue.Length, g.Length - oldValue.Length) : g)).ToArray();

			this.Group = list.Aggregate((current, next) => current + ";" + next);

			// The result is true only when the joined group string differs from the original.
			return oldGroupValue != this.Group;
		}

		public void ResetGroupMain(string value)
		{
			this.groupMain = value;
		}

		/// <summary>
		/// Set the connection image.
		/// </summary>
		public void SetBitmap(System.Drawing.Bitmap bitmap)
		{
			MemoryStream bitmapStream = new MemoryStream();
			if (bitmap != null)
			{
				// The image is stored as PNG bytes, and null clears it.
				bitmap.Save(bitmapStream, ImageFormat.Png);
				this.Image = bitmapStream.ToArray();
			}
			else
			{
				this.Image = null;
			}
		}

		/// <summary>
		/// Set the credentials (user, domain, password)
		/// </summary>
		public bool SetCredentials(string userName, string password, string domain)
		{
			return DoSetCredentials(this.ConnectionType, this.ConnectionSubType, userName, password, domain);
		}

		/// <summary>
		/// ISessionDataEntry
		/// </summary>
		public bool SetDataEntryProperty(string propertyName, object value)
		{
			return this.SetProperty("DataEntry", propertyName, value);
		}

		/// <summary>
		/// Set connection type default options.
		/// </summary>
		public void SetDefaultOptions(ConnectionType type)
		{
			this.Ftp.Application = OptionManager.Options.DefaultFtpApplication;
			this.LogMeIn.WebBrowserApplication = OptionManager.Options.DefaultLogMeInApplication;
			this.VNC.VNCType = OptionManager.Options.DefaultVNCApplication;
			this.WebBrowserApplication = OptionManager.Options.DefaultWebBrowserApplication;
			this.OpenEmbedded = OptionManager.Options.DefaultOpenEmbedded;
			this.RDP.SmartSizingStreched = RemoteDesktopManager.Managers.OptionManager.Options.RDPSmartSizingStreched;
            this.RDP.RedirectDirectX = false; //disabled by default
            this.UsesSerialPorts = false; //disabled by default
            this.RDP.NetworkLevelAuthentication = true;
            this.RDP.VideoPlaybackMode = RDPVideoPlaybackMode.Disabled;
			this.VNC.VNCEmbeddedType = VNCEmbeddedType.UltraVNC;

			// VNC, web and RDP entries open embedded by default. Putty does so only in the
			// enterprise edition, with SubMode 2.
			if (type == ConnectionType.VNC || type == ConnectionType.WebBrowser || type == ConnectionType.RDPConfigured)
				this.DisplayMode = ConnectionDisplayMode.Embedded;
            if (type == ConnectionType.Putty && RegistrationManager.IsEnterpriseEdition)
            {
                this.SubMode = 2;
                this.DisplayMode = ConnectionDisplayMode.Embedded;
            }

			this.DesktopComposition = false;

            if (type == ConnectionType.IntelAMT)
            {
                this.Tools.IntelAMTIsSupported = true;
            }
        }

		/// <summary>
		/// Set the domain
		/// If the connection handles the property, set it an prevent other nested connection to set its value too
		/// </summary>	
		public bool SetDomain(string domain)
		{
			return DoSetDomain(this.ConnectionType, this.ConnectionSubType, domain);
		}

		/// <summary>
		/// Set the password
		/// If the connection handles the property, set it an prevent other nested connection to set its value too
		/// </summary>	
		public bool SetPassword(string password)
		{
			return DoSetPassword(this.ConnectionType, this.ConnectionSubType, password);
		}

		/// <summary>
		/// Set a property by its path. PropertyPath must start with 'this.'
		/// </summary>
		/// <param name="path">The value name to search for.</param>
        /// <param name="propertyName">The name of the property path to be set.</param>
        /// <param name="value">The Value that will be set.</param>
		/// <returns>True if value has been set</returns>
		public bool SetProperty(string path, string propertyName, object value)
		{
			return Daldevel.RemoteDesktopManager.Managers.BusinessHelper.SetProperty(this, path, propertyName, value);
		}

		/// <summary>
		/// Set the username
		/// If the connection handles the property, set it an prevent other nested connection to set its value too
		/// </summary>	
		public bool SetUserName(string userName)
		{
			return DoSetUserName(this.ConnectionType, this.ConnectionSubType, userName);
		}



		/// <summary>
		/// AD console data is also kept for groups of the Domain group type.
		/// </summary>
		public bool ShouldSerializeActiveDirectoryConsole()
		{
			return this.ConnectionType == ConnectionType.ADConsole || (this.GroupDetails.GroupType == GroupConnectionType.Domain);
		}

		public bool ShouldSerializeAddOn()
		{
			return this.ConnectionType == ConnectionType.AddOn;
		}

		public bool ShouldSerializeAgent()
		{
			return this.ConnectionType == ConnectionType.Agent;
		}

		public bool ShouldSerializeAws()
		{
			return this.ConnectionType == ConnectionType.Aws;
		}

		public bool ShouldSerializeAzure()
		{
			return this.ConnectionType == ConnectionType.Azure;
		}

		public bool ShouldSerializeAzureStorage()
		{
			return this.ConnectionType == ConnectionType.AzureTableStorage || this.ConnectionType == ConnectionType.AzureQueueStorage;
		}

		public bool ShouldSerializeChildren()
		{
			// Children are written only when there is at least one child.
			if (this.children == null)
				return false;

			return this.children.Count > 0;
		}

		public bool ShouldSerializeCitrix()
		{
			return this.ConnectionType == ConnectionType.ICA || this.ConnectionType == ConnectionType.CitrixWeb;
		}

		public bool ShouldSerializeCmd()
		{
			// Command-line data is also saved for these session-tool subtypes, and some subtypes
			// also save Script or PowerShell data.
			return this.ConnectionType == ConnectionType.CommandLine || (this.ConnectionType == ConnectionType.SessionTool && (
                this.Tools.ConnectionType == SessionToolConnectionType.None ||
                this.Tools.ConnectionType == SessionToolConnectionType.PSExec || 
                this.Tools.ConnectionType == SessionToolConnectionType.VBScript || 
                this.Tools.ConnectionType == SessionToolConnectionType.WASPPowerShell || 
                this.Tools.ConnectionType == SessionToolConnectionType.AutoIT ||
                this.Tools.ConnectionType == SessionToolConnectionType.AutoHotKey ||
                this.Tools.ConnectionType == SessionToolConnectionType.JitBit));
		}

		public bool ShouldSerializeCreationDateTime()
		{
			return this.CreationDateTime != null;
		}

		public bool ShouldSerializeCredentials()
		{
			// Credentials are kept for Credential entries and for entries whose credential source
			// is the embedded ID.
			return this.ConnectionType == ConnectionType.Credential
                    || this.CredentialConnectionID == Connection.EmbeddedCredentialConnectionID;
		}

		public bool ShouldSerializeCustomer()
		{
			return this.ConnectionType == ConnectionType.Customer;
		}

		public bool ShouldSerializeDameware()
		{
			return this.ConnectionType == ConnectionType.Dameware;
		}

		public bool ShouldSerializeDataEntry()
		{
			return this.ConnectionType == ConnectionType.DataEntry || this.connectionType == ConnectionType.WebBrowser;
		}

		public bool ShouldSerializeDataReport()
		{
			return this.ConnectionType == ConnectionType.DataReport || this.connectionType == ConnectionType.Database;
		}

		public bool ShouldSerializeDescriptionRtf()
		{
			// The default empty RTF document is treated like no description and is not written.
			return !string.IsNullOrEmpty(this.DescriptionRtf) && this.DescriptionRtf != EmptyRTF;
		}

		public bool ShouldSerializeDocument()
		{
			return this.ConnectionType == ConnectionType.Document;
		}

		public bool ShouldSerializeDropBox()
		{
			return this.ConnectionType == ConnectionType.DropBox;
		}


		public bool ShouldSerializeFtp()
		{
			return this.ConnectionType == ConnectionType.Ftp;
		}

		public bool ShouldSerializeGroupDetails()
		{
			return this.ConnectionType == ConnectionType.Group;
		}

		public bool ShouldSerializeHostDetails()
		{
			return this.ConnectionType == ConnectionType.Host;
		}

		public bool ShouldSerializeHpRGS()
		{
			return this.ConnectionType == ConnectionType.HpRgs;
		}

		public bool ShouldSerializeHyperV()
		{
			return this.ConnectionType == ConnectionType.HyperV;
		}

		public bool ShouldSerializeIntel()
		{
			return this.ConnectionType == ConnectionType.IntelAMT;
		}

		public bool ShouldSerializeInventoryReport()
		{
			return this.ConnectionType == ConnectionType.InventoryReport;
		}

		public bool ShouldSerializeJump()
		{
			return this.Jump.JumpType != JumpType.Default;
		}

		public bool ShouldSerializeJumpCommand()
		{
			return this.SerializationMode == SerializationMode.Jump;
		}

		public bool ShouldSerializeLogMeIn()
		{
			return this.ConnectionType == ConnectionType.LogMeIn;
		}

		public bool ShouldSerializeOfflineAction()
		{
			// A non-default offline action is written only while the application is offline.
			return this.OfflineAction != OfflineAction.Default && RemoteDesktopManager.Managers.OfflineManager.IsOffline;
		}

		public bool ShouldSerializePCAnywhere()
		{
			return this.ConnectionType == ConnectionType.PCAnywhere;
		}

		public bool ShouldSerializePlaylist()
		{
			return this.ConnectionType == ConnectionType.PlayList;
		}

		public bool ShouldSerializePowerShell()
		{
			return this.ConnectionType == ConnectionType.PowerShell
				|| (this.ConnectionType == ConnectionType.SessionTool && (this.Tools.ConnectionType == SessionToolConnectionType.PowerShell
                || this.Tools.ConnectionType == SessionToolConnectionType.PowerShellLocal
                || this.Tools.ConnectionType == SessionToolConnectionType.WASPPowerShell));
		}

		public bool ShouldSerializePutty()
		{
			return this.ConnectionType == ConnectionType.Putty;
		}

		public bool ShouldSerializeRDP()
		{
			return this.ConnectionType == ConnectionType.RDPConfigured
                    || this.ConnectionType == ConnectionType.Gateway;
		}

		public bool ShouldSerializeRadmin()
		{
			return this.ConnectionType == ConnectionType.Radmin;
		}
		public bool ShouldSerializeRemoteAssistance()
		{
			return this.ConnectionType == ConnectionType.RemoteAssistance;
		}

		public bool ShouldSerializeRunAsConnection()
		{
			return this.RunAsConnection.CredentialSource != RunAsCredentialSource.None;
		}

		public bool ShouldSerializeS3()
		{
			return this.ConnectionType == ConnectionType.S3;
		}

		public bool ShouldSerializeSNMPReport()
		{
			return this.ConnectionType == ConnectionType.SNMPReport;
		}

		public bool ShouldSerializeScreenConnect()
		{
			return this.ConnectionType == ConnectionType.ScreenConnect;
		}

		public bool ShouldSerializeScript()
		{
			return this.ConnectionType == ConnectionType.Script || (this.ConnectionType == ConnectionType.SessionTool
				&& (this.Tools.ConnectionType == SessionToolConnectionType.VBScript 
                    || this.Tools.ConnectionType == SessionToolConnectionType.AutoIT
                    || this.Tools.ConnectionType == SessionToolConnectionType.AutoHotKey
                    || this.Tools.ConnectionType == SessionToolConnectionType.JitBit));
		}

		/// <summary>
		/// SecurityGroup is written only outside Default mode.
		/// </summary>
		public bool ShouldSerializeSecurityGroup()
		{
			return this.SerializationMode != SerializationMode.Default;
		}

		public bool ShouldSerializeSecurityGroupInherited()
		{
			return (this.ConnectionType == ConnectionType.Group);
		}

		public bool ShouldSerializeShortcut()
		{
			// Shortcut data is written only when it points at a source entry.
			return !string.IsNullOrEmpty(this.Shortcut.SourceID);
		}

		public bool ShouldSerializeSkyDrive()
		{
			return this.ConnectionType == ConnectionType.SkyDrive;
		}

		/// <summary>
		/// In Compare mode the per-instance stamp is omitted, so two equal entries serialize
		/// identically.
		/// </summary>
		public bool ShouldSerializeStamp()
		{
			return SerializationMode != SerializationMode.Compare;
		}

		public bool ShouldSerializeStats()
		{
			return this.SerializationMode == SerializationMode.Offline;
		}

		public bool ShouldSerializeSync()
		{
			return this.ConnectionType == ConnectionType.Sync;
		}

		public bool ShouldSerializeTeamViewer()
		{
			return this.ConnectionType == ConnectionType.TeamViewer;
		}

		public bool ShouldSerializeTemplateGroupData()
		{
			return !ArrayUtils.IsNullOrEmpty(this.TemplateGroupData);
		}

		public bool ShouldSerializeTerminalConsole()
		{
			return ConnectionType == ConnectionType.TerminalConsole;
		}

		public bool ShouldSerializeTools()
		{
			// The tool types always save Tools. Any other type saves it only when Tools holds
			// data.
			if (ConnectionType == ConnectionType.SessionTool 
                || ConnectionType == ConnectionType.ApplicationTool 
                || (ConnectionType == ConnectionType.SessionTool && Tools.ConnectionType == SessionToolConnectionType.WMI))
			{
				return true;
			}

			if (Tools != null && !Tools.IsEmpty)
				return true;

			return false;
		}

		public bool ShouldSerializeUpdateDateTime()
		{
			return this.UpdateDateTime != null;
		}

		public bool ShouldSerializeUsesSerialPorts()
		{
			return this.ConnectionType == ConnectionType.RDPConfigured;
		}

		public bool ShouldSerializeVMRC()
		{
			return this.ConnectionType == ConnectionType.VMRC;
		}

		public bool ShouldSerializeVMWare()
		{
			return this.ConnectionType == ConnectionType.VMWare || this.ConnectionType == ConnectionType.VMWareConsole;
		}

		public bool ShouldSerializeVNC()
		{
			return this.ConnectionType == ConnectionType.VNC;
		}

		public bool ShouldSerializeVPN()
		{
			// VPN settings are written whenever a VPN mode is set, whatever the connection type.
			return this.VPN.Mode != VPNMode.None || this.ConnectionType == ConnectionType.VPN;
		}

		public bool ShouldSerializeVirtualBox()
		{
			return this.ConnectionType == ConnectionType.VirtualBox;
		}

		public bool ShouldSerializeVirtualPC()
		{
			return this.ConnectionType == ConnectionType.VirtualPC;
		}

		public bool ShouldSerializeWeb()
		{
			return this.ConnectionType == ConnectionType.WebBrowser;
		}

		public bool ShouldSerializeWindowsVirtualPC()
		{
			return this.ConnectionType == ConnectionType.WindowsVirtualPC;
		}

		public bool ShouldSerializeXWindow()
		{
			return ConnectionType == ConnectionType.XWindow;
		}

		public bool ShouldSerializeXenServer()
		{
			return this.ConnectionType == ConnectionType.XenServer;
		}

		/// <summary>
		/// Return parameters needed to call Isonlinne.VerifyComputerOnline method.
		/// </summary>
		/// <returns>The Isonline parameters.</returns>
		public IsOnlineParameters ToIsOnlineParameters()
		{
			string host = StringUtils.NullToEmpty(BusinessHelper.TrimPort(this.Host));

            // Only a host containing '$' goes through variable expansion. The port is trimmed from
            // the host first.
            if (host.Contains("$"))
            {
                host = VariableManager.FormatAddhoc(host, false, this, 0);
            }

			int port = this.PingConnectionScanPort;

			// The port falls back in order: PingConnectionScanPort, then HostPort, then the type's
			// default port. Any value below 1 counts as unset.
			if (port < 1)
			{
                port = this.HostPort;

                if (port < 1)
                {
                    port = ConnectionTypeManager.GetDefaultPort(this);
                }
			}
			
			return new IsOnlineParameters(host)
			{
				Port = port,
				Method = this.PingConnectionMethod
			};
		}

        /// <summary>
        /// Return Group + "\" + Name (for no name because it is same as group, can be group only)
        /// </summary>
		public override string ToString()
		{
			// A group's Group path already ends with its own name, so the name is not appended
			// again.
			if (this.ConnectionType == ConnectionType.Group)
				return this.Group;

			string group = StringUtils.NullToEmpty(this.Group);
			string name = StringUtils.NullToEmpty(this.NameExpanded);

			if (string.IsNullOrEmpty(this.Group))
				return name;

			if (string.IsNullOrEmpty(name))
				return this.Group;

			// Example: Group "A\B" and name "srv" give "A\B\srv". An empty group or an empty name
			// yields just the other part.
			return StringUtils.EnsureTraillingSlash(group) + name;
		}

        #region Private method

		/// <summary>
		/// Does a domain update.
		/// </summary>
		/// <param name="connectionTypeValue"></param>		
		protected internal override bool DoSetDomain(ConnectionType connectionTypeValue, string subConnectionType, string domain)
		{
			// Null means "do not change". It returns false without touching any container, which
			// is why ClearCredential passes an empty string.
			if (domain == null) return false;

			bool result = base.DoSetDomain(connectionTypeValue, subConnectionType, domain);

			// Embedded RDP connection type uses the Connection object as the data class
			if (this.ConnectionType == ConnectionType.RDPConfigured)
			{
				this.Domain = domain;
				result = true;
			}

			foreach (BaseConnection subConn in SubConnections)
			{
				// |= makes the result true if the base, this object or any container accepted the
				// value. Every container is still visited.
				result |= subConn.DoSetDomain(connectionTypeValue, subConnectionType, domain);
			}

			return result;
		}

		/// <summary>
		/// Does a password update.
		/// </summary>
		/// <param name="connectionTypeValue"></param>	
		protected internal override bool DoSetPassword(ConnectionType connectionTypeValue, string subConnectionType, string password)
		{
			if (password == null) return false;

			bool result = base.DoSetPassword(connectionTypeValue, subConnectionType, password);

			// Embedded RDP connection type uses the Connection object as the data class
			if (this.ConnectionType == ConnectionType.RDPConfigured)
			{
				this.RDP.Password = password;
				result = true;
			}

			foreach (BaseConnection subConn in SubConnections)
			{
				result |= subConn.DoSetPassword(connectionTypeValue, subConnectionType, password);
			}

			return result;
		}

		/// <summary>
		/// Does a username update.
		/// </summary>
		/// <param name="connectionTypeValue"></param>	
		protected internal override bool DoSetUserName(ConnectionType connectionTypeValue, string subConnectionType, string userName)
		{
			if (userName == null) return false;

			bool result = base.DoSetUserName(connectionTypeValue, subConnectionType, userName);

			// Embedded RDP connection type uses the Connection object as the data class
			if (this.ConnectionType == ConnectionType.RDPConfigured)
			{
				this.UserName = userName;
				result = true;
			}

			foreach (BaseConnection subConn in SubConnections)
			{
				result |= subConn.DoSetUserName(connectionTypeValue, subConnectionType, userName);
			}

			return result;
		}

		#endregion

		#region EventHandler for children

		private void ChildrenOnListChanged(object sender, ListChangedEventArgs listChangedEventArgs)
		{
			// Indexes outside the list are ignored. Removal events report an index that may no
			// longer exist.
			if (listChangedEventArgs.NewIndex < 0 || listChangedEventArgs.NewIndex >= this.children.Count)
				return;

			Connection connection = this.children[listChangedEventArgs.NewIndex];

			switch (listChangedEventArgs.ListChangedType)
			{
				case ListChangedType.ItemAdded:
					// The Parent link is set whenever a child enters the list, so AddChild and the
					// Children setter need no extra step.
					connection.Parent = this;
					break;
				case ListChangedType.ItemDeleted:
					break;
			}
		}

		#endregion

		private void InitChildren()
		{
			this.children = new BindingList<Connection>();
			// The list must raise change events, because parent assignment relies on the ItemAdded
			// notification.
			this.children.RaiseListChangedEvents = true;
			this.children.ListChanged += new ListChangedEventHandler(this.ChildrenOnListChanged);
		}
	}
}
