using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Daldevel.Utils;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Managers
{
	/// <summary>
	/// Manager class to manage the status of a connection.
	/// </summary>
	public static class ConnectionStatusManager
	{
		#region Constants

		/// <summary>
		/// Connection status default ID.
		/// </summary>
		public const string ConnectionStatusDefaultID = "{B299F468-BC24-43cb-9417-4FEDFC813E7C}";

		/// <summary>
		/// Connection status disabled ID.
		/// </summary>
		public const string ConnectionStatusDisabledID = "{380B6ED9-94F9-4e1e-B4F6-72714B9D44CD}";

		/// <summary>
		/// Connection status expired ID.
		/// </summary>
		public const string ConnectionStatusExpiredID = "{7B926104-9C7E-4c91-BDAC-DFCCC36B8D70}";

		/// <summary>
		/// Connection status locked ID.
		/// </summary>
		public const string ConnectionStatusLockedID = "{DE4018E0-38E4-416b-AB4E-DEA6B754C711}";

		/// <summary>
		/// Connection status warning ID.
		/// </summary>
		public const string ConnectionStatusWarningID = "{123A44CB-7EDC-4ecb-926B-031793668148}";

		/// <summary>
		/// Log status default ID.
		/// </summary>
		public const string LogStatusDefaultID = "{3B6C0824-BB78-4d01-A2C0-00549E9D034A}";

		/// <summary>
		/// Log status no charge ID.
		/// </summary>
		public const string LogStatusNoChargeID = "{57228922-D7C5-44b4-9975-53FAA747D3E2}";

		/// <summary>
		/// Log status paid ID.
		/// </summary>
		public const string LogStatusPaidID = "{810D29EC-97BE-45bf-8252-88B8C5DC9B27}";

		/// <summary>
		/// Log status starred ID.
		/// </summary>
		public const string LogStatusStarredID = "{F913F5B7-4022-4802-A726-A9798EE6F8DD}";

		/// <summary>
		/// Log status to bill ID. 
		/// </summary>
		public const string LogStatusToBillID = "{86A84E83-8B66-4688-BA06-AC079185AEBE}";

		/// <summary>
		/// Log status to verify ID.
		/// </summary>
		public const string LogStatusToVerifyID = "{45B108AD-30D5-4516-A3CC-914D5FC148D4}";

		#endregion

		#region Variables

		private static readonly ConnectionStatusDescriptor defaultConnectionStatusDecriptor;
		private static readonly List<ConnectionStatusDescriptor> defaultConnectionStatusDecriptors = new List<ConnectionStatusDescriptor>();
		private static readonly List<LogStatusDescriptor> defaultLogStatusDecriptors = new List<LogStatusDescriptor>();
		#endregion

		#region Constructors

		/// <summary>
		/// Fills both lists once per AppDomain. List order is menu order: InitializeMenus adds
		/// items in this order, with Default first.
		/// </summary>
		static ConnectionStatusManager()
		{
			// Create the default log status descriptors.
			defaultLogStatusDecriptors.Add(new LogStatusDescriptor(LogStatusDefaultID, BusinessResources.LogStatusDefault));
			defaultLogStatusDecriptors.Add(new LogStatusDescriptor(LogStatusToBillID, BusinessResources.LogStatusToBill));
			defaultLogStatusDecriptors.Add(new LogStatusDescriptor(LogStatusPaidID, BusinessResources.LogStatusPaid));
			defaultLogStatusDecriptors.Add(new LogStatusDescriptor(LogStatusToVerifyID, BusinessResources.LogStatusToVerify));
			defaultLogStatusDecriptors.Add(new LogStatusDescriptor(LogStatusNoChargeID, BusinessResources.LogStatusNoCharge));
			defaultLogStatusDecriptors.Add(new LogStatusDescriptor(LogStatusStarredID, BusinessResources.LogStatusStarred));
			
			// The Default descriptor is also kept on its own as the fallback for image lookups
			// when a status is not found.
			defaultConnectionStatusDecriptor = new ConnectionStatusDescriptor(ConnectionStatusDefaultID, BusinessResources.ConnectionStatusBehavior_Default, ConnectionStatusBehavior.Default, null, Resources.StatusSmall, Resources.StatusLarge);
			defaultConnectionStatusDecriptors.Add(defaultConnectionStatusDecriptor);

			ConnectionStatusDescriptor connectionStatusLockedDecriptor = new ConnectionStatusDescriptor(ConnectionStatusLockedID, BusinessResources.ConnectionStatusBehavior_Locked, ConnectionStatusBehavior.Locked, MsgResources.ThisEntryIsLockedAndCantBeOpened, Resources.StatusLockedSmall, Resources.StatusLockedLarge);
			defaultConnectionStatusDecriptors.Add(connectionStatusLockedDecriptor);

			ConnectionStatusDescriptor connectionStatusDisabledDecriptor = new ConnectionStatusDescriptor(ConnectionStatusDisabledID, BusinessResources.ConnectionStatusBehavior_Disabled, ConnectionStatusBehavior.Disabled, MsgResources.ThisEntryIsDsabledAndCantBeOpened, Resources.StatusDisabledSmall, Resources.StatusDisabledLarge);
			defaultConnectionStatusDecriptors.Add(connectionStatusDisabledDecriptor);

			ConnectionStatusDescriptor connectionStatusWarningDecriptor = new ConnectionStatusDescriptor(ConnectionStatusWarningID, BusinessResources.ConnectionStatusBehavior_Warning, ConnectionStatusBehavior.Warning, MsgResources.ThisEntryHasAWarningMessage, Resources.StatusWarningSmall, Resources.StatusWarningLarge);
			defaultConnectionStatusDecriptors.Add(connectionStatusWarningDecriptor);

			ConnectionStatusDescriptor connectionStatusExpiredDecriptor = new ConnectionStatusDescriptor(ConnectionStatusExpiredID, BusinessResources.ConnectionStatusBehavior_Expired, ConnectionStatusBehavior.Expired, MsgResources.ThisEntryIsExpired, Resources.StatusExpiredSmall, Resources.StatusExpiredLarge);
			defaultConnectionStatusDecriptors.Add(connectionStatusExpiredDecriptor);
		}
		#endregion

		#region Methods

		/// <summary>
		/// Gets the connection status decriptors.
		/// </summary>
		/// <value>
		/// The connection status decriptors.
		/// </value>
		public static ConnectionStatusDescriptor[] ConnectionStatusDecriptors 
		{
			// Returns a new array on each call, so callers cannot change the inner list. This
			// getter and DefaultConnectionStatusDecriptors currently return the same contents.
			get
			{
				return defaultConnectionStatusDecriptors.ToArray();
			}
		}

		/// <summary>
		/// Gets the default connection status decriptors.
		/// </summary>
		/// <value>
		/// The default connection status decriptors.
		/// </value>
		public static ConnectionStatusDescriptor[] DefaultConnectionStatusDecriptors
		{
			get
			{
				return defaultConnectionStatusDecriptors.ToArray();
			}
		}

		/// <summary>
		/// Gets the default log status decriptors.
		/// </summary>
		/// <value>
		/// The default log status decriptors.
		/// </value>
		public static LogStatusDescriptor[] DefaultLogStatusDecriptors
		{
			get
			{
				return defaultLogStatusDecriptors.ToArray();
			}
		}

		/// <summary>
		/// Gets the log status decriptors.
		/// </summary>
		/// <value>
		/// The log status decriptors.
		/// </value>
		public static LogStatusDescriptor[] LogStatusDecriptors 
		{
			// Like the getter above, this makes a new copy on each call. FindLogStatusDescriptor
			// copies the list once per lookup.
			get
			{
				return defaultLogStatusDecriptors.ToArray();
			}
		}

		/// <summary>
		/// Find the specified connection status description.
		/// </summary>
		/// <param name="status">The status.</param>
		/// <returns></returns>
		public static ConnectionStatusDescriptor FindConnectionStatusDescriptor(string status)
		{
			foreach (ConnectionStatusDescriptor connectionStatusDecriptor in ConnectionStatusDecriptors)
			{
				// IDs are compared without regard to case, so "{de40...}" and "{DE40...}" find the
				// same descriptor. A null status throws NullReferenceException here, so callers
				// check for null or empty first.
				if (connectionStatusDecriptor.ID.ToUpper() == status.ToUpper())
				{
					return connectionStatusDecriptor;
				}
			}
			return null;
		}

		/// <summary>
		/// Find the specified log status description.
		/// </summary>
		/// <param name="status">The status.</param>
		/// <returns></returns>
		public static LogStatusDescriptor FindLogStatusDescriptor(string status)
		{
			foreach (LogStatusDescriptor logStatusDecriptor in LogStatusDecriptors)
			{
				// Case-insensitive match, the same as FindConnectionStatusDescriptor. A null
				// status throws here.
				if (logStatusDecriptor.ID.ToUpper() == status.ToUpper())
				{
					return logStatusDecriptor;
				}
			}
			return null;
		}

		/// <summary>
		/// Gets the status of the connection.
		/// </summary>
		/// <param name="connection">The connection.</param>
		/// <returns></returns>
		public static ConnectionStatusBehavior GetConnectionStatusBehavior(Connection connection)
		{
			// A null connection, a blank or default status, and an unknown status ID all give
			// Default behavior.
			if (connection == null)
			{
				return ConnectionStatusBehavior.Default;
			}
			if (IsDefault(connection.Status))
			{
				return ConnectionStatusBehavior.Default;
			}
			ConnectionStatusDescriptor connectionStatusDecriptor = FindConnectionStatusDescriptor(connection.Status);
			if (connectionStatusDecriptor == null)
			{
				return ConnectionStatusBehavior.Default;
			}
			return connectionStatusDecriptor.Behavior;
		}

        /// <summary>
        /// Gives the preset message for a status, used to fill the message dialog. Default and
        /// unknown statuses give an empty string.
        /// </summary>
        public static string GetConnectionStatusDefaultMessage(string status)
        {
            if (IsDefault(status))
            {
                return string.Empty;
            }
            ConnectionStatusDescriptor connectionStatusDecriptor = FindConnectionStatusDescriptor(status);
			if (connectionStatusDecriptor == null)
			{
				return string.Empty;
			}
			return connectionStatusDecriptor.DefaultMessage;
        }

		/// <summary>
		/// Gets the status of the connection strip large image.
		/// </summary>
		/// <param name="connection">The connection.</param>
		/// <param name="defaultEmpty">if set to <c>true</c> return an empty image instead.</param>
		/// <returns></returns>
		public static System.Drawing.Image GetConnectionStatusLargeImage(Connection connection, bool defaultEmpty = false)
		{	
			// An unknown or blank status falls back to the default icon unless defaultEmpty asks
			// for null. Callers can use null to draw no status icon at all.
			ConnectionStatusDescriptor connectionStatusDecriptor = null;
			if (connection != null)
			{
				connectionStatusDecriptor = FindConnectionStatusDescriptor(connection.Status);
			}
			if (connectionStatusDecriptor == null)
			{
				if (defaultEmpty)
				{
					return null;
				}
				connectionStatusDecriptor = defaultConnectionStatusDecriptor;
			}
			return connectionStatusDecriptor.LargeImage;
		}

		/// <summary>
		/// Gets the status of the connection strip small image.
		/// </summary>
		/// <param name="connection">The connection.</param>
		/// <param name="defaultEmpty">if set to <c>true</c> return an empty image instead.</param>
		/// <returns>
		/// The connection status small image.
		/// </returns>
		public static System.Drawing.Image GetConnectionStatusSmallImage(Connection connection, bool defaultEmpty = false)
		{
			ConnectionStatusDescriptor connectionStatusDecriptor = null;
			if (connection != null)
			{
				connectionStatusDecriptor = FindConnectionStatusDescriptor(connection.Status);
			}
			if (connectionStatusDecriptor == null)
			{
				if (defaultEmpty)
				{
					return null;
				}
				connectionStatusDecriptor = defaultConnectionStatusDecriptor;
			}
			return connectionStatusDecriptor.SmallImage;
		}

		/// <summary>
		/// Gets the connection status text.
		/// </summary>
		/// <param name="status">The status.</param>
		/// <returns></returns>
		public static string GetConnectionStatusText(string status)
		{
			// The default status has no visible label, so it returns an empty string instead of
			// its descriptor name.
			if (IsDefault(status))
			{
				return string.Empty;
			}
			ConnectionStatusDescriptor connectionStatusDecriptor = FindConnectionStatusDescriptor(status);
			if (connectionStatusDecriptor == null)
			{
				return string.Empty;
			}
			return connectionStatusDecriptor.Name;
		}

		/// <summary>
		/// Gets the log status text.
		/// </summary>
		/// <param name="status">The status.</param>
		/// <returns></returns>
		public static string GetLogStatusText(string status)
		{
			// Unlike IsDefault, this compares against the default log ID with exact case, so a
			// lower-case default ID falls through to the lookup. The lookup still matches it and
			// returns the default log status name instead of an empty string.
			if (string.IsNullOrEmpty(status) || status == LogStatusDefaultID)
			{
				return string.Empty;
			}
			LogStatusDescriptor logStatusDecriptor = FindLogStatusDescriptor(status);
			if (logStatusDecriptor == null)
			{
				return string.Empty;
			}
			return logStatusDecriptor.Name;
		}

		/// <summary>
		/// Initializes the tool strip menu items.
		/// </summary>
		/// <param name="toolStripItemCollection">The tool strip item collection.</param>
		/// <param name="menuOnClick">The menu on click.</param>
		public static void InitializeMenus(ToolStripItemCollection toolStripItemCollection, EventHandler menuOnClick)
		{
			// Create the default status menu.
			foreach (ConnectionStatusDescriptor connectionStatusDecriptor in ConnectionStatusDecriptors)
			{
				ToolStripAdvancedMenuItem statusMenu = new ToolStripAdvancedMenuItem(connectionStatusDecriptor.Name);
				statusMenu.Image = connectionStatusDecriptor.SmallImage;
				statusMenu.LargeImage = connectionStatusDecriptor.LargeImage;
				// The descriptor stored in Tag is how SetControlStates and StatusClick map a menu
				// item back to its status.
				statusMenu.Tag = connectionStatusDecriptor;
				statusMenu.Click += menuOnClick;
				// Items start disabled. SetControlStates enables them once a connection is
				// selected and can be edited.
				statusMenu.Enabled = false;
				toolStripItemCollection.Add(statusMenu);
			}
		}

		/// <summary>
		/// Determines whether the status is the default one.
		/// </summary>
		/// <param name="status">The status.</param>
		/// <returns></returns>
		public static bool IsDefault(string status)
		{
			// Null, empty and the default ID in any letter case all count as the default status,
			// so a blank Status means "Default".
			return string.IsNullOrEmpty(status) || status.ToUpper() == ConnectionStatusDefaultID.ToUpper();
		}

		/// <summary>
		/// Determines whether the specified connection is default.
		/// </summary>
		/// <param name="connection">The connection.</param>
		/// <returns></returns>
		public static bool IsDefault(Connection connection)
		{
			// A missing connection is treated as having the default status.
			if (connection == null)
			{
				return true;
			}
			return IsDefault(connection.Status);
		}

		/// <summary>
		/// Determines whether the connection is disabled.
		/// </summary>
		/// <param name="connection">The connection.</param>
		/// <returns></returns>
		public static bool IsDisabled(Connection connection)
		{
			if (connection == null || string.IsNullOrEmpty(connection.Status))
			{
				return false;
			}
			ConnectionStatusDescriptor connectionStatusDecriptor = FindConnectionStatusDescriptor(connection.Status);
			if (connectionStatusDecriptor == null)
			{
				return false;
			}
			return connectionStatusDecriptor.Behavior == ConnectionStatusBehavior.Disabled;
		}

		/// <summary>
		/// Determines whether the connection is expired.
		/// </summary>
		/// <param name="connection">The connection.</param>
		/// <returns></returns>
		public static bool IsExpired(Connection connection)
		{
			if (connection == null || string.IsNullOrEmpty(connection.Status))
			{
				return false;
			}
			// This is reached only when Status is non-empty, so an entry whose meta information is
			// expired but whose status is blank or null reports not expired. With status "Default"
			// it reports expired, because the metadata check comes before the descriptor lookup.
			if (connection.MetaInformation.IsExpired)
			{
				return true;
			}
			ConnectionStatusDescriptor connectionStatusDecriptor = FindConnectionStatusDescriptor(connection.Status);
			if (connectionStatusDecriptor == null)
			{
				return false;
			}
			return connectionStatusDecriptor.Behavior == ConnectionStatusBehavior.Expired;
		}

		/// <summary>
		/// Determines whether the connection is expired or expiring.
		/// </summary>
		/// <param name="connection">The connection.</param>
		/// <returns></returns>
		public static bool IsExpiredOrExpiringConnection(Connection connection)
		{
			if (connection == null)
			{
				return false;
			}
			// An expired entry (see IsExpired) counts even when the metadata does not flag it as
			// expiring.
			if (IsExpired(connection))
			{
				return true;
			}
			return connection.MetaInformation.IsExpiring;
		}

		/// <summary>
		/// Determines whether the warranty is expired or expiring.
		/// </summary>
		/// <param name="connection">The connection.</param>
		/// <returns></returns>
		public static bool IsExpiredOrExpiringWarranty(this Connection connection)
		{
			if (connection == null)
			{
				return false;
			}
			if (IsExpiredWarranty(connection))
			{
				return true;
			}
			return connection.MetaInformation.IsExpiringWarranty;
		}

		/// <summary>
		/// Determines whether the software renewal is expired or expiring.
		/// </summary>
        /// <param name="connection">The connection.</param>
        /// <returns></returns>
		public static bool IsExpiredOrExpiringSoftwareRenewal(this Connection connection)
		{
			if (connection == null)
			{
				return false;
			}
            if (IsExpiredSoftwareRenewal(connection))
			{
				return true;
			}
            return connection.DataEntry.IsExpiringSoftwareRenewal;
		}

        /// <summary>
		/// Determines whether the software passport is expired or expiring.
		/// </summary>
		/// <param name="connection">The connection.</param>
		/// <returns></returns>
        public static bool IsExpiredOrExpiringPassport(this Connection connection)
        {
            if (connection == null)
            {
                return false;
            }
            if (IsExpiredPassport(connection))
            {
                return true;
            }
            return connection.DataEntry.IsExpiringPassport;
        }
        
		/// <summary>
		/// Determines whether the warranty is expired.
		/// </summary>
		/// <param name="connection">The connection.</param>
		/// <returns></returns>
		public static bool IsExpiredWarranty(this Connection connection)
		{
			if (connection == null)
			{
				return false;
			}
			return connection.MetaInformation.IsExpiredWarranty;
		}

		/// <summary>
		/// Determines whether the soft renewal is expired.
		/// </summary>
		/// <param name="connection">The connection.</param>
		/// <returns></returns>
		public static bool IsExpiredSoftwareRenewal(this Connection connection)
		{
			if (connection == null)
			{
				return false;
			}
            return connection.DataEntry.IsExpiredSoftwareRenewal;
		}

        public static bool IsExpiredPassport(this Connection connection)
        {
            if (connection == null)
            {
                return false;
            }
            return connection.DataEntry.IsExpiredPassport;
        }

		/// <summary>
		/// Gets the expiration days.
		/// </summary>
		/// <param name="connection">The connection.</param>
		/// <returns></returns>
		public static int GetExpirationDays(Connection connection)
		{
			if (connection == null)
			{
				// Uses the same -1 value as a missing expiration date.
				return -1;
			}
			return GetExpirationDays(connection.MetaInformation.Expiration);
		}

		/// <summary>
		/// Gets the expiration days.
		/// </summary>
		/// <param name="expiration">The expiration date.</param>
		/// <returns></returns>
		public static int GetExpirationDays(DateTime? expiration)
		{
			if (!expiration.HasValue)
			{
				return -1;
			}
			// Days are truncated toward zero, not rounded. A date 36 hours ahead gives 1, and one
			// 12 hours past gives 0, not -1. A missing date also returns -1, so -1 does not tell
			// "no date" apart from "about one day overdue".
			return (int)(expiration.Value - DateTime.Now).TotalDays;
		}

		/// <summary>
		/// Determines whether the connection is expiring.
		/// </summary>
		/// <param name="connection">The connection.</param>
		/// <returns></returns>
		public static bool IsExpiring(Connection connection)
		{
			if (connection == null)
			{
				return false;
			}
			return connection.MetaInformation.IsExpiring;
		}

		/// <summary>
		/// Determines whether the warranty is expiring.
		/// </summary>
		/// <param name="connection">The connection.</param>
		/// <returns></returns>
		public static bool IsExpiringWarranty(this Connection connection)
		{
			// If there is no connection then the warranty can't expire.
			if (connection == null)
			{
				return false;
			}
			// Check if the warranty is about to expire.
			return connection.MetaInformation.IsExpiringWarranty;
		}

		/// <summary>
		/// Determines whether the software renewal is expiring.
		/// </summary>
		/// <param name="connection">The connection.</param>
		/// <returns></returns>
		public static bool IsExpiringSoftwareRenewal(this Connection connection)
		{
			// If there is no connection then the software renewal can't expire.
			if (connection == null)
			{
				return false;
			}
			// Check if the software renewal is about to expire.
            return connection.DataEntry.IsExpiringSoftwareRenewal;
		}

        /// <summary>
		/// Determines whether the software passport is about to expire.
		/// </summary>
		/// <param name="connection">The connection.</param>
		/// <returns></returns>
        public static bool IsExpiringPassport(this Connection connection)
        {
            if (connection == null)
            {
                return false;
            }
            return connection.DataEntry.IsExpiringPassport;
        }

		/// <summary>
		/// Determines whether the connection is locked.
		/// </summary>
		/// <param name="connection">The connection.</param>
		/// <returns></returns>
		public static bool IsLocked(Connection connection)
		{
			if (connection == null || string.IsNullOrEmpty(connection.Status))
			{
				return false;
			}
			ConnectionStatusDescriptor connectionStatusDecriptor = FindConnectionStatusDescriptor(connection.Status);
			if (connectionStatusDecriptor == null)
			{
				return false;
			}
			return connectionStatusDecriptor.Behavior == ConnectionStatusBehavior.Locked;
		}

		/// <summary>
		/// Determines whether the connection is locked by the user.
		/// </summary>
		/// <param name="connection">The connection.</param>
		/// <param name="userName">Name of the user.</param>
		/// <returns></returns>
		public static bool IsLocked(Connection connection, string userName)
		{
			if (connection == null || string.IsNullOrEmpty(connection.Status))
			{
				return false;
			}
			ConnectionStatusDescriptor connectionStatusDecriptor = FindConnectionStatusDescriptor(connection.Status);
			if (connectionStatusDecriptor == null)
			{
				return false;
			}
			// The entry counts as locked only for users other than the one who locked it. The
			// compare is exact and case-sensitive.
			return connectionStatusDecriptor.Behavior == ConnectionStatusBehavior.Locked && connection.StatusLockedBy != userName;
		}

		/// <summary>
		/// Determines whether the connection has a warning message.
		/// </summary>
		/// <param name="connection">The connection.</param>
		/// <returns></returns>
		public static bool IsWarning(Connection connection)
		{
			if (connection == null || string.IsNullOrEmpty(connection.Status))
			{
				return false;
			}
			ConnectionStatusDescriptor connectionStatusDecriptor = FindConnectionStatusDescriptor(connection.Status);
			if (connectionStatusDecriptor == null)
			{
				return false;
			}
			return connectionStatusDecriptor.Behavior == ConnectionStatusBehavior.Warning;
		}

		/// <summary>
		/// Processes the connection status, put out a message if the connection is disabled, locked or expired.
		/// </summary>
		/// <param name="connection">The connection.</param>
		/// <returns></returns>
		public static bool ProcessStatus(Connection connection)
		{
			if (connection == null)
			{
				return false;
			}
			// Blocks when the entry is disabled, expired, carries a warning, or is locked by
			// someone other than the current user. An entry locked by the current user can still
			// be opened without any prompt.
			if (IsDisabled(connection) || IsLocked(connection, SecurityManager.CurrentLoggedUserName) || IsWarning(connection) || IsExpired(connection))
			{
				// A status message the user typed takes the place of the generic text. When none
				// is set, the generic text is built from the status name.
				string message = connection.StatusMessage;
				if (string.IsNullOrEmpty(message))
				{
					message = string.Format(MsgResources.ThisSessionCantBeOpenedWithTheStatus, GetConnectionStatusText(connection.Status));
				}
				// The single-argument IsLocked ignores the owner, so any locked entry gets the
				// "locked by" line here. This also covers the case where the lock holder is the
				// current user and the entry is blocked for another reason, such as being expired.
				if (IsLocked(connection))
				{
					message += "\r\n\r\n" + MsgResources.LockedBy + connection.StatusLockedBy;
				}
				// Only a warning status lets the user go on. Disabled, locked and expired entries
				// show a plain message and always return false. When a warning comes together with
				// another blocking status, the OK/Cancel prompt still decides the result.
				if (!IsWarning(connection))
				{
					UIManager.ShowWarningMessage(message);
					return false;
				}
				return UIManager.ShowOKCancelWarningMessage(message) == DialogResult.OK;
			}
			return true;
		}

		/// <summary>
		/// Sets the tool strip menu item states.
		/// </summary>
		/// <param name="toolStripItemCollection">The tool strip item collection.</param>
		/// <param name="connections">The connections.</param>
		public static void SetControlStates(ToolStripItemCollection toolStripItemCollection, Connection[] connections)
		{
			Connection connection = null;
			// Only the first selected connection decides whether the items are enabled and
			// checked. The other selected entries are not checked for edit rights.
			if (connections.Length > 0)
			{
				connection = connections[0];
			}

			foreach (var item in toolStripItemCollection)
			{
				// Matches any ToolStripMenuItem, so items without a descriptor Tag are also
				// enabled or disabled here. Only the check mark needs a descriptor.
				var advancedItem = item as ToolStripMenuItem;
				if (advancedItem != null)
				{
					ConnectionStatusDescriptor connectionStatusDecriptor = advancedItem.Tag as ConnectionStatusDescriptor;
					if (connection == null)
					{
						// Disable all menus, no connection is selected.
						advancedItem.Checked = false;
						advancedItem.Enabled = false;
					}
					else
					{
						// Enable status edit action
						advancedItem.Enabled = CanEdit(connection);
						if (connectionStatusDecriptor != null)
						{
							// Check for the current connection status.
							if (connections.Length > 1)
							{
								// With several entries selected no status is checked, because
								// their statuses may differ.
								advancedItem.Checked = false;
							}
							else
							{
								if (string.IsNullOrEmpty(connection.Status))
								{
									// A blank status is shown as Default being checked.
									advancedItem.Checked = ConnectionStatusDefaultID == connectionStatusDecriptor.ID;
								}
								else
								{
									// This match is exact and case-sensitive, unlike
									// FindConnectionStatusDescriptor, so a status saved in another
									// letter case checks no item.
									advancedItem.Checked = connection.Status == connectionStatusDecriptor.ID;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Edits only the status message.
		/// </summary>
		/// <param name="connections">The connections.</param>
		public static void StatusEdit(Connection[] connections)
		{
			// Stops quietly when the edition check fails. No dialog or save happens.
			if (!RegistrationManager.ValidateEnterprise())
			{
				return;
			}
			if (ArrayUtils.IsNullOrEmpty(connections))
			{
				return;
			}
			// Edit rights are checked only on the first connection. The rest of the selection is
			// assumed to follow.
			if (!CanEdit(connections[0]))
			{
				return;
			}
			// Opens one dialog per connection. Cancelling skips only that entry, and the other
			// entries are still offered.
			foreach (var connection in connections)
			{
				using (FrmConnectionStatusMessage frmConnectionStatusMessage = new FrmConnectionStatusMessage())
				{
					// Put the current status message inside.
					frmConnectionStatusMessage.Message = connection.StatusMessage;
					frmConnectionStatusMessage.Image = ImageManager.GetLargeImage(connection);
					if (frmConnectionStatusMessage.ShowDialog(UIManager.OwnerForm) != DialogResult.OK)
					{
						continue;
					}
					connection.StatusMessage = frmConnectionStatusMessage.Message;
				}
				// Only entries confirmed with OK reach this save. A cancelled entry stays as it
				// was because of the continue above.
				ConnectionManager.SaveConnection(ConnectionManager.DataSource, connection);
			}
			UIManager.RefreshView();	
		}

		/// <summary>
		/// Handles the Click event of the StatusClick control.
		/// </summary>
		/// <param name="toolStripMenuItem">The tool strip menu item.</param>
		/// <param name="connections">The connections.</param>
		public static void StatusClick(ToolStripMenuItem toolStripMenuItem, Connection[] connections)
		{
			if (!RegistrationManager.ValidateEnterprise())
			{
				return;
			}
			if (ArrayUtils.IsNullOrEmpty(connections))
			{
				return;
			}
			if (!CanEdit(connections[0]))
			{
				return;
			}
			if (toolStripMenuItem == null)
			{
				return;
			}
			ConnectionStatusDescriptor connectionStatusDecriptor = toolStripMenuItem.Tag as ConnectionStatusDescriptor;
			if (connectionStatusDecriptor == null)
			{
				return;
			}
			// A null value means "not asked yet". An empty string from the dialog is a valid
			// answer and still stops the dialog from being asked again.
			string statusMessage = null;
			
			// Only ask for the status message once, for the first connection.
			foreach (var connection in connections)
			{
				// Check if we need to clear the status message.
				if (connectionStatusDecriptor.ID == ConnectionStatusDefaultID)
				{
					connection.Status = string.Empty;
					connection.StatusMessage = string.Empty;
					connection.StatusLockedBy = string.Empty;
				}
				else
				{
					if (statusMessage == null)
					{
						using (FrmConnectionStatusMessage frmConnectionStatusMessage = new FrmConnectionStatusMessage())
						{
							// Put the default message
							frmConnectionStatusMessage.Message = GetConnectionStatusDefaultMessage(connectionStatusDecriptor.ID);
							frmConnectionStatusMessage.Image = ImageManager.GetLargeImage(connection);
							if (frmConnectionStatusMessage.ShowDialog(UIManager.OwnerForm) != DialogResult.OK)
							{
								// Cancelling the first prompt returns at once without saving, so
								// none of the selected entries change. The refresh below is
								// skipped as well.
								return;
							}
							statusMessage = frmConnectionStatusMessage.Message;
						}
					}
					connection.Status = connectionStatusDecriptor.ID;
					connection.StatusMessage = statusMessage;
					// Only the Locked status records an owner. Other statuses leave any earlier
					// StatusLockedBy value in place.
					if (connectionStatusDecriptor.Behavior == ConnectionStatusBehavior.Locked)
					{
						connection.StatusLockedBy = SecurityManager.CurrentLoggedUserName;
					}
				}
				// Each connection is saved one by one. An entry that throws during save leaves the
				// earlier entries already saved.
				ConnectionManager.SaveConnection(ConnectionManager.DataSource, connection);
			}
			UIManager.RefreshView();	
		}

		#endregion

		#region Private Methods

		private static bool CanEdit(Connection connection)
		{
			// Offline mode blocks every status change, whatever the user's rights.
			return !OfflineManager.IsOffline && SecurityManager.CanEdit(connection);	
		}

		#endregion
	}
}
