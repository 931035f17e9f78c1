/*
 * Manages connection templates from two sources and builds new connections from them. Local
 * templates live in the options list and are saved through OptionManager, while shared templates
 * are kept in an in-memory list and are also written to or deleted from the current data source.
 * Per-type default templates, and the "my default" credential and private key entries, are
 * single-connection files named after a type ID in the default template directory. A missing
 * default template file makes the code build a fresh connection from the matching type descriptor,
 * and the Edit methods show a dialog and write the file only when the user confirms with OK.
 * Instances made from a template record the template's ID in TemplateSourceID and then get new
 * IDs, so they never share an identity with the template.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class TemplateManager
    {
        /// <summary>
        /// Shared templates are held only in memory. AddSharedTemplate and RemoveSharedTemplate
        /// update this list, and Templates and the shared lookups read it.
        /// </summary>
        private static readonly SortableBindingList<Connection> sharedTemplates =
            new SortableBindingList<Connection>();



        /// <summary>
        /// Returns the options' own list, so changes made through it only become persistent when
        /// OptionManager.SaveOptions runs, as AddLocalTemplate and RemoveLocalTemplate do.
        /// </summary>
        public static SortableBindingList<Connection> LocalTemplates
        {
            get { return OptionManager.Options.Templates; }

        }

        public static SortableBindingList<Connection> SharedTemplates
        {
            get { return sharedTemplates; }
        }

        /// <summary>
        /// Builds a new list on each call, so adding to or removing from the result never changes
        /// the shared or local collections.
        /// </summary>
        public static SortableBindingList<Connection> Templates
        {
            get
            {
                SortableBindingList<Connection> templates = new SortableBindingList<Connection>();
                templates.AddRange(SharedTemplates);
                templates.AddRange(LocalTemplates);

                // Orders the merged list by TemplateName with an ordinal, case-sensitive
                // comparison, so "Zeta" sorts before "alpha" because uppercase letters have lower
                // code points.
                templates.Sort((aConnection1, aConnection2) =>
                    string.Compare(
                        aConnection1.TemplateName.NullToEmpty(),
                        aConnection2.TemplateName, StringComparison.Ordinal
                    )
                );
                return templates;
            }


        }

        /// <summary>
        /// Removing the instance before adding it keeps the same object from being listed twice,
        /// and it moves a re-added template to the end of the list. RemoveLocalTemplate already
        /// saves the options, so this path saves twice, once after the removal and once after the
        /// add.
        /// </summary>
        public static void AddLocalTemplate(Connection connection)
        {
            RemoveLocalTemplate(connection);
            if (connection != null)
            {
                // Marking the connection as local and not shared keeps its flags in line with the
                // list that holds it.
                connection.SharedTemplate = false;
                connection.LocalTemplate = true;
                OptionManager.Options.Templates.Add(connection);
                OptionManager.SaveOptions(false);
            }
        }

        /// <summary>
        /// Replaces any shared template that has the same ID, so calling this again for an edited
        /// template updates it and does not add a duplicate. When addConnection is false, only the
        /// in-memory list changes and nothing is written to the data source.
        /// </summary>
        public static void AddSharedTemplate(Connection connection, bool addConnection=true)
        {
            if (connection != null)
            {
                // The flags are set before AddConnection runs, so the connection is marked as a
                // shared template when it is written to the data source.
                connection.SharedTemplate = true;
                connection.LocalTemplate = false;

                Guid id = connection.ID;
                // The lookup goes through the string form of the Guid, which matches
                // FindSharedTemplate's case-insensitive comparison of ID strings.
                Connection prevTempl = FindSharedTemplate(id.ToString());
                if (prevTempl != null)
                     SharedTemplates.Remove(prevTempl );

                if (addConnection)
                    ConnectionManager.AddConnection(ConnectionManager.DataSource, connection, true);


                SharedTemplates.Add(connection);
            }
        }

        /// <summary>
        /// Copies chosen parts of source onto destination, and destination then takes on the
        /// source's identity. Name and, at the end, ID are always copied. The other parts are
        /// controlled by the apply flags, and applyVPN is the only flag that defaults to false.
        /// Nothing happens when either argument is null.
        /// </summary>
        public static void ApplySpecificSettingsToTemplate(Connection destination, Connection source, bool applyHost = true, bool applyCredentials = true, bool applyDescription = true, bool applyGroup = true, bool applyVPN = false, bool applyInformation = true)
        {
            if (destination != null && source != null)
            {
                destination.Name = source.Name;

                if (applyHost)
                {
                    destination.Host = source.Host;
                }

                if (applyCredentials)
                {
                    destination.HostUserName = source.HostUserName;
                    destination.HostDomain = source.HostDomain;
                    destination.HostPassword = source.HostPassword;

                    // An empty CredentialConnectionID on the source leaves the destination's
                    // existing value in place instead of clearing it.
                    if (!string.IsNullOrEmpty(source.CredentialConnectionID))
                    {
                        destination.CredentialConnectionID = source.CredentialConnectionID;
                    }
                }

                if (applyDescription)
                {
                    destination.Description = source.Description;
                    destination.DescriptionRtf = source.DescriptionRtf;
                    destination.DescriptionUrl = source.DescriptionUrl;
                }
                
                // The group is copied only when the destination has none. A destination already in
                // "Servers" stays there even when the source is in "Lab".
                if (applyGroup && string.IsNullOrEmpty(destination.Group)) // Apply group if empty only
                {
                    destination.Group = source.Group;
                }

                if (applyVPN && source.VPN != null)
                {
                    // The destination receives the result of Clone and not the source's own VPN
                    // object. A null source VPN leaves the destination's VPN unchanged.
                    destination.VPN = source.VPN.Clone();
                }

                if (applyInformation)
                {
                    // Each custom field is copied with its title and hidden flag only when the
                    // source has a value. An empty CustomField1Value on the source keeps whatever
                    // the destination already had in all three of those properties.
                    if (!string.IsNullOrEmpty(source.MetaInformation.CustomField1Value))
                    {
                        destination.MetaInformation.CustomField1Value = source.MetaInformation.CustomField1Value;
                        destination.MetaInformation.CustomField1Title = source.MetaInformation.CustomField1Title;
                        destination.MetaInformation.CustomField1Hidden = source.MetaInformation.CustomField1Hidden;
                    }
                    if (!string.IsNullOrEmpty(source.MetaInformation.CustomField2Value))
                    {
                        destination.MetaInformation.CustomField2Value = source.MetaInformation.CustomField2Value;
                        destination.MetaInformation.CustomField2Title = source.MetaInformation.CustomField2Title;
                        destination.MetaInformation.CustomField2Hidden = source.MetaInformation.CustomField2Hidden;
                    }
                    if (!string.IsNullOrEmpty(source.MetaInformation.CustomField3Value))
                    {
                        destination.MetaInformation.CustomField3Value = source.MetaInformation.CustomField3Value;
                        destination.MetaInformation.CustomField3Title = source.MetaInformation.CustomField3Title;
                        destination.MetaInformation.CustomField3Hidden = source.MetaInformation.CustomField3Hidden;
                    }
                    if (!string.IsNullOrEmpty(source.MetaInformation.CustomField4Value))
                    {
                        destination.MetaInformation.CustomField4Value = source.MetaInformation.CustomField4Value;
                        destination.MetaInformation.CustomField4Title = source.MetaInformation.CustomField4Title;
                        destination.MetaInformation.CustomField4Hidden = source.MetaInformation.CustomField4Hidden;
                    }
                    if (!string.IsNullOrEmpty(source.MetaInformation.CustomField5Value))
                    {
                        destination.MetaInformation.CustomField5Value = source.MetaInformation.CustomField5Value;
                        destination.MetaInformation.CustomField5Title = source.MetaInformation.CustomField5Title;
                        destination.MetaInformation.CustomField5Hidden = source.MetaInformation.CustomField5Hidden;
                    }

                    // Unlike the custom fields, these asset and role properties are copied without
                    // any check, even when the source values are empty.
                    destination.MetaInformation.SerialNumber = source.MetaInformation.SerialNumber;
                    destination.MetaInformation.ServiceTag = source.MetaInformation.ServiceTag;
                    destination.MetaInformation.Site = source.MetaInformation.Site;
                    destination.MetaInformation.SupportServiceLevel = source.MetaInformation.SupportServiceLevel;
                    destination.MetaInformation.Architecture = source.MetaInformation.Architecture;
                    destination.MetaInformation.Cpu = source.MetaInformation.Cpu;
                    destination.MetaInformation.Memory = source.MetaInformation.Memory;
                    destination.MetaInformation.Monitors = source.MetaInformation.Monitors;
                    destination.MetaInformation.AssetTag = source.MetaInformation.AssetTag;
                    destination.MetaInformation.IsHyperVServer = source.MetaInformation.IsHyperVServer;
                    destination.MetaInformation.IsJumpHost = source.MetaInformation.IsJumpHost;
                    destination.MetaInformation.IsTerminalServer = source.MetaInformation.IsTerminalServer;
                    destination.MetaInformation.IsVMwareServer = source.MetaInformation.IsVMwareServer;
                    destination.MetaInformation.IsXenServer = source.MetaInformation.IsXenServer;
                    destination.MetaInformation.IsVirtualMachine = source.MetaInformation.IsVirtualMachine;
                    destination.MetaInformation.VirtualMachineName = source.MetaInformation.VirtualMachineName;
                }

                // The ID is copied last, so the destination ends up with the source's identity
                // after all other changes.
                destination.ID = source.ID;
            }
        }

        /// <summary>
        /// Loads or builds the default template for a type ID and, when reset is true, clears
        /// TemplateName and gives the result a new ID so it can be used as a new connection and not
        /// as the stored template. A null result, which allowNull or an unreadable file can
        /// produce, is returned without any reset.
        /// </summary>
        public static Connection CreateDefaultTypeTemplate(string defaultTemplateTypeId, bool allowNull, string currentGroup, bool reset = false)
        {
            Connection result = DoCreateDefaultTypeTemplate(defaultTemplateTypeId, allowNull, currentGroup);
            if (reset && result != null)
            {
                result.TemplateName = string.Empty;
                Connection.ResetID(result);
            }
            return result;
        }

        /// <summary>
        /// Passes a null group and keeps reset false, so the returned connection keeps the ID and
        /// template name stored in the file.
        /// </summary>
        public static Connection CreateDefaultTypeTemplate(string defaultTemplateTypeId, bool allowNull)
        {
            return CreateDefaultTypeTemplate(defaultTemplateTypeId, allowNull, null);
        }

        /// <summary>
        /// Goes through the typed overload with no subtype, allowNull false and no group, which
        /// means the result is always reset.
        /// </summary>
        public static Connection CreateDefaultTypeTemplate(ConnectionType connectionType)
        {
            return CreateDefaultTypeTemplate(connectionType, null, false, null);
        }

        /// <summary>
        /// Each typed overload turns its enum and subtype into the type ID string that names the
        /// template file, and it always asks for a reset copy.
        /// </summary>
        public static Connection CreateDefaultTypeTemplate(ConnectionType connectionType, string connectionSubType, bool allowNull, string currentGroup)
        {
            string id = ConnectionTypeManager.GetTypeID(connectionType, connectionSubType);
            return CreateDefaultTypeTemplate(id, allowNull, currentGroup, true);
        }

        public static Connection CreateDefaultTypeTemplate(GroupConnectionType connectionType, string connectionSubType, bool allowNull, string currentGroup)
        {
            string id = GroupConnectionTypeManager.GetTypeID(connectionType, connectionSubType);
            return CreateDefaultTypeTemplate(id, allowNull, currentGroup, true);
        }

        public static Connection CreateDefaultTypeTemplate(DataEntryConnectionType connectionType, string connectionSubType, bool allowNull, string currentGroup)
        {
            string id = DataEntryConnectionTypeManager.GetTypeID(connectionType, connectionSubType);
            return CreateDefaultTypeTemplate(id, allowNull, currentGroup, true);
        }

        public static Connection CreateDefaultTypeTemplate(CredentialResolverConnectionType connectionType, string connectionSubType, bool allowNull, string currentGroup)
        {
            string id = CredentialTypeManager.GetTypeID(connectionType, connectionSubType);
            return CreateDefaultTypeTemplate(id, allowNull, currentGroup, true);
        }

        public static Connection CreateDefaultTypeTemplate(ContactConnectionType connectionType, string connectionSubType, bool allowNull, string currentGroup)
        {
            string id = ContactTypeManager.GetTypeID(connectionType, connectionSubType);
            return CreateDefaultTypeTemplate(id, allowNull, currentGroup, true);
        }

        public static Connection CreateDefaultTypeTemplate(DocumentConnectionType connectionType, string connectionSubType, bool allowNull, string currentGroup)
        {
            string id = DocumentTypeManager.GetTypeID(connectionType, connectionSubType);
            return CreateDefaultTypeTemplate(id, allowNull, currentGroup, true);
        }

        /// <summary>
        /// Gives a ready-to-use copy of the template with this ID, searching local templates before
        /// shared ones. If no template matches, allowEmpty decides between returning null and
        /// returning a new RDPConfigured connection.
        /// </summary>
        public static Connection CreateFromTemplate(string id, bool allowEmpty = true)
        {
            Connection tmpl = FindTemplate(id);

            if (tmpl == null)
            {
                return allowEmpty ? null : ConnectionManager.CreateConnectionInstance(ConnectionType.RDPConfigured, true);
            }

            // Working on a copy leaves the stored template untouched when
            // InitializeTemplateInstance changes IDs, the security group and the shared flag.
            Connection aResult = tmpl.Copy(null);
            InitializeTemplateInstance(aResult);
            return aResult;
        }

        /// <summary>
        /// Reads the "my default" credential entry from Credentials.rdt. allowNull only covers a
        /// missing file. A file that exists but loads as null or as an empty array gives null even
        /// when allowNull is false.
        /// </summary>
        public static Connection CreateMyDefaultCredentials(bool allowNull = false)
        {
            string fileName = GetMyDefaultCredentialsFileName();
            if (!File.Exists(fileName))
            {
                if (allowNull)
                {
                    return null;
                }
                // The placeholder is a new Credential connection that is not saved.
                // EditMyDefaultCredentials relies on its empty credentials to know that it should
                // ask for a credential type first.
                Connection defaultResult = ConnectionManager.CreateConnectionInstance(ConnectionType.Credential, false);
                defaultResult.Name = BusinessResources.CredentialSourceMode_MyDefault;
                return defaultResult;
            }
            else
            {
                Connection[] result = SerializationManager.LoadObjectFromFile(fileName, typeof (Connection[])) as Connection[];
                if (result == null)
                {
                    return null;
                }
                if (result.Length == 0)
                {
                    return null;
                }
                // Only the first stored connection is used, which matches the single-element array
                // that SaveMyDefaultCredentialTypeTemplate writes. The display name is always
                // replaced by the localized resource text.
                result[0].Name = BusinessResources.CredentialSourceMode_MyDefault;
                return result[0];
            }
        }

        /// <summary>
        /// Same flow as CreateMyDefaultCredentials, but it uses PrivateKey.rdt and the private-key
        /// display name.
        /// </summary>
        public static Connection CreateMyDefaultPrivateKey(bool allowNull = false)
        {
            string fileName = GetMyDefaultPrivateKeyFileName();
            if (!File.Exists(fileName))
            {
                if (allowNull)
                {
                    return null;
                }
                Connection defaultResult = ConnectionManager.CreateConnectionInstance(ConnectionType.Credential, false);
                defaultResult.Name = BusinessResources.CreateMyDefaultPrivateKey_MyDefaultPrivateKey;
                return defaultResult;
            }
            else
            {
                Connection[] result = SerializationManager.LoadObjectFromFile(fileName, typeof (Connection[])) as Connection[];
                if (result == null)
                {
                    return null;
                }
                if (result.Length == 0)
                {
                    return null;
                }
                result[0].Name = BusinessResources.CreateMyDefaultPrivateKey_MyDefaultPrivateKey;
                return result[0];
            }
        }

        /// <summary>
        /// Loads the stored template without a reset, so the saved file keeps its ID and template
        /// name after editing. The file is rewritten only when the editor closes with OK.
        /// </summary>
        public static bool EditDefaultTypeTemplate(string defaultTemplateTypeId)
        {
            Connection currentConnection = CreateDefaultTypeTemplate(defaultTemplateTypeId, false, string.Empty, false);
            using (FrmConnectionBase frmConnectionEditor = ActionManager.GetFormConnectionEditor(currentConnection, null, ConnectionEditMode.Template, false))
            {
                // The connection type is locked in the editor because the file name depends on the
                // type ID, so a changed type would be saved under the wrong name.
                frmConnectionEditor.DisableChangeTypes = true;
                if (frmConnectionEditor.ShowDialog(UIManager.OwnerForm) == System.Windows.Forms.DialogResult.OK)
                {
                    SaveDefaultTypeTemplate(defaultTemplateTypeId, currentConnection);
                    return true;
                }
            }
            return false;
        }

        public static bool EditMyDefaultCredentials()
        {
            Connection currentConnection = CreateMyDefaultCredentials();
            // No credential type and no user name means nothing has been configured yet. The user
            // must first pick a credential type, and cancelling that dialog ends the edit without
            // saving.
            if (currentConnection.Credentials.CredentialType == CredentialResolverConnectionType.None && string.IsNullOrEmpty(currentConnection.Credentials.UserName))
            {
                using (FrmAddConnection frmAddConnection = new FrmAddConnection())
                {
                    frmAddConnection.IsChild = false;
                    frmAddConnection.AddConnectionType = AddConnectionType.Credentials;
                    if (frmAddConnection.ShowDialog(UIManager.OwnerForm) != System.Windows.Forms.DialogResult.OK)
                    {
                        return false;
                    }
                    // Only the chosen type and subtype are taken from the add dialog. The rest of
                    // the connection stays the one loaded or created above.
                    currentConnection.Credentials.CredentialType = frmAddConnection.CurrentConnection.Credentials.CredentialType;
                    currentConnection.Credentials.ConnectionSubType = frmAddConnection.CurrentConnection.Credentials.ConnectionSubType;
                }
            }
            using (FrmConnectionCredentials form = new FrmConnectionCredentials(currentConnection, ConnectionOverrideMode.None, ConnectionEditMode.Template, false))
            {
                form.SetAsMyDefaultCredentialsMode();
                if (form.ShowDialog(UIManager.OwnerForm) == System.Windows.Forms.DialogResult.OK)
                {
                    SaveMyDefaultCredentialTypeTemplate(currentConnection);
                    return true;
                }
            }
            return false;
        }

        public static bool EditMyDefaultPrivateKey()
        {
            Connection currentConnection = CreateMyDefaultPrivateKey();
            // The credential type is forced to PrivateKey each time, whatever the stored file
            // held, before the form is shown.
            currentConnection.Credentials.CredentialType = CredentialResolverConnectionType.PrivateKey;
            using (FrmConnectionCredentials form = new FrmConnectionCredentials(currentConnection, ConnectionOverrideMode.None, ConnectionEditMode.Template, false))
            {
                form.SetAsMyDefaultPrivateKeyMode();
                if (form.ShowDialog(UIManager.OwnerForm) == System.Windows.Forms.DialogResult.OK)
                {
                    SaveMyDefaultPrivateKeyTypeTemplate(currentConnection);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Matches case-insensitively on the Guid's string form. The Guid default format is
        /// hyphenated without braces, so "{...}" or an unhyphenated ID finds nothing. A null or
        /// empty ID returns null.
        /// </summary>
        public static Connection FindLocalTemplate(string id)
        {
            if (string.IsNullOrEmpty(id))
            {
                return null;
            }

            return LocalTemplates.FirstOrDefault(t => t.ID.ToString().ToUpper() == id.ToUpper());
        }

        public static Connection FindLocalTemplateByName(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }

            // Name matching ignores case, so "Default RDP" and "default rdp" find the same
            // template, and the first one in list order wins.
            return LocalTemplates.FirstOrDefault(t => t.TemplateName.ToUpper() == name.ToUpper());
        }

        public static Connection FindSharedTemplate(string id)
        {
            if (string.IsNullOrEmpty(id))
            {
                return null;
            }

            return SharedTemplates.FirstOrDefault(t => t.ID.ToString().ToUpper() == id.ToUpper());
        }

        public static Connection FindSharedTemplateByName(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }

            return SharedTemplates.FirstOrDefault(t => t.TemplateName.ToUpper() == name.ToUpper());
        }

        /// <summary>
        /// Local templates are searched before shared ones, so a local template with the same ID as
        /// a shared one hides it.
        /// </summary>
        public static Connection FindTemplate(string id)
        {
            if (string.IsNullOrEmpty(id))
            {
                return null;
            }

            return FindLocalTemplate(id) ?? FindSharedTemplate(id);
        }

        public static Connection FindTemplateByName(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            // A name in Guid form is treated as an ID. Otherwise the lookup order is the reverse
            // of FindTemplate, with shared names checked before local ones.
            if (name.IsGuid())
            {
                return FindTemplate(name);
            }

            return FindSharedTemplateByName(name) ?? FindLocalTemplateByName(name);
        }

        /// <summary>
        /// Falls back from TemplateName to Name and then to the localized default name, so the
        /// result is only empty when the connection is null.
        /// </summary>
        public static string GetTemplateName(Connection connection)
        {
            if (connection == null)
            {
                return string.Empty;
            }
            var templateName = connection.TemplateName;
            if (!string.IsNullOrEmpty(templateName))
            {
                return templateName;
            }

            if (!string.IsNullOrEmpty(connection.Name))
            {
                return connection.Name;
            }

            return BusinessResources.DefaultTemplateName;
        }

        /// <summary>
        /// Runs the same file-existence check as HasDefaultTypeTemplate.
        /// </summary>
        public static bool HasDefaultTemplate(string defaultTemplateTypeId)
        {
            string fileName = GetDefaultTypeTemplateFileName(defaultTemplateTypeId);
            return File.Exists(fileName);
        }

        public static bool HasDefaultTypeTemplate(string defaultTemplateTypeId)
        {
            string fileName = GetDefaultTypeTemplateFileName(defaultTemplateTypeId);
            return File.Exists(fileName);
        }

        /// <summary>
        /// Turns a fresh template copy into a normal connection. The template's IDs are recorded as
        /// source IDs before anything else changes.
        /// </summary>
        public static void InitializeTemplateInstance(Connection connection)
        {
            if (connection == null)
            {
                return;
            }
            SetTemplateSourceID(connection, true);

            // The template stores its security group by name. The name is resolved to a group ID
            // for this instance and then cleared so the instance does not carry a template-only
            // value.
            if (!string.IsNullOrEmpty(connection.TemplateSecurityGroup))
            {
                connection.SecurityGroup = SecurityManager.GetSecurityGroupIDByName(connection.TemplateSecurityGroup);
                connection.TemplateSecurityGroup = string.Empty;
            }

            connection.SharedTemplate = false; //when in the DB this is so must be removed else this instance is a template

            // template generated are to get a new ID
            connection.ID = Guid.NewGuid();
        }

        public static void RemoveLocalTemplate(Connection connection)
        {
            if (connection == null)
            {
                return;
            }

            // Persists the options straight away, so the removal survives even when the caller
            // saves nothing else.
            OptionManager.Options.Templates.Remove(connection);
            OptionManager.SaveOptions(false);
        }

        public static void RemoveSharedTemplate(Connection connection)
        {
            if (connection == null)
            {
                return;
            }

            // Removes the template from memory first, then from the offline store, then deletes it
            // from the current data source.
            SharedTemplates.Remove(connection);
            OfflineManager.RemoveConnection(connection, null);
            ConnectionManager.DeleteConnection(ConnectionManager.DataSource, connection);
        }

        /// <summary>
        /// Deleting the file means the next CreateDefaultTypeTemplate call builds the default from
        /// the type descriptors again. A missing file is not an error.
        /// </summary>
        public static void ResetDefaultTypeTemplate(string defaultTemplateTypeId)
        {
            string fileName = GetDefaultTypeTemplateFileName(defaultTemplateTypeId);
            if (!File.Exists(fileName))
            {
                return;
            }
            File.Delete(fileName);
        }

        /// <summary>
        /// Loads the my-default credential entry and runs its resolver with the session as
        /// destination. The resolver is returned so callers can read what it resolved.
        /// </summary>
        public static CredentialMyDefaultResolver ResolveMyDefaultCredentials()
        {
            Connection mdc = CreateMyDefaultCredentials();
            CredentialMyDefaultResolver mdcResolver = new CredentialMyDefaultResolver(mdc.Credentials);
            mdcResolver.Execute(mdc.Credentials, mdc, CredentialRepositoryDestination.Session);
            return mdcResolver;
        }

        public static Connection SelectTemplate()
        {
            return SelectTemplate(false, null);
        }

        /// <summary>
        /// Limits the picker to the given template IDs, skipping any that no longer exist, in
        /// ordinal TemplateName order. A null or empty array shows the picker with no list, but if
        /// every ID is unknown an empty array is passed instead.
        /// </summary>
        public static Connection SelectTemplate(Guid[] templatesID)
        {
            if (templatesID == null || templatesID.Length == 0)
                return SelectTemplate(false, null);

            var templ = new SortableBindingList<Connection>();
            foreach (Guid id in templatesID)
            {
                Connection tmpl = FindTemplate(id.ToString());
                if (tmpl != null)
                    templ.Add(tmpl);
            }
            templ.Sort((aConnection1, aConnection2) =>
                string.Compare(
                    aConnection1.TemplateName.NullToEmpty(),
                    aConnection2.TemplateName, StringComparison.Ordinal
                )
            );

            return SelectTemplate(false, templ.ToArray());
        }



        /// <summary>
        /// Cancel gives null. OK gives a copy of the chosen template with its source ID recorded,
        /// and with new IDs unless keepId is true. Any other dialog result gives a new
        /// RDPConfigured connection.
        /// </summary>
        public static Connection SelectTemplate(bool keepId, Connection[] templates)
        {
            using (FrmSelectTemplate frmSelectTemplate = new FrmSelectTemplate(false))
            {
                frmSelectTemplate.Templates = templates;
                switch (frmSelectTemplate.ShowDialog(UIManager.OwnerForm))
                {
                    case System.Windows.Forms.DialogResult.Cancel:
                        return null;
                    case System.Windows.Forms.DialogResult.OK:
                        // Copying keeps changes to the new connection, including ID resets, away
                        // from the stored template.
                        Connection connection = frmSelectTemplate.CurrentTemplate.Copy(null);
                        SetTemplateSourceID(connection, !keepId);
                        return connection;
                    default:
                        return ConnectionManager.CreateConnectionInstance(ConnectionType.RDPConfigured, true);
                }
            }
        }

        /// <summary>
        /// Returns null when the dialog is not confirmed with OK. An OK with nothing selected
        /// returns an empty array, which callers can tell apart from a cancel.
        /// </summary>
        public static Guid[] SelectTemplatesID()
        {
            var selectedTemplatesID = new List<Guid>();

            using (FrmSelectTemplate frmSelectTemplate = new FrmSelectTemplate(false))
            {
                frmSelectTemplate.MultiSelect = true;
                frmSelectTemplate.AllowBlankTemplate = false;
                // Unlike SelectTemplate, this dialog is shown without UIManager.OwnerForm as its
                // owner.
                if (frmSelectTemplate.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    foreach (Guid id in frmSelectTemplate.SelectedTemplatesID)
                    {
                        selectedTemplatesID.Add(id);
                    }
                }
                else
                    return null;
            }

            return selectedTemplatesID.ToArray();
        }

        /// <summary>
        /// Expects a non-null connection. TemplateSourceID has to be set before ResetID runs, or it
        /// would hold the new ID and not the template's ID.
        /// </summary>
        public static void SetTemplateSourceID(Connection connection, bool resetID)
        {
            connection.TemplateSourceID = connection.ID.ToString();

            if (resetID)
            {
                Connection.ResetID(connection);
            }

            // Only the direct entries in Children are handled. Each child records its own former
            // ID and, when resetID is true, gets a new one.
            foreach (Connection child in connection.Children)
            {
                child.TemplateSourceID = child.ID.ToString();

                if (resetID)
                {
                    Connection.ResetID(child);
                }
            }
        }

        /// <summary>
        /// Puts a template into the caller's group only when the template has no group of its own.
        /// With Group empty and currentGroup "Lab", the group becomes "Lab", and a null or empty
        /// currentGroup leaves the template as it is.
        /// </summary>
        private static Connection ApplyCurrentGroup(Connection template, string currentGroup)
        {
            if (template == null)
            {
                return null;
            }
            if (string.IsNullOrEmpty(currentGroup))
            {
                return template;
            }
            if (string.IsNullOrEmpty(template.Group))
            {
                template.Group = currentGroup;
            }
            return template;
        }

        /// <summary>
        /// With no saved file and allowNull false, the type ID is checked against the registries in
        /// a fixed order: connection, credential, contact, document, then group types. The first
        /// match decides the kind of connection built, and an ID found in none of them gives an
        /// RDPConfigured connection.
        /// </summary>
        private static Connection DoCreateDefaultTypeTemplate(string defaultTemplateTypeId, bool allowNull, string currentGroup)
        {
            string fileName = GetDefaultTypeTemplateFileName(defaultTemplateTypeId);
            if (!File.Exists(fileName))
            {
                if (allowNull)
                {
                    return null;
                }
                ConnectionTypeDescriptor connectionTypeDescriptor = FindConnectionTypeDescriptorFromDefaultTypeTemplateID(defaultTemplateTypeId);
                if (connectionTypeDescriptor != null)
                {
                    ConnectionType connectionType = connectionTypeDescriptor.ConnectionType;
                    Connection aResult = ConnectionManager.CreateConnectionInstance(connectionType, false);
                    aResult.ConnectionSubType = connectionTypeDescriptor.SubType;
                    return ApplyCurrentGroup(aResult, currentGroup);
                }
                CredentialResolverConnectionTypeDescriptor credentialResolverConnectionTypeDescriptor = FindCredentialResolverConnectionTypeDescriptorFromDefaultTypeTemplateID(defaultTemplateTypeId);
                if (credentialResolverConnectionTypeDescriptor != null)
                {
                    // Credential type IDs produce a Credential connection, with the resolver type
                    // and subtype stored on its Credentials object and not on the connection
                    // itself.
                    Connection contactResult = ConnectionManager.CreateConnectionInstance(ConnectionType.Credential, false);
                    contactResult.Credentials.CredentialType = credentialResolverConnectionTypeDescriptor.ConnectionType;
                    contactResult.Credentials.ConnectionSubType = credentialResolverConnectionTypeDescriptor.SubType;
                    return ApplyCurrentGroup(contactResult, currentGroup);
                }
                ContactTypeDescriptor contactTypeDescriptor = FindContactTypeDescriptorFromDefaultTypeTemplateID(defaultTemplateTypeId);
                if (contactTypeDescriptor != null)
                {
                    // Contact types are stored in MetaInformation, while document and group types
                    // below use their own Document and GroupDetails objects.
                    Connection cresult = ConnectionManager.CreateConnectionInstance(ConnectionType.Contact, false);
                    cresult.MetaInformation.ContactType = contactTypeDescriptor.ConnectionType;
                    cresult.MetaInformation.ConnectionSubType = contactTypeDescriptor.SubType;
                    return ApplyCurrentGroup(cresult, currentGroup);
                }
                DocumentTypeDescriptor documentTypeDescriptor = FindDocumentTypeDescriptorFromDefaultTypeTemplateID(defaultTemplateTypeId);
                if (documentTypeDescriptor != null)
                {
                    DocumentConnectionType documentConnectionType = documentTypeDescriptor.ConnectionType;
                    var documentResult = ConnectionManager.CreateConnectionInstance(ConnectionType.Document, false);
                    documentResult.Document.DocumentType = documentConnectionType;
                    documentResult.Document.ConnectionSubType = documentTypeDescriptor.SubType;
                    return ApplyCurrentGroup(documentResult, currentGroup);
                }
                GroupConnectionTypeDescriptor groupTypeDescriptor = FindGroupTypeDescriptorFromDefaultTypeTemplateID(defaultTemplateTypeId);
                if (groupTypeDescriptor != null)
                {
                    Connection groupResult = ConnectionManager.CreateConnectionInstance(ConnectionType.Group, false);
                    groupResult.GroupDetails.GroupType = groupTypeDescriptor.ConnectionType;
                    groupResult.GroupDetails.ConnectionSubType = groupTypeDescriptor.SubType;
                    return ApplyCurrentGroup(groupResult, currentGroup);
                }
                return ApplyCurrentGroup(ConnectionManager.CreateConnectionInstance(ConnectionType.RDPConfigured, false), currentGroup);
            }
            else
            {
                // A saved file is used in place of the descriptor defaults, but only its first
                // connection is used, and the current group still applies when the saved template
                // has no group.
                Connection[] result = SerializationManager.LoadObjectFromFile(fileName, typeof (Connection[])) as Connection[];
                if (result == null)
                {
                    return null;
                }
                if (result.Length == 0)
                {
                    return null;
                }

                return ApplyCurrentGroup(result[0], currentGroup);
            }
        }

        /// <summary>
        /// Compares TypeID with plain string equality, which is exact and case-sensitive, and
        /// returns the first descriptor that matches or null. The four lookups below work the same
        /// way on their own registries.
        /// </summary>
        private static ConnectionTypeDescriptor FindConnectionTypeDescriptorFromDefaultTypeTemplateID(string defaultTemplateTypeId)
        {
            foreach (ConnectionTypeDescriptor descriptor in ConnectionTypeManager.Descriptors)
            {
                if (descriptor.TypeID == defaultTemplateTypeId)
                {
                    return descriptor;
                }
            }
            return null;
        }

        private static ContactTypeDescriptor FindContactTypeDescriptorFromDefaultTypeTemplateID(string defaultTemplateTypeId)
        {
            foreach (ContactTypeDescriptor descriptor in ContactTypeManager.Descriptors)
            {
                if (descriptor.TypeID == defaultTemplateTypeId)
                {
                    return descriptor;
                }
            }
            return null;
        }

        private static CredentialResolverConnectionTypeDescriptor FindCredentialResolverConnectionTypeDescriptorFromDefaultTypeTemplateID(string defaultTemplateTypeId)
        {
            foreach (CredentialResolverConnectionTypeDescriptor descriptor in CredentialTypeManager.Descriptors)
            {
                if (descriptor.TypeID == defaultTemplateTypeId)
                {
                    return descriptor;
                }
            }
            return null;
        }

        private static DocumentTypeDescriptor FindDocumentTypeDescriptorFromDefaultTypeTemplateID(string defaultTemplateTypeId)
        {
            foreach (DocumentTypeDescriptor descriptor in DocumentTypeManager.Descriptors)
            {
                if (descriptor.TypeID == defaultTemplateTypeId)
                {
                    return descriptor;
                }
            }
            return null;
        }

        private static GroupConnectionTypeDescriptor FindGroupTypeDescriptorFromDefaultTypeTemplateID(string defaultTemplateTypeId)
        {
            foreach (GroupConnectionTypeDescriptor descriptor in GroupConnectionTypeManager.Descriptors)
            {
                if (descriptor.TypeID == defaultTemplateTypeId)
                {
                    return descriptor;
                }
            }
            return null;
        }

        /// <summary>
        /// The type ID becomes the file name as given, so an ID "X" maps to "X.rdt" in the default
        /// template directory.
        /// </summary>
        private static string GetDefaultTypeTemplateFileName(string defaultTemplateTypeId)
        {
            return Path.Combine(FileManager.DefaultTypeTemplateDirectory, defaultTemplateTypeId + ".rdt");
        }

        /// <summary>
        /// The my-default credential and private key entries use fixed file names in the same
        /// directory as the per-type templates.
        /// </summary>
        private static string GetMyDefaultCredentialsFileName()
        {
            return Path.Combine(FileManager.DefaultTypeTemplateDirectory, "Credentials.rdt"); 
        }

        private static string GetMyDefaultPrivateKeyFileName()
        {
            return Path.Combine(FileManager.DefaultTypeTemplateDirectory, "PrivateKey.rdt");
        }

        /// <summary>
        /// Writes the connection as a one-element array, which is the shape
        /// DoCreateDefaultTypeTemplate reads back before taking element zero. Any earlier file for
        /// this type ID is replaced through the export call.
        /// </summary>
        private static void SaveDefaultTypeTemplate(string defaultTemplateTypeId, Connection connection)
        {
            Connection[] connections = new Connection[] { connection };
            ImportExportManager.ExportToRDMFile(GetDefaultTypeTemplateFileName(defaultTemplateTypeId), connections, true, true, false, null);
        }

        private static void SaveMyDefaultCredentialTypeTemplate(Connection connection)
        {
            Connection[] connections = new Connection[] { connection };
            ImportExportManager.ExportToRDMFile(GetMyDefaultCredentialsFileName(), connections, true, true, false, null);
        }

        private static void SaveMyDefaultPrivateKeyTypeTemplate(Connection connection)
        {
            Connection[] connections = new Connection[] { connection };
            ImportExportManager.ExportToRDMFile(GetMyDefaultPrivateKeyFileName(), connections, true, true, false, null);
        }
    }
}
