/*
 * Routes every per-connection query and update to the descriptor registered for the connection's
 * type and subtype. A single static list of descriptors is filled once by the static constructor
 * and can grow later through RegisterType and RegisterAddOn. Find scans that list in insertion
 * order and returns the first descriptor whose IsOfType accepts the pair. Most public methods
 * follow the same pattern: handle a null connection, send a few types (group, data entry,
 * credential, document) to their own managers, then call Find and fall back to a neutral value
 * such as false, 0, string.Empty or null when no descriptor matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Daldevel.RemoteDesktopManager.Business;
using RemoteDesktopManager.AddOn;
using Daldevel.RemoteDesktopManager.Frames;
using System.Security;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static partial class ConnectionTypeManager
    {
        /// <summary>
        /// Shared registry that Find searches, in insertion order. Built-in descriptors go in
        /// first, then anything registered later is appended. If two descriptors both accept the
        /// same type and subtype, the one added earlier always wins.
        /// </summary>
        private static List<ConnectionTypeDescriptor> descriptors;

        #region Constructors

        /// <summary>
        /// Runs once, before the first use of any member. The list must exist before Load runs
        /// because Load adds straight into it; any registration made before this point would hit a
        /// null list.
        /// </summary>
        static ConnectionTypeManager()
        {
            descriptors = new List<ConnectionTypeDescriptor>();
            Load();
        }

        #endregion

        #region Properties

        /// <summary>
        /// ToArray returns a new array on every call, so callers can enumerate or keep it without
        /// changing the registry. The descriptor objects themselves are still the shared instances.
        /// </summary>
        public static ConnectionTypeDescriptor[] Descriptors
        {
            get { return descriptors.ToArray(); }
        }

        #endregion

        #region Method

        /// <summary>
        /// Notification hook with no return value. A null connection or an unregistered type is
        /// silently ignored rather than raising an error, which lets callers fire it for every
        /// closed connection.
        /// </summary>
        public static void AfterClose(Connection connection)
        {
            if(connection == null) return;
            ConnectionTypeDescriptor desc = Find(connection.ConnectionType, connection.ConnectionSubType);
            if(desc == null) return;

            desc.AfterClose(connection);
        }

        /// <summary>
        /// Same silent-skip rules as AfterClose: only a connection whose type has a registered
        /// descriptor reaches that descriptor's AfterConnect.
        /// </summary>
        public static void AfterConnect(Connection connection)
        {
            if(connection == null) return;
            ConnectionTypeDescriptor desc = Find(connection.ConnectionType, connection.ConnectionSubType);
            if(desc == null) return;

            desc.AfterConnect(connection);
        }

        /// <summary>
        /// Never returns null. Unknown types and types whose descriptor does not support overrides
        /// both get a plain BaseConnectionOverride, so callers can always read or write override
        /// settings on the result.
        /// </summary>
        public static BaseConnectionOverride CreateConnectionOverride(ConnectionType connectionType, string connectionSubType)
        {
            ConnectionTypeDescriptor desc = Find(connectionType, connectionSubType);
            if (desc == null || desc.SupportConnectionOverrides == false)
            {
                return new BaseConnectionOverride();
            }
            else
            {
                return desc.CreateConnectionOverride();
            }
        }

        /// <summary>
        /// Unlike CreateConnectionOverride, this returns null when there is no descriptor or
        /// overrides are unsupported, so callers must check before showing a frame. The connection
        /// must be non-null, because its type is read directly.
        /// </summary>
        public static FreBaseConnectionOverride CreateFrameConnectionOverride(Connection connection)
        {
            ConnectionTypeDescriptor desc = Find(connection.ConnectionType, connection.ConnectionSubType);
            if (desc == null || desc.SupportConnectionOverrides == false)
                return null;

            return desc.CreateFrameConnectionOverride(connection);
        }

        /// <summary>
        /// Convenience overload that turns a null connection into a null descriptor instead of
        /// reading its fields.
        /// </summary>
        public static ConnectionTypeDescriptor Find(Connection connection)
        {
            if(connection == null) return null;
            return Find(connection.ConnectionType, connection.ConnectionSubType);
        }

        /// <summary>
        /// Linear first-match scan. The descriptor decides through IsOfType how to treat the
        /// subtype, including a null or empty one. Returns null when nothing matches, and every
        /// caller in this class checks for that before using the result.
        /// </summary>
        public static ConnectionTypeDescriptor Find(ConnectionType connectionType, string connectionSubType)
        {
            foreach (var descriptor in descriptors)
            {
                if (descriptor.IsOfType(connectionType, connectionSubType))
                    return descriptor;
            }
            return null;
        }

        /// <summary>
        /// Unregistered types are treated as remote connections. The category is never left
        /// undefined.
        /// </summary>
        public static ConnectionCategory GetConnectionCategory(ConnectionType connectionType, string connectionSubType)
        {
            ConnectionTypeDescriptor desc = Find(connectionType, connectionSubType);
            if (desc == null)
                return ConnectionCategory.RemoteConnection;
            return desc.ConnectionCategory;
        }

        /// <summary>
        /// Decided purely from the connection type; descriptors are not consulted. For example, a
        /// Credential connection maps to Credentials, a SessionTool to SessionTools, and anything
        /// else, including null, to Sessions.
        /// </summary>
        public static ConnectionRootType GetConnectionRootType(Connection connection)
        {
            if (connection == null)
                return ConnectionRootType.Sessions;
            if (connection.ConnectionType == ConnectionType.Credential)
                return ConnectionRootType.Credentials;
            if (connection.ConnectionType == ConnectionType.SessionTool)
                return ConnectionRootType.SessionTools;
            return ConnectionRootType.Sessions;
        }

        /// <summary>
        /// Credential and group connections keep their connection string in their own managers, so
        /// they are answered before the descriptor lookup. Every other type goes through its
        /// descriptor, and null is returned when there is none.
        /// </summary>
        public static DataConnectionString GetConnectionString(Connection connection, bool resolving = true)
        {
            if (connection == null)
                return null;
            if (connection.ConnectionType == ConnectionType.Credential)
                return CredentialTypeManager.GetConnectionString(connection);
            else if (connection.ConnectionType == ConnectionType.Group)
                return GroupConnectionTypeManager.GetConnectionString(connection);
            ConnectionTypeDescriptor desc = Find(connection.ConnectionType, connection.ConnectionSubType);
            if (desc == null)
                return null;
            return desc.GetConnectionString(connection);
        }

        /// <summary>
        /// Returns string.Empty, not null, when the type is unregistered, so callers can compare or
        /// display the value without a null check.
        /// </summary>
        public static string GetDefaultOS(ConnectionType connectionType, string connectionSubType)
        {
            ConnectionTypeDescriptor desc = Find(connectionType, connectionSubType);
            if (desc == null)
                return string.Empty;
            return desc.DefaultOS;
        }

        /// <summary>
        /// Returns 0 both for a null connection and for an unregistered type. Otherwise the
        /// descriptor computes the port from the connection itself, so one type can give different
        /// defaults per connection.
        /// </summary>
        public static int GetDefaultPort(Connection connection)
        {
            if (connection == null)
                return 0;
            ConnectionTypeDescriptor desc = Find(connection.ConnectionType, connection.ConnectionSubType);
            if (desc == null)
                return 0;
            return desc.GetDefaultPort(connection);
        }

        /// <summary>
        /// Group and data-entry hosts are handled by their own managers before the descriptor
        /// search. The result is never null on the paths handled here: missing input yields
        /// string.Empty.
        /// </summary>
        public static string GetHost(Connection connection)
        {
            if (connection == null)
                return string.Empty;
            if (connection.ConnectionType == ConnectionType.Group)
                return GroupConnectionTypeManager.GetHost(connection);
            else if (connection.ConnectionType == ConnectionType.DataEntry)
                return DataEntryConnectionTypeManager.GetHost(connection);
            ConnectionTypeDescriptor desc = Find(connection.ConnectionType, connection.ConnectionSubType);
            if (desc == null)
                return string.Empty;
            return desc.GetHost(connection);
        }

        /// <summary>
        /// Credential entries either resolve their credentials or read the stored fields, depending
        /// on resolving. With resolving true, the resolver's Domain is returned. With resolving
        /// false, a Host-type credential that prompts for a password returns its stored Domain as
        /// is, while a non-prompting one is resolved anyway. Any other credential type with
        /// resolving false leaves the resolver null, and the method returns null rather than
        /// string.Empty.
        /// </summary>
        public static string GetHostDomain(Connection connection, bool resolving = true)
        {
            if (connection == null)
                return string.Empty;
            if (connection.ConnectionType == ConnectionType.Group)
                return GroupConnectionTypeManager.GetHostDomain(connection);
            else if (connection.ConnectionType == ConnectionType.DataEntry)
                return DataEntryConnectionTypeManager.GetHostDomain(connection);
            else if (connection.ConnectionType == ConnectionType.Credential)
            {
                // Stays null unless one of the two branches below resolves it, and a null resolver
                // makes the method return null.
                CredentialResolver resolver = null;
                if (resolving)
                    resolver = CredentialTypeManager.ResolveCredentials(connection.Credentials, null, CredentialRepositoryDestination.Session);
                // Only reached when resolving is false. For example, a Host credential with
                // PromptForPassword true returns the stored Domain immediately and never resolves.
                if (!resolving && connection.Credentials.CredentialType == CredentialResolverConnectionType.Host)
                {
                    if (connection.Credentials.PromptForPassword)
                        return connection.Credentials.Domain;
                    else
                        resolver = CredentialTypeManager.ResolveCredentials(connection.Credentials, null, CredentialRepositoryDestination.Session);
                }

                if (resolver == null)
                    return null;
                return resolver.Domain;
            }
            else
            {
                // Non-special types, including Credential-less session types, ask their
                // descriptor; an unregistered type yields string.Empty.
                ConnectionTypeDescriptor desc = Find(connection.ConnectionType, connection.ConnectionSubType);
                if (desc == null)
                    return string.Empty;
                return desc.GetHostDomain(connection);
            }
        }

        /// <summary>
        /// For group and data-entry connections this returns the same value as GetHost, because it
        /// calls the same manager methods. The extended form comes only from the descriptor path.
        /// </summary>
        public static string GetHostExtended(Connection connection)
        {
            if (connection == null)
                return string.Empty;
            if (connection.ConnectionType == ConnectionType.Group)
                return GroupConnectionTypeManager.GetHost(connection);
            else if (connection.ConnectionType == ConnectionType.DataEntry)
                return DataEntryConnectionTypeManager.GetHost(connection);
            ConnectionTypeDescriptor desc = Find(connection.ConnectionType, connection.ConnectionSubType);
            if (desc == null)
                return string.Empty;
            return desc.GetHostExtended(connection);
        }

        /// <summary>
        /// For group and data-entry connections the full host is their host-with-port value. Other
        /// types use the descriptor's GetHostFull, with string.Empty for unknown types.
        /// </summary>
        public static string GetHostFull(Connection connection)
        {
            if (connection == null)
                return string.Empty;
            if (connection.ConnectionType == ConnectionType.Group)
                return GroupConnectionTypeManager.GetHostWithPort(connection);
            else if (connection.ConnectionType == ConnectionType.DataEntry)
                return DataEntryConnectionTypeManager.GetHostWithPort(connection);
            ConnectionTypeDescriptor desc = Find(connection.ConnectionType, connection.ConnectionSubType);
            if (desc == null)
                return string.Empty;
            return desc.GetHostFull(connection);
        }

        /// <summary>
        /// Contact connections never expose a password and always return string.Empty. Credential
        /// entries follow a rule similar to GetHostDomain, with one difference: when resolving is
        /// false, only a Host credential that does not prompt for a password is resolved. Every
        /// other combination leaves the resolver null and returns null.
        /// </summary>
        public static string GetHostPassword(Connection connection, bool resolving = true)
        {
            if (connection == null)
                return string.Empty;
            if (connection.ConnectionType == ConnectionType.Contact)
                return string.Empty;
            else if (connection.ConnectionType == ConnectionType.Group)
                return GroupConnectionTypeManager.GetHostPassword(connection);
            else if (connection.ConnectionType == ConnectionType.DataEntry)
                return DataEntryConnectionTypeManager.GetHostPassword(connection);
            else if (connection.ConnectionType == ConnectionType.Credential)
            {

                CredentialResolver resolver = null;
                if (resolving)
                    resolver = CredentialTypeManager.ResolveCredentials(connection.Credentials, null, CredentialRepositoryDestination.Session);
                // Example: with resolving false and a Host credential whose PromptForPassword is
                // true, no resolution happens and the method returns null, not the stored
                // password.
                if (!resolving && connection.Credentials.CredentialType == CredentialResolverConnectionType.Host && connection.Credentials.PromptForPassword == false)
                    resolver = CredentialTypeManager.ResolveCredentials(connection.Credentials, null, CredentialRepositoryDestination.Session);

                if (resolver == null)
                    return null;
                return resolver.Password;
            }
            else
            {
                // Every type not caught above, including groups' siblings without their own
                // manager, uses the descriptor; an unregistered type yields string.Empty.
                ConnectionTypeDescriptor desc = Find(connection.ConnectionType, connection.ConnectionSubType);
                if (desc == null)
                    return string.Empty;
                return desc.GetHostPassword(connection);
            }
        }

        /// <summary>
        /// The two sentinel values mean different things. A null connection gives 0, while a
        /// non-null connection whose type has no descriptor gives -1. Data-entry connections bypass
        /// the registry entirely.
        /// </summary>
        public static int GetHostPort(Connection connection)
        {
            if (connection == null)
                return 0;
            if (connection.ConnectionType == ConnectionType.DataEntry)
                return DataEntryConnectionTypeManager.GetHostPort(connection);
            ConnectionTypeDescriptor desc = Find(connection.ConnectionType, connection.ConnectionSubType);
            if (desc == null)
                return -1;
            return desc.GetHostPort(connection);
        }

        /// <summary>
        /// Same credential rules as GetHostDomain, but returning the user name. A prompting Host
        /// credential with resolving false returns its stored UserName. A non-prompting one is
        /// resolved. Any other credential type with resolving false returns null.
        /// </summary>
        public static string GetHostUserName(Connection connection, bool resolving = true)
        {
            if (connection == null)
                return string.Empty;
            if (connection.ConnectionType == ConnectionType.DataEntry)
                return DataEntryConnectionTypeManager.GetHostUserName(connection);
            else if (connection.ConnectionType == ConnectionType.Group)
                return GroupConnectionTypeManager.GetHostUserName(connection);
            else if (connection.ConnectionType == ConnectionType.Credential)
            {
                CredentialResolver resolver = null;

                // When resolving is true, the next check is false, so this resolution is the only
                // one performed.
                if (resolving)
                    resolver = CredentialTypeManager.ResolveCredentials(connection.Credentials, null, CredentialRepositoryDestination.Session);
                if (!resolving && connection.Credentials.CredentialType == CredentialResolverConnectionType.Host)
                {
                    if (connection.Credentials.PromptForPassword)
                        return connection.Credentials.UserName;
                    else 
                        resolver = CredentialTypeManager.ResolveCredentials(connection.Credentials, null, CredentialRepositoryDestination.Session);
                }
                if (resolver == null)
                    return null;
                return resolver.UserName;
            }
            else
            {
                // Unregistered types give string.Empty; registered ones defer to their
                // descriptor's user-name logic.
                ConnectionTypeDescriptor desc = Find(connection.ConnectionType, connection.ConnectionSubType);
                if (desc == null)
                    return string.Empty;
                return desc.GetHostUserName(connection);
            }
        }

        /// <summary>
        /// Same routing as GetHostFull, but non-special types call the descriptor's GetHostWithPort
        /// rather than GetHostFull.
        /// </summary>
        public static string GetHostWithPort(Connection connection)
        {
            if (connection == null)
                return string.Empty;
            if (connection.ConnectionType == ConnectionType.Group)
                return GroupConnectionTypeManager.GetHostWithPort(connection);
            else if (connection.ConnectionType == ConnectionType.DataEntry)
                return DataEntryConnectionTypeManager.GetHostWithPort(connection);
            ConnectionTypeDescriptor desc = Find(connection.ConnectionType, connection.ConnectionSubType);
            if (desc == null)
                return string.Empty;
            return desc.GetHostWithPort(connection);
        }

        /// <summary>
        /// An unregistered type gets a new empty array rather than null, so callers can loop over
        /// the result directly.
        /// </summary>
        public static IOpenedProcessAction[] GetOpenedProcessActions(ConnectionType connectionType, string connectionSubType)
        {
            ConnectionTypeDescriptor desc = Find(connectionType, connectionSubType);
            if (desc == null)
                return new IOpenedProcessAction[0];
            return desc.OpenedProcessActions;
        }

        /// <summary>
        /// Credential connections keep their key in the credential manager; every other type asks
        /// its descriptor, and null is returned when there is none. The resolving parameter does
        /// not affect which path is taken.
        /// </summary>
        public static DataPrivateKey GetPrivateKey(Connection connection, bool resolving = true)
        {
            if (connection == null)
                return null;
            if (connection.ConnectionType == ConnectionType.Credential)
                return CredentialTypeManager.GetPrivateKey(connection);
            ConnectionTypeDescriptor desc = Find(connection.ConnectionType, connection.ConnectionSubType);
            if (desc == null)
                return null;
            return desc.GetPrivateKey(connection);
        }

        /// <summary>
        /// As with opened-process actions, an unknown type yields an empty array instead of null.
        /// </summary>
        public static ISessionAction[] GetSessionActions(ConnectionType connectionType, string connectionSubType)
        {
            ConnectionTypeDescriptor desc = Find(connectionType, connectionSubType);
            if (desc == null)
                return new ISessionAction[0];
            return desc.SessionActions;
        }

        /// <summary>
        /// A null connection gives a null id, while the two-argument overload always returns a
        /// non-null string.
        /// </summary>
        public static string GetTypeID(Connection connection)
        {
            if (connection == null)
                return null;
            return GetTypeID(connection.ConnectionType, connection.ConnectionSubType);
        }

        /// <summary>
        /// Builds the key by plain concatenation of the enum name and the subtype. For example,
        /// Credential with a null or empty subtype gives "Credential", and Credential with subtype
        /// "X" gives "CredentialX". There is no separator between the two parts.
        /// </summary>
        public static string GetTypeID(ConnectionType connectionType, string connectionSubType)
        {
            if (string.IsNullOrEmpty(connectionSubType))
                return connectionType.ToString();
            return connectionType + connectionSubType;
        }

        /// <summary>
        /// Unlike the other getters, this resolves the descriptor through GetDescriptor, so
        /// data-entry, group, credential and tool connections can be named by their own managers'
        /// descriptors.
        /// </summary>
        public static string GetTypeName(Connection connection)
        {
            BaseConnectionTypeDescriptor descriptor = GetDescriptor(connection);
            if (descriptor == null)
                return string.Empty;
            return descriptor.TypeName(connection);
        }

        /// <summary>
        /// Data-entry connections return their stored main URL directly. Other types ask their
        /// descriptor, with string.Empty for a null connection or an unregistered type.
        /// </summary>
        public static string GetUrl(Connection connection)
        {
            if (connection == null)
                return string.Empty;
            if (connection.ConnectionType == ConnectionType.DataEntry)
                return connection.DataEntry.UrlMain;
            ConnectionTypeDescriptor desc = Find(connection.ConnectionType, connection.ConnectionSubType);
            if (desc == null)
                return string.Empty;
            return desc.GetUrl(connection);
        }

        /// <summary>
        /// The defaults differ on purpose. A null connection returns false, so nothing is opened,
        /// but an unregistered type returns true, so opening continues without any preparation
        /// step.
        /// </summary>
        public static bool PrepareCustomOpen(Connection connection)
        {
            if (connection == null)
                return false;
            ConnectionTypeDescriptor desc = Find(connection.ConnectionType, connection.ConnectionSubType);
            if (desc == null)
                return true;
            return desc.PrepareCustomOpen(connection);
        }

        /// <summary>
        /// An add-on without an id is not registered, since Guid.Empty is treated as "no id". The
        /// wrapper is appended after every existing descriptor, so it only wins in Find for a type
        /// that no earlier descriptor accepts.
        /// </summary>
        public static void RegisterAddOn(ISessionAddOn sessionAddOn, bool isAddOn)
        {
            if (sessionAddOn == null || sessionAddOn.AddOnID == Guid.Empty)
                return;

            AddOnConnectionTypeDescriptor addOnDescriptor = new AddOnConnectionTypeDescriptor(sessionAddOn);
            addOnDescriptor.IsAddOn = isAddOn;
            descriptors.Add(addOnDescriptor);
        }

        /// <summary>
        /// Appends without checking for null or duplicates. A second descriptor for an existing
        /// type is never returned by Find, because the first match wins.
        /// </summary>
        public static void RegisterType(ConnectionTypeDescriptor descriptor)
        {
            descriptors.Add(descriptor);
        }

        /// <summary>
        /// Credential and group connections store the string through their own managers and return
        /// early. Otherwise the descriptor stores it, and the call is a no-op when the type is
        /// unregistered.
        /// </summary>
        public static void SetConnectionString(Connection connection, DataConnectionString connectionString)
        {
            if (connection == null)
                return;
            if (connection.ConnectionType == ConnectionType.Credential)
            {
                CredentialTypeManager.SetConnectionString(connection, connectionString);
                return;
            }
            else if (connection.ConnectionType == ConnectionType.Group)
            {
                GroupConnectionTypeManager.SetConnectionString(connection, connectionString);
                return;
            }
            ConnectionTypeDescriptor desc = Find(connection.ConnectionType, connection.ConnectionSubType);
            if (desc == null)
                return;
            desc.SetConnectionString(connection, connectionString);
        }

        /// <summary>
        /// Requires a non-null connection, since its type is read directly. Group hosts are written
        /// by the group manager, and other types are ignored when no descriptor is registered.
        /// </summary>
        public static void SetHost(Connection connection, string host)
        {
            if (connection.ConnectionType == ConnectionType.Group)
            {
                GroupConnectionTypeManager.SetHost(connection, host);
                return;
            }
            ConnectionTypeDescriptor desc = Find(connection.ConnectionType, connection.ConnectionSubType);
            if (desc == null)
                return;
            desc.SetHost(connection, host);
        }

        /// <summary>
        /// Same routing as SetHost: group first, then the descriptor, and nothing happens for an
        /// unregistered type.
        /// </summary>
        public static void SetHostDomain(Connection connection, string domain)
        {
            if (connection.ConnectionType == ConnectionType.Group)
            {
                GroupConnectionTypeManager.SetHostDomain(connection, domain);
                return;
            }
            ConnectionTypeDescriptor desc = Find(connection.ConnectionType, connection.ConnectionSubType);
            if (desc == null)
                return;
            desc.SetHostDomain(connection, domain);
        }

        /// <summary>
        /// For groups, a full host is written through the group's host-with-port setter, mirroring
        /// GetHostFull on the read side.
        /// </summary>
        public static void SetHostFull(Connection connection, string host)
        {
            if (connection.ConnectionType == ConnectionType.Group)
            {
                GroupConnectionTypeManager.SetHostWithPort(connection, host);
                return;
            }
            ConnectionTypeDescriptor desc = Find(connection.ConnectionType, connection.ConnectionSubType);
            if (desc == null)
                return;
            desc.SetHostFull(connection, host);
        }

        /// <summary>
        /// Converts the secure string to a plain string and delegates, so both overloads follow the
        /// same routing and return value.
        /// </summary>
        public static bool SetHostPassword(Connection connection, SecureString password)
        {
            return SetHostPassword(connection, StringUtils.FromSecureString(password));
        }

        /// <summary>
        /// Returns false when no descriptor handles the type. Otherwise the result comes from the
        /// group manager or the descriptor.
        /// </summary>
        public static bool SetHostPassword(Connection connection, string password)
        {
            if (connection.ConnectionType == ConnectionType.Group)
            {
                return GroupConnectionTypeManager.SetHostPassword(connection, password);                
            }
            ConnectionTypeDescriptor desc = Find(connection.ConnectionType, connection.ConnectionSubType);
            if (desc == null)
                return false;
            return desc.SetHostPassword(connection, password);
        }

        /// <summary>
        /// Has no group or data-entry special case. The port is set only through a registered
        /// descriptor, and the call is silently skipped otherwise.
        /// </summary>
        public static void SetHostPort(Connection connection, int port)
        {
            ConnectionTypeDescriptor desc = Find(connection.ConnectionType, connection.ConnectionSubType);
            if (desc == null)
                return;
            desc.SetHostPort(connection, port);
        }

        /// <summary>
        /// Same group-first routing as the other host setters.
        /// </summary>
        public static void SetHostUserName(Connection connection, string userName)
        {
            if (connection.ConnectionType == ConnectionType.Group)
            {
                GroupConnectionTypeManager.SetHostUserName(connection, userName);
                return;
            }
            ConnectionTypeDescriptor desc = Find(connection.ConnectionType, connection.ConnectionSubType);
            if (desc == null)
                return;
            desc.SetHostUserName(connection, userName);
        }

        /// <summary>
        /// Groups use the group manager's host-with-port setter; other types use their descriptor,
        /// and unknown types are skipped.
        /// </summary>
        public static void SetHostWithPort(Connection connection, string host)
        {
            if (connection.ConnectionType == ConnectionType.Group)
            {
                GroupConnectionTypeManager.SetHostWithPort(connection, host);
                return;
            }
            ConnectionTypeDescriptor desc = Find(connection.ConnectionType, connection.ConnectionSubType);
            if (desc == null)
                return;
            desc.SetHostWithPort(connection, host);
        }

        /// <summary>
        /// Mirrors GetPrivateKey: credential connections go to the credential manager, and
        /// everything else to its descriptor.
        /// </summary>
        public static void SetPrivateKey(Connection connection, DataPrivateKey privateKey)
        {
            if (connection == null)
                return;
            if (connection.ConnectionType == ConnectionType.Credential)
            {
                CredentialTypeManager.SetPrivateKey(connection, privateKey);
                return;
            }
            ConnectionTypeDescriptor desc = Find(connection.ConnectionType, connection.ConnectionSubType);
            if (desc == null)
                return;
            desc.SetPrivateKey(connection, privateKey);
        }

        /// <summary>
        /// This and the other single-flag Support methods share one rule: an unregistered type
        /// always reports false, and otherwise the answer is the descriptor's flag.
        /// </summary>
        public static bool SupportAfterDisconnectEvent(ConnectionType connectionType, string connectionSubType)
        {
            ConnectionTypeDescriptor desc = Find(connectionType, connectionSubType);
            return desc != null && desc.SupportAfterDisconnectEvent;
        }

        public static bool SupportBatchEdit(ConnectionType connectionType, string connectionSubType)
        {
            ConnectionTypeDescriptor desc = Find(connectionType, connectionSubType);
            return desc != null && desc.SupportBatchEdit;
        }

        /// <summary>
        /// Groups support a connection string only when they are database groups, and credentials
        /// only when their credential type is ConnectionString. Other types read their descriptor's
        /// flag.
        /// </summary>
        public static bool SupportConnectionString(Connection connection)
        {
            if (connection == null)
                return false;
            if (connection.ConnectionType == ConnectionType.Group)
                return connection.GroupDetails.GroupType == GroupConnectionType.Database;
            else if (connection.ConnectionType == ConnectionType.Credential)
                return connection.Credentials.CredentialType == CredentialResolverConnectionType.ConnectionString;

            ConnectionTypeDescriptor desc = Find(connection.ConnectionType, connection.ConnectionSubType);
            return desc != null && desc.SupportConnectionString;
        }

        public static bool SupportConsole(ConnectionType connectionType, string connectionSubType)
        {
            ConnectionTypeDescriptor desc = Find(connectionType, connectionSubType);
            return desc != null && desc.SupportConsole;
        }

        public static bool SupportCredentialRepository(ConnectionType connectionType, string connectionSubType)
        {
            ConnectionTypeDescriptor desc = Find(connectionType, connectionSubType);
            return desc != null && desc.SupportCredentialRepository;
        }

        public static bool SupportCredentials(ConnectionType connectionType, string connectionSubType)
        {
            ConnectionTypeDescriptor desc = Find(connectionType, connectionSubType);
            return desc != null && desc.SupportCredentials;
        }

        public static bool SupportCustomOpen(ConnectionType connectionType, string connectionSubType)
        {
            ConnectionTypeDescriptor desc = Find(connectionType, connectionSubType);
            return desc != null && desc.SupportCustomOpen;
        }

        public static bool SupportDualMonitor(ConnectionType connectionType, string connectionSubType)
        {
            ConnectionTypeDescriptor desc = Find(connectionType, connectionSubType);
            return desc != null && desc.SupportDualMonitor;
        }

        /// <summary>
        /// Documents decide embedding through the document manager. Every other connection passes
        /// its sub mode on to the three-argument overload.
        /// </summary>
        public static bool SupportEmbedded(Connection connection)
        {
            if (connection == null)
                return false;
            if (connection.ConnectionType == ConnectionType.Document)
                return DocumentTypeManager.SupportEmbedded(connection);
            return SupportEmbedded(connection.ConnectionType, connection.ConnectionSubType, connection.SubMode);
        }

        /// <summary>
        /// A positive sub mode switches to the per-sub-mode check. For example, subMode 2 asks
        /// SupportEmbeddedInSubMode(2), while 0 or a negative value reads the general
        /// SupportEmbedded flag.
        /// </summary>
        public static bool SupportEmbedded(ConnectionType connectionType, string connectionSubType, int subMode)
        {
            ConnectionTypeDescriptor desc = Find(connectionType, connectionSubType);
            if (subMode > 0)
                return desc != null && desc.SupportEmbeddedInSubMode(subMode);
            return desc != null && desc.SupportEmbedded;
        }

        public static bool SupportExternal(Connection connection)
        {
            if (connection == null)
                return false;
            if (connection.ConnectionType == ConnectionType.Document)
                return DocumentTypeManager.SupportExternal(connection);
            return SupportExternal(connection.ConnectionType, connection.ConnectionSubType, connection.SubMode);
        }

        /// <summary>
        /// Same sub-mode rule as SupportEmbedded, but for external windows.
        /// </summary>
        public static bool SupportExternal(ConnectionType connectionType, string connectionSubType, int subMode)
        {
            ConnectionTypeDescriptor desc = Find(connectionType, connectionSubType);
            if (subMode > 0)
                return desc != null && desc.SupportExternalInSubMode(subMode);
            return desc != null && desc.SupportExternal;
        }

        public static bool SupportFullScreen(ConnectionType connectionType, string connectionSubType)
        {
            ConnectionTypeDescriptor desc = Find(connectionType, connectionSubType);
            return desc != null && desc.SupportFullscreen;
        }

        /// <summary>
        /// The descriptor receives the whole connection, so the answer can vary between connections
        /// of the same type.
        /// </summary>
        public static bool SupportLinkableVPN(Connection connection)
        {
            if (connection == null)
                return false;
            ConnectionTypeDescriptor desc = Find(connection.ConnectionType, connection.ConnectionSubType);
            return desc != null && desc.SupportLinkableVPN(connection);
        }

        /// <summary>
        /// Embedded close logging is None unless the type is registered and also supports
        /// embedding. A descriptor's log mode is ignored when it cannot embed.
        /// </summary>
        public static ConnectionLogCloseMode SupportLogCloseEmbedded(ConnectionType connectionType, string connectionSubType)
        {
            ConnectionTypeDescriptor desc = Find(connectionType, connectionSubType);
            if (desc == null)
                return ConnectionLogCloseMode.None;
            if (!desc.SupportEmbedded)
                return ConnectionLogCloseMode.None;
            return desc.SupportLogCloseEmbedded;
        }

        /// <summary>
        /// Same gate as the embedded version, using SupportExternal before reading the external log
        /// mode.
        /// </summary>
        public static ConnectionLogCloseMode SupportLogCloseExternal(ConnectionType connectionType, string connectionSubType)
        {
            ConnectionTypeDescriptor desc = Find(connectionType, connectionSubType);
            if (desc == null)
                return ConnectionLogCloseMode.None;
            if (!desc.SupportExternal)
                return ConnectionLogCloseMode.None;
            return desc.SupportLogCloseExternal;
        }

        public static bool SupportLogOff(ConnectionType connectionType, string connectionSubType)
        {
            ConnectionTypeDescriptor desc = Find(connectionType, connectionSubType);
            return desc != null && desc.SupportLogoff;
        }

        public static bool SupportNoConsole(ConnectionType connectionType, string connectionSubType)
        {
            ConnectionTypeDescriptor desc = Find(connectionType, connectionSubType);
            return desc != null && desc.SupportNoConsole;
        }

        public static bool SupportNoCredentialLogon(ConnectionType connectionType, string connectionSubType)
        {
            ConnectionTypeDescriptor desc = Find(connectionType, connectionSubType);
            return desc != null && desc.SupportNoCredentialLogon;
        }

        /// <summary>
        /// True only when every connection's type supports logging on without credentials. A null
        /// array gives false, but an empty array gives true, because the loop never finds a failing
        /// entry.
        /// </summary>
        public static bool SupportNoCredentialLogon(Connection[] connections)
        {
            if (connections == null)
                return false;
            foreach (Connection connection in connections)
                if (!SupportNoCredentialLogon(connection.ConnectionType, connection.ConnectionSubType))
                    return false;
            return true;
        }

        public static bool SupportOpen(ConnectionType connectionType, string connectionSubType)
        {
            ConnectionTypeDescriptor desc = Find(connectionType, connectionSubType);
            return desc != null && desc.SupportOpen;
        }

        public static bool SupportPing(ConnectionType connectionType, string connectionSubType)
        {
            ConnectionTypeDescriptor desc = Find(connectionType, connectionSubType);
            return desc != null && desc.SupportPing;
        }

        public static bool SupportPreConnect(ConnectionType connectionType, string connectionSubType)
        {
            ConnectionTypeDescriptor desc = Find(connectionType, connectionSubType);
            return desc != null && desc.SupportPreConnect;
        }

        public static bool SupportReconnectEmbedded(ConnectionType connectionType, string connectionSubType)
        {
            ConnectionTypeDescriptor desc = Find(connectionType, connectionSubType);
            return desc != null && desc.SupportReconnectEmbedded;
        }

        /// <summary>
        /// Data-entry and group connections always allow user settings, whatever descriptor they
        /// have. Other types allow them exactly when their descriptor supports connection
        /// overrides.
        /// </summary>
        public static bool SupportUserSettings(ConnectionType connectionType, string connectionSubType)
        {
            if (connectionType == ConnectionType.DataEntry)
                return true;
            if (connectionType == ConnectionType.Group)
                return true;

            var desc = Find(connectionType, connectionSubType);
            return desc != null && desc.SupportConnectionOverrides;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Prefers a descriptor from the type-specific manager and uses the main registry only when
        /// that lookup returns null. For data entries only the first entry in ConnectionTypeInfos
        /// is considered. An empty array returns null at once, with no fallback to the main
        /// registry.
        /// </summary>
        private static BaseConnectionTypeDescriptor GetDescriptor(Connection connection)
        {
            if (connection == null)
                return null;
            BaseConnectionTypeDescriptor descriptor = null;
            switch (connection.ConnectionType)
            {
                case ConnectionType.DataEntry:
                    if (connection.DataEntry.ConnectionTypeInfos.Length == 0)
                        return null;
                    descriptor = DataEntryConnectionTypeManager.Find(connection.DataEntry.ConnectionTypeInfos[0].DataEntryConnectionType, connection.DataEntry.ConnectionTypeInfos[0].SubConnectionType);
                    break;
                case ConnectionType.Group:
                    descriptor = GroupConnectionTypeManager.Find(connection.GroupDetails.GroupType, connection.GroupDetails.ConnectionSubType);
                    break;
                case ConnectionType.Credential:
                    descriptor = CredentialTypeManager.Find(connection.Credentials.CredentialType, connection.Credentials.ConnectionSubType);
                    break;
                // Both tool kinds share the session-tool manager and are keyed by the tool
                // settings' own type and subtype, not the connection's.
                case ConnectionType.ApplicationTool:
                case ConnectionType.SessionTool:
                    descriptor = SessionToolConnectionTypeManager.Find(connection.Tools.ConnectionType, connection.Tools.ConnectionSubType);
                    break;
            }
            // Also covers every type without a case above and any special case whose manager found
            // nothing.
            if (descriptor == null)
                descriptor = ConnectionTypeManager.Find(connection.ConnectionType, connection.ConnectionSubType);
            return descriptor;
        }

        /// <summary>
        /// Registration order here is the lookup priority for Find, so moving a descriptor up or
        /// down can change which one handles a type that several accept.
        /// </summary>
        private static void Load()
        {
            descriptors.Add(new RDPConnectionTypeDescriptor());
            descriptors.Add(new VNCConnectionTypeDescriptor());
            descriptors.Add(new CommandLineConnectionTypeDescriptor());
            descriptors.Add(new WebBrowserConnectionTypeDescriptor());
            descriptors.Add(new TeamViewerConnectionTypeDescriptor());
            descriptors.Add(new LogMeInConnectionTypeDescriptor());
            descriptors.Add(new CitrixWebConnectionTypeDescriptor());
            descriptors.Add(new PuttyConnectionTypeDescriptor());
            descriptors.Add(new FtpConnectionTypeDescriptor());
            descriptors.Add(new CitrixConnectionTypeDescriptor());
            descriptors.Add(new VirtualPCConnectionTypeDescriptor());
            descriptors.Add(new WindowsVirtualPCConnectionTypeDescriptor());
            descriptors.Add(new VMwareConnectionTypeDescriptor());
            descriptors.Add(new HyperVConsoleConnectionTypeDescriptor());
            descriptors.Add(new XenServerConsoleConnectionTypeDescriptor());
            descriptors.Add(new VMwareConsoleConnectionTypeDescriptor());
            descriptors.Add(new HostConnectionTypeDescriptor());
            descriptors.Add(new GatewayConnectionTypeDescriptor());
            descriptors.Add(new XWindowConnectionTypeDescriptor());
            descriptors.Add(new DamewareConnectionTypeDescriptor());
            descriptors.Add(new RadminConnectionTypeDescriptor());
            descriptors.Add(new PCAnywhereConnectionTypeDescriptor());
            descriptors.Add(new RemoteAssistanceConnectionTypeDescriptor());
            descriptors.Add(new VPNConnectionTypeDescriptor());
            descriptors.Add(new VirtualBoxConnectionTypeDescriptor());
            descriptors.Add(new VMRCConnectionTypeDescriptor());
            descriptors.Add(new GroupTypeDescriptor());
            descriptors.Add(new CredentialTypeDescriptor());
            descriptors.Add(new ConnectionDocumentTypeDescriptor());
            descriptors.Add(new ComputerDescriptor());
            descriptors.Add(new ContactDescriptor());
            descriptors.Add(new DataEntryDescriptor());
            descriptors.Add(new HpRGSConnectionTypeDescriptor());
            descriptors.Add(new DropBoxExplorerConnectionTypeDescriptor());
            descriptors.Add(new S3ConnectionTypeDescriptor());
            descriptors.Add(new DataReportConnectionTypeDescriptor());
            descriptors.Add(new DatabaseConnectionTypeDescriptor());
            descriptors.Add(new InventoryReportConnectionTypeDescriptor());
            descriptors.Add(new PowerShellConnectionTypeDescriptor());
            descriptors.Add(new IntelAMTConnectionTypeDescriptor());
            descriptors.Add(new AzureConnectionTypeDescriptor());
            descriptors.Add(new ScreenConnectConnectionTypeDescriptor());
            descriptors.Add(new AzureTableStorageConnectionTypeDescriptor());
            descriptors.Add(new AwsConsoleConnectionTypeDescriptor());
            descriptors.Add(new SkyDriveExplorerConnectionTypeDescriptor());
            descriptors.Add(new SNMPReportConnectionTypeDescriptor());
            descriptors.Add(new SessionToolDescriptor());
            descriptors.Add(new ActiveDirectoryConsoleConnectionTypeDescriptor());
            descriptors.Add(new ConnectionSyncTypeDescriptor());
            descriptors.Add(new PlayListConnectionTypeDescriptor());
            descriptors.Add(new TerminalConsoleConnectionTypeDescriptor());

            // Runs after every built-in descriptor is in the list. Any descriptor registered from
            // this point on through RegisterType or RegisterAddOn therefore sits behind the
            // built-ins.
            AddOnManager.Load();
        }

        #endregion
    }
}
