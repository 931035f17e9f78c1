/*
 * Keeps a data source's connections and settings on a remote web service, reached through a proxy
 * created for the configured server. Every read of Proxy goes through Login, which creates the
 * proxy, may reuse a known password or show a login form, stores the session key and starts the
 * keep-alive timer, whose Enabled flag is the logged-in state. Outgoing connections are encrypted
 * by the security provider and sent with metadata. Incoming ones come either from the batch that
 * GetDataSourceSettings fetched alongside the settings or from a direct server call, and are then
 * decrypted and deserialized in bulk with a per-item retry. Cache IDs and session versions from
 * the server decide whether the security or the sessions have changed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Forms.RDMO;
using Daldevel.RemoteDesktopManager.Frames.DataSources;
using Daldevel.RemoteDesktopManager.Frames.Embedded;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.RDMOProxy;
using Daldevel.Utils;
using System.Data;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
	/// <summary>
	/// Class to save, load protect data sources.
	/// </summary>
	[Serializable]
	[XmlSerializerAssemblyAttribute("RemoteDesktopManager.Core.XmlSerializers")]
	public class RDMOConnectionDataSource : BaseConnectionDataSource
	{
		/// <summary>
		/// Fallback server used by the Server getter and by GetPortalUrl when no server is set.
		/// </summary>
		public const string DefaultServer = "https://online.vault-service.example";

		/// <summary>
		/// Keys written by GetOfflineValues and read by SetOfflineValues; a key being present in
		/// the list means its flag is true.
		/// </summary>
		const string DATASOURCE_ALLOW_ATTACHMENTS = "DataSourceAllowAttachments";
		const string DATASOURCE_ALLOW_LOGS = "DataSourceAllowConnectionLogs";
		const string DATASOURCE_ALLOW_SHARING = "DataSourceAllowSharing";

		/// <summary>
		/// Keep-alive timer; its Enabled flag also serves as the IsLogged state, so logging in
		/// starts the pings and logging off stops them.
		/// </summary>
		readonly Timer timerKeepAlive = new Timer();
		/// <summary>
		/// Eight-byte session version. HasSecurityChanged fills it from the server, and
		/// GetMaxSessionVersion refetches only when it is null or all zeros.
		/// </summary>
		private byte[] lastCurrentMaxVersion = new byte[8];

		/// <summary>
		/// Connections returned together with the settings by GetDataSourceSettings; GetConnections
		/// uses this batch once and then clears it.
		/// </summary>
		Daldevel.RemoteDesktopManager.RDMOProxy.RDMOConnectionInfo[] dataSourceSettingsConnectionData;

		/// <summary>
		/// Password of the last successful login, reused by Login before it shows a dialog; only
		/// Logoff(true) clears it.
		/// </summary>
		string previousPassword;
		/// <summary>
		/// Null until Login first runs, and set back to null by Logoff so the next Proxy read
		/// builds a new one.
		/// </summary>
		RDMOServicesSafe proxy;
		string server;

		public RDMOConnectionDataSource()
		{
			// 600000 ms gives one keep-alive call every ten minutes while logged in.
			timerKeepAlive.Interval = 600000;
			timerKeepAlive.Tick += timerKeepAlive_Tick;
		}

		public override DataSourceCategory Category { get { return DataSourceCategory.Standard; } }

		/// <summary>
		/// Datasource ID.
		/// </summary>
		public override string DBID { get { return DataSourceID; } set { } }

		public string DataSourceID { get; set; }

		public RDMODataSourceInfo DataSourceInfo { get; set; }

		public string DataSourceName { get; set; }

		/// <summary>
		/// Datasource type.
		/// </summary>
		public override DataSourceType DataSourceType { get { return DataSourceType.RDMO; } }

		/// <summary>
		/// Datasource large image
		/// </summary>
		public override Image ImageLarge { get { return Resources.DataSourceRDMOLarge; } }

		/// <summary>
		/// Datasource small image.
		/// </summary>
		public override Image ImageSmall { get { return Resources.DataSourceRDMOSmall; } }

		/// <summary>
		/// Determine if well new datasource is available.
		/// </summary>
		public override bool IsAdvancedDataSource { get { return true; } }

		/// <summary>
		/// True only when info is loaded, an expiration is set and already past, and the
		/// subscription type is not None; with no info loaded it reports false.
		/// </summary>
		public override bool IsExpired
		{
			get
			{
				if (DataSourceInfo == null)
					return false;

				return DataSourceInfo.LicenseExpiration != null 
					&& DataSourceInfo.LicenseExpiration < DateTime.Now
					&& DataSourceInfo.SubscriptionType != SubscriptionProductType.None;
			}
		}

		/// <summary>
		/// Determine if it's a new datasource version.
		/// </summary>
		public override bool IsUpgradeRequired { get { return false; } }

		/// <summary>
		/// Maps straight onto the timer, so setting it true both marks the session and starts the
		/// keep-alive pings.
		/// </summary>
		private bool IsLogged
		{
			get { return timerKeepAlive.Enabled; }
			set { timerKeepAlive.Enabled = value; }
		}

		/// <summary>
		/// Not serialized; only the encrypted SafePassword is stored. Both directions use the same
		/// fixed Key(), and an empty value is stored as empty without being encrypted.
		/// </summary>
		[XmlIgnore]
		public string Password
		{
			get
			{
				if (string.IsNullOrEmpty(SafePassword))
					return string.Empty;

				return SecurityManager.DecryptBasic(SafePassword, Key());
			}
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					SafePassword = string.Empty;
					return;
				}

				SafePassword = SecurityManager.EncryptBasic(value, Key());
			}
		}

		/// <summary>
		/// Another name for the base AlwaysAskForPassword flag, so both always hold the same value.
		/// </summary>
		public bool PromptForPassword
		{
			get { return AlwaysAskForPassword; }
			set { AlwaysAskForPassword = value; }
		}

		public bool PromptForUserName { get; set; }

		/// <summary>
		/// Each read runs Login, so it can open a proxy, show the login form or throw
		/// UserCancelConnectionException. If the form is canceled it still returns the proxy, not
		/// logged in, with UserCanceled set.
		/// </summary>
		public RDMOServicesSafe Proxy
		{
			get
			{
				this.Login();
				return proxy;
			}
		}

		public string SafePassword { get; set; }

		/// <summary>
		/// Reads of an unset or empty server give DefaultServer, while the field itself keeps
		/// whatever was assigned.
		/// </summary>
		public string Server
		{
			get
			{
				if (string.IsNullOrEmpty(server))
					return DefaultServer;

				return server;
			}
			set { server = value; }
		}

		public override bool SupportDataSourceInfo { get { return true; } }

		public override bool SupportDataSourceInfoHtml { get { return true; } }

		public override bool SupportIntelligentCaching { get { return true; } }

		public override bool SupportLogOff { get { return true; } }

		public override bool SupportOfflineMode { get { return true; } }

		public override bool SupportPingOnline { get { return true; } }

		public override string TypeName { get { return "Remote Desktop Manager Online"; } }

		public string UserName { get; set; }

		[XmlIgnore]
		public override int Version { get { return 1; } set { } }

		protected RDMOAttachmentSubDataSource RDMOAttachment { get { return (RDMOAttachmentSubDataSource)Attachment; } }

		protected RDMOLogSubDataSource RDMOLog => (RDMOLogSubDataSource)Log;

		protected RDMOSecuritySubDataSource RDMOSecurity => (RDMOSecuritySubDataSource)Security;

		/// <summary>
		/// Bulk decryption runs multi-threaded unless the option turns it off; it also sets the
		/// stopwatch labels and the retry logic in VerifyDecryptAndDesrializeConnections.
		/// </summary>
		private static bool RunMultiThreaded { get { return !OptionManager.Options.DisableMultiThreadLoading; } }

		/// <summary>
		/// Get Available datasource on this
		/// </summary>
		public static DataTable GetDataSources(string server, string userName)
		{
			// Builds a two-column table with one row per data source the server lists for the
			// user. It uses a fresh proxy that has not logged in.
			DataTable dt = new DataTable();
			dt.Columns.Add(@"DataSourceID");
			dt.Columns.Add(@"DataSourceName");

			RDMOServicesSafe proxy = RDMOManager.CreateProxy(server);
			Daldevel.RemoteDesktopManager.RDMOProxy.RDMODataSourceInfo[] dataSources = proxy.GetDataSourcesSafe(userName, null);

			foreach (Daldevel.RemoteDesktopManager.RDMOProxy.RDMODataSourceInfo dataSourceInfo in dataSources)
			{
				dt.Rows.Add(dataSourceInfo.ID, dataSourceInfo.Name);
			}

			// Marks the added rows as Unchanged, so change tracking on the returned table starts
			// clean.
			dt.AcceptChanges();

			return dt;
		}
		/// <summary>
		/// Opens the portal's default page on the given server, or on DefaultServer when none is
		/// given.
		/// </summary>
		public static void NavigateToPortal(string server)
		{
			String page = GetPortalUrl(server, "default.aspx");
			TrackingManager.OpenUrl(page);
		}

		public static void NavigateToPortalNewAccount(string server)
		{
            String page = GetPortalUrl(server, "default.aspx");

            TrackingManager.OpenUrl(page);
		}

		/// <summary>
		/// Returns null for a null connection. Otherwise the record carries the connection ID, the
		/// provider-encrypted payload as Data, metadata filled by SaveMetaData, and the security
		/// group copied without change.
		/// </summary>
		public static Daldevel.RemoteDesktopManager.RDMOProxy.RDMOConnectionInfo ToRDMOConnectionInfo(BaseConnectionDataSource dataSource, Connection connection, ISecurityProvider securityProvider)
		{
			if (connection == null)
				return null;

			Daldevel.RemoteDesktopManager.RDMOProxy.RDMOConnectionInfo connectionInfo = new Daldevel.RemoteDesktopManager.RDMOProxy.RDMOConnectionInfo();
			connectionInfo.ID = connection.ID;
			string encryptedData = securityProvider.Encrypt(dataSource, connection);
			connectionInfo.Data = encryptedData;

			// Makes sure a metadata object exists before SaveMetaData writes into it.
			if (connectionInfo.MetaData == null)
				connectionInfo.MetaData = new RDMOConnectionMetaData();
			RDMOBusinessHelper.SaveMetaData(connection, connectionInfo.MetaData);


			connectionInfo.SecurityGroup = connection.SecurityGroup;

			return connectionInfo;
		}

		public static Daldevel.RemoteDesktopManager.RDMOProxy.RDMOConnectionInfo[] ToRDMOConnectionInfos(BaseConnectionDataSource dataSource, Connection[] connections, ISecurityProvider securityProvider)
		{
			// Each element maps one-to-one, so a null element becomes a null entry in the result.
			return connections.Select(c => ToRDMOConnectionInfo(dataSource, c, securityProvider)).ToArray();
		}

		public static Daldevel.RemoteDesktopManager.RDMOProxy.RDMODataSourceSettings ToRDMODataSourceSettings(DataSourceSettings dataSourceSettings)
		{
			// Fills a new object field by field. A null input gives an object with default values,
			// not null.
			Daldevel.RemoteDesktopManager.RDMOProxy.RDMODataSourceSettings settings = new Daldevel.RemoteDesktopManager.RDMOProxy.RDMODataSourceSettings();

			if (dataSourceSettings == null)
				return settings;

			settings.AllowLogCommentsEditing = dataSourceSettings.AllowLogCommentsEditing;
			// Enum casts convert by numeric value between the local and service enum types.
			settings.AutoLockOnIdle = (DefaultBoolean)dataSourceSettings.AutoLockOnIdle;
			settings.AutoLockOnMinimize = (DefaultBoolean)dataSourceSettings.AutoLockOnMinimize;
			settings.AutoLockTimeOut = dataSourceSettings.AutoLockTimeOut;
			settings.ConnectionUnsafePassword = dataSourceSettings.ConnectionUnsafePassword;
			settings.DisablePrivateVault = dataSourceSettings.DisablePrivateVault;
			settings.DisableDataSourcePassword = dataSourceSettings.DisableDataSourcePassword;
			settings.DisableDragAndDrop = dataSourceSettings.DisableDragAndDrop;
			settings.DisableToolPassword = dataSourceSettings.DisableToolPassword;
			settings.DisableUserSpecificSettingsPassword = dataSourceSettings.DisableUserSpecificSettingsPassword;
			settings.ExcludedTypes = dataSourceSettings.ExcludedTypes;
			settings.HideRegistration = dataSourceSettings.HideRegistration;
			settings.CheckMinimalVersion = dataSourceSettings.CheckMinimalVersion;
			settings.Serial = dataSourceSettings.Serial;
			settings.SystemMessage = dataSourceSettings.SystemMessage;
			settings.RDMInstallerPath = dataSourceSettings.RDMInstallerPath;
			settings.RDMMinimalVersion = dataSourceSettings.RDMMinimalVersion;
			settings.PVMInstallerPath = dataSourceSettings.PVMInstallerPath;
			settings.PVMMinimalVersion = dataSourceSettings.PVMMinimalVersion;
			settings.AllowOfflineCaching = dataSourceSettings.AllowOfflineCaching;
			settings.AllowOfflineMode = dataSourceSettings.AllowOfflineMode;
			settings.AllowOfflineEdit = dataSourceSettings.AllowOfflineEdit;
			settings.SecurityProviderName = dataSourceSettings.SecurityProviderName;
			settings.SecurityProviderSettings = dataSourceSettings.SecurityProviderSettings;
			settings.AllowAttachments = dataSourceSettings.AllowAttachments;
			settings.AllowClipboardPassword = dataSourceSettings.AllowClipboardPassword;
			settings.AllowConnectionLogs = dataSourceSettings.AllowConnectionLogs;
			settings.AllowLocalSpecificSettings = dataSourceSettings.AllowLocalSpecificSettings;
			settings.AllowRevealPassword = dataSourceSettings.AllowRevealPassword;
			settings.AllowSendKeyPassword = dataSourceSettings.AllowSendKeyPassword;
			settings.AllowUserSpecificSettings = dataSourceSettings.AllowUserSpecificSettings;
			settings.ForceApplicationPasswordWindows = dataSourceSettings.ForceApplicationPasswordWindows;
			settings.DisableAutoUpdate = dataSourceSettings.DisableAutoUpdate;
			settings.DisableSharedFavorites = dataSourceSettings.DisableSharedFavorites;
			settings.DisableLocalPassword = dataSourceSettings.DisableLocalPassword;
			settings.DisablePasswordVariable = dataSourceSettings.DisablePasswordVariable;
			settings.DisableSharedPassword = dataSourceSettings.DisableSharedPassword;
			settings.OfflineModeExpiration = dataSourceSettings.OfflineModeExpiration;
			settings.PasswordClipboard = (ClipboardAccess)dataSourceSettings.PasswordClipboard;
			settings.PasswordHistory = dataSourceSettings.PasswordHistory;

			// Also stores the whole settings object in serialized form; ToDataSourceSettings
			// prefers this copy on the way back.
			settings.Settings = SerializationManager.SaveObjectToString(dataSourceSettings);

			return settings;
		}

		/// <summary>
		/// Uses the field rather than Proxy so it never starts a login; it returns Error if no
		/// proxy exists yet or after Logoff.
		/// </summary>
		public RDMOApplyLicenseResult ApplyLicense(string key)
		{
			if (proxy == null)
				return RDMOApplyLicenseResult.Error;

			return proxy.ApplyLicenseSafe(key);
		}

		/// <summary>
		/// Copies from this instance into the given data source, which is the opposite of the usual
		/// direction. Targets of another type get only the base fields.
		/// </summary>
		public override void Assign(BaseConnectionDataSource dataSource)
		{
			base.Assign(dataSource);

			RDMOConnectionDataSource rdmoDataSource = dataSource as RDMOConnectionDataSource;

			if (rdmoDataSource == null)
				return;

			rdmoDataSource.DataSourceID = this.DataSourceID;
			rdmoDataSource.DataSourceName = this.DataSourceName;
			// Goes through the Password property, so the target encrypts the value again with the
			// same key.
			rdmoDataSource.Password = this.Password;
			rdmoDataSource.AlwaysAskForPassword = this.AlwaysAskForPassword;
			rdmoDataSource.PromptForUserName = this.PromptForUserName;
			rdmoDataSource.PromptForOfflineMode = this.PromptForOfflineMode;
			rdmoDataSource.SessionCachingType = this.SessionCachingType;
			rdmoDataSource.UserName = this.UserName;
			rdmoDataSource.Server = this.Server;
		}

		/// <summary>
		/// Gives each imported connection a new ID so imports do not reuse IDs from the file. A
		/// null array is returned as null.
		/// </summary>
		public override Connection[] BeforeImportFromFile(Connection[] connections)
		{
			if (connections == null)
				return null;

			foreach (Connection connection in connections)
			{
				connection.ID = Guid.NewGuid();
			}

			return connections;
		}

		public override FreBaseDataSource CreateFrame()
		{
			return new FreRDMODataSource();
		}

		public override FreEmbeddedView CreateFrameDataSourceInfo()
		{
			return new FreRDMODataSourceInfo(this);
		}

		/// <summary>
		/// Reading Proxy may log in first, so this can prompt or throw before the delete is sent.
		/// </summary>
		public override bool DeleteConnection(Connection connection)
		{
			return this.Proxy.DeleteConnectionSafe(connection);
		}

		/// <summary>
		/// Drops the stored password and turns on prompting, so the next login must ask the user.
		/// </summary>
		public override void DisableDataSourcePassword()
		{
			base.DisableDataSourcePassword();
			SafePassword = string.Empty;
			AlwaysAskForPassword = true;
		}

		public override Connection[] GetConnections()
		{
			using (new DebugStopwatch(@"RDMO.GetConnections", true, true, DebugLevel.ProfileManager, null))
			{
				// Validate if Online.
				using (new DebugStopwatch(@"CheckInternet", false, true, DebugLevel.LoadConnections, null))
				{
					// Throws only in the offline case described on CheckInternet; otherwise it
					// does nothing.
					CheckInternet();
				}

				List<RDMOConnectionInfoThread> connectionInfos;
				// Uses the batch from GetDataSourceSettings when one is pending. Clearing it makes
				// the next call ask the server again.
				if (this.dataSourceSettingsConnectionData != null && this.dataSourceSettingsConnectionData != null)
				{
					using (new DebugStopwatch("this.dataSourceSettingsConnectionData", false, true, DebugLevel.LoadConnections, null))
					{
						connectionInfos = this.dataSourceSettingsConnectionData.Select(c => new RDMOConnectionInfoThread() { ConnectionInfo = c }).ToList();
						this.dataSourceSettingsConnectionData = null;
					}
				}
				else
				{
					Daldevel.RemoteDesktopManager.RDMOProxy.RDMOConnectionInfos infos;

					// Get Connections from server.
					using (new DebugStopwatch("RDMO.Proxy.GetConnectionsSafe", false, true, DebugLevel.LoadConnections, null))
					{
						// Sends the current cache version and stores the version the server
						// returns, so the following call sends the newer value.
						infos = Proxy.GetConnectionsSafe(this.ConnectionCacheVersion);
						connectionInfos = infos.Connections.Select(c => new RDMOConnectionInfoThread() { ConnectionInfo = c }).ToList();
						this.ConnectionCacheVersion = infos.Version;
					}
				}
				LogManager.LogDebug($@"connectionInfos.Count {connectionInfos.Count}", DebugLevel.LoadConnectionsDetailed);

				// Decrypt, deserialize connections
				List<Connection> result = new List<Daldevel.RemoteDesktopManager.Business.Connection>();
				// Fills result with every connection that decrypted and deserialized, plus
				// deletion markers; items that fail are left out.
				DecryptAndDesrializeConnections(connectionInfos, result);

				LogManager.LogDebug($@"processed {result.Count} sessions", DebugLevel.LoadConnectionsDetailed);
				LogManager.LogDebug($@"            Fetched {result.Count(s => s.IntelligentCacheAction == IntelligentCacheAction.AddUpdate)} sessions", DebugLevel.ProfileManager);
				// Delete markers can appear only under intelligent caching, so their count is
				// logged only then.
				if (this.SessionCachingType == SessionCachingType.IntelligentCaching)
				{
					LogManager.LogDebug($@"            Fetched {result.Count(s => s.IntelligentCacheAction == IntelligentCacheAction.Delete)} removed sessions", DebugLevel.ProfileManager);
				}

				// Blanks each wrapper's references after the results are built; the Connection
				// objects stay reachable through result.
				connectionInfos.ForEach(c => c.Dispose());

				return result.ToArray();
			}
		}
		
		/// <summary>
		/// Clears any old batch first, so a failure here cannot leave stale connections for
		/// GetConnections.
		/// </summary>
		public override DataSourceSettings GetDataSourceSettings()
		{
			CheckInternet();

			this.dataSourceSettingsConnectionData = null;

			RDMODataSourceSettings result = Proxy.GetDataSourceSettingsAndConnectionsSafe(this.ConnectionCacheVersion);

			// Login returns quietly when its form is canceled, only setting UserCanceled; this
			// check turns that into UserCancelConnectionException.
			if (proxy != null && proxy.UserCanceled)
				throw new UserCancelConnectionException();

			if (result.IncludeConnections)
			{
				LogManager.LogDebug($@"RDMO return {result.Connections.Length} connections.", DebugLevel.LoadConnectionsDetailed);
				this.dataSourceSettingsConnectionData = result.Connections;
				// The cache ID kept depends on the caching type, which matches the comparison in
				// HasSecurityChanged.
				this.ConnectionCacheID = (this.SessionCachingType == SessionCachingType.IntelligentCaching) ? result.IntelligentCacheID : result.ConnectionCacheID;
				this.ConnectionCacheVersion = result.Version;
			}

			DataSourceSettings dataSourceSettings = ToDataSourceSettings(result);

			return dataSourceSettings;
		}

		/// <summary>
		/// Example: attachments allowed, logs not allowed and sharing allowed give a list with the
		/// attachments and sharing keys only.
		/// </summary>
		public override List<string> GetOfflineValues()
		{
			List<string> values = new List<string>();

			if (RDMOAttachment.DataSourceAllowAttachments)
				values.Add(DATASOURCE_ALLOW_ATTACHMENTS);

			if (RDMOLog.DataSourceAllowConnectionLogs)
				values.Add(DATASOURCE_ALLOW_LOGS);

			if (RDMOSecurity.DataSourceAllowSharing)
				values.Add(DATASOURCE_ALLOW_SHARING);

			return values;
		}

		public override bool HasSecurityChanged()
		{
			// With no cache ID recorded, security always counts as changed and the server is not
			// asked.
			if (string.IsNullOrEmpty(this.ConnectionCacheID))
				return true;

			CacheValues result = Proxy.GetConnectionCacheIDAndVersionSafe();

			// Keeps the version from the same call so GetMaxSessionVersion can use it without
			// another request.
			lastCurrentMaxVersion = result.Version;

			// Compares, ignoring case, against whichever cache ID GetDataSourceSettings stored for
			// this caching type.
			if (this.SessionCachingType == SessionCachingType.IntelligentCaching)
				return !StringUtils.AreCaseInsensitiveEquals(this.ConnectionCacheID, result.IntelligentCacheID);
			else
				return !StringUtils.AreCaseInsensitiveEquals(this.ConnectionCacheID, result.ConnectionCacheID);
		}

		public override bool HasSessionChanged()
		{
			// Under intelligent caching it compares the server's highest session version with the
			// known one; otherwise it uses the base check.
			if (SessionCachingType == SessionCachingType.IntelligentCaching && SupportIntelligentCaching)
			{
				byte[] result = GetMaxSessionVersion();
				return !VersionEqual(result);
			}

			return base.HasSessionChanged();
		}

		public override void Logoff(bool reset)
		{
			// Stops the keep-alive and drops the proxy, so the next Proxy read creates a new proxy
			// and logs in again.
			this.IsLogged = false;
			this.proxy = null;

			// Only a reset forgets the last password; without it a later Login reuses that
			// password instead of prompting.
			if (reset)
				this.previousPassword = null;
		}

		public override void NotifyCurrentUserInfoChanged()
		{
			base.NotifyCurrentUserInfoChanged();
			// Forces a new login for the changed user while keeping the last password.
			this.Logoff(false);
		}

		public override bool PingOnline()
		{
			try
			{
				if (string.IsNullOrEmpty(Server))
					return false;

				// With pinging turned off the server counts as online without any network call.
				if (PingOnlineMethod == PingOnlineMethod.None)
					return true;

				return PingManager.IsUrlOnline(Server);
			}
			catch (Exception e)
			{
				// Any failure while pinging is logged silently and reported as offline.
				LogManager.LogSilentError(e);
			}

			return false;
		}

		public override bool? SaveConnection(Connection connection)
		{
			using (new DebugStopwatch(@"RDMO.SaveConnection"))
			{
				// Reading Proxy may log in first. The connection is converted with the global
				// security provider before it is sent.
				RDMOSaveInfo result = Proxy.SaveConnectionSafe(RDMOConnectionDataSource.ToRDMOConnectionInfo(this, connection, SecurityManager.Provider));

				// Null means the server gave no answer, which is different from a false Exists.
				if (result == null)
					return null;

				// A failed save shows its error, but the method still returns the Exists flag from
				// the reply.
				if (result.Result != RDMOSaveResult.Success)
					RDMOManager.ShowSaveResultError(result.Result, result.ErrorMessage);

				return result.Exists;
			}
		}

		public override void SaveConnectionOverrides()
		{
			RDMOConnectionOverrideInfo overrideData = new RDMOConnectionOverrideInfo();
			// The current user's overrides are sent as one string, stored under the user info ID,
			// or the default value of that ID type when none is set.
			overrideData.Data = ConnectionOverrideManager.ConnectionUserOverridesSaverString.ToString();
			overrideData.ID = SecurityManager.UserInfoID.GetValueOrDefault();

			Proxy.SaveConnectionOverrideSafe(overrideData);
		}

		public override bool SaveConnections(Connection[] connections)
		{
			// Sends all connections in one call; the return value is true only when the server
			// reports Success.
			RDMOSaveInfo result = Proxy.SaveConnectionsSafe(RDMOConnectionDataSource.ToRDMOConnectionInfos(this, connections, SecurityManager.Provider));

			if (result.Result != RDMOSaveResult.Success)
				RDMOManager.ShowSaveResultError(result.Result, result.ErrorMessage);

			return result.Result == RDMOSaveResult.Success;
		}

		public override void SaveDataSourceSettings(DataSourceSettings dataSourceSettings)
		{
			// Goes through ToRDMODataSourceSettings, so both the separate fields and the
			// serialized copy are sent.
			Proxy.SaveDataSourceSettingsSafe(RDMOConnectionDataSource.ToRDMODataSourceSettings(dataSourceSettings));
		}

		public override void SetOfflineValues(List<string> values)
		{
			// A null list leaves all flags unchanged, while a list missing a key turns that flag
			// off.
			if (values == null)
				return;

			if (RDMOAttachment != null)
				RDMOAttachment.DataSourceAllowAttachments = values.Contains(DATASOURCE_ALLOW_ATTACHMENTS);

			if (RDMOLog != null)
				RDMOLog.DataSourceAllowConnectionLogs = values.Contains(DATASOURCE_ALLOW_LOGS);

			if (RDMOSecurity != null)
				RDMOSecurity.DataSourceAllowSharing = values.Contains(DATASOURCE_ALLOW_SHARING);
		}

		public override bool Upgrade(bool silent)
		{
			// Nothing to upgrade; this always reports success.
			return true;
		}

		protected override AttachmentSubDataSource CreateAttachmentSubDataSource()
		{
			return new RDMOAttachmentSubDataSource();
		}

		protected override InformationSubDataSource CreateInformationSubDataSource()
		{
			return new RDMOInformationSubDataSource();
		}

		protected override LogSubDataSource CreateLogSubDataSource()
		{
			return new RDMOLogSubDataSource();
		}

		protected override SecuritySubDataSource CreateSecuritySubDataSource()
		{
			return new RDMOSecuritySubDataSource();
		}

		/// <summary>
		/// Throws only when the system reports offline and the DisableInternetCheck option is set
		/// together; in every other case it returns without effect.
		/// </summary>
		private static void CheckInternet()
		{
			if (SystemUtils.IsOffline && OptionManager.Options.DisableInternetCheck)
				throw new Exception(@"No Internet detected");
		}

		/// <summary>
		/// Label ends in " - multi-threaded" when bulk loading is threaded. It is a child of the
		/// foreach stopwatch and is resumed and paused around each retry.
		/// </summary>
		private static DebugStopwatch DecryptStopwatch(DebugStopwatch parent)
		{
			return new DebugStopwatch(@"Decrypt" + (RunMultiThreaded ? @" - multi-threaded" : string.Empty), false, false, DebugLevel.LoadConnectionsDetailed, parent);
		}

		private static DebugStopwatch DeserializeStopwatch(DebugStopwatch parent)
		{
			return new DebugStopwatch(@"LoadObjectFromString" + (RunMultiThreaded ? @" - multi-threaded" : string.Empty), false, false, DebugLevel.LoadConnectionsDetailed, parent);
		}

		private static DebugStopwatch ForeachStopwatch()
		{
			return new DebugStopwatch(@"ConnectionInfos.Foreach", false, true, DebugLevel.LoadConnections, null);
		}

		/// <summary>
		/// Adds a trailing slash only if one is missing, so a server value x gives x/default.aspx.
		/// </summary>
		private static string GetPortalUrl(string server, string pageName)
		{
			if (string.IsNullOrEmpty(server))
				server = RDMOConnectionDataSource.DefaultServer;
			return StringUtils.EnsureTraillingString(server, "/") + pageName;
		}

		/// <summary>
		/// Fixed key shared by the Password getter and setter for SafePassword; changing it leaves
		/// already stored passwords unreadable.
		/// </summary>
		private static string Key()
		{
			return "{ENCRYPTION-KEY-PLACEHOLDER}";
		}

		private static void LogDecryptAndDesrializeConnections(RDMOConnectionInfoThread connectionInfoThread)
		{
			// Logs only for threaded runs with detailed debugging on where the bulk pass produced
			// no connection.
			if (RunMultiThreaded && OptionManager.Options.IsDebugLevel(DebugLevel.LoadConnectionsDetailed) && connectionInfoThread.Connection == null)
			{
				string data = connectionInfoThread.Data;
				if (string.IsNullOrEmpty(data))
				{
					data = connectionInfoThread.ConnectionInfo.Data;
					if (string.IsNullOrEmpty(data))
						data = "<empty/>";
				}

				// Trims long data for the log: a 25-character value becomes its first 20
				// characters followed by "...".
				data = data.Length < 20 ? data : data.Substring(0, 20) + "...";

				// An empty Data means decryption failed; otherwise decryption worked and
				// deserialization failed.
				LogManager.LogDebug($@"Connection [ID:{connectionInfoThread.ConnectionInfo.ID}] did not multi-thread { (string.IsNullOrEmpty(connectionInfoThread.Data) ? @"decrypt" : @"deserialize") } [Data:{data}]", DebugLevel.LoadConnectionsDetailed);
			}
		}

		private static DataSourceSettings ToDataSourceSettings(RDMODataSourceSettings dataSourceSettings)
		{
			// A null server reply gives default settings rather than null.
			if (dataSourceSettings == null)
				return new DataSourceSettings();
			
			// If data is stored retrieve it
			if (!string.IsNullOrEmpty(dataSourceSettings.Settings))
			{
				// The serialized copy wins whenever it loads. The field-by-field mapping below is
				// used only when it is missing or cannot be read.
				DataSourceSettings dsSettings = SerializationManager.LoadObjectFromString<DataSourceSettings>(dataSourceSettings.Settings, false);
				if (dsSettings != null)
				{
					return dsSettings;
				}
			}
			
			DataSourceSettings result = new DataSourceSettings();
			result.AllowLogCommentsEditing = dataSourceSettings.AllowLogCommentsEditing;
			result.AutoLockOnIdle = (DefaultBoolean)dataSourceSettings.AutoLockOnIdle;
			result.AutoLockOnMinimize = (DefaultBoolean)dataSourceSettings.AutoLockOnMinimize;
			result.AutoLockTimeOut = dataSourceSettings.AutoLockTimeOut;
			result.ConnectionUnsafePassword = dataSourceSettings.ConnectionUnsafePassword;
			result.DisableDragAndDrop = dataSourceSettings.DisableDragAndDrop;
			result.DisableToolPassword = dataSourceSettings.DisableToolPassword;
			result.DisableUserSpecificSettingsPassword = dataSourceSettings.DisableUserSpecificSettingsPassword;
			result.DisablePrivateVault = dataSourceSettings.DisablePrivateVault;
			result.DisableDataSourcePassword = dataSourceSettings.DisableDataSourcePassword;
			result.ExcludedTypes = dataSourceSettings.ExcludedTypes;
			result.HideRegistration = dataSourceSettings.HideRegistration;
			result.CheckMinimalVersion = dataSourceSettings.CheckMinimalVersion;
			result.Serial = dataSourceSettings.Serial;
			result.SystemMessage = dataSourceSettings.SystemMessage;
			result.RDMInstallerPath = dataSourceSettings.RDMInstallerPath;
			result.RDMMinimalVersion = dataSourceSettings.RDMMinimalVersion;
			result.PVMInstallerPath = dataSourceSettings.PVMInstallerPath;
			result.PVMMinimalVersion = dataSourceSettings.PVMMinimalVersion;
			result.AllowOfflineCaching = dataSourceSettings.AllowOfflineCaching;
			result.AllowOfflineMode = dataSourceSettings.AllowOfflineMode;
			result.AllowOfflineEdit = dataSourceSettings.AllowOfflineEdit;
			result.SecurityProviderName = dataSourceSettings.SecurityProviderName;
			result.SecurityProviderSettings = dataSourceSettings.SecurityProviderSettings;
			result.AllowAttachments = dataSourceSettings.AllowAttachments;
			result.AllowClipboardPassword = dataSourceSettings.AllowClipboardPassword;
			result.AllowConnectionLogs = dataSourceSettings.AllowConnectionLogs;
			result.AllowLocalSpecificSettings = dataSourceSettings.AllowLocalSpecificSettings;
			result.AllowRevealPassword = dataSourceSettings.AllowRevealPassword;
			result.AllowSendKeyPassword = dataSourceSettings.AllowSendKeyPassword;
			result.AllowUserSpecificSettings = dataSourceSettings.AllowUserSpecificSettings;
			result.ForceApplicationPasswordWindows = dataSourceSettings.ForceApplicationPasswordWindows;
			result.DisableAutoUpdate = dataSourceSettings.DisableAutoUpdate;
			result.DisableSharedFavorites = dataSourceSettings.DisableSharedFavorites;
			result.DisableLocalPassword = dataSourceSettings.DisableLocalPassword;
			result.DisablePasswordVariable = dataSourceSettings.DisablePasswordVariable;
			result.DisableSharedPassword = dataSourceSettings.DisableSharedPassword;
			result.OfflineModeExpiration = dataSourceSettings.OfflineModeExpiration;
			result.PasswordClipboard = (ClipboardAccess)dataSourceSettings.PasswordClipboard;
			result.PasswordHistory = dataSourceSettings.PasswordHistory;
			return result;
		}

		/// <summary>
		/// Object points back to the wrapper, so results from the bulk pass can be copied back onto
		/// each RDMOConnectionInfoThread.
		/// </summary>
		private static DatabaseConnectionInformation ToDatabaseConnectionInformation(RDMOConnectionDataSource.RDMOConnectionInfoThread c)
		{
			return new DatabaseConnectionInformation
			{
				ConnectionID = c.ConnectionInfo.ID,
				Value = c.ConnectionInfo.Data,
				Object = c,
				SecurityGroup = c.ConnectionInfo.SecurityGroup,
				AttachmentCount = c.ConnectionInfo.AttachmentCount,
				AttachmentPrivateCount = c.ConnectionInfo.AttachmentPrivateCount,
				TodoOpenCount = c.ConnectionInfo.TodoOpenCount
			};
		}

		/// <summary>
		/// Runs one bulk decrypt-and-deserialize pass and copies each result back. It then builds
		/// deletion markers from metadata and retries or checks the other items before applying
		/// server metadata over their fields.
		/// </summary>
		private void DecryptAndDesrializeConnections(List<RDMOConnectionInfoThread> connectionInfos, List<Connection> result)
		{
			using (DebugStopwatch foreachStopwatch = ForeachStopwatch())
			using (DebugStopwatch deserializeStopwatch = DeserializeStopwatch(foreachStopwatch))
			using (DebugStopwatch decryptStopwatch = DecryptStopwatch(foreachStopwatch))
			{
				List<DatabaseConnectionInformation> databaseConnectionInfos = connectionInfos.Select(ToDatabaseConnectionInformation).ToList();

				DatabaseConnectionInformation.DecryptAndDeserializeData(this, databaseConnectionInfos);

				// Copies each bulk result back to its wrapper through the Object reference set in
				// ToDatabaseConnectionInformation.
				databaseConnectionInfos.ForEach(c => ((RDMOConnectionInfoThread)c.Object).Connection = c.Connection);

				foreach (RDMOConnectionInfoThread connectionInfoThread in connectionInfos)
				{
					RDMOConnectionInfo connectionInfo = connectionInfoThread.ConnectionInfo;

					// A deletion with no payload has nothing to decrypt, so the connection is
					// rebuilt from metadata alone to carry the Delete action.
					if (string.IsNullOrEmpty(connectionInfo.Data) && connectionInfo.IntelligentCacheAction == RDMOProxy.IntelligentCacheAction.Delete)
					{
						Connection connection = new Connection();
						connection.ID = connectionInfo.ID;
						connection.SecurityGroup = connectionInfo.SecurityGroup;
						connection.Name = connectionInfo.MetaData.Name;
						connection.Group = connectionInfo.MetaData.Group;
						connection.ConnectionType = (ConnectionType)connectionInfo.MetaData.ConnectionType;
						connection.IntelligentCacheAction = (IntelligentCacheAction)connectionInfo.IntelligentCacheAction;

						result.Add(connection);
					}
					else
					{
						LogDecryptAndDesrializeConnections(connectionInfoThread);

						// Items still failing after the retry are left out of the result without
						// any error.
						if (VerifyDecryptAndDesrializeConnections(connectionInfoThread, deserializeStopwatch, decryptStopwatch))
						{
							Connection connection = connectionInfoThread.Connection;
							connection.ID = connectionInfo.ID;
							connection.SecurityGroup = connectionInfo.SecurityGroup;
							connection.Group = connectionInfo.MetaData.Group;
							connection.SecurityGroupInherited = connectionInfo.MetaData.SecurityGroupInherited;
							connection.IntelligentCacheAction = (IntelligentCacheAction)connectionInfo.IntelligentCacheAction;
							// Shared templates keep their deserialized name; every other
							// connection takes its name from the server metadata.
							if (!connection.SharedTemplate)
							{
								connection.Name = connectionInfo.MetaData.Name;
							}
							result.Add(connection);
						}
					}
				}
			}
		}

		private byte[] GetMaxSessionVersion()
		{
			// Calls the server only when no version is known yet, that is null or all zeros;
			// otherwise it reuses the value HasSecurityChanged stored.
			if (this.lastCurrentMaxVersion == null || this.lastCurrentMaxVersion.SequenceEqual(new byte[8]))
			{
				this.lastCurrentMaxVersion = Proxy.GetMaxSessionVersionSafe();
			}

			// A null server reply is turned into eight zero bytes, so callers always get an array.
			if (this.lastCurrentMaxVersion == null)
				return new byte[8];

			return this.lastCurrentMaxVersion;
		}

		private void Login()
		{
			// A new proxy is built whenever none exists or the session is not marked logged in, so
			// each full login starts from a fresh proxy.
			if (proxy == null || !IsLogged)
				proxy = RDMOManager.CreateProxy(this.Server);

			// Clears any earlier cancellation before this attempt.
			proxy.UserCanceled = false;

			if (IsLogged)
				return;

			// Variables in the stored user name and password are expanded before use.
			string login = VariableManager.ExpandVariables(this.UserName);
			string password = VariableManager.ExpandVariables(this.Password);

			if (AlwaysAskForPassword || PromptForUserName)
			{
				// The local flag is true when the data source settings do not disable the data
				// source password.
				bool disableDatasourcePassword = !DataSourceManager.DataSourceSettings.DisableDataSourcePassword;

				// Password sources in order: the global logged-in password when it belongs to the
				// same user, then the last successful password, and only then the login form.
				if (disableDatasourcePassword 
					&& RDMOManager.LoggedUserName == this.UserName
					&& RDMOManager.IsLogged)
				{
					password = RDMOManager.LoggedPassword;
				}
                else if (!string.IsNullOrEmpty(previousPassword))
                {
                    password = previousPassword;
                }
				else
				{
					using (FrmRDMOLogin frm = new FrmRDMOLogin())
					{
						frm.GlobalMode = false;

						// The form is filled in only for the values that are not being asked for.
						if (!PromptForUserName)
							frm.Email = login;

						if (!AlwaysAskForPassword)
							frm.Password = password;

						if (frm.ShowDialog(UIManager.OwnerForm) == DialogResult.OK)
						{
							password = frm.Password;
							login = frm.Email;
						}
						else
						{
							// Marks the cancellation and returns without logging in; callers such
							// as GetDataSourceSettings check this flag.
							proxy.UserCanceled = true;
							return;
						}
					}
				}

			}

			// Offline hash and user are set from the credentials being tried, before the server
			// has answered.
			SecurityManager.OfflineHash = SecurityManager.CreateHash(password);
			SecurityManager.OfflineUser = login;

			using (new WaitProgressHandler(MsgResources.ConnectingToRemoteDesktopManagerOnline, 500))
			{
				proxy.LoginInfo = proxy.Login(login, password, DataSourceID);
			}

			RDMOManager.ProcessMessages(proxy.LoginInfo);

			// Success and grace period both log in. Every other result shows a message and throws
			// UserCancelConnectionException.
			switch (proxy.LoginInfo.Result)
			{
				case RDMOLoginResult.Success:
				case RDMOLoginResult.InGracePeriod:
					// The session key goes into the header used by the later calls on this proxy.
					proxy.SessionHeaderValue = new SessionHeader();
					proxy.SessionHeaderValue.s = proxy.LoginInfo.SessionKey;
					// Must be true before RefreshDataSourceInfo, which reads Proxy and so runs
					// Login again; with this flag set, that nested call returns early instead of
					// building a new proxy.
					this.IsLogged = true;
                    previousPassword = password;

                    if (proxy.LoginInfo.Result == RDMOLoginResult.InGracePeriod)
						UIManager.ShowMessage(MsgResources.YourRemoteDesktopManagerOnlineSubscriptionIsExpiredYouAreInGracePeriod);

					this.RefreshDataSourceInfo();

					break;
				// These two results do not clear IsLogged here; they still end the attempt by
				// throwing.
				case RDMOLoginResult.DisabledDataSource:
					UIManager.ShowRDMOExpiredSubscriptionMessage(MsgResources.YourRemoteDesktopManagerOnlineDataSourceIsDisabled);
					throw new UserCancelConnectionException();
				case RDMOLoginResult.ExpiredSubscription:
					UIManager.ShowRDMOExpiredSubscriptionMessage(MsgResources.YourRemoteDesktopManagerOnlineDataSourceSubscriptionIsExpiredOnlyTheOwnerCanConnect);
					throw new UserCancelConnectionException();
				case RDMOLoginResult.InvalidSubscription:
					this.IsLogged = false;
					UIManager.ShowErrorMessage(MsgResources.TheCurrentDataSourceSubscriptionIsInvalid);
					throw new UserCancelConnectionException();
				case RDMOLoginResult.TooManyUserForTheLicense:
					this.IsLogged = false;
					UIManager.ShowErrorMessage(MsgResources.TooManyUsersConfiguredForTheCurrentRemoteDesktopManagerOnlineSubscription);
					throw new UserCancelConnectionException();
				case RDMOLoginResult.DisabledUser:
					this.IsLogged = false;
					UIManager.ShowErrorMessage(MsgResources.TheUserIsDisabled);
					throw new UserCancelConnectionException();
				case RDMOLoginResult.LockedUser:
					this.IsLogged = false;
					UIManager.ShowErrorMessage(MsgResources.TheUserIsLocked);
					throw new UserCancelConnectionException();
				case RDMOLoginResult.UserNotFound:
					UIManager.ShowErrorMessage(MsgResources.TheUserIsNotFound);
					this.IsLogged = false;
					throw new UserCancelConnectionException();
				case RDMOLoginResult.NotApprovedUser:
					this.IsLogged = false;
					UIManager.ShowErrorMessage(MsgResources.TheUserIsNotApproved);
					throw new UserCancelConnectionException();
                case RDMOLoginResult.InvalidDataSource:
                    this.IsLogged = false;
                    UIManager.ShowErrorMessage(MsgResources.InvalidOrDeletedDataSource);
                    throw new UserCancelConnectionException();
                // Any result not listed, including bad credentials, is reported as invalid user
                // name or password.
                default:
					this.IsLogged = false;
					UIManager.ShowErrorMessage(MsgResources.InvalidUserNameOrPasswordPleaseVerifyYourCredentials);
					throw new UserCancelConnectionException();
			}
		}

		private void RefreshDataSourceInfo()
		{
			// Reading Proxy runs Login again; during a login this returns early because IsLogged
			// is already true.
			DataSourceInfo = Proxy.GetDataSourceInfoSafe();

			// When the server returns no info, the attachment, log and sharing flags keep their
			// previous values.
			if (DataSourceInfo == null)
				return;

			this.RDMOAttachment.DataSourceAllowAttachments = DataSourceInfo.AllowAttachments;
			this.RDMOLog.DataSourceAllowConnectionLogs = DataSourceInfo.AllowConnectionLogs;
			this.RDMOSecurity.DataSourceAllowSharing = DataSourceInfo.AllowSharing;
		}

		private bool VerifyDecryptAndDesrializeConnections(RDMOConnectionInfoThread connectionInfoThread, DebugStopwatch deserializeStopwatch, DebugStopwatch decryptStopwatch)
		{
			// Single-threaded runs process every item here one by one. Threaded runs retry only
			// items whose bulk pass left no connection.
			if (!RunMultiThreaded || connectionInfoThread.Connection == null)
			{
				// Retry messages are logged only for real retries with detailed debugging enabled.
				bool log = connectionInfoThread.Connection == null && OptionManager.Options.IsDebugLevel(DebugLevel.LoadConnectionsDetailed);

				DatabaseConnectionInformation databaseConnectionInfo = ToDatabaseConnectionInformation(connectionInfoThread);

				decryptStopwatch.Run();
				databaseConnectionInfo.DecryptData(this, false);
				decryptStopwatch.Pause();

				if (log)
					LogManager.LogDebug($@"Decrypt trying again... {(string.IsNullOrEmpty(connectionInfoThread.Data) ? @"failed" : @"worked")}", DebugLevel.LoadConnectionsDetailed);

				// After decrypting, an item whose Data is still empty counts as failed and is not
				// deserialized.
				if (string.IsNullOrEmpty(connectionInfoThread.Data))
					return false;

				deserializeStopwatch.Run();
				databaseConnectionInfo.DeserializeData();
				((RDMOConnectionInfoThread)databaseConnectionInfo.Object).Connection = databaseConnectionInfo.Connection;
				deserializeStopwatch.Pause();

				if (log)
					LogManager.LogDebug($@"Deserialize trying again... {(connectionInfoThread.Connection == null ? @"failed" : @"worked")}", DebugLevel.LoadConnectionsDetailed);

				// The item fails when deserializing still leaves no connection on the wrapper.
				if (connectionInfoThread.Connection == null)
					return false;
			}

			return true;
		}

		private void timerKeepAlive_Tick(object sender, EventArgs e)
		{
			// Skips the ping when offline or when no internet connection is detected.
			if (OfflineManager.IsOffline || !AspNetUtils.IsInternetConnected)
				return;

			try
			{
				// Goes through Proxy, which runs Login; while logged in that returns early and
				// only clears UserCanceled.
				Proxy.KeepAliveSafe();
			}
			catch (Exception e1)
			{
				// Errors whose message contains the invalid-session text are ignored; all other
				// errors are logged for debugging.
				if (!e1.Message.Contains(@"Invalid session provided!!!"))
				{
					LogManager.LogDebugError(e1);
				}
			}
		}
		#region Nested type: RDMOConnectionInfoThread

		/// <summary>
		/// Holds one server record together with its decoded connection during loading; Dispose
		/// blanks all three properties.
		/// </summary>
		private class RDMOConnectionInfoThread
		{
			public Connection Connection { get; set; }

			public RDMOConnectionInfo ConnectionInfo { get; set; }

			public string Data { get; private set; }

			public void Dispose()
			{
				this.Data = string.Empty;
				this.ConnectionInfo = null;
				this.Connection = null;
			}
		}

		#endregion
	}
}
