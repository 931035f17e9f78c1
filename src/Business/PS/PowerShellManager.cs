/*
 * Registers a PowerShell snap-in and defines the wrapper object that its cmdlets hand to scripts.
 * RDMPSSnapIn's constructor sets up the process before PowerShell reads its Cmdlets, Formats and
 * Name properties: it moves the working directory, publishes the snap-in's folder in an
 * environment variable, sets PowerShellManager.IsPowerShell and runs the first phase of
 * application start-up. The cmdlet and format lists are built on first read and cached in fields.
 * Session wraps an ISession2 and, when the cast succeeds, also holds the same object as a
 * Connection. Most members pass straight through to the wrapped session, while Children converts
 * between Session wrappers and Connection arrays.
 */
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.IO;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Reflection;
using Daldevel.Utils;
using Daldevel.RemoteDesktopManager.Business.PS.Commands;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business.PS
{
    #region PowerShell special

    /// <summary>
    /// RunInstaller(true) lets installer tooling such as InstallUtil find and run this class when
    /// the assembly is installed.
    /// </summary>
    [RunInstaller(true)]
    public class RDMPSSnapIn : CustomPSSnapIn
    {
        /// <summary>
        /// Null until the first read of Cmdlets, which fills it; later reads reuse the same
        /// collection.
        /// </summary>
        Collection<CmdletConfigurationEntry> cmdlets;
        /// <summary>
        /// Null until the first read of Formats, which fills it the same way.
        /// </summary>
        Collection<FormatConfigurationEntry> formats;

        /// <summary>
        /// Does start-up work when the snap-in object is created. Any exception is caught and shown
        /// instead of rethrown, so the object is still constructed, but the steps after the one
        /// that threw are skipped.
        /// </summary>
        public RDMPSSnapIn()
        {
            try
            {
                // Makes relative paths resolve against the folder of
                // SystemManager.AssemblyExecutingLocation. GetDirectoryName yields null or empty
                // for an empty or root path, and the current directory is then left as it was.
                var directory = Path.GetDirectoryName(SystemManager.AssemblyExecutingLocation);
                if (!string.IsNullOrEmpty(directory))
                    Directory.SetCurrentDirectory(directory);

                // This is the folder holding this assembly, which can differ from the folder used
                // above. SetEnvironmentVariable with two arguments sets the value for the current
                // process only.
                var snap_directory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                Environment.SetEnvironmentVariable("PreLoadSQLite_BaseDirectory", snap_directory);

                // Set before InitializePhaseOne, so the flag is already true while that call runs.
                PowerShellManager.IsPowerShell = true;
                // Only phase one of initialization is run from this class, with null as its first
                // argument.
                ApplicationManager.InitializePhaseOne(null, new RemoteDesktopManagerDescriptor());
            }
            catch (Exception ex)
            {
                // ex.ToString() shows the exception type, message and stack trace in a Windows
                // Forms dialog, which blocks the constructor until it is dismissed.
                System.Windows.Forms.MessageBox.Show(ex.ToString());        
            }
        }

        public static string SnapInName
        {
            get
            {
                Version productInformation = new Version(Daldevel.Utils.FileUtils.GetFileVersion(SystemManager.AssemblyExecutingLocation));
                return string.Format("Remote.Desktop.Manager.{0}.{1}.{2}", productInformation.Major, productInformation.Minor, productInformation.Build);
            }
        }

        /// <summary>
        /// Maps each cmdlet name to the type that implements it, and each entry names RDM-Help.xml
        /// as its help file. The hyphenated names and the newer names are separate entries, most
        /// bound to different types, so both spellings stay callable.
        /// </summary>
        public override Collection<CmdletConfigurationEntry> Cmdlets
        {
            get
            {
                // Null only before the first read; after that the cached list is returned without
                // being rebuilt.
                if (this.cmdlets == null)
                {
                    //Deprecated CommandLet
                    this.cmdlets = new Collection<CmdletConfigurationEntry>();
                    cmdlets.Add(new CmdletConfigurationEntry("Get-RDM-DataSource", typeof(GetRDMDatasourceCommandClassic), "RDM-Help.xml"));//Deprecated
                    cmdlets.Add(new CmdletConfigurationEntry("Set-RDM-DataSource", typeof(SetRDMDatasourceCommandClassic), "RDM-Help.xml"));//Deprecated

                    //new command without -
                    cmdlets.Add(new CmdletConfigurationEntry("Get-RDMDataSource", typeof(GetRDMDatasourceCommand), "RDM-Help.xml"));
                    cmdlets.Add(new CmdletConfigurationEntry("Get-RDMCurrentDataSource", typeof(GetRDMCurrentDatasourceCommand), "RDM-Help.xml"));
                    cmdlets.Add(new CmdletConfigurationEntry("Set-RDMDataSource", typeof(SetRDMDatasourceCommand), "RDM-Help.xml"));
                    cmdlets.Add(new CmdletConfigurationEntry("New-RDMDataSource", typeof(NewRDMDatasourceCommand), "RDM-Help.xml"));
                    cmdlets.Add(new CmdletConfigurationEntry("Set-RDMCurrentDataSource", typeof(SetRDMCurrentDatasourceCommand), "RDM-Help.xml"));
                    cmdlets.Add(new CmdletConfigurationEntry("Remove-RDMCurrentDataSource", typeof(RemoveRDMDatasourceCommand), "RDM-Help.xml"));
                    cmdlets.Add(new CmdletConfigurationEntry("Set-RDMDataSourceProperty", typeof(SetRDMDatasourcePropertyCommand), "RDM-Help.xml"));
                    cmdlets.Add(new CmdletConfigurationEntry("Get-RDMDataSourceProperty", typeof(GetRDMDatasourcePropertyCommand), "RDM-Help.xml"));

                    //Deprecated CommandLet
                    cmdlets.Add(new CmdletConfigurationEntry("Get-RDM-Session", typeof(GetRDMSessionCommandClassic), "RDM-Help.xml"));//Deprecated
                    cmdlets.Add(new CmdletConfigurationEntry("Open-RDM-Session", typeof(OpenRDMConnectionCommandClassic), "RDM-Help.xml"));//Deprecated
                    cmdlets.Add(new CmdletConfigurationEntry("Close-RDM-Session", typeof(CloseRDMSessionCommandClassic), "RDM-Help.xml"));//Deprecated
                    cmdlets.Add(new CmdletConfigurationEntry("Remove-RDM-Session", typeof(RemoveRDMSessionCommandClassic), "RDM-Help.xml"));//Deprecated
                    cmdlets.Add(new CmdletConfigurationEntry("New-RDM-Session", typeof(NewRDMSessionCommandClassic), "RDM-Help.xml"));//Deprecated
                    cmdlets.Add(new CmdletConfigurationEntry("Set-RDM-Session", typeof(SetRDMSessionCommandClassic), "RDM-Help.xml"));//Deprecated

                    //new command without -
                    cmdlets.Add(new CmdletConfigurationEntry("Get-RDMSession", typeof(GetRDMSessionCommand), "RDM-Help.xml"));
                    cmdlets.Add(new CmdletConfigurationEntry("Open-RDMSession", typeof(OpenRDMSessionCommand), "RDM-Help.xml"));
                    cmdlets.Add(new CmdletConfigurationEntry("Close-RDMSession", typeof(CloseRDMSessionCommand), "RDM-Help.xml"));
                    cmdlets.Add(new CmdletConfigurationEntry("Remove-RDMSession", typeof(RemoveRDMSessionCommand), "RDM-Help.xml"));
                    cmdlets.Add(new CmdletConfigurationEntry("New-RDMSession", typeof(NewRDMSessionCommand), "RDM-Help.xml"));
                    cmdlets.Add(new CmdletConfigurationEntry("Set-RDMSession", typeof(SetRDMSessionCommand), "RDM-Help.xml"));
                    cmdlets.Add(new CmdletConfigurationEntry("Export-RDMSession", typeof(ExportRDMSessionCommand), "RDM-Help.xml"));

                    //Deprecated Command
                    cmdlets.Add(new CmdletConfigurationEntry("Set-RDM-Password", typeof(SetRDMPasswordCommandClassic), "RDM-Help.xml"));
                    cmdlets.Add(new CmdletConfigurationEntry("Get-RDM-Password", typeof(GetRDMPasswordCommandClassic), "RDM-Help.xml"));

                    //new command without -
                    cmdlets.Add(new CmdletConfigurationEntry("Set-RDMSessionPassword", typeof(SetRDMSessionPasswordCommand), "RDM-Help.xml"));
                    cmdlets.Add(new CmdletConfigurationEntry("Get-RDMSessionPassword", typeof(GetRDMSessionPasswordCommand), "RDM-Help.xml"));
                    

                    //Deprecated Command
                    cmdlets.Add(new CmdletConfigurationEntry("Set-RDM-UserName", typeof(SetRDMUsernameCommandClassic), "RDM-Help.xml"));
                    cmdlets.Add(new CmdletConfigurationEntry("Get-RDM-UserName", typeof(GetRDMUsernameCommandClassic), "RDM-Help.xml"));

                    //new command without -
                    cmdlets.Add(new CmdletConfigurationEntry("Set-RDMSessionUserName", typeof(SetRDMSessionUsernameCommand), "RDM-Help.xml"));
                    cmdlets.Add(new CmdletConfigurationEntry("Get-RDMSessionUserName", typeof(GetRDMSessionUsernameCommand), "RDM-Help.xml"));

                    //Deprecated Command
                    cmdlets.Add(new CmdletConfigurationEntry("Set-RDM-Domain", typeof(SetRDMDomainCommandClassic), "RDM-Help.xml"));
                    cmdlets.Add(new CmdletConfigurationEntry("Get-RDM-Domain", typeof(GetRDMDomainCommandClassic), "RDM-Help.xml"));

                    //new command without -
                    cmdlets.Add(new CmdletConfigurationEntry("Set-RDMSessionDomain", typeof(SetRDMSessionDomainCommand), "RDM-Help.xml"));
                    cmdlets.Add(new CmdletConfigurationEntry("Get-RDMSessionDomain", typeof(GetRDMSessionDomainCommand), "RDM-Help.xml"));

                    //Deprecated CommandLet
                    cmdlets.Add(new CmdletConfigurationEntry("Set-RDM-Property", typeof(SetRDMPropertyCommandClassic), "RDM-Help.xml"));
                    cmdlets.Add(new CmdletConfigurationEntry("Get-RDM-Property", typeof(GetRDMPropertyCommandClassic), "RDM-Help.xml"));
                    // These two newer names sit under the deprecated heading but are bound to
                    // non-Classic types, like the other newer names.
                    cmdlets.Add(new CmdletConfigurationEntry("Set-RDMSessionProperty", typeof(SetRDMSessionPropertyCommand), "RDM-Help.xml"));
                    cmdlets.Add(new CmdletConfigurationEntry("Get-RDMSessionProperty", typeof(GetRDMSessionPropertyCommand), "RDM-Help.xml"));

                    //Deprecated
                    cmdlets.Add(new CmdletConfigurationEntry("Get-RDM-Template", typeof(GetRDMTemplateCommandClassic), "RDM-Help.xml"));//Deprecated

                    //new command without -
                    cmdlets.Add(new CmdletConfigurationEntry("Get-RDMTemplate", typeof(GetRDMTemplateCommand), "RDM-Help.xml"));

                    // Update-RDMUI has only one spelling and no Classic counterpart.
                    cmdlets.Add(new CmdletConfigurationEntry("Update-RDMUI", typeof(UpdateRDMUICommand), "RDM-Help.xml"));

                    // The security group cmdlets have no Classic types. Get-RDM-SecurityGroup and
                    // Get-RDMSecurityGroup are both bound to GetRDMSecurityGroupCommand, so both
                    // names run the same code.
                    cmdlets.Add(new CmdletConfigurationEntry("Set-RDM-SecurityGroup", typeof(SetRDMSecurityGroupCommand), "RDM-Help.xml"));
                    cmdlets.Add(new CmdletConfigurationEntry("Get-RDM-SecurityGroup", typeof(GetRDMSecurityGroupCommand), "RDM-Help.xml"));
                    cmdlets.Add(new CmdletConfigurationEntry("New-RDM-SecurityGroup", typeof(NewRDMSecurityGroupCommand), "RDM-Help.xml"));
                    cmdlets.Add(new CmdletConfigurationEntry("Get-RDMSecurityGroup", typeof(GetRDMSecurityGroupCommand), "RDM-Help.xml"));
                    cmdlets.Add(new CmdletConfigurationEntry("Remove-RDMSecurityGroup", typeof(RemoveRDMSecurityGroupCommand), "RDM-Help.xml"));
                    cmdlets.Add(new CmdletConfigurationEntry("Set-RDMSecurityGroupProperty", typeof(SetRDMSecurityGroupPropertyCommand), "RDM-Help.xml"));

                    // Role and user cmdlets are registered only under unhyphenated names.
                    cmdlets.Add(new CmdletConfigurationEntry("New-RDMRole", typeof(NewRDMRoleCommand), "RDM-Help.xml"));
                    cmdlets.Add(new CmdletConfigurationEntry("Set-RDMRole", typeof(SetRDMRoleCommand), "RDM-Help.xml"));
                    cmdlets.Add(new CmdletConfigurationEntry("Get-RDMRole", typeof(GetRDMRoleCommand), "RDM-Help.xml"));
                    cmdlets.Add(new CmdletConfigurationEntry("Remove-RDMRole", typeof(RemoveRDMRoleCommand), "RDM-Help.xml"));
                    cmdlets.Add(new CmdletConfigurationEntry("Set-RDMRoleProperty", typeof(SetRDMRolePropertyCommand), "RDM-Help.xml"));

                    cmdlets.Add(new CmdletConfigurationEntry("New-RDMUser", typeof(NewRDMUserCommand), "RDM-Help.xml"));
                    cmdlets.Add(new CmdletConfigurationEntry("Get-RDMUser", typeof(GetRDMUserCommand), "RDM-Help.xml"));
                    cmdlets.Add(new CmdletConfigurationEntry("Set-RDMUser", typeof(SetRDMUserCommand), "RDM-Help.xml"));
                    cmdlets.Add(new CmdletConfigurationEntry("Remove-RDMUser", typeof(RemoveRDMUserCommand), "RDM-Help.xml"));
                    cmdlets.Add(new CmdletConfigurationEntry("Set-RDMUserGroupRights", typeof(SetRDMUserGroupRightsCommand), "RDM-Help.xml"));
                    cmdlets.Add(new CmdletConfigurationEntry("Set-RDMUserSecurity", typeof(SetRDMUserSecurityCommand), "RDM-Help.xml"));
                    cmdlets.Add(new CmdletConfigurationEntry("Set-RDMUserProperty", typeof(SetRDMUserPropertyCommand), "RDM-Help.xml"));
                    cmdlets.Add(new CmdletConfigurationEntry("Add-RDMUserRole", typeof(AddRDMUserRoleCommand), "RDM-Help.xml"));
                    cmdlets.Add(new CmdletConfigurationEntry("Remove-RDMUserRole", typeof(RemoveRDMUserRoleCommand), "RDM-Help.xml"));
                }
                return this.cmdlets;
            }
        }

        public override string Description
        {
            get
            {
                return "Remote Desktop Manager SnapIn";
            }
        }

        /// <summary>
        /// Lists the format data PowerShell loads to lay out output objects. It holds a single file
        /// and is cached like Cmdlets.
        /// </summary>
        public override Collection<FormatConfigurationEntry> Formats
        {
            get
            {
                if (this.formats == null)
                {
                    this.formats = new Collection<FormatConfigurationEntry>();
                    formats.Add(new FormatConfigurationEntry("RDM.Format.ps1xml"));
                }
                return this.formats;
            }
        }

        /// <summary>
        /// Recomputed from SnapInName on every read, so it follows the file version of the
        /// executing assembly.
        /// </summary>
        public override string Name
        {
            get
            {
                return SnapInName;
            }
        }

        public override string Vendor
        {
            get
            {
                return "Daldevel inc.";
            }
        }
    }

    /// <summary>
    /// Object handed to PowerShell scripts for one session. All members that pass through use the
    /// ISession2. Children uses the Connection view, which is null when the session is not a
    /// Connection; Children then reads as empty and ignores writes.
    /// </summary>
    public class Session
    {
        /// <summary>
        /// Both fields refer to the same object. A null session2 leaves both null, and every member
        /// that reads session then throws NullReferenceException.
        /// </summary>
        public Session(global::RemoteDesktopManager.AddOn.ISession2 session2)
        {
            session = session2;
            // The as cast yields null instead of throwing when the session is not a Connection.
            connection = session2 as Connection;
        }

        /// <summary>
        /// Read by Children and by the Children setter of other Session objects to unwrap them back
        /// to Connection.
        /// </summary>
        internal Connection connection { get; set; }

        internal global::RemoteDesktopManager.AddOn.ISession2 session { get; set; }

        public global::RemoteDesktopManager.AddOn.ISessionAddOnData AddOnData
        {
            get
            {
                return session.AddOnData; 
            }
        }

        /// <summary>
        /// Typed as object so scripts can assign arrays or ArrayLists of mixed items. Each read
        /// wraps every child in a new Session, so wrappers are not the same objects between reads.
        /// Editing the returned list changes nothing until it is assigned back.
        /// </summary>
        public object Children
        {
            get
            {
                // A session that is not a Connection reports an empty list, never null.
                if (connection == null)
                    return new ArrayList();

                return new ArrayList(connection.Children.Select(c=> new Session(c)).ToList());
                
            }
            set
            {
                // Writes are dropped when the session is not a Connection. Any value whose type
                // matches none of the branches below, including null, leaves Children unchanged.
                if (connection != null)
                {
                    // The typed arrays are tested first because array covariance makes both
                    // Connection[] and Session[] also match object[]. Reordering would send them
                    // through the slower mixed-item branch.
                    if (value is Connection[])
                        connection.Children = value as Connection[];
                    else if (value is Session[])
                    {
                        // Sessions without a Connection are dropped, so the new count can be lower
                        // than the input. For example, three Sessions of which one wraps a
                        // non-Connection give two children.
                        connection.Children = (value as Session[]).Select(s => s.connection).Where(c => c != null).ToArray();
                    }
                    else if (value is object[])
                    {
                        // Handles mixed arrays such as those built by PowerShell @(...) literals.
                        // A Session item is unwrapped, a Connection item is kept as is, and
                        // anything else is dropped.
                        var conn =
                                (from v in (value as object[])
                                 let session = v as Session
                                 select session != null ? session.connection : v as Connection)
                                .Where(c => c != null).ToArray();
                        connection.Children = conn;
                    }
                    else if (value is ArrayList)
                    {
                        // Uses the same unwrapping for ArrayList, the type the getter returns, so
                        // a list read from Children can be edited and assigned back.
                        var connections = (from v in (value as ArrayList).Cast<object>()
                                    let session = v as Session
                                    select session != null ? session.connection : v as Connection)
                                   .Where(c => c != null).ToArray();

                        connection.Children = connections;
                    }
                }

            }
        }

        /// <summary>
        /// This and the members below read or write the wrapped ISession2 directly. Members without
        /// a setter are read-only to scripts.
        /// </summary>
        public string ConnectionSubType
        {
            get
            { 
                return session.ConnectionSubType;
            }
            set
            {
                session.ConnectionSubType = value;
            }
        }

        public string ConnectionTypeName
        {
            get
            { 
                return session.ConnectionTypeName;
            }
        }

        public string CreatedBy
        {
            get
            {
                return session.CreatedBy;
            }
        }

        public DateTime? CreationDateTime
        {
            get
            {
                return session.CreationDateTime;
            }
        }

        public string CredentialConnectionID
        {
            get
            {
                return session.CredentialConnectionID;
            }
            set
            {
                session.CredentialConnectionID = value;
            }
        }

        public string CustomStatus
        {
            get
            {
                return session.CustomStatus;
            }
            set
            {
                session.CustomStatus = value;
            }
        }

        public string Description
        {
            get
            {
                return session.Description;
            }
            set
            {
                session.Description = value;
            }
        }

        public string DescriptionRtf
        {
            get
            {
                return session.DescriptionRtf;
            }
            set
            {
                session.DescriptionRtf = value;
            }
        }

        public string DescriptionUrl
        {
            get
            {
                return session.DescriptionUrl;
            }
            set
            {
                session.DescriptionUrl = value;
            }
        }

        public bool Encrypt
        {
            get
            {
                return session.Encrypt;
            }
            set
            {
                session.Encrypt = value;
            }
        }

        public string Group
        {
            get
            {
                return session.Group;
            }
            set
            {
                session.Group = value;
            }
        }

        public string Host
        {
            get
            {
                return session.Host;
            }
        }

        /// <summary>
        /// ID has a setter, so a script can change the identifier of the wrapped session.
        /// </summary>
        public Guid ID
        {
            get
            {
                return session.ID;
            }
            set
            {
                session.ID = value;
            }
        }

        public bool IncludeInFavorite
        {
            get
            {
                return session.IncludeInFavorite;
            }
            set
            {
                session.IncludeInFavorite = value;
            }
        }

        public global::RemoteDesktopManager.AddOn.ConnectionKind Kind
        {
            get
            {
                return session.Kind;
            }
            set
            {
                session.Kind = value;
            }
        }

        public string Name
        {
            get
            {
                return session.Name;
            }
            set
            {
                session.Name = value;
            }
        }

        public bool OpenEmbedded
        {
            get
            {
                return session.OpenEmbedded;
            }
            set
            {
                session.OpenEmbedded = value;
            }
        }

        public bool ShowInTrayIcon
        {
            get
            {
                return session.ShowInTrayIcon;
            }
            set
            {
                session.ShowInTrayIcon = value;
            }
        }

        public int SortPriority
        {
            get
            {
                return session.SortPriority;
            }
            set
            {
                session.SortPriority = value;
            }
        }

        public string Status
        {
            get
            {
                return session.Status;
            }
            set
            {
                session.Status = value;
            }
        }

        public object Tag
        {
            get
            {
                return session.Tag;
            }
            set
            {
                session.Tag = value;
            }
        }

        public DateTime? UpdateDateTime
        {
            get
            {
                return session.UpdateDateTime;
            }
        }

        public string UpdatedBy
        {
            get
            {
                return session.UpdatedBy;
            }
        }

        /// <summary>
        /// A top-level lookup of Children (null or empty path, name compared after ToLower) returns
        /// the wrapped children as an object array. Every other lookup goes to session.GetProperty.
        /// Reference-type results come back as their ToString text, and value types come back boxed
        /// with their own type.
        /// </summary>
        public object GetProperty(string path, string propertyName)
        {
            if ((propertyName != null && (propertyName.ToLower() == "children" && string.IsNullOrEmpty(path))))
            {
                var children = Children as ArrayList;

                // Children returns an ArrayList in both of its branches, so this check passes
                // whenever this block is reached.
                if (children != null)
                    return children.ToArray();
            }

            var prop = session.GetProperty(path, propertyName);

            // A missing property and a null value look the same to the caller, since both return
            // null.
            if (prop == null)
                return null;

            // For example, a bool, Guid or DateTime keeps its type because each is a value type. A
            // string comes back unchanged, but an array comes back as its type name text, such as
            // System.String[].
            if (!prop.GetType().IsValueType)
                return prop.ToString();

            return prop;
        }

        /// <summary>
        /// The SecureString is turned into plain text with FromSecureString before it is passed on.
        /// The result is whatever the session's SetCredentials reports.
        /// </summary>
        public bool SetCredentials(string userName, System.Security.SecureString password, string domain)
        {
            return session.SetCredentials(userName, password.FromSecureString(), domain);
        }

        /// <summary>
        /// Converts to plain text the same way as SetCredentials and returns the session's result.
        /// </summary>
        public bool SetPassword(System.Security.SecureString password)
        {
            return session.SetPassword(password.FromSecureString());
        }

        /// <summary>
        /// Unlike GetProperty, there is no Children special case and no conversion: the value goes
        /// to the session unchanged.
        /// </summary>
        public bool SetProperty(string path, string propertyName, object value)
        {
            return session.SetProperty(path, propertyName, value);
        }

        /// <summary>
        /// The text is taken from the wrapped session, not built from this wrapper's properties.
        /// </summary>
        public override string ToString()
        {
            return session.ToString();
        }
    }
    #endregion
}
