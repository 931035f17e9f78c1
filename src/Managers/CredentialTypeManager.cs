/*
 * Keeps a fixed registry of credential resolver descriptors and turns a credential link stored on
 * a connection into a concrete user name, domain and password. The registry is filled once by the
 * static constructor, and every lookup scans it through Find by credential type and subtype.
 * GetCredentialResolved is the central path. It maps fixed link IDs to built-in resolvers, prompts
 * for a choice when asked to, or loads the linked entry and resolves it through
 * ResolveCredentials. PrepareCredentials and PrepareCredentialsDomainOnly then write that result
 * into the matching part of the connection. The remaining methods read or write credential data
 * only on connections whose ConnectionType is Credential, and do nothing or return null otherwise.
 */
namespace Daldevel.RemoteDesktopManager.Managers
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Linq;
	using System.Windows.Forms;
	using Daldevel.RemoteDesktopManager.Business;
	using Daldevel.RemoteDesktopManager.Forms;
	using Daldevel.RemoteDesktopManager.Properties;
	using Daldevel.Utils;

	/// <summary>
	/// Manages the credential resolver descriptors and resolves credentials for connections.
	/// </summary>
	public static class CredentialTypeManager
	{
		/// <summary>
		/// The registered credential resolver descriptors.
		/// </summary>
		private static List<CredentialResolverConnectionTypeDescriptor> descriptors;

		/// <summary>
		/// Initializes static members of the <see cref="CredentialTypeManager"/> class. 
		/// </summary>
		static CredentialTypeManager()
		{
			// The list must exist before Load runs, because Load adds to it. A static constructor
			// runs once, before the class is first used.
			descriptors = new List<CredentialResolverConnectionTypeDescriptor>();
			Load();
		}

		#region Properties

		/// <summary>
		/// Gets the Descriptors collection
		/// </summary>
		public static CredentialResolverConnectionTypeDescriptor[] Descriptors
		{
			// List.ToArray gives callers a new array, so changing that array leaves the registry
			// untouched. The descriptor objects inside it are shared.
			get { return descriptors.ToArray(); }
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Applies the credential entry.
		/// </summary>
		/// <param name="credential">The credential.</param>
		/// <param name="currentConnection">The current connection.</param>
		public static void ApplyCredentialEntry(Connection credential, Connection currentConnection)
		{
			// A null target is ignored. A null credential is allowed and clears the link.
			if (currentConnection == null)
			{
				return;
			}

			// The link ID is emptied first, so a null credential leaves no stale link. When a
			// credential is given, the link is then set to its ID.
			currentConnection.ClearCredential();
			currentConnection.CredentialConnectionID = string.Empty;

			if (credential != null)
			{
				currentConnection.CredentialConnectionID = credential.ID.ToString();
			}
		}

		/// <summary>
		/// Browses the dynamic value of a credential.
		/// </summary>
		public static CredentialDynamicParameterBrowseResult BrowseDynamicValue(Connection connection, Connection credential, string credentialDynamicValue, string credentialDynamicDescription)
		{
			// Returns null when the credential is not of Credential type or no registered
			// descriptor matches it. Otherwise the descriptor handles the browse.
			CredentialResolverConnectionTypeDescriptor currentDescriptor = Find(credential);

			if (currentDescriptor == null)
			{
				return null;
			}

			return currentDescriptor.BrowseDynamicValue(connection, credential, credentialDynamicValue, credentialDynamicDescription);
		}

		/// <summary>
		/// Finds the specified connection.
		/// </summary>
		/// <param name="connection">The connection.</param>
		/// <returns></returns>
		public static CredentialResolverConnectionTypeDescriptor Find(Connection connection)
		{
			// Only Credential connections have a descriptor; any other type yields null without
			// scanning.
			if (connection.ConnectionType != ConnectionType.Credential)
			{
				return null;
			}

			return Find(connection.Credentials.CredentialType, connection.Credentials.ConnectionSubType);
		}

		/// <summary>
		/// Finds the specified connection type.
		/// </summary>
		/// <param name="connectionType">Type of the connection.</param>
		/// <param name="connectionSubType">Type of the connection sub.</param>
		/// <returns></returns>
		public static CredentialResolverConnectionTypeDescriptor Find(CredentialResolverConnectionType connectionType, string connectionSubType)
		{
			// Scans in registration order and returns the first match, so Load's order decides
			// which descriptor wins if two overlap.
			foreach (CredentialResolverConnectionTypeDescriptor descriptor in descriptors)
			{
				// Subtypes compare without regard to case, and null counts as empty. A descriptor
				// with SubType null matches a request with subtype "", and "abc" matches "ABC".
				if (descriptor.ConnectionType == connectionType && StringUtils.NullToEmpty(descriptor.SubType).ToUpper() == StringUtils.NullToEmpty(connectionSubType).ToUpper())
				{
					return descriptor;
				}
			}

			return null;
		}

		/// <summary>
		/// Gets the connection string from a connection.
		/// </summary>
		/// <param name="connection">The connection.</param>
		/// <returns>The connection string</returns>
		public static DataConnectionString GetConnectionString(Connection connection)
		{
			// Returns null for a null connection or a non-Credential connection. Otherwise the
			// conversion is left to the Credentials object.
			if (connection == null)
			{
				return null;
			}

			if (connection.ConnectionType != ConnectionType.Credential)
			{
				return null;
			}

			return connection.Credentials.ToConnectionString();
		}

		/// <summary>
		/// Gets the credential resolved.
		/// </summary>
		/// <param name="connection">The connection.</param>
		/// <param name="credentialConnectionID">The credential connection ID.</param>
		/// <param name="destination">The destination.</param>
		public static CredentialInfo GetCredentialResolved(Connection connection, string credentialConnectionID, CredentialRepositoryDestination destination)
		{
			if (connection == null)
			{
				return null;
			}

			// A null or empty link means no credential is linked, so nothing is resolved.
			if (string.IsNullOrEmpty(credentialConnectionID))
			{
				return null;
			}

			string credentialConnectionIDCurrent = credentialConnectionID;

			// The Guid.Empty string asks the user to pick a credential, except for the Domain
			// destination, which never prompts and keeps the ID unchanged.
			if (credentialConnectionID == Guid.Empty.ToString() && destination != CredentialRepositoryDestination.Domain)
			{
				string group = string.Empty;

				// Each destination keeps its own group filter for the picker. Destinations with no
				// case here use an empty group, which lists every credential entry.
				switch (destination)
				{
					case CredentialRepositoryDestination.Session:
					case CredentialRepositoryDestination.LogMeIn:
						group = connection.CredentialConnectionGroup;
						break;
					case CredentialRepositoryDestination.VPN:
						group = connection.VPN.CredentialConnectionGroup;
						break;
					case CredentialRepositoryDestination.RemoteDesktopGateway:
						group = connection.RDP.GatewayCredentialConnectionGroup;
						break;
					case CredentialRepositoryDestination.DataEntry:
						group = connection.DataEntry.CredentialConnectionGroup;
						break;
					case CredentialRepositoryDestination.Tools:
						group = connection.Tools.CredentialConnectionGroup;
						break;
					default:
						break;
				}

				// Null comes back when no entry matches the group or the user cancels, and the
				// method then returns null.
				credentialConnectionIDCurrent = SelectCredentialsFromList(group);
			}

			if (credentialConnectionIDCurrent == null)
			{
				return null;
			}

			CredentialInfo credential = new CredentialInfo();
			CredentialResolver resolver;

			// The fixed IDs are compared in upper case, so a lower-case ID matches too. Each fixed
			// ID selects a built-in resolver that works on the connection's own Credentials. Any
			// other ID is looked up as a stored entry.
			switch (credentialConnectionIDCurrent.ToUpper())
			{
				case "0C0C8D0A-CE6D-40E7-84D0-343D488E2DBA":
					// User name and domain are copied before resolving, so they survive if
					// ResolveCredentials returns null. Password then stays null.
					credential.UserName = connection.Credentials.UserName;
					credential.Domain = connection.Credentials.Domain;
					resolver = ResolveCredentials(connection.Credentials, connection, destination);
					break;
				case "9F3C3BCF-068A-4927-B996-CA52154CAE3B":
					resolver = new CredentialMyDefaultResolver(connection.Credentials);
					// The Execute result is ignored in these built-in cases, and the resolver's
					// values are used whatever it returned.
					resolver.Execute(connection.Credentials, connection, destination);
					break;
				case "245A4245-48E7-4DF5-9C4C-11861D8E1F81":
					resolver = new CredentialPersonalCredentialResolver(connection.Credentials);
					resolver.Execute(connection.Credentials, connection, destination);
					break;
				case "B87B29D9-9239-4D7B-86D8-9B53DCD3BA9F":
					resolver = new CredentialNoneResolver(connection.Credentials);
					resolver.Execute(connection.Credentials, connection, destination);
					break;
				case "1310CF82-6FAB-4B7A-9EEA-3E2E451CA2CF":
					resolver = new CredentialInheritedResolver(connection.Credentials);
					resolver.Execute(connection.Credentials, connection, destination);
					break;
				case "E2CC9029-CA3A-4308-BA54-16D5029BC8ED":
					resolver = new CredentialParentResolver(connection.Credentials);
					resolver.Execute(connection.Credentials, connection, destination);
					break;
				default:
					Connection c = ConnectionManager.FindConnection(credentialConnectionIDCurrent);

					if (c == null)
					{
						// An ID that matches no stored connection gives null rather than an empty
						// credential.
						return null;
					}

					// Recorded before the type split, so both data entries and credential entries
					// are marked as used.
					DataEntryConnectionTypeManager.TouchCredentialUsed(c, connection, destination);

					if (c.ConnectionType == ConnectionType.DataEntry)
					{
						credential.UserName = c.DataEntry.UserName;
						credential.Domain = c.DataEntry.Domain;
						resolver = new DataEntryCredentialResolver(c.Credentials);
						// For a data entry, the resolver gets null as the credential connection
						// and reads from the entry itself.
						resolver.Execute(null, c, destination);
					}
					else
					{
						// A serialize and deserialize round trip yields a separate copy with the
						// owner's variables substituted, so the stored entry is not changed.
						string connectionStr = SerializationManager.SaveObjectToString(c);
						connectionStr = VariableManager.ReplaceVariables(connectionStr, connection);

						c = SerializationManager.LoadObjectFromString<Connection>(connectionStr, false);

						//Handle ConnectionOverride(only in default search mode)
						BaseConnectionOverride connectionOverride = ConnectionOverrideManager.GetConnectionOverride(c, OverrideMode.SearchMode);
						// An override that carries its own credentials replaces the entry's
						// credentials. Without one, the copy's own credentials are used.
						if (connectionOverride != null && connectionOverride.CredentialsConnection != null)
						{
							credential.UserName = connectionOverride.CredentialsConnection.Credentials.UserName;
							credential.Domain = connectionOverride.CredentialsConnection.Credentials.Domain;
							resolver = ResolveCredentials(connectionOverride.CredentialsConnection.Credentials, connection, destination);
						}
						else
						{
							credential.UserName = c.Credentials.UserName;
							credential.Domain = c.Credentials.Domain;
							resolver = ResolveCredentials(c.Credentials, connection, destination);
						}
					}

					break;
			}

			// The resolver's values overwrite anything copied above. With no resolver, the
			// pre-filled user name and domain stay and Password stays null.
			if (resolver != null)
			{
				credential.UserName = resolver.UserName;
				credential.Domain = resolver.Domain;
				credential.Password = resolver.Password;
			}
			
			return credential;
		}

		/// <summary>
		/// Gets the default action.
		/// </summary>
		/// <param name="connection">The connection.</param>
		/// <returns></returns>
		public static OpenConnectionMode GetDefaultAction(Connection connection)
		{
			// A null connection gives View, while an unset action gives ViewDashboard. The two
			// fallbacks differ.
			if (connection == null)
			{
				return OpenConnectionMode.View;
			}

			CredentialEntryAction action = connection.Credentials.DefaultAction;

			// None defers to the global option. If that option is also None, GetOpenConnectionMode
			// maps it to ViewDashboard.
			if (action == CredentialEntryAction.None)
			{
				action = OptionManager.Options.DefaultCredentialEntryAction;
			}

			return GetOpenConnectionMode(action);
		}

		/// <summary>
		/// Gets the private key from a connection.
		/// </summary>
		/// <param name="connection">The connection.</param>
		/// <returns>The private key</returns>
		public static DataPrivateKey GetPrivateKey(Connection connection)
		{
			// Returns null unless the connection is a Credential entry. Otherwise the conversion
			// is left to the Credentials object.
			if (connection == null)
			{
				return null;
			}

			if (connection.ConnectionType != ConnectionType.Credential)
			{
				return null;
			}

			return connection.Credentials.ToPrivateKey();
		}

		/// <summary>
		/// Gets the type ID.
		/// </summary>
		/// <param name="connectionType">Type of the connection.</param>
		/// <param name="connectionSubType">Type of the connection sub.</param>
		/// <returns></returns>
		public static string GetTypeID(CredentialResolverConnectionType connectionType, string connectionSubType)
		{
			// Default always returns "Cred" plus the enum name, "CredDefault", whatever the
			// subtype. Other types give the enum name, with the subtype appended when there is
			// one.
			if (connectionType == CredentialResolverConnectionType.Default)
			{
				return "Cred" + connectionType;
			}

			if (string.IsNullOrEmpty(connectionSubType))
			{
				return connectionType.ToString();
			}

			return connectionType + connectionSubType;
		}

		/// <summary>
		/// Prepares the credentials(write the account to the specified destination).
		/// </summary>
		/// <param name="connection">The connection.</param>
		/// <param name="credentialConnectionID">The credential connection ID.</param>
		/// <param name="destination">The destination.</param>
		public static bool PrepareCredentials(Connection connection, string credentialConnectionID, CredentialRepositoryDestination destination)
		{
			// False means nothing was resolved, for example when the link is empty, the picker was
			// cancelled or the linked entry is gone.
			CredentialInfo credential = GetCredentialResolved(connection, credentialConnectionID, destination);

			if (credential == null)
			{
				return false;
			}

			switch (destination)
			{
				case CredentialRepositoryDestination.Session:
					
					// The link fields are cleared before the literal values are written, so
					// afterward the connection holds plain values instead of a reference.
					connection.CredentialConnectionID = string.Empty;
					connection.PersonalConnectionID = string.Empty;
					connection.CredentialDynamicValue = string.Empty;
					
					connection.HostUserName = credential.UserName;
					connection.HostDomain = credential.Domain;
					connection.HostPassword = credential.Password;
					
					break;

				case CredentialRepositoryDestination.VPN:
					// With no matching VPN descriptor, nothing is written or cleared, yet the
					// method still returns true.
					Business.VPNTypeDescriptors.VPNTypeDescriptor descriptor = VPNManager.Find(connection.VPN.Application, connection.VPN.ApplicationSubType);

					if (descriptor != null)
					{
						connection.VPN.VPNCredentialConnectionID = string.Empty;
						connection.VPN.PersonalConnectionID = string.Empty;
						connection.VPN.CredentialDynamicValue = string.Empty;

						descriptor.SetUserName(connection.VPN, credential.UserName);
						descriptor.SetDomain(connection.VPN, credential.Domain);
						descriptor.SetPassword(connection.VPN, credential.Password);
					}

					break;

				case CredentialRepositoryDestination.RemoteDesktopGateway:

					connection.RDP.GatewayCredentialConnectionID = string.Empty;
					connection.RDP.GatewayPersonalConnectionID = string.Empty;
					connection.RDP.GatewayCredentialDynamicValue = string.Empty;
					
					connection.RDP.GatewayUserName = credential.UserName;
					connection.RDP.GatewayDomain = credential.Domain;
					connection.RDP.GatewayPassword = credential.Password;
					
					break;

				case CredentialRepositoryDestination.Tools:
					
					connection.Tools.CredentialConnectionID = string.Empty;
					connection.Tools.PersonalConnectionID = string.Empty;
					connection.Tools.CredentialDynamicValue = string.Empty;
					
					connection.Tools.UserName = credential.UserName;
					connection.Tools.Domain = credential.Domain;
					connection.Tools.Password = credential.Password;
					
					break;

				case CredentialRepositoryDestination.DataEntry:
					// An entry can have both types, and then both the default fields and the web
					// fields receive the same credential.
					if (connection.DataEntry.HasType(DataEntryConnectionType.Default))
					{
						connection.DataEntry.UserName = credential.UserName;
						connection.DataEntry.Domain = credential.Domain;
						connection.DataEntry.Password = credential.Password;
					}

					if (connection.DataEntry.HasType(DataEntryConnectionType.Web))
					{
						connection.DataEntry.WebUserName = credential.UserName;
						connection.DataEntry.WebDomain = credential.Domain;
						connection.DataEntry.WebPassword = credential.Password;
					}
					
					break;

				// The proxy fields are written directly, without clearing any link fields.
				case CredentialRepositoryDestination.Proxy:
					connection.Putty.ProxyUserName = credential.UserName;
					connection.Putty.ProxyDomain = credential.Domain;
					connection.Putty.ProxyPassword = credential.Password;
					break;

				// Destinations without a case, such as Domain, write nothing but still return
				// true.
				default:
					break;
			}

			return true;
		}

		/// <summary>
		/// Writes only the domain of a default credential entry to the specified destination.
		/// </summary>
		/// <param name="connection">The connection.</param>
		/// <param name="credentialConnectionID">The credential connection ID.</param>
		/// <param name="destination">The destination.</param>
		public static void PrepareCredentialsDomainOnly(Connection connection, string credentialConnectionID, CredentialRepositoryDestination destination)
		{
			// Acts only when the ID names a stored Credential entry whose type is Default.
			// Anything else returns silently.
			if (!IsDefaultCredentialEntry(credentialConnectionID))
			{
				return;
			}
			
			// The Domain destination is used so an empty-GUID link does not open the picker. The
			// real destination is used only to choose where the domain goes.
			CredentialInfo credential = GetCredentialResolved(connection, credentialConnectionID, CredentialRepositoryDestination.Domain);

			if (credential == null)
			{
				return;
			}

			// Only the domain is written, and the link fields stay as they are. Tools and Proxy
			// have no case, so they are left unchanged.
			switch (destination)
			{
				case CredentialRepositoryDestination.Session:
					connection.HostDomain = credential.Domain;
					break;

				case CredentialRepositoryDestination.VPN:
					Business.VPNTypeDescriptors.VPNTypeDescriptor descriptor = VPNManager.Find(connection.VPN.Application, connection.VPN.ApplicationSubType);

					if (descriptor != null)
					{
						descriptor.SetDomain(connection.VPN, credential.Domain);
					}

					break;

				case CredentialRepositoryDestination.RemoteDesktopGateway:
					
					connection.RDP.GatewayDomain = credential.Domain;
					
					break;

				case CredentialRepositoryDestination.DataEntry:
					connection.DataEntry.Domain = credential.Domain;
					break;

				default:
					break;
			}
		}

		/// <summary>
		/// Resolves the credentials.
		/// </summary>
		/// <param name="credentialConnection">The credential connection.</param>
		/// <param name="owner">The owner.</param>
		/// <param name="destination">The destination.</param>
		/// <returns></returns>
		public static CredentialResolver ResolveCredentials(CredentialsConnection credentialConnection, Connection owner, CredentialRepositoryDestination destination)
		{
			if (credentialConnection == null)
			{
				return null;
			}

			// Returns null when the credential type and subtype match no registered descriptor.
			CredentialResolverConnectionTypeDescriptor descriptor = Find(credentialConnection.CredentialType, credentialConnection.ConnectionSubType);

			if (descriptor == null)
			{
				return null;
			}

			// The descriptor builds its resolver from a temporary Connection that only wraps these
			// credentials.
			CredentialResolver resolved = descriptor.CreateResolver(new Connection { Credentials = credentialConnection });

			if (resolved != null)
			{
				// The dynamic value is injected before Execute, so execution can use the value for
				// this owner and destination.
				resolved.InjectDynamicValue(credentialConnection, owner, destination);

				// A failed Execute discards the resolver. A null resolver from CreateResolver is
				// also returned as null.
				if (!resolved.Execute(credentialConnection, owner, destination))
				{
					return null;
				}
			}

			return resolved;
		}

		/// <summary>
		/// Selects an existing credential.
		/// </summary>
		/// <returns></returns>
		public static Connection SelectCredential()
		{
			// The using block disposes the dialog on both return paths. Cancelling returns null.
			using (var form = new FrmSelectPromptForCredential())
			{
				form.LoadConnectionList(ConnectionManager.CredentialsAndCredentialDataEntries, null, null, ConnectionContent.CredentialsAndCredentialDataEntries);

				if (form.ShowDialog() == DialogResult.OK)
				{
					return form.CurrentItem;
				}

				return null;
			}
		}

		/// <summary>
		/// Sets the connection string to a connection.
		/// </summary>
		/// <param name="connection">The connection.</param>
		/// <param name="connectionString">The connection string.</param>
		public static void SetConnectionString(Connection connection, DataConnectionString connectionString)
		{
			// Ignored for a null or non-Credential connection, as with the getters above.
			if (connection == null)
			{
				return;
			}

			if (connection.ConnectionType != ConnectionType.Credential)
			{
				return;
			}

			connection.Credentials.SetConnectionString(connectionString);
		}

		/// <summary>
		/// Sets the private key to a connection.
		/// </summary>
		/// <param name="connection">The connection.</param>
		/// <param name="privateKey">The private key.</param>
		public static void SetPrivateKey(Connection connection, DataPrivateKey privateKey)
		{
			// Ignored for a null or non-Credential connection.
			if (connection == null)
			{
				return;
			}

			if (connection.ConnectionType != ConnectionType.Credential)
			{
				return;
			}

			connection.Credentials.SetPrivateKey(privateKey);
		}

		/// <summary>
		/// Supporteds the credential dynamic value.
		/// </summary>
		/// <param name="credentialConnectionId">The credential connection id.</param>
		/// <returns></returns>
		public static bool SupportCredentialDynamicValue(string credentialConnectionId)
		{
			// False when the ID matches no stored entry, or when the entry has no descriptor,
			// which includes every non-Credential entry.
			Connection connection = ConnectionManager.FindConnection(credentialConnectionId);

			if (connection == null)
			{
				return false;
			}

			CredentialResolverConnectionTypeDescriptor descriptor = Find(connection);

			if (descriptor == null)
			{
				return false;
			}

			return descriptor.SupportCredentialDynamicValue(connection);
		}
		#endregion

		#region Private Methods

		/// <summary>
		/// Gets the mode.
		/// </summary>
		/// <param name="action">The action.</param>
		/// <returns></returns>
		private static OpenConnectionMode GetOpenConnectionMode(CredentialEntryAction action)
		{
			// Any unlisted action, including None, maps to ViewDashboard.
			switch (action)
			{
				case CredentialEntryAction.ViewDashboard:
					return OpenConnectionMode.ViewDashboard;
				case CredentialEntryAction.CopyPassword:
					return OpenConnectionMode.CopyPassword;
				case CredentialEntryAction.View:
					return OpenConnectionMode.View;
				case CredentialEntryAction.Edit:
					return OpenConnectionMode.Edit;
				default:
					return OpenConnectionMode.ViewDashboard;
			}
		}

		/// <summary>
		/// Determines whether [is default credential entry] [the specified credential connection id].
		/// </summary>
		/// <param name="credentialConnectionId">The credential connection id.</param>
		/// <returns>
		///   <c>true</c> if [is default credential entry] [the specified credential connection id]; otherwise, <c>false</c>.
		/// </returns>
		private static bool IsDefaultCredentialEntry(string credentialConnectionId)
		{
			// Only a found Credential entry can qualify, so an unknown ID gives false.
			Connection connection = ConnectionManager.FindConnection(credentialConnectionId);

			if (connection == null || connection.ConnectionType != ConnectionType.Credential)
			{
				return false;
			}

			return connection.Credentials.CredentialType == CredentialResolverConnectionType.Default;
		}

		/// <summary>
		/// Loads the descriptors.
		/// </summary>
		private static void Load()
		{
			// These four descriptors are always registered, in this order, which is also Find's
			// search order.
			descriptors.Add(new DefaultCredentialResolverConnectionTypeDescriptor());
			descriptors.Add(new WindowsVaultCredentialResolverConnectionTypeDescriptor());
			descriptors.Add(new ConnectionStringCredentialResolverConnectionTypeDescriptor());
			descriptors.Add(new PrivateKeyCredentialResolverConnectionTypeDescriptor());

			// The twelve descriptors below are added only when the ApplicationManager check
			// passes. In any other case, Find never returns them.
			if (ApplicationManager.IsRemoteDesktopManager)
			{
				descriptors.Add(new AppleKeychainCredentialResolverConnectionTypeDescriptor());
				descriptors.Add(new LastPassCredentialResolverConnectionTypeDescriptor());
				descriptors.Add(new OnePasswordCredentialResolverConnectionTypeDescriptor());
				descriptors.Add(new FirefoxCredentialResolverConnectionTypeDescriptor());
				descriptors.Add(new GoogleChromeCredentialResolverConnectionTypeDescriptor());
                descriptors.Add(new KeePassCredentialResolverConnectionTypeDescriptor());
                descriptors.Add(new PasswordSafeCredentialResolverConnectionTypeDescriptor());
                descriptors.Add(new SecretServerCredentialResolverConnectionTypeDescriptor());
                descriptors.Add(new PasswordVaultManagerCredentialResolverConnectionTypeDescriptor());
                descriptors.Add(new PasswordstateCredentialResolverConnectionTypeDescriptor());
                descriptors.Add(new PleasantPasswordServerCredentialResolverConnectionTypeDescriptor());
                descriptors.Add(new PMProCredentialResolverConnectionTypeDescriptor());
			}
		}

		/// <summary>
		/// Selects the credentials from list.
		/// </summary>
		/// <param name="group">The group.</param>
		/// <returns></returns>
		private static string SelectCredentialsFromList(string group)
		{
			// The column names matter: the dialog reads the chosen row's "ID" column to return the
			// selection.
			DataTable credentialsSource = new DataTable();

			credentialsSource.Columns.Add(new DataColumn("ID"));
			credentialsSource.Columns.Add(new DataColumn("Name"));
			credentialsSource.Columns.Add(new DataColumn("UserName"));
			credentialsSource.Columns.Add(new DataColumn("Domain"));

			foreach (Connection connection in ConnectionManager.Connections)
			{
				if (connection.ConnectionType == ConnectionType.Credential)
				{
					// The group filter is a prefix match with StartsWith. Group "Servers" accepts
					// entries in "Servers\Web" and also in "ServersOld". A null or empty group
					// accepts every credential entry.
					if (string.IsNullOrEmpty(group) || StringUtils.NullToEmpty(connection.Group).StartsWith(group))
					{
						credentialsSource.Rows.Add(connection.ID, connection.ToString(), connection.Credentials.UserName, connection.Credentials.Domain);
					}
				}
			}

			// With no matching entries, the dialog is never shown and null is returned.
			if (credentialsSource.Rows.Count == 0)
			{
				return null;
			}

			using (FrmSelectFromList form = new FrmSelectFromList(MsgResources.CredentialList, MsgResources.SelectTheCredentialToUseForYourSession, null, credentialsSource))
			{
				UIManager.InitializeCredentialDataGridView(form.DataGridView);

				if (form.ShowDialog(UIManager.OwnerForm) == DialogResult.OK)
				{
					// The stored ID comes back as a string and is then handled by
					// GetCredentialResolved's switch like any other link ID.
					return form.CurrentRow["ID"].ToString();
				}
			}
			
			return null;
		}
		#endregion

		/// <summary>
		/// Holds the result of GetCredentialResolved. Any field can be null, Password especially,
		/// when no resolver supplied a value.
		/// </summary>
		public class CredentialInfo
		{
			/// <summary>
			/// Gets or sets the domain.
			/// </summary>
			/// <value>
			/// The domain.
			/// </value>
			public string Domain { get; set; }

			/// <summary>
			/// Gets or sets the password.
			/// </summary>
			/// <value>
			/// The password.
			/// </value>
			public string Password { get; set; }

			/// <summary>
			/// Gets or sets the name of the user.
			/// </summary>
			/// <value>
			/// The name of the user.
			/// </value>
			public string UserName { get; set; }
		}
	}
}
