/*
 * Reads inventory data from Windows machines over WMI and turns it into a self-contained HTML
 * report. GetScope opens a connection to a host's namespace, or returns null when the connection
 * fails. The Get* methods run WQL queries on that scope and copy each returned instance into the
 * nested types of RemoteSystemInformation, reading properties through the lenient GetField*
 * helpers. GetRemoteSystemInformationHtml then walks a filled RemoteSystemInformation and writes
 * one HTML section per non-null collection. Each section's icon class comes from
 * GetDefaultHtmlStyle. Failures are logged through LogManager.LogSilentError and become null,
 * empty or default values rather than exceptions.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Management;
using System.Text;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// Stateless collection of helpers; nothing is cached between calls, so every query method
    /// needs a scope from GetScope or an equivalent connected ManagementScope.
    /// </summary>
    public static class WMIHelper
    {
        /// <summary>
        /// Runs an arbitrary WQL query and returns the matching instances as a materialized list.
        /// Callers always get a list, never null: an empty list means no rows, no scope, no query
        /// or a failed query, and these cases cannot be told apart.
        /// </summary>
        public static List<ManagementObject> ExecuteQuery(ManagementScope scope, string query)
        {
            // A null scope is the usual result of a failed GetScope call, so callers can pass it
            // straight through without checking.
            if (scope == null)
                return new List<ManagementObject>();

            if (string.IsNullOrEmpty(query))
                return new List<ManagementObject>();

            // The searcher's enumeration is consumed inside the try by ToList, so errors raised
            // while rows are fetched are caught here, not later by the caller.
            try
            {
                var oq = new ObjectQuery(query);
                var query1 = new ManagementObjectSearcher(scope, oq);
                var managementObjectCollection = query1.Get();
                // ToList copies the instances out of the collection so the caller can enumerate
                // them more than once.
                return managementObjectCollection.Cast<ManagementObject>().ToList();
            } catch(Exception e) {
                LogManager.LogSilentError(e);
                return new List<ManagementObject>();
            }
        }

        /// <summary>
        /// Formats the free share of a drive as a percentage with one decimal, preceded by a space
        /// and wrapped in parentheses, so it can be appended directly after a formatted size.
        /// </summary>
        public static string FormatFreeSpace(ulong size, ulong free)
        {
            // Guards the division: a size of zero would give infinity or NaN, so a fixed
            // zero-percent text is returned instead.
            if (size == 0)
                return " (0.0 %)";
            // The custom '%' specifier multiplies by 100. For example, size 200 and free 50 give
            // 0.25, which formats as " (25.0 %)". Size 3 and free 1 give 0.333..., which formats
            // as " (33.3 %)".
            return ((float) free / size).ToString(" (##0.0 %)");
        }

        /// <summary>
        /// Builds a CSS rule for the class "&lt;htmlStyleName&gt;Icon" that shows the given image
        /// as an inline PNG data URI. The section builders below emit divs with classes such as
        /// "ComputerIcon" and "DriveIcon", which must match the names passed here.
        /// </summary>
        public static string GetDefaultHtmlStyle(Image largeImage, string htmlStyleName)
        {
            // The image is scaled to 24x24 before encoding, which matches the background-size of
            // 24px in the rule and keeps the embedded base64 small.
            Image img = ImageUtils.ResizeImage(largeImage, 24, 24);
            if (img != null)
            {
                // Literal CSS braces are doubled because the text goes through string.Format; {0}
                // is the class prefix and {1} the base64 PNG.
                return
                    string.Format(
                        ".{0}Icon{{\r\n    display: block;\r\n\theight: 36px;\r\n\twidth: 36px;\r\n\tleft: -2px;\r\n    position: absolute;\r\n\tborder-radius: 3px 0 0 3px;\r\n    -moz-border-radius: 3px 0 0 3px;\r\n    -webkit-border-radius: 3px 0 0 3px;\r\n\ttop: 8px;\r\n\tborder: 1px solid silver;\r\n\tborder-right: none;\r\n\tbackground-color: #F5F5F5;\r\n\r\n\tbackground-position: 6px 5px;\r\n    background-repeat: no-repeat;\r\n    background-size: 24px auto;\r\n    background-image:url(data:image/png;base64,{1});}}",
                        htmlStyleName, ImageUtils.ImageToBase64(img, System.Drawing.Imaging.ImageFormat.Png));
            }
            // When resizing yields no image, no rule is produced; the report still renders, but
            // that section's icon div has no background.
            return string.Empty;
        }

        /// <summary>
        /// Lists the accounts returned by Win32_Account with SIDType 1 and copies each into a
        /// LocalAccount. It returns null when the query or any property read throws outside the
        /// helpers; the HTML report then omits the accounts section.
        /// </summary>
        public static RemoteSystemInformation.LocalAccount[] GetLocalAccounts(ManagementScope scope)
        {
            try
            {
                // The WHERE clause filters server-side, so only instances with SIDType equal to 1
                // reach the loop.
                var oq = new ObjectQuery("Select * from Win32_Account Where SIDType = 1");
                var query = new ManagementObjectSearcher(scope, oq);
                var queryCollection = query.Get();
                // The array is sized from the collection's Count and filled in enumeration order
                // through the running index i.
                var localAccounts = new RemoteSystemInformation.LocalAccount[queryCollection.Count];
                int i = 0;
                foreach (ManagementObject managementObject in queryCollection)
                {
                    var localAccount = new RemoteSystemInformation.LocalAccount();
                    localAccount.ClassName = GetFieldString(managementObject, "__CLASS");
                    localAccount.Caption = GetFieldString(managementObject, "Caption");

                    localAccount.Caption = GetFieldString(managementObject, "Caption");

                    localAccount.Description = GetFieldString(managementObject, "Description");
                    localAccount.Domain = GetFieldString(managementObject, "Domain");

                    // InstallDate is read only when present, leaving the field at its default
                    // otherwise. When it is present but unparsable, GetFieldDateTime returns
                    // DateTime.MinValue.
                    if (!IsFieldNull(managementObject, "InstallDate"))
                    {
                        localAccount.InstallDate = GetFieldDateTime(managementObject, "InstallDate");
                    }
                    localAccount.Name = GetFieldString(managementObject, "Name");
                    localAccount.SID = GetFieldString(managementObject, "SID");
                    // Converted with GetFieldSIDType, which falls back to SIDTypes.Unknown when
                    // the value is missing or not an integer.
                    localAccount.SIDType = GetFieldSIDType(managementObject, "SIDType");
                    localAccount.AccountStatus = GetFieldString(managementObject, "Status");
                    localAccounts[i++] = localAccount;
                }
                // The same array that was sized before the loop is returned, with one entry per
                // enumerated account.
                return localAccounts;				
            }
            catch (Exception e)
            {
                LogManager.LogSilentError(e);
                // Null, rather than an empty array, tells GetRemoteSystemInformationHtml to skip
                // this section entirely.
                return null;
            }
        }

        /// <summary>
        /// Lists logical disks whose DriveType is 3 or 6, with type, file system, size and free
        /// space. It returns null on failure so the drives section is omitted from the report.
        /// </summary>
        public static RemoteSystemInformation.LogicalDrive[] GetLogicalDrives(ManagementScope scope)
        {
            try
            {
                // Only instances with DriveType 3 or 6 are returned, so other drive kinds never
                // appear in the report.
                var oq = new ObjectQuery("Select * from Win32_LogicalDisk Where DriveType = 3 Or DriveType = 6");
                var query = new ManagementObjectSearcher(scope, oq);
                var queryCollection = query.Get();
                // One slot per returned disk, filled in the order WMI enumerates them.
                var loigalDrives = new RemoteSystemInformation.LogicalDrive[queryCollection.Count];
                int i = 0;
                foreach (ManagementObject managementObject in queryCollection)
                {
                    var loigalDrive = new RemoteSystemInformation.LogicalDrive();
                    // GetDriveType casts the numeric value to DriveTypes and yields Unknown only
                    // when the value is missing or not an integer.
                    loigalDrive.Drivetype = GetDriveType(managementObject, "DriveType");
                    loigalDrive.Filesystem = GetFieldString(managementObject, "FileSystem");
                    // FreeSpace and Size become 0 when absent, for example on a drive with no
                    // media. FormatFreeSpace then prints the zero-percent text instead of
                    // dividing.
                    loigalDrive.Freespace = GetFieldULong(managementObject, "FreeSpace");
                    loigalDrive.Size = GetFieldULong(managementObject, "Size");
                    loigalDrive.Name = GetFieldString(managementObject, "Name");
                    loigalDrives[i++] = loigalDrive;
                }
                return loigalDrives;
            }
            catch (Exception e)
            {
                LogManager.LogSilentError(e);
                // Any failure in the query or loop discards partial results and yields null.
                return null;
            }
        }

        /// <summary>
        /// Returns the MACAddress of the first IP-enabled adapter that WMI enumerates on the host,
        /// opening its own connection. It returns an empty string when the connection, the query or
        /// the enumeration fails, or when no adapter matches.
        /// </summary>
        public static string GetMACAddress(string host, string username = null, string password = null)
        {
            try
            {
                // Credentials are optional; GetScope turns an empty user name into null so the
                // current user's identity is used.
                var iscope = GetScope(host, username, password);

                if (iscope == null)
                    return string.Empty;

                // Only the MACAddress column is requested, which keeps the remote query small.
                var oq = new ObjectQuery("Select MACAddress from Win32_NetworkAdapterConfiguration Where IPEnabled = True");
                var query = new ManagementObjectSearcher(iscope, oq);
                var queryCollection = query.Get();
                // The loop returns on its first iteration, so only one adapter's address is ever
                // reported even when several are enabled.
                foreach (ManagementObject ipConfig in queryCollection)
                {
                    return GetFieldString(ipConfig, "MACAddress");
                }
            }
            catch (Exception e)
            {
                LogManager.LogSilentError(e);
            }
            // Reached when there is no enabled adapter or after a logged failure.
            return string.Empty;
        }

        /// <summary>
        /// Lists IP-enabled adapter configurations with name, DHCP flag, MAC and IP/subnet pairs.
        /// It returns null on failure so the report omits the adapters section.
        /// </summary>
        public static RemoteSystemInformation.NetworkAdapter[] GetNetworkAdapters(ManagementScope scope)
        {
            try
            {
                // Only the columns read below are selected; IPSubnet must be included because
                // GetIPAddresses pairs it with IPAddress by index.
                var oq = new ObjectQuery("Select Description, DHCPEnabled, IPAddress, DatabasePath, IPSubnet, MACAddress from Win32_NetworkAdapterConfiguration Where IPEnabled = True");
                var query = new ManagementObjectSearcher(scope, oq);
                var queryCollection = query.Get();

                // One slot per enabled adapter, filled in enumeration order.
                var networkAdapters = new RemoteSystemInformation.NetworkAdapter[queryCollection.Count];
                int i = 0;
                foreach (ManagementObject ipConfig in queryCollection)
                {
                    var networkAdapter = new RemoteSystemInformation.NetworkAdapter();
                   
                    networkAdapter.Name = GetFieldString(ipConfig, "Description");
                    // DHCPEnabled arrives as a boolean and is round-tripped through its
                    // "True"/"False" text; a missing value reads as false.
                    networkAdapter.DHCPEnabled = GetFieldBool(ipConfig, "DHCPEnabled");
                    networkAdapter.DatabasePath = GetFieldString(ipConfig, "DatabasePath");
					networkAdapter.MACAddress = GetFieldString(ipConfig, "MACAddress");
                    // GetIPAddresses never returns null, so the report can enumerate
                    // Networkaddress without checking.
                    networkAdapter.Networkaddress = GetIPAddresses(ipConfig);
                    networkAdapters[i++] = networkAdapter;
                }
                return networkAdapters;
            }
            catch (Exception e)
            {
                LogManager.LogSilentError(e);
                // Failures discard partial results and yield null.
                return null;
            }
        }


        /// <summary>
        /// Returns the operating system name of the host, opening its own connection. It returns an
        /// empty string when GetScope fails or when no Win32_OperatingSystem instance exists.
        /// </summary>
        public static string GetOSName(string host, string username = null, string password = null)
        {
            var iscope = GetScope(host, username, password);

            if (iscope == null)
                return string.Empty;

            // The class's instances are enumerated directly, with no WQL query.
            var managementClass = new ManagementClass(iscope, new ManagementPath("Win32_OperatingSystem"), null);
            ManagementObjectCollection managementObjectCollection = managementClass.GetInstances();
            foreach (ManagementObject managementObject in managementObjectCollection)
            {
                // Only the text before the first '|' is kept, and only the first instance is read
                // because the loop returns at once.
                return GetFieldString(managementObject, "Name").Split("|".ToCharArray())[0];
            }
            return string.Empty;
        }

        /// <summary>
        /// Lists installed products from Win32_Product, sorted by vendor and then name. A failed
        /// query yields an empty array, while a failure while reading rows yields null.
        /// </summary>
        public static RemoteSystemInformation.Product[] GetProducts(ManagementScope scope)
        {
            try
            {
                var oq = new ObjectQuery("Select * from Win32_Product");
                var query = new ManagementObjectSearcher(scope, oq);
                ManagementObjectCollection queryCollection;

                // The query failure is caught separately so the report still shows an empty
                // products section rather than dropping it.
                try
                {
                    queryCollection = query.Get();
                }
                catch (Exception e)
                {
                    LogManager.LogSilentError(e);
                    // An empty array, unlike null, makes GetRemoteSystemInformationHtml render the
                    // section header with no rows.
                    return new RemoteSystemInformation.Product[0];
                }

                // Sized from the collection's Count and filled in enumeration order before
                // sorting.
                var products = new RemoteSystemInformation.Product[queryCollection.Count];
                int i = 0;
                foreach (ManagementObject managementObject in queryCollection)
                {
                    var product = new RemoteSystemInformation.Product();
                    product.AssignmentType = GetFieldInt(managementObject, "AssignmentType");
                    product.Caption = GetFieldString(managementObject, "Caption");
                    product.Description = GetFieldString(managementObject, "Description");
                    product.IdentifyingNumber = GetFieldString(managementObject, "IdentifyingNumber");
                    product.InstallDate = GetFieldDateTime(managementObject, "InstallDate");
                    product.InstallLocation = GetFieldString(managementObject, "InstallLocation");
                    product.InstallState = GetFieldInt(managementObject, "InstallState");
                    product.HelpLink = GetFieldString(managementObject, "HelpLink");
                    product.HelpTelephone = GetFieldString(managementObject, "HelpTelephone");
                    product.InstallSource = GetFieldString(managementObject, "InstallSource");
                    product.Language = GetFieldString(managementObject, "Language");
                    product.LocalPackage = GetFieldString(managementObject, "LocalPackage");
                    product.Name = GetFieldString(managementObject, "Name");
                    product.PackageCache = GetFieldString(managementObject, "PackageCache");
                    product.PackageCode = GetFieldString(managementObject, "PackageCode");
                    product.PackageName = GetFieldString(managementObject, "PackageName");
                    product.ProductID = GetFieldString(managementObject, "ProductID");
                    product.RegOwner = GetFieldString(managementObject, "RegOwner");
                    product.RegCompany = GetFieldString(managementObject, "RegCompany");
                    product.SKUNumber = GetFieldString(managementObject, "SKUNumber");
                    product.Transforms = GetFieldString(managementObject, "Transforms");
                    product.URLInfoAbout = GetFieldString(managementObject, "URLInfoAbout");
                    product.URLUpdateInfo = GetFieldString(managementObject, "URLUpdateInfo");
                    product.Vendor = GetFieldString(managementObject, "Vendor");
                    product.WordCount = GetFieldInt(managementObject, "WordCount");
                    product.Version = GetFieldString(managementObject, "Version");
                    products[i++] = product;
                }
                // The Product overload of Sort orders by ordinal Vendor comparison, then by
                // ordinal Name comparison when vendors differ not.
                return Sort(products);
            }
            catch (Exception e)
            {
                LogManager.LogSilentError(e);
                // Failures after the query discard partial results and yield null, so the section
                // is omitted.
                return null;
            }
        }

        /// <summary>
        /// Lists installed updates from Win32_QuickFixEngineering, sorted by HotFixID. It follows
        /// the same split as GetProducts: a failed query gives an empty array and a failure while
        /// reading rows gives null.
        /// </summary>
        public static RemoteSystemInformation.QuickFixEngineering[] GetQuickFixEngineering(ManagementScope scope)
        {
            try
            {
                var oq = new ObjectQuery("Select * from Win32_QuickFixEngineering");
                var query = new ManagementObjectSearcher(scope, oq);
                ManagementObjectCollection queryCollection;

                // The query is guarded on its own so a failing class still produces an empty
                // hot-fix section.
                try
                {
                    queryCollection = query.Get();
                }
                catch (Exception e)
                {
                    LogManager.LogSilentError(e);
                    return new RemoteSystemInformation.QuickFixEngineering[0];
                }

                var hotFixs = new RemoteSystemInformation.QuickFixEngineering[queryCollection.Count];
                int i = 0;
                foreach (ManagementObject managementObject in queryCollection)
                {
                    var hotFix = new RemoteSystemInformation.QuickFixEngineering();
                    hotFix.Caption = GetFieldString(managementObject, "Caption");
                    hotFix.CSName = GetFieldString(managementObject, "CSName");
                    hotFix.Description = GetFieldString(managementObject, "Description");
                    hotFix.FixComments = GetFieldString(managementObject, "FixComments");
                    hotFix.HotFixID = GetFieldString(managementObject, "HotFixID");
                    // InstallDate is taken first when present, then replaced below if InstalledOn
                    // holds a parsable date.
                    if (!IsFieldNull(managementObject, "InstallDate"))
                    {
                        hotFix.InstallDate = GetFieldDateTime(managementObject, "InstallDate");
                    }
                    // InstalledOn wins over InstallDate whenever GetFieldDateTime can parse it.
                    // Its raw text is also kept in InstalledOn.
                    if (IsValidDate(managementObject, "InstalledOn"))
                    {
                        hotFix.InstalledOn = GetFieldString(managementObject, "InstalledOn");
                        hotFix.InstallDate = GetFieldDateTime(managementObject, "InstalledOn");
                    }
                    hotFix.InstalledBy = GetFieldString(managementObject, "InstalledBy");
                    hotFix.Name = GetFieldString(managementObject, "Name");
                    hotFix.ServicePackInEffect = GetFieldString(managementObject, "ServicePackInEffect");
                    hotFix.FixStatus = GetFieldString(managementObject, "FixStatus");
                    hotFixs[i++] = hotFix;
                }
                // The QuickFixEngineering overload of Sort orders by ordinal HotFixID comparison.
                return Sort(hotFixs);
            }
            catch (Exception e)
            {
                LogManager.LogSilentError(e);
                return null;
            }
        }

        /// <summary>
        /// Collects the machine summary: BIOS version, operating system details and memory, time
        /// zone, computer system data and the processor list. It reads only the first instance of
        /// each single-instance class. It returns null on any unhandled failure, including a
        /// missing or non-numeric BuildNumber or a Version without a dot.
        /// </summary>
        public static RemoteSystemInformation GetRemoteSystemInformation(ManagementScope scope)
        {
            try
            {
                // Osversion and Timezone are created up front so AddSystemInformationHtml can read
                // their Description even if the operating-system loop never runs.
                var localRemoteSystemInformation = new RemoteSystemInformation();
                localRemoteSystemInformation.Osversion = new RemoteSystemInformation.OperatingSystemVersion();
                localRemoteSystemInformation.Timezone = new RemoteSystemInformation.TimezoneInfo();
    
                // Only the first BIOS instance is used; the break after the first read stops
                // enumeration.
                var managementClass = new ManagementClass(scope, new ManagementPath("Win32_BIOS"), null);
                ManagementObjectCollection managementObjectCollection = managementClass.GetInstances();

                foreach (ManagementObject managementObject in managementObjectCollection)
                {
                    localRemoteSystemInformation.Bios = GetFieldString(managementObject, "Version");
                    // Leaving early also avoids enumerating the rest of the collection.
                    break;
                }

                managementClass = new ManagementClass(scope, new ManagementPath("Win32_OperatingSystem"), null);
                managementObjectCollection = managementClass.GetInstances();
                foreach (ManagementObject managementObject in managementObjectCollection)
                {
                    // Parsed strictly with uint.Parse: a null or non-numeric BuildNumber throws
                    // here and the whole method returns null.
                    localRemoteSystemInformation.Osversion.BuildVersion = uint.Parse(managementObject["BuildNumber"].ToString());
                    localRemoteSystemInformation.Osversion.Description = string.Format("{0} {1} Build {2}", GetFieldString(managementObject, "Version"), GetFieldString(managementObject, "CSDVersion"), GetFieldString(managementObject, "BuildNumber"));
                    localRemoteSystemInformation.InstallDate = GetFieldDateTime(managementObject, "InstallDate");

                    localRemoteSystemInformation.Osversion.ServicePackMajor = GetFieldUInt(managementObject, "ServicePackMajorVersion");
                    localRemoteSystemInformation.Osversion.ServicePackMinor = GetFieldUInt(managementObject, "ServicePackMinorVersion");
                    localRemoteSystemInformation.Osversion.Type = GetFieldUInt(managementObject, "OSType");

                    localRemoteSystemInformation.LastBootUpTime = GetFieldDateTime(managementObject, "LastBootUpTime");

                    // Version is split on dots. For example, "10.0.19045" gives Major 10 and Minor
                    // 0. A version with no dot makes values[1] throw, so the method returns null.
                    var values = GetFieldString(managementObject, "Version").Split(".".ToCharArray());
                    localRemoteSystemInformation.Osversion.Major = uint.Parse(values[0]);
                    localRemoteSystemInformation.Osversion.Minor = uint.Parse(values[1]);
                    // The Name property is cut at the first '|', the same way as in GetOSName.
                    localRemoteSystemInformation.Osname = GetFieldString(managementObject, "Name").Split("|".ToCharArray())[0];
                    localRemoteSystemInformation.Osmanufacturer = GetFieldString(managementObject, "Manufacturer");
                    localRemoteSystemInformation.Locale = GetFieldString(managementObject, "Locale");
                    localRemoteSystemInformation.WindowsDirectory = GetFieldString(managementObject, "WindowsDirectory");
                    localRemoteSystemInformation.FreeVirtualMemory = GetFieldULong(managementObject, "FreeVirtualMemory");
                    localRemoteSystemInformation.TotalVirtualMemory = GetFieldULong(managementObject, "TotalVirtualMemorySize");
                    localRemoteSystemInformation.FreePhysicalMemory = GetFieldULong(managementObject, "FreePhysicalMemory");
                    localRemoteSystemInformation.TotalPhysicalMemory = GetFieldULong(managementObject, "TotalVisibleMemorySize");
                    localRemoteSystemInformation.PageFileSize = GetFieldULong(managementObject, "SizeStoredInPagingFiles");
					localRemoteSystemInformation.ComputerName = GetFieldString(managementObject, "CSName");
                    // The time zone is queried only when an operating-system instance exists;
                    // otherwise the empty TimezoneInfo created above remains.
                    localRemoteSystemInformation.Timezone = GetTimeZone(scope);
                    break;
                }
                // Only the first Win32_ComputerSystem instance is read.
                managementClass = new ManagementClass(scope, new ManagementPath("Win32_ComputerSystem"), null);
                managementObjectCollection = managementClass.GetInstances();
                foreach (ManagementObject managementObject in managementObjectCollection)
                {
                    localRemoteSystemInformation.SystemManufacturer = GetFieldString(managementObject, "Manufacturer");
                    localRemoteSystemInformation.SystemModel = GetFieldString(managementObject, "Model");
                    localRemoteSystemInformation.SystemType = GetFieldString(managementObject, "SystemType");
                    localRemoteSystemInformation.Domain = GetFieldString(managementObject, "Domain");
                    localRemoteSystemInformation.NumberOfProcessors = GetFieldUInt(managementObject, "NumberOfProcessors");
                    break;
                }

                // Unlike the single-instance classes above, every processor is read, and each one
                // becomes an entry.
                var oq2 = new ObjectQuery("Select Name, CurrentClockSpeed, Architecture from Win32_Processor");
                var query2 = new ManagementObjectSearcher(scope, oq2);
                var queryCollection2 = query2.Get();
                // The array length comes from this query's Count, which can differ from
                // NumberOfProcessors read above; AddSystemInformationHtml indexes Processors using
                // NumberOfProcessors.
                localRemoteSystemInformation.Processors = new RemoteSystemInformation.Processor[queryCollection2.Count];
                int i = 0;
                foreach (ManagementObject managementObject in queryCollection2)
                {
                    var processor = new RemoteSystemInformation.Processor();
                    // Trim removes leading and trailing spaces from the reported processor name.
                    processor.Name = GetFieldString(managementObject, "Name").Trim();
                    processor.Architecture = GetFieldString(managementObject, "Architecture");
                    processor.Speed = GetFieldUInt(managementObject, "CurrentClockSpeed");
                    localRemoteSystemInformation.Processors[i++] = processor;
                }
                return localRemoteSystemInformation;
            }
            catch (Exception e)
            {
                LogManager.LogSilentError(e);
                // Any failure in the sequence discards everything gathered so far.
                return null;
            }
        }

        /// <summary>
        /// Renders a complete XHTML page for one machine. The body is built first, section by
        /// section. The head is built next, with the title, the embedded stylesheet resource and
        /// the per-section icon rules. The body is then appended to the head. Each section is
        /// written only when its collection is non-null, so an empty array still gives an empty
        /// section, and the system section depends on showSystemInformations.
        /// </summary>
        public static string GetRemoteSystemInformationHtml(RemoteSystemInformation remoteSystemInformation, string title, bool showSystemInformations)
        {
            var head = new StringBuilder();
            var body = new StringBuilder();
            var style = new StringBuilder();
            // Each icon rule's class prefix must match the "<Name>Icon" div written by the
            // matching Add*Html method. Product and QuickFixEngineering share the same image.
            style.AppendLine("");
            style.AppendLine(GetDefaultHtmlStyle(Resources.SectionHardwareLarge, "Computer"));
            style.AppendLine(GetDefaultHtmlStyle(Resources.SectionDriveLarge, "Drive"));
            style.AppendLine(GetDefaultHtmlStyle(Resources.SectionNetworkLarge, "NetworkAdapter"));
            style.AppendLine(GetDefaultHtmlStyle(Resources.SectionUserLarge, "LocalAccount"));
            style.AppendLine(GetDefaultHtmlStyle(Resources.SectionSerialLarge, "Product"));
            style.AppendLine(GetDefaultHtmlStyle(Resources.SectionSerialLarge, "QuickFixEngineering"));

            //------ body  HTML Generation ------
            body.AppendLine("<body>");

            body.AppendLine("<div class=\"HeaderHolder\"><div class=\"HeaderTitle\">");
            body.AppendLine("<table>");

            // The title is HTML-encoded here and again in the <title> element, so characters such
            // as '<' or '&' in a machine name cannot break the markup.
            body.AppendLine(string.Format("<tr><td colspan=\"2\" class=\"value header Name\">{0}</td></tr><tr><td colspan=\"2\" class=\"value header Group\"></td></tr></table>", System.Net.WebUtility.HtmlEncode(title)));

            body.AppendLine("</div>");

            // Unlike the other sections, the system section is chosen by the flag and not by a
            // null check. It reads Osversion and Timezone, so the object must come from
            // GetRemoteSystemInformation or have them set.
            if (showSystemInformations)
            {
                AddSystemInformationHtml(remoteSystemInformation, body);
            }

            // A null collection means the matching Get* call failed or was never made, and its
            // whole section is left out.
            if (remoteSystemInformation.LogicalDrives != null)
            {
                AddLogicalDrivesHtml(remoteSystemInformation, body);
            }

            if (remoteSystemInformation.NetworkAdapters != null)
            {
                AddNetworkAdaptersHtml(remoteSystemInformation, body);
            }


            if (remoteSystemInformation.LocalAccounts != null)
            {
                AddLocalAccountsHtml(remoteSystemInformation, body);
            }


            if (remoteSystemInformation.Products != null)
            {
                AddProductsHtml(remoteSystemInformation, body);
            }

            if (remoteSystemInformation.QuickFixEngineerings != null)
            {
                AddQuickFixEngineeringsHtml(remoteSystemInformation, body);
            }
            body.AppendLine("</div>");

            // The head is built after the body, and the body is appended to it at the end, so the
            // order of the two builders does not matter while the sections are written.
            head.AppendLine("<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Strict//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-strict.dtd\">");
            head.AppendLine("<html xmlns=\"http://www.w3.org/1999/xhtml\">");
            head.AppendLine("<meta http-equiv=Content-Type content=\"text/html; charset=utf-8\">");
            head.AppendLine("<head>");
            head.AppendFormat("    <title>{0}</title>", System.Net.WebUtility.HtmlEncode(title));
            head.AppendLine();
            head.AppendLine("<style type=\"text/css\">");
            // The base stylesheet is read from an embedded resource by its manifest name; renaming
            // or moving that resource file changes this name.
            head.Append(ManifestManager.GetText("Daldevel.RemoteDesktopManager.Resources.ExportInventoryReportHtmlStyle.css"));
            head.Append(style);
            head.AppendLine("</style>");
            head.AppendLine();
            head.AppendLine("</head>");

            // StringBuilder.Append of another builder copies its current text, so body must be
            // complete before this point.
            head.Append(body);
            head.AppendLine("</html>");
            return head.ToString();
        }

	    /// <summary>
	    /// Connects to the default namespace with the current user's credentials.
	    /// </summary>
	    public static ManagementScope GetScope(string host)
        {
            return GetScope(host, null, null);
        }

        /// <summary>
        /// Connects to \\host\namespace and returns a connected scope, or null after logging when
        /// authentication, RPC or access fails. Exceptions of other types still propagate to the
        /// caller.
        /// </summary>
        public static ManagementScope GetScope(string host, string username, string password, string wmiNamespace = "root\\cimv2")
        {
            // An empty user name is treated like no credentials; the password is dropped as well,
            // because ConnectionOptions with a null user name uses the calling process's identity.
            if (username == string.Empty)
            {
                username = null;
                password = null;
            }

            var options = new ConnectionOptions();
            options.Username = username;
            options.Password = password;

            // For example, host "srv01" with the default namespace gives the path
            // \\srv01\root\cimv2.
            var path = new ManagementPath(string.Format(@"\\{0}\{1}", host, wmiNamespace));
            var scope = new ManagementScope(path, options);

            try
            {
                // Connecting eagerly surfaces bad credentials or unreachable hosts here rather
                // than on the first query.
                scope.Connect();
            }
            catch (ManagementException me)
            {
                LogManager.LogSilentError("Failed to authenticate: " + me.Message);
                return null;
            }
            catch (System.Runtime.InteropServices.COMException ce)
            {
                LogManager.LogSilentError("Unable to connect to RPC service: " + ce.Message);
                return null;
            }
            catch (UnauthorizedAccessException ce)
            {
                LogManager.LogSilentError("Unauthorized access: " + ce.Message);
                return null;
            }

            // Callers treat a non-null return as connected and pass it directly to the query
            // methods.
            return scope;
        }

        /// <summary>
        /// Appends one "label: value" line, ended by a carriage return, to a tooltip text. Empty
        /// values are skipped so the tooltip lists only known details.
        /// </summary>
        private static string AddDetailIfNotNullOrEmpty(string hint, string label, string value)
        {
            // The hint is returned unchanged, even when it is null.
            if (string.IsNullOrEmpty(value))
                return hint;

            if (string.IsNullOrEmpty(hint))
                hint = string.Empty;

            // For example, an empty hint with label "Domain" and value "WORKGROUP" becomes
            // "Domain: WORKGROUP\r", and the next call appends after it.
            hint += string.Format("{0}: {1}\r", label, value);

            return hint;
        }

        /// <summary>
        /// Writes the accounts section: one row per account showing the name, with description,
        /// domain, SID and status in the cell's title tooltip.
        /// </summary>
        private static void AddLocalAccountsHtml(RemoteSystemInformation remoteSystemInformation, StringBuilder body)
        {
            body.AppendFormat(
                "<div class=\"InformationType LocalAccount\"><div class=\"LocalAccountIcon\"></div><div class=\"Container\">");
            body.AppendLine(string.Format("<div class=\"title\">{0}</div>", UIResources.chkShowLocalAccounts));
            body.AppendLine("<table>");
            // An empty array yields a titled section with an empty table.
            foreach (RemoteSystemInformation.LocalAccount localAccount in remoteSystemInformation.LocalAccounts)
            {
                string hint = string.Empty;
                hint = AddDetailIfNotNullOrEmpty(hint, UIResources.lblDescription, localAccount.Description);
                hint = AddDetailIfNotNullOrEmpty(hint, UIResources.lblDomain, localAccount.Domain);
                hint = AddDetailIfNotNullOrEmpty(hint, UIResources.lblSID, localAccount.SID);
                hint = AddDetailIfNotNullOrEmpty(hint, UIResources.lblAccountStatus, localAccount.AccountStatus);

                body.AppendLine("<tr>");
                // GetHtmlAddTableCell HTML-encodes both the name and the tooltip text.
                body.Append(GetHtmlAddTableCell("Name", localAccount.Name, hint));

                body.AppendLine("</tr>");
            }
            body.AppendLine("</table>");
            body.AppendLine("</div>");
            body.AppendLine("</div>");
        }

        /// <summary>
        /// Writes the drives section as one small label/value table per drive, alternating between
        /// plain and boxed tables in pairs.
        /// </summary>
        private static void AddLogicalDrivesHtml(RemoteSystemInformation remoteSystemInformation, StringBuilder body)
        {
            body.AppendFormat("<div class=\"InformationType Drive\"><div class=\"DriveIcon\"></div><div class=\"Container\">");
            body.AppendLine(string.Format("<div class=\"title\">{0}</div>", UIResources.chkShowLogicalDrives));
            int drivePos = 1;
            foreach (RemoteSystemInformation.LogicalDrive logicalDrive in remoteSystemInformation.LogicalDrives)
            {
                // The counter starts at 1, so position mod 4 gives 1, 2, 3, 0 and then repeats.
                // Drives 2 and 3 are boxed, drives 4 and 5 are plain, drives 6 and 7 are boxed
                // again, and so on.
                body.AppendLine(string.Format("<table{0}>", drivePos++ % 4 > 1 ? " class=\"box\"" : string.Empty));
                body.Append(GetHtmlExportFragment("Name", UIResources.lblDrive, logicalDrive.Name));
                // Size is cast from ulong to long for FormatFileSize.
                body.Append(GetHtmlExportFragment("Size", UIResources.lblSize, FormatManager.FormatFileSize(((long) logicalDrive.Size))));
                // The percentage text from FormatFreeSpace is appended right after the formatted
                // free size, for example "<size> (25.0 %)".
                body.Append(GetHtmlExportFragment("Freespace", UIResources.lblFreeSpace, FormatManager.FormatFileSize(((long) logicalDrive.Freespace)) +
                                                                          FormatFreeSpace(logicalDrive.Size, logicalDrive.Freespace)));
                // Enum.GetName returns null for a value that DriveTypes does not define, and that
                // value then renders as an empty cell.
                body.Append(GetHtmlExportFragment("Drivetype", UIResources.lblType,
                    Enum.GetName(typeof (RemoteSystemInformation.DriveTypes), logicalDrive.Drivetype)));
                body.Append(GetHtmlExportFragment("Filesystem", UIResources.lblFileSystem, logicalDrive.Filesystem));
                body.AppendLine("</table>");
            }

            body.AppendLine("</div>");
            body.AppendLine("</div>");
        }

        /// <summary>
        /// Writes the adapters section, one table per adapter, using the same boxed/plain
        /// alternation as the drives section.
        /// </summary>
        private static void AddNetworkAdaptersHtml(RemoteSystemInformation remoteSystemInformation, StringBuilder body)
        {
            body.AppendFormat(
                "<div class=\"InformationType NetworkAdapter\"><div class=\"NetworkAdapterIcon\"></div><div class=\"Container\">");
            body.AppendLine(string.Format("<div class=\"title\">{0}</div>", UIResources.chkShowNetworkAdapters));
            int networkAdapterPos = 1;
            foreach (RemoteSystemInformation.NetworkAdapter networkAdapter in remoteSystemInformation.NetworkAdapters)
            {
                // The same pattern as the drives: positions 2 and 3 of every group of four get the
                // "box" class.
                body.AppendLine(string.Format("<table{0}>", networkAdapterPos++ % 4 > 1 ? " class=\"box\"" : string.Empty));
                body.Append(GetHtmlExportFragment("Name", UIResources.lblName, networkAdapter.Name));
                body.Append(GetHtmlExportFragment("DHCPEnabled", UIResources.lblDHCPEnabled, networkAdapter.DHCPEnabled.ToString()));
                body.Append(GetHtmlExportFragment("MACAddress", UIResources.lblMACAddress, networkAdapter.MACAddress));
                // Each IP address is followed by its subnet, so an adapter with two addresses
                // gives two address/subnet row pairs.
                foreach (RemoteSystemInformation.IPAddresses ipAddresses in networkAdapter.Networkaddress)
                {
                    body.Append(GetHtmlExportFragment("IPAddress", UIResources.lblIPAddress, ipAddresses.Address.ToString()));
                    body.Append(GetHtmlExportFragment("Subnet", UIResources.lblSubnet, ipAddresses.Subnet.ToString()));
                }
                body.AppendLine("</table>");
            }
            body.AppendLine("</div>");
            body.AppendLine("</div>");
        }

        /// <summary>
        /// Writes the products section as one table: a header row of column labels, then one row
        /// per product with vendor, name, version and, when known, the install date.
        /// </summary>
        private static void AddProductsHtml(RemoteSystemInformation remoteSystemInformation, StringBuilder body)
        {
            body.AppendFormat("<div class=\"InformationType Product\"><div class=\"ProductIcon\"></div><div class=\"Container\">");
            body.AppendLine("<table>");
            // Any doubled "&&" in the resource text becomes a single "&" before it is written into
            // the page.
            body.AppendLine(string.Format("<div class=\"title\">{0}</div>", UIResources.chkShowProducts.Replace("&&", "&")));
            body.AppendLine("<tr>");
            body.AppendLine(
                string.Format(
                    "<td  class=\"label Vendor\">{0}</td><td  class=\"label Name\">{1}</td><td  class=\"label Version\">{2}</td><td class=\"label InstallDate\">{3}</td></tr>",
                    UIResources.lblVendor, UIResources.lblName, UIResources.lblVersion, UIResources.lblInstallDate));
            body.AppendLine("<tr>");
            // Every product gets the same tooltip on both its Vendor and Name cells, built only
            // from the details that are present.
            foreach (RemoteSystemInformation.Product product in remoteSystemInformation.Products)
            {
                string hint = string.Empty;
                hint = AddDetailIfNotNullOrEmpty(hint, UIResources.lblHelpLink, product.HelpLink);
                hint = AddDetailIfNotNullOrEmpty(hint, UIResources.lblHelpTelephone, product.HelpTelephone);
                hint = AddDetailIfNotNullOrEmpty(hint, UIResources.lblInstallLocation, product.InstallLocation);
                hint = AddDetailIfNotNullOrEmpty(hint, UIResources.lblLocalPackage, product.LocalPackage);
                hint = AddDetailIfNotNullOrEmpty(hint, UIResources.lblRegistrationCompany, product.RegCompany);
                hint = AddDetailIfNotNullOrEmpty(hint, UIResources.lblRegistrationOwner, product.RegOwner);
                hint = AddDetailIfNotNullOrEmpty(hint, UIResources.lblSKUNumber, product.SKUNumber);
                hint = AddDetailIfNotNullOrEmpty(hint, UIResources.lblInformationAbout, product.URLInfoAbout);
                hint = AddDetailIfNotNullOrEmpty(hint, UIResources.lblUpdateInformation, product.URLUpdateInfo);

                // The tooltip is attached to both cells, so hovering either one shows the details.
                body.Append(GetHtmlAddTableCell("Vendor", product.Vendor, hint));
                body.Append(GetHtmlAddTableCell("Name", product.Name, hint));
                body.Append(GetHtmlAddTableCell("Version", product.Version));
                // DateTime.MinValue marks a date that was missing or unparsable, and then no date
                // cell is written for that row.
                if (product.InstallDate != DateTime.MinValue)
                {
                    body.Append(GetHtmlAddTableCell("InstallDate", FormatManager.FormatDate(product.InstallDate)));
                }
                body.AppendLine("</tr>");
            }
            body.AppendLine("</table>");
            body.AppendLine("</div>");
            body.AppendLine("</div>");
        }

        /// <summary>
        /// Writes the hot-fix section: a header row, then one row per update with its ID,
        /// description, optional install date and a details link.
        /// </summary>
        private static void AddQuickFixEngineeringsHtml(RemoteSystemInformation remoteSystemInformation, StringBuilder body)
        {
            body.AppendFormat("<div class=\"InformationType QuickFixEngineering\"><div class=\"QuickFixEngineeringIcon\"></div><div class=\"Container\">");
            body.AppendLine(string.Format("<div class=\"title\">{0}</div>", UIResources.chkShowWindowsHotFixes.Replace("&&", "&")));
            body.AppendLine("<table>");
            body.AppendLine("<tr>");
            body.AppendLine(
                string.Format(
                    "<td  class=\"label HotFixID\">{0}</td><td  class=\"label Description\">{1}</td><td  class=\"label InstallDate\">{2}</td><td class=\"label Details\">{3}</td></tr>",
                    UIResources.lblWindowsHotfixs, UIResources.lblDescription, UIResources.lblInstallDate, UIResources.lblDetails));
            body.AppendLine("<tr>");
            foreach (RemoteSystemInformation.QuickFixEngineering quickFixEngineering in
                remoteSystemInformation.QuickFixEngineerings)
            {
                // The date stays empty when it was missing or unparsable, so
                // AddTableCellIfNotNullOrEmpty skips that cell.
                string installDate = string.Empty;
                if (quickFixEngineering.InstallDate != DateTime.MinValue)
                {
                    installDate = FormatManager.FormatDate(quickFixEngineering.InstallDate);
                }

                string hint = string.Empty;
                hint = AddDetailIfNotNullOrEmpty(hint, UIResources.lblFixComments, quickFixEngineering.FixComments);
                hint = AddDetailIfNotNullOrEmpty(hint, UIResources.lblFixStatus, quickFixEngineering.FixStatus);
                hint = AddDetailIfNotNullOrEmpty(hint, UIResources.lblName, quickFixEngineering.Name);
                hint = AddDetailIfNotNullOrEmpty(hint, UIResources.lblServicePackInEffect, quickFixEngineering.ServicePackInEffect);

                body.AppendLine("<tr>");
                body.Append(GetHtmlAddTableCell("HotFixID", quickFixEngineering.HotFixID, hint));
                body.Append(GetHtmlAddTableCell("Description", quickFixEngineering.Description));
                // When installDate is empty, no cell is written and the row has one cell fewer.
                AddTableCellIfNotNullOrEmpty(body, "InstallDate", installDate);
                // The Details label becomes a link only when Caption is an absolute http or https
                // URL; otherwise it is written as plain text.
                body.Append(GetHtmlUrlWithName("Caption", UIResources.lblWMIHelperGetRemoteSystemInformationHtmlDetails,
                    quickFixEngineering.Caption));
                body.AppendLine("</tr>");
            }
            body.AppendLine("</table>");
            body.AppendLine("</div>");
            body.AppendLine("</div>");
        }

        /// <summary>
        /// Writes the system section as label/value rows: operating system, dates, memory, hardware
        /// and one row per processor.
        /// </summary>
        private static void AddSystemInformationHtml(RemoteSystemInformation remoteSystemInformation, StringBuilder body)
        {
            body.AppendFormat("<div class=\"InformationType Computer\"><div class=\"ComputerIcon\"></div><div class=\"Container\">");
            body.AppendLine(string.Format("<div class=\"title\">{0}</div>", UIResources.chkShowSystemInformation));
            body.AppendLine("<table>");
            // Computer System
            body.Append(GetHtmlExportFragment("Bios", UIResources.lblBIOSVersion, remoteSystemInformation.Bios));
            body.Append(GetHtmlExportFragment("Osname", UIResources.lblOSName, remoteSystemInformation.Osname));
            body.Append(GetHtmlExportFragment("OsDescription", UIResources.lblVersion, remoteSystemInformation.Osversion.Description));
            // Install and boot times are shown only when GetFieldDateTime parsed them, which it
            // marks by returning something other than MinValue.
            if (remoteSystemInformation.InstallDate != DateTime.MinValue)
            {
                body.Append(GetHtmlExportFragment("InstallDate", UIResources.lblInstallDate, FormatManager.FormatDateTime(remoteSystemInformation.InstallDate)));
            }
            if (remoteSystemInformation.LastBootUpTime != DateTime.MinValue)
            {
                body.Append(GetHtmlExportFragment("LastBootUpTime", "Last Boot Up Time", FormatManager.FormatDateTime(remoteSystemInformation.LastBootUpTime)));
            }
            body.Append(GetHtmlExportFragment("Osmanufacturer", UIResources.lblOSManufacturer,
                remoteSystemInformation.Osmanufacturer));
            body.Append(GetHtmlExportFragment("ComputerName", UIResources.lblSystemName, remoteSystemInformation.ComputerName));
            body.Append(GetHtmlExportFragment("TimezoneDescription", UIResources.lblTimeZone, remoteSystemInformation.Timezone.Description));
            body.Append(GetHtmlExportFragment("WindowsDirectory", UIResources.lblWindowsDirectory,
                remoteSystemInformation.WindowsDirectory));
            // Memory values are multiplied by 1024 before formatting. For example, a stored value
            // of 2048 is passed to FormatFileSize as 2097152.
            body.Append(GetHtmlExportFragment("TotalPhysicalMemory", UIResources.lblTotalPhysicalMemory, FormatManager.FormatFileSize((long) (remoteSystemInformation.TotalPhysicalMemory)*1024L)));
            body.Append(GetHtmlExportFragment("FreePhysicalMemory", UIResources.lblAvailablePhysicalMemory, FormatManager.FormatFileSize((long) (remoteSystemInformation.FreePhysicalMemory)*1024L)));
            body.Append(GetHtmlExportFragment("TotalVirtualMemory", UIResources.lblTotalVirtualMemory, FormatManager.FormatFileSize((long) (remoteSystemInformation.TotalVirtualMemory)*1024L)));
            body.Append(GetHtmlExportFragment("FreeVirtualMemory", UIResources.lblAvailableVirtualMemory, FormatManager.FormatFileSize((long) (remoteSystemInformation.FreeVirtualMemory)*1024L)));
            body.Append(GetHtmlExportFragment("PageFileSize", UIResources.lblPageFileSpace, FormatManager.FormatFileSize((long) (remoteSystemInformation.PageFileSize)*1024L)));
            body.Append(GetHtmlExportFragment("SystemManufacturer", UIResources.lblSystemManufacturer,
                remoteSystemInformation.SystemManufacturer));
            body.Append(GetHtmlExportFragment("SystemModel", UIResources.lblSystemModel, remoteSystemInformation.SystemModel));
            body.Append(GetHtmlExportFragment("SystemType", UIResources.lblSystemType, remoteSystemInformation.SystemType));
            body.Append(GetHtmlExportFragment("Domain", UIResources.lblDomain, remoteSystemInformation.Domain));
            // Rows follow NumberOfProcessors, not the length of Processors, and each index reads
            // Processors[i].
            for (int i = 0; i < remoteSystemInformation.NumberOfProcessors; i++)
            {
                body.Append(GetHtmlExportFragment("ProcessorName", UIResources.lblProcessor,
                    remoteSystemInformation.Processors[i].Name));
            }
            body.AppendLine("</table>");
            body.AppendLine("</div>");
            body.AppendLine("</div>");
        }

        /// <summary>
        /// Writes a table cell only when the value has text, so callers can pass optional values
        /// without checking them.
        /// </summary>
        private static void AddTableCellIfNotNullOrEmpty(StringBuilder body, string className, string value)
        {
            if (string.IsNullOrEmpty(value))
                return;

            body.Append(GetHtmlAddTableCell(className, value));
        }

        /// <summary>
        /// Converts a numeric WMI property to DriveTypes. A missing or non-integer value gives
        /// DriveTypes.Unknown. An integer that DriveTypes does not define is still cast and kept as
        /// that number.
        /// </summary>
        private static RemoteSystemInformation.DriveTypes GetDriveType(ManagementObject managementObject,
            string paramName)
        {
            try
            {
                // The value is parsed from its text form, so an instance of any integer type is
                // accepted.
                return (RemoteSystemInformation.DriveTypes) (int.Parse(managementObject[paramName].ToString()));
            }
            catch (Exception)
            {
                return RemoteSystemInformation.DriveTypes.Unknown;
            }
        }

        /// <summary>
        /// Reads a boolean property from its text form; a missing value or any text other than
        /// "True" or "False" (case ignored) gives false.
        /// </summary>
        private static bool GetFieldBool(ManagementObject managementObject, string paramName)
        {
            try
            {
                return bool.Parse(managementObject[paramName].ToString());
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Parses a WMI date property. An eight-character value with no '/' is read as yyyyMMdd. A
        /// value of 12 or more characters is read as yyyyMMddHHmm, and anything after the minutes
        /// is dropped. Other strings go to DateTime.Parse unchanged, which uses the current
        /// culture. Any failure gives DateTime.MinValue, which callers treat as "no date".
        /// </summary>
        private static DateTime GetFieldDateTime(ManagementObject managementObject, string paramName)
        {
            try
            {
                string dateString = managementObject[paramName].ToString();
                // A plain yyyyMMdd value becomes yyyy/MM/dd. A slashed value such as M/d/yyyy
                // skips this branch and is parsed as it stands.
                if (dateString.Length == 8 && !dateString.Contains("/"))
                {
                    dateString = dateString.Substring(0, 4) + "/" + dateString.Substring(4, 2) + "/" +
                                 dateString.Substring(6, 2);
                }
                else if (dateString.Length >= 12)
                {
                    // Only the first 12 characters are used: yyyyMMddHHmm becomes yyyy/MM/dd
                    // HH:mm, so seconds, fractions and the UTC offset suffix are ignored.
                    dateString = dateString.Substring(0, 4) + "/" + dateString.Substring(4, 2) + "/" +
                                 dateString.Substring(6, 2) + " " + dateString.Substring(8, 2) + ":" +
                                 dateString.Substring(10, 2);
                }

                // A null property has already thrown a NullReferenceException in the ToString call
                // above, and ends up in the catch below like a parse failure.
                return DateTime.Parse(dateString);
            }
            catch (Exception)
            {
                // MinValue is the marker that the report and IsValidDate check for.
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// Reads an integer property through its text form; a missing, null or non-integer value
        /// gives 0.
        /// </summary>
        private static int GetFieldInt(ManagementObject managementObject, string paramName)
        {
            try
            {
                return int.Parse(managementObject[paramName].ToString());
            }
            catch (Exception)
            {
                return 0;
            }
        }

	    /// <summary>
	    /// Converts a numeric WMI property to SIDTypes, falling back to SIDTypes.Unknown when the
	    /// value is missing or not an integer.
	    /// </summary>
	    private static RemoteSystemInformation.SIDTypes GetFieldSIDType(ManagementObject managementObject, string paramName)
	    {
		    try
		    {
			    return (RemoteSystemInformation.SIDTypes) (int.Parse(managementObject[paramName].ToString()));
		    }
		    catch (Exception)
		    {
			    return RemoteSystemInformation.SIDTypes.Unknown;
		    }
	    }

        /// <summary>
        /// Returns a property's text, or an empty string when the property is null or cannot be
        /// read, so callers never get null.
        /// </summary>
        private static string GetFieldString(ManagementObject managementObject, string paramName)
        {
            try
            {
                // The indexer is read twice: once to check for null and once to convert.
                if (managementObject[paramName] != null)
                {
                    return managementObject[paramName].ToString();
                }
                return string.Empty;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Reads an unsigned integer property; a missing, negative or non-numeric value gives 0.
        /// </summary>
        private static uint GetFieldUInt(ManagementObject managementObject, string paramName)
        {
            try
            {
                return uint.Parse(managementObject[paramName].ToString());
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Reads a 64-bit unsigned property; a missing or unparsable value gives 0.
        /// GetLogicalDrives and the memory figures depend on this.
        /// </summary>
        private static ulong GetFieldULong(ManagementObject managementObject, string paramName)
        {
            try
            {
                return ulong.Parse(managementObject[paramName].ToString());
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Builds one &lt;td&gt; for a table row. The value is always HTML-encoded. The hint
        /// becomes an encoded title attribute, the value is wrapped in a link only when href is set
        /// and it is an http or https URL, and it is wrapped in &lt;pre&gt; when pre is set.
        /// </summary>
        private static string GetHtmlAddTableCell(string className, string value, string hint = null, bool href = false, bool pre = false)
        {
            string encodedValue = System.Net.WebUtility.HtmlEncode(value);
            bool link = href && IsWebUrl(value);
            // Argument order in the format: {6} is the optional title, and {4}{2}{1}{3}{5} nests
            // as <pre>, <a>, the value, </a>, </pre>. For example, className "Name", value "Admin"
            // and no hint give <td  class=" Name">Admin</td>.
            return string.Format("<td {6} class=\" {0}\">{4}{2}{1}{3}{5}</td>", className, encodedValue,
                link ? string.Format("<a target=\"_blank\" href = \"{0}\">", encodedValue) : string.Empty, link ? "</a>" : string.Empty, pre ? "<pre>" : string.Empty, pre ? "</pre>" : string.Empty, !string.IsNullOrEmpty(hint) ? string.Format("title=\"{0}\"", System.Net.WebUtility.HtmlEncode(hint)): string.Empty);
        }

        /// <summary>
        /// Accepts only absolute URIs whose scheme is http or https; relative paths, file URIs and
        /// null are rejected.
        /// </summary>
        private static bool IsWebUrl(string value)
        {
            Uri uri;
            // TryCreate returns false for null or empty input, so the scheme is checked only after
            // a successful parse.
            return Uri.TryCreate(value, UriKind.Absolute, out uri) &&
                   (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }


        /// <summary>
        /// Builds one label/value row. Both cells carry the class name, the value is HTML-encoded,
        /// and the link and &lt;pre&gt; wrapping work as in GetHtmlAddTableCell. The label is
        /// inserted unencoded, so callers pass resource text or literals.
        /// </summary>
        private static string GetHtmlExportFragment(string className, string labelValue, string value, bool href = false, bool pre = false)
        {
            string encodedValue = System.Net.WebUtility.HtmlEncode(value);
            bool link = href && IsWebUrl(value);
            return string.Format(
                "<tr><td class=\"label {0}\">{1}</td><td class=\"value {0}\">{5}{3}{2}{4}{6}</td></tr>", className,
                labelValue, encodedValue, link ? string.Format("<a target=\"_blank\" href = \"{0}\">", encodedValue) : string.Empty, link ? "</a>" : string.Empty, pre ? "<pre>" : string.Empty, pre ? "</pre>" : string.Empty);
        }

        /// <summary>
        /// Shows a fixed label in a cell and turns it into a new-window link only when the value is
        /// an http or https URL; otherwise the value is not shown at all.
        /// </summary>
        private static string GetHtmlUrlWithName(string className, string labelValue, string value)
        {
            if (!IsWebUrl(value))
            {
                return string.Format("<td class=\"value {0}\">{1}</td>", className, labelValue);
            }
            return string.Format("<td class=\"value {0}\"><a target=\"_blank\" href = \"{2}\">{1}</a></td>", className,
                labelValue, System.Net.WebUtility.HtmlEncode(value));
        }

        /// <summary>
        /// Pairs each entry of the IPAddress array with the entry at the same index in IPSubnet and
        /// parses both into IPAddress objects. Any failure, such as an unparsable entry or a
        /// shorter IPSubnet array, gives an empty array and discards the pairs already parsed.
        /// </summary>
        private static RemoteSystemInformation.IPAddresses[] GetIPAddresses(ManagementObject managementObject)
        {
            try
            {
                // A missing IPAddress value also yields the empty array returned at the end.
                if (managementObject["IPAddress"] != null)
                {
                    var networkAdresses =
                        new RemoteSystemInformation.IPAddresses[((string[]) managementObject["IPAddress"]).Length];

                    for (int index = 0; index < ((string[]) managementObject["IPAddress"]).Length; index++)
                    {
                        var networkAdress = new RemoteSystemInformation.IPAddresses();
                        // Address and subnet are read through Properties[...].Value, which gives
                        // the same value the indexer above returns.
                        networkAdress.Address = (System.Net.IPAddress.Parse(((string[]) managementObject.Properties["IPAddress"].Value)[index]));
                        networkAdress.Subnet = (System.Net.IPAddress.Parse(((string[]) managementObject.Properties["IPSubnet"].Value)[index]));

                        networkAdresses[index] = networkAdress;
                    }
                    return networkAdresses;
                }
            }
            catch (Exception)
            {
            }
            // Never returns null, so the adapter section can always enumerate the result.
            return new RemoteSystemInformation.IPAddresses[0];
        }

        /// <summary>
        /// Reads the Description of the first Win32_TimeZone instance. When the query fails or
        /// returns nothing, a TimezoneInfo with no Description is returned, never null.
        /// </summary>
        private static RemoteSystemInformation.TimezoneInfo GetTimeZone(ManagementScope scope)
        {
            var timezoneInfo = new RemoteSystemInformation.TimezoneInfo();
            // The query uses the same scope as the rest of GetRemoteSystemInformation, so no new
            // connection is opened.
            var query = new ManagementObjectSearcher(scope, new ObjectQuery("Select * from Win32_TimeZone "));
            ManagementObjectCollection queryCollection;
            try
            {
                queryCollection = query.Get();
            }
            catch (Exception e)
            {
                LogManager.LogSilentError(e);
                return timezoneInfo;
            }
            // Only the first instance is used; the loop returns on its first pass.
            foreach (ManagementObject managementObject in queryCollection)
            {
                timezoneInfo.Description = GetFieldString(managementObject, "Description");
                return timezoneInfo;
            }
            return timezoneInfo;
        }

        /// <summary>
        /// Reports whether a property is absent. A read that throws, for example for an unknown
        /// property name, also counts as null, so callers skip the field.
        /// </summary>
        private static bool IsFieldNull(ManagementObject managementObject, string paramName)
        {
            try
            {
                if (managementObject[paramName] == null)
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                return true;
            }
        }

        /// <summary>
        /// True when GetFieldDateTime can turn the property into a real date; MinValue, its failure
        /// marker, counts as invalid.
        /// </summary>
        private static bool IsValidDate(ManagementObject managementObject, string paramName)
        {
            try
            {
                DateTime date = GetFieldDateTime(managementObject, paramName);
                if (date == DateTime.MinValue)
                {
                    return false;
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns a new array of products ordered by Vendor and then Name, both compared
        /// ordinally, so case and culture do not affect the order.
        /// </summary>
        private static RemoteSystemInformation.Product[] Sort(IEnumerable<RemoteSystemInformation.Product> unsortedProducts)
        {
            var listproducts = new List<RemoteSystemInformation.Product>(unsortedProducts);
            listproducts.Sort((productX, productY) =>
            {
                if (productX == null)
                {
                    return productY == null ? 0 : -1;
                }
                // Name is compared only when the vendors differ not. For example, two products
                // from one vendor named "b" and "A" sort "A" first, because 'A' has a lower
                // ordinal value than 'b'.
                return productY == null ? 0 : productX.Vendor != productY.Vendor ? string.Compare(productX.Vendor, productY.Vendor, StringComparison.Ordinal) : string.Compare(productX.Name, productY.Name, StringComparison.Ordinal);
            });
            return listproducts.ToArray();
        }

        /// <summary>
        /// Returns a new array of hot fixes ordered by HotFixID, compared ordinally.
        /// </summary>
        private static RemoteSystemInformation.QuickFixEngineering[] Sort(IEnumerable<RemoteSystemInformation.QuickFixEngineering> unsortedQuickFixEngineerings)
        {
            var listQuickFixs = new List<RemoteSystemInformation.QuickFixEngineering>(unsortedQuickFixEngineerings);
            listQuickFixs.Sort((hotFixX, hotFixY) =>
            {
                if (hotFixX == null)
                {
                    return hotFixY == null ? 0 : -1;
                }
                // Ordinal comparison sorts by character code, so IDs of equal length and prefix
                // fall into numeric order, while IDs of different lengths are compared character
                // by character.
                return hotFixY == null ? 0 : string.Compare(hotFixX.HotFixID, hotFixY.HotFixID, StringComparison.Ordinal);
            });
            return listQuickFixs.ToArray();
        }
    }
}
