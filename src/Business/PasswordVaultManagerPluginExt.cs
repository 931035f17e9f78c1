/*
 * Exposes session credentials to another process over a named IPC remoting channel. Start
 * registers the channel and the listener type, and hooks the listener's static events to the two
 * handlers here: one lists entries, the other returns one entry's user name, password and domain.
 * Start and Stop share the static ipcChannel, which guards against double registration. Initialize
 * and Terminate wrap them with error logging.
 */
using Daldevel.RemoteDesktopManager.Managers;
using System;
using System.Windows.Forms;
using Daldevel.Utils;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Remoting;
using System.Text;
using System.Runtime.Remoting.Channels;
using System.IO;

namespace Daldevel.RemoteDesktopManager.Business
{
    public sealed class PasswordVaultManagerPluginExt
    {
        /// <summary>
        /// Set when Start creates the channel and cleared by Stop; Start does nothing while it is
        /// set.
        /// </summary>
        private static IpcServerChannel ipcChannel;

        public static void Start()
        {
            Start(typeof(PasswordVaultManagerCredentialListener));
        }

        public static void Start(Type listener)
        {
            if (ipcChannel != null) return;

            try
            {
                // SingleCall creates a new listener object for every remote call, so the handlers
                // are attached to static events on the listener type rather than to an instance.
                PasswordVaultManagerCredentialListener.OnGetItems += PasswordVaultManagerCredentialProvider_OnGetItems;
                PasswordVaultManagerCredentialListener.OnGetItemData += PasswordVaultManagerCredentialListener_OnGetItemData;

                ipcChannel = new IpcServerChannel(PasswordVaultManagerCredentialListener.ChannelServerName);
                ChannelServices.RegisterChannel(ipcChannel, false);
                RemotingConfiguration.RegisterWellKnownServiceType(listener, PasswordVaultManagerCredentialListener.ChannelServerPath, WellKnownObjectMode.SingleCall);
            }
            catch (Exception ex)
            {
                LogManager.LogDebugError(ex);
            }

        }

        public static void Stop()
        {
            if (ipcChannel == null) return;

            ChannelServices.UnregisterChannel(ipcChannel);
            // Cleared so that a later Start can register the channel again.
            ipcChannel = null;
        }

        public bool Initialize()
        {
            try
            {
                Start();
                return true;
            }
            catch (Exception ex)
            {
                LogManager.LogDebugError(ex);
                return false;
            }
        }

        public void Terminate()
        {
            try
            {
                Stop();
            }
            catch (Exception ex)
            {
                LogManager.LogDebugError(ex);
            }
        }

        /// <summary>
        /// Joins the two parts with a directory separator, adding one only when path does not
        /// already end with it; if either side is empty, the other is returned as is.
        /// </summary>
        static string Combine(string path, string entry)
        {
            if (string.IsNullOrEmpty(path))
            {
                return entry;
            }
            if (string.IsNullOrEmpty(entry))
            {
                return path;
            }

            if (path.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                return path + entry;
            }

            return path + Path.DirectorySeparatorChar + entry;
        }

        static string Normalize(string value)
        {
            if (string.IsNullOrEmpty(value)) return value;

            // Backslashes become @@||@@, and the %%--%% marker turns back into a backslash; see
            // the listing handler for a worked example.
            return value.Replace(@"\", "@@||@@").Replace(@"%%--%%", @"\"); // Need to escape the "\"
        }

        /// <summary>
        /// Asks for an unlock through ThreadManager first and returns null if still locked.
        /// Otherwise it finds the entry whose ID string equals data and returns its user name,
        /// password and domain on three lines, stopping at the first match; no match gives an empty
        /// string.
        /// </summary>
        static string PasswordVaultManagerCredentialListener_OnGetItemData(string data)
        {
            ThreadManager.Invoke(delegate
            {
                LockManager.EnsureUnlocked();
            });

            if (LockManager.IsLocked) return null;

            var result = new StringBuilder();
            foreach (var connection in ConnectionManager.Connections)
            {

                if (connection.ID.ToString() == data)
                {
                    result.AppendLine(connection.HostUserName);
                    result.AppendLine(connection.HostPassword);
                    result.AppendLine(connection.HostDomain);
                    break;
                }
            }
            return result.ToString();
        }

        /// <summary>
        /// Does not prompt for an unlock; it returns null while the application is locked.
        /// </summary>
        static string PasswordVaultManagerCredentialProvider_OnGetItems()
        {
            if (LockManager.IsLocked) return null;

            var result = new StringBuilder();
            foreach (var connection in ConnectionManager.Connections)
            {
                if (connection.ConnectionType == ConnectionType.DataEntry ||
                    connection.ConnectionType == ConnectionType.Credential)
                {
                    // Credential entries are listed only when they use the default credential
                    // type.
                    if (connection.ConnectionType == ConnectionType.Credential &&
                        connection.Credentials.CredentialType != CredentialResolverConnectionType.Default)
                        continue;

                    // One line per entry: ID|path|user name. Group separators stay as backslashes
                    // while backslashes inside names are escaped. Example: group A\B with name x\y
                    // gives A\B\x@@||@@y, because the group's backslashes are hidden as %%--%%
                    // before Normalize and restored by it.
                    result.AppendLine(connection.ID + "|" + Combine(Normalize(connection.Group.Replace(@"\", "%%--%%")), Normalize(connection.Name)) + "|" + connection.HostUserNameValue);
                }
            }
            return result.ToString();
        }
    }
}
