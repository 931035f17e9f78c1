/*
 * Holds a snapshot of a remote Windows machine as plain settable properties: operating system,
 * memory, BIOS, processors, logical drives, network adapters, local accounts, installed products
 * and hotfixes. Per-item records are nested classes, and multiple items are kept in arrays.
 * Nothing here gathers or checks the values; the only logic is TimezoneInfo starting with an empty
 * Description.
 */
using System;
using System.Linq;
using System.Management;
using System.Net;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// System informations class that contains subclasses to represent each information about a remote machine.
    /// </summary>
    public class RemoteSystemInformation
    {
        #region Nested type: DriveTypes

        /// <summary>
        /// Possible return of GetDriveType
        /// </summary>
        public enum DriveTypes
        {
            /// <summary>
            /// Numbered like the Win32 GetDriveType return codes, so a raw drive-type number can be
            /// cast straight to this enum; 3 is a fixed local disk and 4 a network drive.
            /// </summary>
            Unknown = 0,
            No_Root_Directory = 1,
            Removable_Disk = 2,
            Local_Disk = 3,
            Network_Drive = 4,
            Compact_Disc = 5,
            RAM_Disk = 6
        }

        #endregion

        #region Nested type: SIDTypes

        /// <summary>
        /// Type of SID translate from the account name
        /// </summary>
        public enum SIDTypes
        {
            /// <summary>
            /// Values follow the Win32 SID_NAME_USE numbering, which is why Unknown is 8 and
            /// nothing is 0; an account whose SIDType is never set holds 0, which matches no named
            /// member.
            /// </summary>
            Unknown = 8,
            User = 1,
            Group = 2,
            Domain = 3,
            Alias = 4,
            WellKnownGroup = 5,
            DeletedAccount = 6,
            Invalid = 7,
            Computer = 9
        }

        #endregion

        #region Nested type: Status

        public enum Status
        {
            /// <summary>
            /// Implicit values start at 0, so Success is also the value of an unset Status.
            /// </summary>
            Success,
            AuthenticateFailure,
            UnauthorizedAccess,
            RPCServicesUnavailable
        }

        #endregion

        #region Nested type: OperatingSystemVersion

        /// <summary>
        /// One address and its subnet mask, paired so each entry of NetworkAdapter.Networkaddress
        /// keeps the two together.
        /// </summary>
        public class IPAddresses
        {
            #region Properties

            public IPAddress Address { get; set; }
            public IPAddress Subnet { get; set; }

            #endregion
        }

        public class LocalAccount
        {
            #region Properties

            public string AccountStatus { get; set; }
            public string Caption { get; set; }
            public string ClassName { get; set; }
            public string Description { get; set; }
            public string Domain { get; set; }
            /// <summary>
            /// DateTime fields left unset hold DateTime.MinValue, not null, so an unknown date
            /// cannot be told apart from that value.
            /// </summary>
            public DateTime InstallDate { get; set; }
            public string Name { get; set; }
            public string SID { get; set; }
            public SIDTypes SIDType { get; set; }

            #endregion
        }

        public class LogicalDrive
        {
            #region Properties

            /// <summary>
            /// Drivetype uses the GetDriveType numbering above.
            /// </summary>
            public DriveTypes Drivetype { get; set; }
            public string Filesystem { get; set; }
            /// <summary>
            /// Free space and size are unsigned 64-bit, so large disk figures fit.
            /// </summary>
            public ulong Freespace { get; set; }

            public string Name { get; set; }

            public ulong Size { get; set; }

            #endregion
        }
        #endregion
        #region Nested type: NetworkAdapter

        public class NetworkAdapter
        {
            #region DHCP

            public bool DHCPEnabled { get; set; }

            #endregion

            #region Properties

            public string DatabasePath { get; set; }
            public string Name { get; set; }
            public string MACAddress { get; set; }
            /// <summary>
            /// One adapter can carry several address and mask pairs; the array stays null until
            /// assigned.
            /// </summary>
            public IPAddresses[] Networkaddress { get; set; }

            #endregion
        }

        public class OperatingSystemVersion
        {
            #region Properties

            /// <summary>
            /// All version parts are unsigned; the service pack has its own major and minor pair
            /// apart from the system's Major and Minor.
            /// </summary>
            public uint BuildVersion { get; set; }
            public string Description { get; set; }
            public uint Major { get; set; }
            public uint Minor { get; set; }
            public uint ServicePackMajor { get; set; }
            public uint ServicePackMinor { get; set; }
            public uint Type { get; set; }

            #endregion
        }

        public class Processor
        {
            #region Properties

            public string Architecture { get; set; }

            public string Name { get; set; }

            /// <summary>
            /// Speed is an unsigned whole number; no unit is fixed by this class.
            /// </summary>
            public uint Speed { get; set; }

            #endregion
        }

        public class Product
        {
            #region Properties

            public int AssignmentType { get; set; }
            public string Caption { get; set; }
            public string Description { get; set; }
            public string HelpLink { get; set; }
            public string HelpTelephone { get; set; }
            public string IdentifyingNumber { get; set; }
            public DateTime InstallDate { get; set; }
            public string InstallLocation { get; set; }
            public string InstallSource { get; set; }
            /// <summary>
            /// Codes such as AssignmentType and InstallState are kept as raw ints, not enums, so
            /// their meaning comes from whatever fills them.
            /// </summary>
            public int InstallState { get; set; }
            public string Language { get; set; }
            public string LocalPackage { get; set; }
            public string Name { get; set; }
            public string PackageCache { get; set; }
            public string PackageCode { get; set; }
            public string PackageName { get; set; }
            public string ProductID { get; set; }
            public string RegCompany { get; set; }
            public string RegOwner { get; set; }
            public string SKUNumber { get; set; }
            public string Transforms { get; set; }
            public string URLInfoAbout { get; set; }
            public string URLUpdateInfo { get; set; }
            public string Vendor { get; set; }
            public string Version { get; set; }
            public int WordCount { get; set; }

            #endregion
        }

        public class QuickFixEngineering
        {
            #region Properties

            public string CSName { get; set; }
            public string Caption { get; set; }
            public string Description { get; set; }
            public string FixComments { get; set; }
            public string FixStatus { get; set; }
            public string HotFixID { get; set; }
            public DateTime InstallDate { get; set; }
            public string InstalledBy { get; set; }
            /// <summary>
            /// InstalledOn is kept as text alongside the DateTime InstallDate, so both forms can be
            /// stored as they were read.
            /// </summary>
            public string InstalledOn { get; set; }
            public string Name { get; set; }
            public string ServicePackInEffect { get; set; }

            #endregion
        }

        public class TimezoneInfo
        {
            #region Constructors

            /// <summary>
            /// Starts Description as an empty string so a new instance never reads null unless null
            /// is assigned later.
            /// </summary>
            public TimezoneInfo()
            {
                Description = string.Empty;
            }

            #endregion

            #region Properties

            public string Description { get; set; }

            #endregion
        }
        #endregion

        #region Properties

        public string Bios { get; set; }
        public string ComputerName { get; set; }
        public string Domain { get; set; }
        public int ExtendedError { get; set; }
        /// <summary>
        /// Memory and page file figures are unsigned 64-bit values; no unit is fixed here.
        /// </summary>
        public ulong FreePhysicalMemory { get; set; }
        public ulong FreeVirtualMemory { get; set; }
        public DateTime InstallDate { get; set; }
        public DateTime LastBootUpTime { get; set; }

        /// <summary>
        /// Collection properties are arrays left null until assigned, so readers must check for
        /// null before looping.
        /// </summary>
        public LocalAccount[] LocalAccounts { get; set; }
        public string Locale { get; set; }
        public LogicalDrive[] LogicalDrives { get; set; }
        public NetworkAdapter[] NetworkAdapters { get; set; }
        public uint NumberOfProcessors { get; set; }
        public string Osmanufacturer { get; set; }
        public string Osname { get; set; }
        /// <summary>
        /// Osversion and Timezone are null until assigned; the TimezoneInfo default applies only
        /// once an instance is created.
        /// </summary>
        public OperatingSystemVersion Osversion { get; set; }
        public ulong PageFileSize { get; set; }
        public Processor[] Processors { get; set; }
        public Product[] Products { get; set; }
        public QuickFixEngineering[] QuickFixEngineerings { get; set; }
        public string SystemManufacturer { get; set; }
        public string SystemModel { get; set; }
        public string SystemType { get; set; }
        public TimezoneInfo Timezone { get; set; }
        public ulong TotalPhysicalMemory { get; set; }
        public ulong TotalVirtualMemory { get; set; }
        public string WindowsDirectory { get; set; }

        #endregion
    }
}
