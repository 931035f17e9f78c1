/*
 * Static helpers that reshape connection entries. They convert an entry into a credential, data or
 * web entry, extract its credentials or VPN into a new entry, rebuild entries from a template, and
 * relink other entries that hold the same credentials. Most operations start with SetCredentials,
 * which copies the source's domain, user name and password into three static fields. The
 * conversion and matching methods then read those fields, so that step must come first and calls
 * can't be interleaved. Dialog forms gather the user's choices, and the Convert methods change and
 * return the connection passed in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager;
using System.Windows.Forms;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business.Refactoring
{
    public class RefactoringHelper
    {
        #region Private Fields


        /// <summary>
        /// Filled by SetCredentials and read by the methods that run after it; being static, these
        /// fields are shared by every caller.
        /// </summary>
        private static string domain;
        private static string password;
        private static string username;

        #endregion

        #region Methods (Public)


        public const string GroupName_ConvertTo = "ConvertTo";
        public const string GroupName_Extractors = "Extractors";
        public const string GroupName_SubConnection = "SubConnection";
        public const string GroupName_Template = "Template";

        /// <summary>
        /// Clears the connection's inline credentials, then links it to the credential entry by the
        /// entry's ID string and empties the credential group.
        /// </summary>
        public static void AttachCredentialEntryToConnection(Connection connection, Connection credentialEntry)
        {
            connection.ClearCredential();

            connection.CredentialConnectionID = credentialEntry.ID.ToString();
            connection.CredentialConnectionGroup = string.Empty;
        }

        /// <summary>
        /// Makes the connection's VPN reuse the existing session given by the entry's ID, clearing
        /// the subtype and the VPN credential link.
        /// </summary>
        public static void AttachExistingVpnToConnection(Connection connection, Connection vpnEntry)
        {
            connection.VPN.Application = VPNApplication.ExistingSession;
            connection.VPN.ApplicationSubType = string.Empty;
            connection.VPN.ExistingSessionID = vpnEntry.ID.ToString();
            connection.VPN.VPNCredentialConnectionID = string.Empty;
        }

        // returns a list of top level connection, exluding the selected connections
        public static Connection[] AvailableParents(Connection[] selectedConnections)
        {
            List<Connection> list = new List<Connection>();

            foreach(Connection connection in ConnectionManager.Connections)
            {
                // Only entries without a parent qualify, and IsSelected scans the selection
                // linearly for each entry.
                if (connection.Parent == null && !IsSelected(selectedConnections, connection.ID))
                {
                    Connection cloned = connection.Clone(false);

                    cloned.ID = connection.ID; // preserve the ID

                    list.Add(cloned);
                }
            }

            return list.ToArray();
        }


        public static Connection ConvertToCredentialEntry(Connection connection)
        {
            // Returns null without showing the dialog when the entry has no domain, no user name
            // and no password; a cancelled dialog also returns null.
            if (!SetCredentials(connection))
            {
                return null;
            }

            using (FrmRefactoringConvertEntry frm = new FrmRefactoringConvertEntry())
            {
                frm.Title = UIResources.FrmRefactoringConvertEntry_WizardTitle_Credential;
                frm.SubTitle = UIResources.FrmRefactoringConvertEntry_WizardSubTitle_Credential;
                // Unlike in the data and web conversions, the keep-in-group checkbox starts from
                // the LoadCredentialsInSessions option.
                frm.KeepInTheSameGroup = OptionManager.Options.LoadCredentialsInSessions;
                frm.EntryName = connection.Name;

				if (frm.ShowDialog() != DialogResult.OK)
                {
                    return null;
                }

                connection.ConnectionType = ConnectionType.Credential;
                connection.Credentials.CredentialType = CredentialResolverConnectionType.Default;
                connection.Name = frm.EntryName;
                if (!frm.KeepInTheSameGroup)
                {
                    connection.Group = string.Empty;
                }

                // The values come from the static fields set by SetCredentials above; afterwards
                // the data-entry and web credential parts are cleared, so only the Credentials
                // part holds them.
                connection.Credentials.Domain = domain;
                connection.Credentials.UserName = username;
                connection.Credentials.Password = password;

                RemoveDataEntry(connection);
                RemoveWebEntry(connection);

                return connection;
            }
        }

        public static Connection ConvertToDataEntry(Connection connection)
        {
            if (!SetCredentials(connection))
            {
                return null;
            }

            using (FrmRefactoringConvertEntry frm = new FrmRefactoringConvertEntry())
            {

                frm.Title = UIResources.FrmRefactoringConvertEntry_WizardTitle_Data;
                frm.SubTitle = UIResources.FrmRefactoringConvertEntry_WizardSubTitle_Data;
                frm.KeepInTheSameGroup = true;
                frm.EntryName = connection.Name;

				if (frm.ShowDialog() != DialogResult.OK)
                {
                    return null;
                }

                connection.Name = frm.EntryName;
                if (!frm.KeepInTheSameGroup)
                {
                    connection.Group = string.Empty;
                }
                connection.ConnectionType = ConnectionType.DataEntry;
                // A Credential type is added to the data entry's type list and the extracted
                // values are copied into it. RemoveCredentialEntry then empties the Credentials
                // part, and RemoveWebEntry drops the web fields and the first Web type.
                connection.DataEntry.ConnectionTypes.Add(new DataEntryConnectionTypeInfo(DataEntryConnectionType.Credential, string.Empty));
                connection.DataEntry.Domain = domain;
                connection.DataEntry.UserName = username;
                connection.DataEntry.Password = password;
                connection.OpenEmbedded = true;

                RemoveCredentialEntry(connection);
                RemoveWebEntry(connection);

                return connection;
            }
        }

        public static Connection ConvertToWebEntry(Connection connection)
        {
            if (!SetCredentials(connection))
            {
                return null;
            }

            using (FrmRefactoringConvertEntry frm = new FrmRefactoringConvertEntry())
            {
				frm.Title = UIResources.FrmRefactoringConvertEntry_WizardTitle_Web;
				frm.SubTitle = UIResources.FrmRefactoringConvertEntry_WizardSubTitle_Web;
				frm.KeepInTheSameGroup = true;
				frm.EntryName = connection.Name;

				if (frm.ShowDialog() != DialogResult.OK)
                {
                    return null;
                }

                connection.Name = frm.EntryName;

                if (!frm.KeepInTheSameGroup)
                {
                    connection.Group = string.Empty;
                }
                connection.ConnectionType = ConnectionType.DataEntry;
                // These are the same steps as in ConvertToDataEntry but into the web fields, with
                // RemoveDataEntry dropping the data-entry credentials and the first Credential
                // type.
                connection.DataEntry.ConnectionTypes.Add(new DataEntryConnectionTypeInfo(DataEntryConnectionType.Web, string.Empty));
                connection.DataEntry.WebDomain = domain;
                connection.DataEntry.WebUserName = username;
                connection.DataEntry.WebPassword = password;
                connection.OpenEmbedded = true;

                RemoveCredentialEntry(connection);
                RemoveDataEntry(connection);

                return connection;
            }
        }

        /// <summary>
        /// Returns new entries built from the chosen template, one per input. Returns null when the
        /// dialog is cancelled or the template ID is not found, and an empty array for empty input.
        /// </summary>
        public static Connection[] ConvertWithTemplate(Connection[] connections)
        {
            Connection template;
            using (FrmRefactoringSelectTemplate frm = new FrmRefactoringSelectTemplate())
            {
                frm.Templates = TemplateManager.Templates.ToArray();

				if (frm.ShowDialog() != DialogResult.OK)
                {
                    return null;
                }

                template = TemplateManager.FindTemplate(frm.TemplateID);

                if (null == template) return null;

                List<Connection> temp = new List<Connection>();

                foreach (Connection connection in connections)
                {

                    // The template is cloned once per input, with its sub connections when the
                    // user asks for them. The source ID is marked on the clone before the chosen
                    // settings are carried over from the input.
                    var convConnection = template.Clone(true, frm.AddTemplateSubConnections);

                    TemplateManager.SetTemplateSourceID(convConnection, true);

                    TemplateManager.ApplySpecificSettingsToTemplate(convConnection, connection, frm.KeepHost, frm.KeepCredentials, frm.KeepDescription, frm.KeepGroup, frm.KeepVPN, frm.KeepInformation);

                    if (!frm.ClearCurrentSubConnections)
                    {
                        foreach (var child in connection.Children)
                        {
                            convConnection.AddChild(child);
                        }
                    }

                    // Creator and creation time carry over from the input, and the template fields
                    // are cleared on the result.
                    convConnection.CreatedBy = connection.CreatedBy;
                    convConnection.CreationDateTime = connection.CreationDateTime;
                    convConnection.SharedTemplate = false;
                    convConnection.LocalTemplate = false;
                    convConnection.TemplateGroup = null;
                    convConnection.TemplateGroupData = null;
                    convConnection.TemplateName = string.Empty;

                    temp.Add(convConnection);
                }

                return temp.ToArray();
            }
        }

        /// <summary>
        /// Creates a new credential entry in the given group holding the source's extracted
        /// credentials. The source is left unchanged, and null comes back when it has no
        /// credentials.
        /// </summary>
        public static Connection GetNewCredentialEntryFromConnection(Connection connection, string newCredentialEntryName, string group)
        {
            if (!SetCredentials(connection))
            {
                return null;
            }

            Connection newCredentialEntry = ConnectionManager.CreateConnectionInstance(ConnectionType.Credential, true);

            newCredentialEntry.Name = newCredentialEntryName;
            newCredentialEntry.Group = group;

            newCredentialEntry.Credentials.Domain = domain;
            newCredentialEntry.Credentials.UserName = username;
            newCredentialEntry.Credentials.Password = password;

            newCredentialEntry.Credentials.CredentialType = CredentialResolverConnectionType.Default;

            return newCredentialEntry;
        }

        /// <summary>
        /// Creates a VPN entry in the main window's current group from the source's cloned VPN
        /// settings and takes over its VPN credential link. Mode is set to None and CloseMode to
        /// Manually. The source's own credentials are not read, so SetCredentials isn't needed
        /// here.
        /// </summary>
        public static Connection GetNewVpnFromConnection(Connection connection, string newVPNName)
        {
            Connection newVPN = ConnectionManager.CreateConnectionInstance(ConnectionType.VPN, true);

            newVPN.Name = newVPNName;
            newVPN.Group = UIManager.FrmMain.CurrentGroup;
            newVPN.CredentialConnectionID = connection.VPN.VPNCredentialConnectionID;

            newVPN.VPN = connection.VPN.Clone();
            newVPN.VPN.Mode = VPNMode.None;
            newVPN.VPN.CloseMode = VPNCloseMode.Manually;

            return newVPN;
        }
        
        /// <summary>
        /// Keeps, in their original order, the entries whose ID is not in parentIDs; the Contains
        /// check is linear in parentIDs.
        /// </summary>
        public static Connection[] ExcludeConnections(List<Guid> parentIDs, Connection[] convertedConnections)
        {
            List<Connection> result = new List<Connection>();

            foreach (Connection connection in convertedConnections)
            {
                if (!parentIDs.Contains(connection.ID))
                {
                    result.Add(connection);
                }
            }

            return result.ToArray();
        }

        /// <summary>
        /// Returns an empty array when the source has no credentials or no other entry matches, but
        /// null when the user cancels the dialog. Because AllowNoSelection is set, pressing OK with
        /// nothing checked gives an empty array.
        /// </summary>
        public static Connection[] SearchAndApplyToAllMatchingSession(RefactoringAction action, Connection connection, string credentialEntryID)
        {
            if (!SetCredentials(connection))
            {
                return new Connection[0];
            }

            // we search for all connection with same user, domain & password
            Connection[] matching = GetMatchingConnections(connection.ID);

            if (matching.Length == 0)
            {
                return new Connection[0];
            }

            List<Connection> connections = new List<Connection>();
            using (FrmSelectConnectionsWithCheckBox frm = new FrmSelectConnectionsWithCheckBox())
            {
                frm.Title = UIResources.lblMatchingEntrieslist;
                frm.SubTitle = UIResources.lblSelectEntriesThatYouWantToLinkWithTheNewCredential;
                frm.LoadConnectionList(matching);
                frm.AllowNoSelection = true;

				if (frm.ShowDialog() != DialogResult.OK)
                {
                    return null;
                }

                foreach (Connection filteredConnection in frm.CheckedConnections)
                {
                    // Each checked entry is pointed at the credential entry by ID and has its own
                    // credentials cleared, and the same objects are returned.
                    filteredConnection.CredentialConnectionID = credentialEntryID;
                    filteredConnection.CredentialConnectionGroup = string.Empty;
                    filteredConnection.ClearCredential();

                    connections.Add(filteredConnection);
                }
            }
            return connections.ToArray();
        }
        #endregion

        #region Methods (Private)


        /// <summary>
        /// Compares entries with the static fields from SetCredentials using ordinal string
        /// equality, skipping credential entries and the source itself. If the source has domain
        /// CORP, user bob and password x, an entry with user bob and password x but no domain does
        /// not match. A null value and an empty value also count as different here.
        /// </summary>
        private static Connection[] GetMatchingConnections(Guid connectionID)
        {
            List<Connection> list = new List<Connection>();

            foreach(Connection connection in ConnectionManager.Connections)
            {
                if (connection.ConnectionType == ConnectionType.Credential)
                {
                    continue;
                }

                if (domain == ConnectionManager.ExtractDomain(connection, false)
                    && username == ConnectionManager.ExtractUserName(connection, false)
                    && password == ConnectionManager.ExtractPassword(connection, false)
                    && connectionID != connection.ID)
                {
                    list.Add(connection);
                }
            }

            return list.ToArray();
        }

        /// <summary>
        /// Linear search of the selection by ID.
        /// </summary>
        private static bool IsSelected(IEnumerable<Connection> selected, Guid connectionID)
        {
            foreach(Connection connection in selected)
            {
                if (connection.ID == connectionID)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Empties only the Credentials part; the connection type and group are kept.
        /// </summary>
        private static void RemoveCredentialEntry(Connection connection)
        {
            connection.Credentials.Domain = string.Empty;
            connection.Credentials.UserName = string.Empty;
            connection.Credentials.Password = string.Empty;
        }

        /// <summary>
        /// Clears the data-entry credentials and removes the first Credential type from the list.
        /// The match is remembered and removed after the loop, because removing it inside the
        /// foreach would change the collection being enumerated. If the type occurs more than once,
        /// the later copies stay.
        /// </summary>
        private static void RemoveDataEntry(Connection connection)
        {
            connection.DataEntry.Domain = string.Empty;
            connection.DataEntry.UserName = string.Empty;
            connection.DataEntry.Password = string.Empty;

            DataEntryConnectionTypeInfo entryConnectionType = null;

            foreach (DataEntryConnectionTypeInfo entry in connection.DataEntry.ConnectionTypes)
            {
                if (entry.DataEntryConnectionType == DataEntryConnectionType.Credential)
                {
                    entryConnectionType = entry;
                    break;
                }
            }

            if (entryConnectionType != null)
            {
                connection.DataEntry.ConnectionTypes.Remove(entryConnectionType);
            }
        }

        /// <summary>
        /// Does the same as RemoveDataEntry for the web fields and the first Web type.
        /// </summary>
        private static void RemoveWebEntry(Connection connection)
        {
            connection.DataEntry.WebDomain = string.Empty;
            connection.DataEntry.WebUserName = string.Empty;
            connection.DataEntry.WebPassword = string.Empty;

            DataEntryConnectionTypeInfo entryConnectionType = null;

            foreach (DataEntryConnectionTypeInfo entry in connection.DataEntry.ConnectionTypes)
            {
                if (entry.DataEntryConnectionType == DataEntryConnectionType.Web)
                {
                    entryConnectionType = entry;
                    break;
                }
            }

            if (entryConnectionType != null)
            {
                connection.DataEntry.ConnectionTypes.Remove(entryConnectionType);
            }
        }

        /// <summary>
        /// Fills the three static fields from the connection and reports whether any of them is
        /// non-empty. A user name alone is enough for true, and false comes back only when all
        /// three are null or empty. The fields keep the new values even when false is returned.
        /// </summary>
        private static bool SetCredentials(Connection connection)
        {
            domain = ConnectionManager.ExtractDomain(connection, false);
            username = ConnectionManager.ExtractUserName(connection, false);
            password = ConnectionManager.ExtractPassword(connection, false);

            if (string.IsNullOrEmpty(domain) && string.IsNullOrEmpty(username) && string.IsNullOrEmpty(password))
            {
                return false;
            }

            return true;
        }

        #endregion






    }
}
