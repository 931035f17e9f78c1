/*
 * Captures, when built, what the current selection of an IConnectionSource allows. It copies the
 * source's connections, focused item and root/group flags, then classifies the first selected
 * connection through ConnectionManager, ConnectionTypeManager and SessionToolManager.
 * Open-embedded and open-external support is combined across every selected connection. Properties
 * with private setters stay fixed after construction. The clipboard properties instead query the
 * type descriptor found during construction each time they are read.
 */
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business
{    
    public partial class ConnectionControlStates
	{
		public ConnectionControlStates(IConnectionSource source)
		{
		    // A null source leaves every property at its default: arrays null, flags false, and no
		    // descriptor, so all clipboard properties return null.
		    if (source is null)
		    {
                return;
            }

			this.CurrentFocusedConnection = source.CurrentFocusedConnection;
			this.CurrentConnections = source.CurrentConnections;
			this.CurrentConnectionsWithGroup = source.CurrentConnectionsWithGroups;
			this.IsSingle = false;

			// Replacing a null or empty selection with an empty array keeps the Length check and
			// the loops below from touching null. Connection then stays null.
			if (ArrayUtils.IsNullOrEmpty(this.CurrentConnections))
			{
				this.CurrentConnections = new Connection[] { };
			}
			else
			{
				// Connection is the first selected item, which need not be
				// CurrentFocusedConnection.
				Connection = this.CurrentConnections[0];
			}

			// SingleConnection is set only for exactly one selected item and stays null for zero
			// or several.
			if (this.CurrentConnections.Length == 1)
			{
				this.IsSingle = true;
				this.SingleConnection = this.Connection;
			}

			if (!ArrayUtils.IsNullOrEmpty(this.CurrentConnectionsWithGroup))
			{
				// Taken from the separate with-groups array, so it can differ from Connection.
				ConnectionWithGroup = this.CurrentConnectionsWithGroup[0];
			}

			if (this.Connection != null)
			{
				// Child and parent status both come from the first selected connection only.
				this.IsChildSelected = this.Connection.Parent != null;
				this.IsParentSelected = this.Connection.Children.Length > 0;
			}

            IsRootSelected = source.IsConnectionRootSelected;
            IsGroupSelected = source.IsGroupSelected;                       

            // Like most flags below, this looks only at the first selected connection's type and
            // subtype.
            SupportOpen = this.Connection != null && ConnectionTypeManager.SupportOpen(this.Connection.ConnectionType, this.Connection.ConnectionSubType);

			// Two selected DataEntry items with IsVault false give false here, because
			// SingleConnection is null; IsVault true gives true whatever is selected.
			this.IsDataEntryOrPVM = (this.SingleConnection != null && this.SingleConnection.ConnectionType == ConnectionType.DataEntry)
									|| ApplicationManager.IsVault;

			IsDataEntry = this.Connection != null && ConnectionManager.IsDataEntryType(this.Connection, true);
			IsContact = this.Connection != null && ConnectionManager.IsContactType(this.Connection, true);
			IsSessionType = this.Connection != null && ConnectionManager.IsSessionType(this.Connection, true);
			IsCredentials = this.Connection != null && ConnectionManager.IsCredentialType(this.Connection, true);
			IsDocument = this.Connection != null && ConnectionManager.IsDocumentType(this.Connection, true);
			this.IsMacroOrScriptOnly = this.Connection != null && SessionToolManager.IsMacroOrScriptOnly(this.Connection);
			this.IsMacroScriptTool = this.Connection != null && SessionToolManager.IsMacroScriptTool(this.Connection);
			this.IsSessionScriptTools = this.Connection != null && ConnectionManager.IsSessionScriptToolType(this.Connection, true);
			this.HasConnection = !(this.Connection == null);

			// Seeded from the first connection. For a single document, embedded opening needs both
			// embedded and external support. For several items, every item must support embedded
			// opening; the first is checked again, which leaves the AND unchanged.
			this.SupportOpenEmbedded = ConnectionTypeManager.SupportEmbedded(this.Connection);

			if (this.IsSingle)
			{
				if (this.IsDocument)
				{
					this.SupportOpenEmbedded = ConnectionTypeManager.SupportEmbedded(this.Connection) && ConnectionTypeManager.SupportExternal(this.Connection);
				}
			}
			else
			{
				// Example: three selected items where only the third lacks embedded support end
				// with false. An empty selection skips the loop and keeps the seed value from
				// SupportEmbedded(null).
				foreach (var c in this.CurrentConnections)
				{
					this.SupportOpenEmbedded = this.SupportOpenEmbedded && ConnectionTypeManager.SupportEmbedded(c);
				}
			}

			// Same combination as above, so a single document ends with SupportOpenEmbedded equal
			// to SupportOpenExternal.
			this.SupportOpenExternal = ConnectionTypeManager.SupportExternal(this.Connection);

			if (this.IsSingle)
			{
				if (this.IsDocument)
				{
					this.SupportOpenExternal = ConnectionTypeManager.SupportEmbedded(this.Connection) && ConnectionTypeManager.SupportExternal(this.Connection);
				}
			}
			else
			{
				foreach (var c in this.CurrentConnections)
				{
					this.SupportOpenExternal = this.SupportOpenExternal && ConnectionTypeManager.SupportExternal(c);
				}
			}

			this.SupportLogOff = this.Connection != null && ConnectionTypeManager.SupportLogOff(this.Connection.ConnectionType, this.Connection.ConnectionSubType);

			this.SupportReconnectEmbedded = this.Connection != null && ConnectionTypeManager.SupportReconnectEmbedded(this.Connection.ConnectionType, this.Connection.ConnectionSubType);

            // The descriptor is looked up once here; the CustomClipboard properties reuse it with
            // slot indices 0, 1 and 2.
            this.connectionTypeDescriptor = ConnectionTypeManager.Find(this.Connection);

            if (this.Connection != null)
            {
                // Left false when nothing is selected.
                this.HasContact = this.Connection.MetaInformation.HasContact;
            }

            // Called even when Connection is null, since no guard surrounds it.
            this.HasUserName = !string.IsNullOrEmpty(ConnectionManager.ExtractUserName(this.Connection, false));

            // True only when VPN mode is not None, the connection is not itself a VPN entry, and
            // the VPN application is neither ExistingSession nor SSH. For example, an RDP entry
            // whose VPN mode is set and whose application is SSH gives false.
            this.HasNoExistingSessionVPN = this.Connection != null && this.Connection.VPN.Mode != VPNMode.None && this.Connection.ConnectionType != ConnectionType.VPN && (this.Connection.VPN.Application != VPNApplication.ExistingSession && this.Connection.VPN.Application != VPNApplication.SSH);

			// Must run after IsSessionType and IsDocument have been assigned.
			this.IsSessionTypeOrDocument = this.IsSessionType || this.IsDocument;
		}

		private ConnectionTypeDescriptor connectionTypeDescriptor;

		#region Public Properties

		public Connection Connection { get; private set; }

		public Connection ConnectionWithGroup { get; private set; }

		public Connection[] CurrentConnections { get; private set; }

        /// <summary>
        /// Unlike most properties here, this has a public setter, so callers can replace the value
        /// after construction; the same holds for HasConnection, SupportOpenEmbedded and
        /// SupportOpenExternal.
        /// </summary>
        public Connection[] CurrentConnectionsWithGroup { get; set; }

		public Connection CurrentFocusedConnection { get; private set; }

		public System.Drawing.Image CustomClipboard1LargeImage => connectionTypeDescriptor?.GetCustomClipboardLargeImage(this.Connection, 0);

		public System.Drawing.Image CustomClipboard1SmallImage => connectionTypeDescriptor?.GetCustomClipboardSmallImage(this.Connection, 0);

		/// <summary>
		/// Text is suppressed when the root is selected; the image properties are not.
		/// </summary>
		public string CustomClipboard1Text => IsRootSelected ? null : connectionTypeDescriptor?.GetCustomClipboardText(this.Connection, 0);

		public System.Drawing.Image CustomClipboard2LargeImage => connectionTypeDescriptor?.GetCustomClipboardLargeImage(this.Connection, 1);

		public System.Drawing.Image CustomClipboard2SmallImage => connectionTypeDescriptor?.GetCustomClipboardSmallImage(this.Connection, 1);

		public string CustomClipboard2Text => IsRootSelected ? null : connectionTypeDescriptor?.GetCustomClipboardText(this.Connection, 1);

		public System.Drawing.Image CustomClipboard3LargeImage => connectionTypeDescriptor?.GetCustomClipboardLargeImage(this.Connection, 2);

		public System.Drawing.Image CustomClipboard3SmallImage => connectionTypeDescriptor?.GetCustomClipboardSmallImage(this.Connection, 2);

		public string CustomClipboard3Text => IsRootSelected ? null : connectionTypeDescriptor?.GetCustomClipboardText(this.Connection, 2);

        public bool HasConnection { get; set; }

        public bool HasNoExistingSessionVPN { get; private set; }

		public bool HasContact { get; private set; }

		public bool HasUserName { get; private set; }

		/// <summary>
		/// False for a null or empty selection, otherwise true only if each item reports IsChild.
		/// After construction with a source, the array is never null, so the null branch matters
		/// only for a null source.
		/// </summary>
		public bool IsAllChildren
		{
			get
			{
				if (this.CurrentConnections == null)
				{
					return false;
				}
				if (this.CurrentConnections.Length == 0)
				{
                    return false;
				}
				foreach (var c in this.CurrentConnections)
				{
					if (!c.IsChild)
					{
						return false;
					}
				}
				return true;
			}
		}

		/// <summary>
		/// Unlike IsAllChildren, an empty selection returns true, because the loop finds no failing
		/// item.
		/// </summary>
		public bool IsAllSessionType
		{
			get
			{
				if (this.CurrentConnections == null)
				{
					return false;
				}
				foreach (var c in this.CurrentConnections)
				{
					if (!ConnectionManager.IsSessionType(c, true))
					{
						return false;
					}
				}
				return true;
			}
		}

		public bool IsChildSelected { get; private set; }

		public bool IsContact { get; private set; }

		public bool IsCredentials { get; private set; }

		public bool IsDataEntry { get; private set; }

		public bool IsDataEntryOrPVM { get; private set; }

		public bool IsDocument { get; private set; }

		public bool IsGroupSelected { get; private set; }

		public bool IsMacroOrScriptOnly { get; private set; }

		public bool IsMacroScriptTool { get; private set; }

		public bool IsParentSelected { get; private set; }

		public bool IsRootSelected { get; private set; }

		public bool IsSessionScriptTools { get; private set; }

		public bool IsSessionType { get; private set; }

		public bool IsSessionTypeOrDocument { get; private set; }

		public bool IsSingle { get; private set; }

		public Connection SingleConnection { get; private set; }

		public bool SupportLogOff { get; private set; }

		public bool SupportOpen { get; private set; }

		public bool SupportOpenEmbedded { get; set; }

		public bool SupportOpenExternal { get; set; }
        
        public bool SupportReconnectEmbedded { get; private set; }

		#endregion
    }
}
