/*
 * Wraps Active Directory entries in plain objects that copy the needed attributes once, in the
 * constructor. Each level of the hierarchy adds its own fields: the base reads cn and
 * distinguishedName, the SAM-account level adds the account name and description, and computers
 * can also resolve an IP address. Constructors run base first, so later initializers can use
 * values such as CommonName. ContainersOU is different: on every read it walks the live entry's
 * parents to build a backslash-separated container path. ActiveDirectoryFilter just carries search
 * criteria.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Linq;
using System.Net;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class ActiveDirectoryObject
    {
        #region Fields

        private readonly DirectoryEntry directoryEntry;
        private string containersOU;

        #endregion

        #region Constructors

        /// <summary>
        /// InitializeObject runs before the entry is stored; it needs only its argument, while
        /// ContainersOU needs the stored field.
        /// </summary>
        public ActiveDirectoryObject(DirectoryEntry directoryEntry)
        {
            InitializeObject(directoryEntry);
            this.directoryEntry = directoryEntry;
        }

        #endregion

        #region Properties

        public string CommonName { get; set; }

        /// <summary>
        /// Recomputed on every read, because it walks the directory from the parent upward. For
        /// example, CN=PC1,OU=Servers,OU=Sites,DC=corp gives the list [Servers, Sites], which is
        /// reversed to "Sites\Servers".
        /// </summary>
        public string ContainersOU
        {
            get
            {
                containersOU = CreateRDMGroup(GetRDMGroup(directoryEntry.Parent, new List<string>()).ToArray());
                return containersOU;
            }
        }

        public string DistinguishedName { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Joins the names outermost first with backslashes; an empty list gives an empty string.
        /// </summary>
        private string CreateRDMGroup(IEnumerable<string> groups)
        {
            var sb = string.Empty;

            foreach (var group in groups.Reverse())
            {
                if (sb != string.Empty)
                {
                    sb += "\\";
                }

                sb += group;
            }

            return sb;
        }

        /// <summary>
        /// Recursive walk toward the root. Each non-domain entry adds its name minus its
        /// three-character prefix (such as "OU="), and the walk ends at the first entry whose name
        /// starts with "DC=", checked case-sensitively.
        /// </summary>
        private List<string> GetRDMGroup(DirectoryEntry de, List<string> group)
        {
            if (!de.Name.StartsWith("DC="))
            {
                group.Add(de.Name.Substring(3));
                return GetRDMGroup(de.Parent, group);
            }

            return group;
        }

        /// <summary>
        /// Indexing [0] needs cn and distinguishedName to hold at least one value each; if either
        /// is empty, the constructor throws.
        /// </summary>
        protected void InitializeObject(DirectoryEntry activeDirectoryObject)
        {
            this.CommonName = activeDirectoryObject.Properties["cn"][0].ToString();
            this.DistinguishedName = activeDirectoryObject.Properties["distinguishedName"][0].ToString();

        }

        #endregion
    }

    public class ActiveDirectorySamAccountObject : ActiveDirectoryObject
    {
        #region Constructors

        public ActiveDirectorySamAccountObject(DirectoryEntry directoryEntry): base(directoryEntry)
        {
            InitializeSamAccountObject(directoryEntry);
        }

        #endregion

        #region Properties

        public string AccountName { get; set; }
        public string Description { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// samaccountname is required in the same way; description may be absent and then becomes
        /// an empty string instead of null.
        /// </summary>
        protected void InitializeSamAccountObject(DirectoryEntry directoryEntry)
        {
            this.AccountName = directoryEntry.Properties["samaccountname"][0].ToString();
            this.Description = directoryEntry.Properties["description"].Value == null ? string.Empty : directoryEntry.Properties["description"].Value.ToString();
        }

        #endregion
    }

    public class ActiveDirectoryComputer : ActiveDirectorySamAccountObject
    {
        #region Constructors

        /// <summary>
        /// Resolving the address is opt-in because it does a lookup per computer; by default
        /// IPAddress stays empty.
        /// </summary>
        public ActiveDirectoryComputer(DirectoryEntry directoryEntry, bool resolveIPAddress = false)
            : base(directoryEntry)
        {
            InitalizeComputer(resolveIPAddress);
        }

        #endregion

        #region Properties

        public string IPAddress { get; set; }

        #endregion

        #region Methods

        private void InitalizeComputer(bool resolveIPAddress)
        {
            IPAddress = string.Empty;

            if (resolveIPAddress)
            {
                try
                {
                    // Inside this class IPAddress names both the property and
                    // System.Net.IPAddress; this declaration uses the type. The lookup uses
                    // CommonName, set earlier by the base constructor.
                    IPAddress resolveIp = PingManager.ResolveHostIP(CommonName);
                    if (resolveIp != null)
                    {
                        IPAddress = resolveIp.ToString();
                    }
                }
                catch (Exception ex)
                {
                    // Lookup failures are logged and swallowed, leaving IPAddress as an empty
                    // string.
                    LogManager.LogDebugError(ex);
                }

            }
        }

        #endregion
    }

    public class ActiveDirectoryFilter
    {
        #region Constructors

        public ActiveDirectoryFilter(string organisationalUnit, string otherFilter)
        {
            OrganisationalUnit = organisationalUnit;
            OtherFilter = otherFilter;
        }

        /// <summary>
        /// The two-argument constructor does not set ComputerType, so it keeps the enum's zero
        /// value; only the parameterless one sets All explicitly.
        /// </summary>
        public ActiveDirectoryFilter(ActiveDirectoryComputerType computerType, string organisationalUnit, string otherFilter)
        {
            ComputerType = computerType;
            OrganisationalUnit = organisationalUnit;
            OtherFilter = otherFilter;
        }

        /// <summary>
        /// Uses empty strings rather than null for the OU and extra filter.
        /// </summary>
        public ActiveDirectoryFilter()
        {
            OrganisationalUnit = string.Empty;
            OtherFilter = string.Empty;
            ComputerType = ActiveDirectoryComputerType.All;
        }

        #endregion

        #region Properties

        public ActiveDirectoryComputerType ComputerType { get; set; }

        public string OrganisationalUnit { get; set; }

        public string OtherFilter { get; set; }

        #endregion

    }

    public class ActiveDirectoryPrinter : ActiveDirectoryObject
    {
        #region Constructors

        public ActiveDirectoryPrinter(DirectoryEntry directoryEntry)
            : base(directoryEntry)
        {
            InitializePrinter(directoryEntry);
        }

        #endregion

        #region Properties

        public string PrinterName { get; set; }

        public string ServerName { get; set; }

        #endregion

        #region Methods

        protected void InitializePrinter(DirectoryEntry printer)
        {
            // Both printer attributes are optional and become empty strings when missing.
            this.PrinterName = printer.Properties["printerName"].Value == null ? string.Empty : printer.Properties["printerName"].Value.ToString();
            this.ServerName = printer.Properties["serverName"].Value == null ? string.Empty : printer.Properties["serverName"].Value.ToString();

        }

        #endregion
    }

    /// <summary>
    /// Adds nothing beyond the account name, description and naming fields read by its bases.
    /// </summary>
    public class ActiveDirectoryGroup : ActiveDirectorySamAccountObject
    {
        #region Constructors

        public ActiveDirectoryGroup(DirectoryEntry directoryEntry) : base(directoryEntry)
        {

        }

        #endregion
    }
}
