using System;
using System.Collections.Generic;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// The overrides of entries: user-specific ones, stored with the user in the data source,
    /// and local ones, stored with this computer's options. Each store is kept as the text the
    /// saver strings give and take.
    /// </summary>
    public static class ConnectionOverrideManager
    {
        #region Fields

        private static readonly Dictionary<Guid, BaseConnectionOverride> localOverrides = new Dictionary<Guid, BaseConnectionOverride>();
        private static readonly Dictionary<Guid, BaseConnectionOverride> userOverrides = new Dictionary<Guid, BaseConnectionOverride>();

        #endregion

        #region Properties

        public static bool ConnectionLocalOverrideEnabled
        {
            get { return true; }
        }

        /// <summary>
        /// The local overrides as text (the options keep it); setting it reloads them.
        /// </summary>
        public static string ConnectionLocalOverridesSaverString
        {
            get { return Save(localOverrides); }
            set { Load(localOverrides, value); }
        }

        /// <summary>
        /// User overrides need a data source that keeps user information.
        /// </summary>
        public static bool ConnectionUserOverrideEnabled
        {
            get { return ConnectionManager.IsAdvancedDataSource; }
        }

        /// <summary>
        /// The user overrides as text (the data source keeps it with the user); setting it
        /// reloads them, and null clears them.
        /// </summary>
        public static object ConnectionUserOverridesSaverString
        {
            get { return Save(userOverrides); }
            set { Load(userOverrides, value as string); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Writes the entry's override into the entry: its credentials when asked and overridden,
        /// then the display, display monitor and screen size it overrides.
        /// </summary>
        public static void ApplyOverride(Connection connection, OverrideMode overrideMode, bool applyCredentials)
        {
            var connectionOverride = GetConnectionOverride(connection, overrideMode);
            if (connectionOverride == null)
            {
                return;
            }

            if (applyCredentials && connectionOverride.OverrideCredential)
            {
                connection.CredentialConnectionID = connectionOverride.CredentialConnectionID;
                if (string.IsNullOrEmpty(connectionOverride.CredentialConnectionID))
                {
                    connection.SetUserName(connectionOverride.UserName);
                    connection.SetDomain(connectionOverride.Domain);
                    connection.SetPassword(connectionOverride.Password);
                }
            }

            if (connectionOverride.OverrideDisplay)
            {
                connection.DisplayMode = connectionOverride.Display;
                connection.DisplayMonitor = connectionOverride.DisplayMonitor;
            }

            if (connectionOverride.OverrideScreenSize)
            {
                connection.ScreenSize = connectionOverride.ScreenSize;
            }
        }

        /// <summary>
        /// The entry's override in the store the mode names; in search mode the local one comes
        /// first, then the user one.
        /// </summary>
        public static BaseConnectionOverride GetConnectionOverride(Connection connection, OverrideMode overrideMode)
        {
            if (connection == null)
            {
                return null;
            }

            BaseConnectionOverride connectionOverride;
            switch (overrideMode)
            {
                case OverrideMode.Local:
                case OverrideMode.LocalMachineSpecific:
                    return localOverrides.TryGetValue(connection.ID, out connectionOverride) ? connectionOverride : null;
                case OverrideMode.User:
                case OverrideMode.UserSpecific:
                    return userOverrides.TryGetValue(connection.ID, out connectionOverride) ? connectionOverride : null;
                case OverrideMode.SearchMode:
                    if (ConnectionLocalOverrideEnabled && localOverrides.TryGetValue(connection.ID, out connectionOverride) && !connectionOverride.IsEmpty)
                    {
                        return connectionOverride;
                    }
                    return ConnectionUserOverrideEnabled && userOverrides.TryGetValue(connection.ID, out connectionOverride) ? connectionOverride : null;
                default:
                    return null;
            }
        }

        public static bool HasCredentialsOverride(Connection connection, OverrideMode overrideMode)
        {
            var connectionOverride = GetConnectionOverride(connection, overrideMode);
            return connectionOverride != null && connectionOverride.OverrideCredential;
        }

        public static bool HasOverride(Connection connection, OverrideMode overrideMode)
        {
            var connectionOverride = GetConnectionOverride(connection, overrideMode);
            return connectionOverride != null && !connectionOverride.IsEmpty;
        }

        /// <summary>
        /// Keeps the override under its entry in the store the mode names; an empty one removes
        /// the entry's override. SaveConnectionOverrides writes the store.
        /// </summary>
        public static void SetConnectionOverride(OverrideMode overrideMode, BaseConnectionOverride connectionOverride)
        {
            var overrides = overrideMode == OverrideMode.Local || overrideMode == OverrideMode.LocalMachineSpecific ? localOverrides : userOverrides;
            if (connectionOverride.IsEmpty)
            {
                overrides.Remove(connectionOverride.ConnectionID);
            }
            else
            {
                overrides[connectionOverride.ConnectionID] = connectionOverride;
            }
        }

        /// <summary>
        /// Local overrides go to this computer's option extension, user ones to the data source.
        /// </summary>
        public static void SaveConnectionOverrides(OverrideMode overrideMode)
        {
            if (overrideMode == OverrideMode.Local || overrideMode == OverrideMode.LocalMachineSpecific)
            {
                OptionManager.OptionExtension.ConnectionLocalOverrides = ConnectionLocalOverridesSaverString;
                OptionManager.SaveOptionExtension();
            }
            else
            {
                ConnectionManager.DataSource.SaveConnectionOverrides();
            }
        }

        private static void Load(Dictionary<Guid, BaseConnectionOverride> overrides, string text)
        {
            overrides.Clear();
            if (string.IsNullOrEmpty(text))
            {
                return;
            }

            var entries = SerializationManager.LoadObjectFromString(text, typeof(ConnectionOverrideEntry[]), false) as ConnectionOverrideEntry[];
            if (entries == null)
            {
                return;
            }
            foreach (var entry in entries)
            {
                var type = Type.GetType(entry.TypeName) ?? typeof(BaseConnectionOverride);
                var connectionOverride = SerializationManager.LoadObjectFromString(entry.Data, type, false) as BaseConnectionOverride;
                if (connectionOverride != null)
                {
                    overrides[connectionOverride.ConnectionID] = connectionOverride;
                }
            }
        }

        private static string Save(Dictionary<Guid, BaseConnectionOverride> overrides)
        {
            var entries = new List<ConnectionOverrideEntry>();
            foreach (var connectionOverride in overrides.Values)
            {
                entries.Add(new ConnectionOverrideEntry
                {
                    TypeName = connectionOverride.GetType().FullName,
                    Data = SerializationManager.SaveObjectToString(connectionOverride)
                });
            }
            return SerializationManager.SaveObjectToString(entries.ToArray());
        }

        #endregion

        #region Nested Types

        /// <summary>
        /// One stored override with its type, so that typed overrides load back as themselves.
        /// </summary>
        public class ConnectionOverrideEntry
        {
            public string Data { get; set; }

            public string TypeName { get; set; }
        }

        #endregion
    }
}
