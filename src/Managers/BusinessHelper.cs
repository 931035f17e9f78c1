/*
 * Stateless helpers whose host methods lean on HasExplicitPort, so AddPortToHost and ExtractPort
 * agree on what counts as an existing port, including bracketed IPv6 forms. Web reads all pass
 * through Download, which applies the proxy and turns a WebException into null; GetStringFromWeb
 * sends .zip URLs to GetXmlStringFromWeb, and the generic readers deserialize the resulting text.
 * Process launches and registry lookups log their failures silently rather than throwing. The
 * date-filter pair shares StartOfWeek, so week boundaries follow the current culture's first day
 * of the week.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using Daldevel.RemoteDesktopManager.Business;
using Microsoft.Win32;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// Small jobs shared by the business code: host and port strings, processes, web downloads,
    /// registry install paths, date filters and property access by name.
    /// </summary>
    public static class BusinessHelper
    {
        #region Constants

        /// <summary>
        /// Uninstall entries of programs registered in the native registry view.
        /// </summary>
        private const string UNINSTALL_KEY = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
        /// <summary>
        /// Uninstall entries of 32-bit programs on 64-bit Windows, kept under Wow6432Node.
        /// </summary>
        private const string UNINSTALL_KEY_WOW64 = @"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall";

        #endregion

        #region Properties

        /// <summary>
        /// The working set of the program, in megabytes.
        /// </summary>
        public static long CurrentMemoryUsage
        {
            // Integer division truncates: a working set of 157,286,400 bytes gives 150.
            get { return SystemManager.Process.WorkingSet64 / (1024 * 1024); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Adds the port to a host or to the authority of a URL that has none; a port of 0 or
        /// less leaves it as it is.
        /// </summary>
        public static string AddPortToHost(string host, int port)
        {
            if (string.IsNullOrEmpty(host) || port <= 0)
            {
                return host;
            }

            if (host.Contains("://"))
            {
                Uri uri;
                if (Uri.TryCreate(host, UriKind.Absolute, out uri) && !HasExplicitPort(uri.GetLeftPart(UriPartial.Authority)))
                {
                    return new UriBuilder(uri) { Port = port }.Uri.ToString();
                }
                return host;
            }

            // Plain host: "server" with 3390 gives "server:3390", while "server:22" keeps its own
            // port.
            return HasExplicitPort(host) ? host : host + ":" + port.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The port after the host ("server:3390" or "http://server:8080/x"), or the default.
        /// </summary>
        public static int ExtractPort(string host, int defaultPort)
        {
            if (string.IsNullOrEmpty(host))
            {
                return defaultPort;
            }

            Uri uri;
            if (host.Contains("://") && Uri.TryCreate(host, UriKind.Absolute, out uri))
            {
                return HasExplicitPort(uri.GetLeftPart(UriPartial.Authority)) ? uri.Port : defaultPort;
            }

            int index = host.LastIndexOf(':');
            int port;
            // A port is read only after a single colon ("server:3390") or after the last colon of
            // a bracketed form ("[::1]:22"); an unbracketed string with several colons has no
            // port.
            if (index < 0 || host.IndexOf(':') != index && !host.StartsWith("["))
            {
                return defaultPort;
            }
            // Text after the colon that is not a number, such as "abc" or the "1]" left from
            // "[::1]", fails to parse and yields the default.
            return int.TryParse(host.Substring(index + 1), NumberStyles.Integer, CultureInfo.InvariantCulture, out port) ? port : defaultPort;
        }

        public static T[] GetArrayFromWeb<T>(string url)
        {
            var xml = GetStringFromWeb(url);
            // The downloaded text is deserialized as an array of T; null when the download failed
            // or was empty.
            return string.IsNullOrEmpty(xml) ? null : (T[])SerializationManager.LoadObjectFromString(xml, typeof(T[]), false);
        }

        /// <summary>
        /// The last day of the date filter's period; null for a custom range.
        /// </summary>
        public static DateTime? GetEndDate(DateFilter dateFilter)
        {
            switch (dateFilter)
            {
                case DateFilter.Last7Days:
                    // Last7Days ends today, the date part only.
                    return DateTime.Today;
                case DateFilter.LastWeek:
                    // LastWeek ends the day before the current week starts: with Monday first and
                    // today a Thursday, that is the Sunday just past.
                    return StartOfWeek(DateTime.Today).AddDays(-1);
                default:
                    return null;
            }
        }

        public static T GetObjectFromWeb<T>(string url)
        {
            var xml = GetStringFromWeb(url);
            // Same path as GetArrayFromWeb for one object; default(T) when nothing was downloaded.
            return string.IsNullOrEmpty(xml) ? default(T) : (T)SerializationManager.LoadObjectFromString(xml, typeof(T), false);
        }

        /// <summary>
        /// The value of a property of the object, or of its container property when one is named.
        /// </summary>
        public static object GetProperty(object value, string containerName, string propertyName)
        {
            if (value == null || string.IsNullOrEmpty(propertyName))
            {
                return null;
            }
            if (!string.IsNullOrEmpty(containerName))
            {
                // The container is read first and the property is looked up on its value; a null
                // container ends the lookup with null.
                value = GetPropertyValue(value, containerName);
                if (value == null)
                {
                    return null;
                }
            }
            // Null here can also mean the property is missing or unreadable, as GetPropertyValue
            // gives null for both.
            return GetPropertyValue(value, propertyName);
        }

        /// <summary>
        /// The install folder of a program from its uninstall entry (by display name), or the
        /// default when it is not installed.
        /// </summary>
        public static string GetRegistryInstallPath(string displayName, string defaultPath)
        {
            // The native list is searched before the 32-bit one, and the first matching entry
            // wins.
            foreach (var keyName in new[] { UNINSTALL_KEY, UNINSTALL_KEY_WOW64 })
            {
                try
                {
                    using (var uninstall = Registry.LocalMachine.OpenSubKey(keyName))
                    {
                        if (uninstall == null)
                        {
                            // A missing uninstall key is skipped rather than treated as an error.
                            continue;
                        }
                        foreach (var subKeyName in uninstall.GetSubKeyNames())
                        {
                            using (var subKey = uninstall.OpenSubKey(subKeyName))
                            {
                                var name = subKey != null ? subKey.GetValue("DisplayName") as string : null;
                                // Both values must be non-empty strings, so an entry without
                                // InstallLocation is passed over even when its name matches.
                                var location = subKey != null ? subKey.GetValue("InstallLocation") as string : null;
                                // Case-insensitive prefix match: a displayName of "App" also
                                // matches "App Pro".
                                if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(location) && name.StartsWith(displayName, StringComparison.OrdinalIgnoreCase))
                                {
                                    return location;
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // A registry error is logged and the search goes on with the next uninstall
                    // key.
                    LogManager.LogSilentError(e, true);
                }
            }
            return defaultPath;
        }

        /// <summary>
        /// The folder of a Windows service's executable, or null when the service is unknown.
        /// </summary>
        public static string GetRegistryInstallServicePath(string serviceName)
        {
            try
            {
                // The service name becomes the last part of the key path under Services.
                using (var key = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\" + serviceName))
                {
                    var imagePath = key != null ? key.GetValue("ImagePath") as string : null;
                    if (string.IsNullOrEmpty(imagePath))
                    {
                        return null;
                    }
                    // Expands variables such as %SystemRoot%, which service image paths may hold.
                    imagePath = Environment.ExpandEnvironmentVariables(imagePath.Trim());
                    if (imagePath.StartsWith("\""))
                    {
                        // A quoted path is cut to the text between the quotes, dropping the
                        // arguments; with no closing quote the length goes negative, Substring
                        // throws and the catch returns null.
                        imagePath = imagePath.Substring(1, imagePath.IndexOf('"', 1) - 1);
                    }
                    // The folder of the executable: "C:\Svc\svc.exe" gives "C:\Svc".
                    return Path.GetDirectoryName(imagePath);
                }
            }
            catch (Exception e)
            {
                LogManager.LogSilentError(e, true);
                return null;
            }
        }

        /// <summary>
        /// Resolves a host name, preferring an IPv4 address.
        /// </summary>
        public static bool GetResolvedConnecionIPAddress(string host, out IPAddress address)
        {
            address = null;
            if (string.IsNullOrEmpty(host))
            {
                return false;
            }
            // An IP literal is returned as parsed, with no DNS lookup.
            if (IPAddress.TryParse(host, out address))
            {
                return true;
            }
            try
            {
                var addresses = Dns.GetHostAddresses(host);
                // IPv4 first, otherwise the first address of any family; an empty result leaves
                // address null and returns false.
                address = addresses.FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork) ?? addresses.FirstOrDefault();
                return address != null;
            }
            catch (SocketException)
            {
                // Only SocketException is caught; any other exception from the lookup reaches the
                // caller.
                return false;
            }
        }

        /// <summary>
        /// The first day of the date filter's period; null for a custom range.
        /// </summary>
        public static DateTime? GetStartDate(DateFilter dateFilter)
        {
            switch (dateFilter)
            {
                case DateFilter.Last7Days:
                    // Starts seven days before today, so together with GetEndDate the range covers
                    // today and the seven days before it.
                    return DateTime.Today.AddDays(-7);
                case DateFilter.LastWeek:
                    // The first day of the previous week: with Monday first and today a Thursday,
                    // the Monday one week before this Monday.
                    return StartOfWeek(DateTime.Today).AddDays(-7);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Downloads an XML document; from a .zip, the XML file of the same name inside it.
        /// </summary>
        public static string GetXmlStringFromWeb(string url)
        {
            var data = Download(url);
            if (data == null)
            {
                // A failed download gives null, as Download has already logged the error.
                return null;
            }
            if (url.EndsWith(".zip", StringComparison.OrdinalIgnoreCase))
            {
                // The entry name comes from the URL path: ".../list.zip" looks for "list.xml"
                // inside the archive.
                var name = Path.GetFileNameWithoutExtension(new Uri(url).AbsolutePath) + ".xml";
                using (var stream = new MemoryStream(data))
                {
                    return ZipHelper.GetFileInZipStream(stream, name);
                }
            }
            // Anything other than a zip is decoded as UTF-8.
            return Encoding.UTF8.GetString(data);
        }

        /// <summary>
        /// True when the process has ended or can no longer be queried.
        /// </summary>
        public static bool HasExited(Process process)
        {
            if (process == null)
            {
                // A missing process counts as ended.
                return true;
            }
            try
            {
                return process.HasExited;
            }
            catch (InvalidOperationException)
            {
                // Thrown when no process is associated with the object, which is taken as ended.
                return true;
            }
            catch (Win32Exception)
            {
                // A Win32Exception gives false, so the process is treated as still running.
                return false;
            }
        }

        public static void MailTo(string email, string subject, string body)
        {
            // Subject and body are URI-escaped, with null taken as empty; the address is inserted
            // as given and the shell opens the link.
            StartProcess(string.Format("mailto:{0}?subject={1}&body={2}", email, Uri.EscapeDataString(subject ?? string.Empty), Uri.EscapeDataString(body ?? string.Empty)));
        }

        public static void OpenMap(string address, string zipCode, string city)
        {
            // Empty parts are dropped: address "A", no zip code and city "C" give "A, C".
            var query = string.Join(", ", new[] { address, zipCode, city }.Where(s => !string.IsNullOrEmpty(s)).ToArray());
            if (!string.IsNullOrEmpty(query))
            {
                // Nothing is opened when every part is empty.
                StartProcess("https://www.openstreetmap.org/search?query=" + Uri.EscapeDataString(query));
            }
        }

        public static void RunCommandLine(string commandLine)
        {
            // Runs without elevation.
            RunCommandLine(commandLine, false);
        }

        /// <summary>
        /// Runs a command line through the command interpreter, elevated when asked.
        /// </summary>
        public static void RunCommandLine(string commandLine, bool runAsAdmin)
        {
            // "/c" makes cmd run the line and exit; the window is kept hidden.
            var processStartInfo = new ProcessStartInfo("cmd.exe", "/c " + commandLine)
            {
                CreateNoWindow = true,
                WindowStyle = ProcessWindowStyle.Hidden
            };
            if (runAsAdmin)
            {
                // Elevation needs shell execution, which the helper switches on together with the
                // runas verb.
                SetProcessStartInfoForRunAsAdmin(processStartInfo);
            }
            try
            {
                // The process is started and left running; nothing waits on it.
                Process.Start(processStartInfo);
            }
            catch (Exception e)
            {
                LogManager.LogSilentError(e, true);
            }
        }

        /// <summary>
        /// Runs a command line (variables expanded when asked) in the application folder or the
        /// given one, elevated or outside the 32-bit file redirection when asked; when waiting,
        /// up to the timeout (seconds, 0 for no limit), then pauses the given seconds.
        /// </summary>
        public static void RunCommandLine(string commandLine, bool useDefaultWorkingDirectory, string workingDirectory, bool waitForExit, int timeout, bool runAsAdmin, bool runIn64Bits, bool expandVariables, int pause)
        {
            if (string.IsNullOrEmpty(commandLine))
            {
                return;
            }

            // Expansion happens before the line reaches cmd, so cmd sees the expanded text.
            var command = expandVariables ? VariableManager.ExpandVariables(commandLine) : commandLine;
            // The application folder is used when asked for or when no folder is given.
            var processStartInfo = new ProcessStartInfo("cmd.exe", "/c " + command)
            {
                CreateNoWindow = true,
                WindowStyle = ProcessWindowStyle.Hidden,
                WorkingDirectory = useDefaultWorkingDirectory || string.IsNullOrEmpty(workingDirectory) ? FileManager.ApplicationDirectory : workingDirectory
            };
            if (runAsAdmin)
            {
                SetProcessStartInfoForRunAsAdmin(processStartInfo);
            }

            try
            {
                Process process;
                // using on a null value is allowed and does nothing, so file-system redirection is
                // switched off only around Process.Start when runIn64Bits, and restored before any
                // waiting.
                using (runIn64Bits ? new Wow64RedirectionDisabler() : null)
                {
                    process = Process.Start(processStartInfo);
                }
                // Process.Start can return null when no new process was started, so the wait is
                // skipped.
                if (waitForExit && process != null)
                {
                    // A timeout of 30 waits up to 30,000 ms, while 0 or less gives -1, an
                    // unlimited wait; a process that outlives the timeout keeps running.
                    process.WaitForExit(timeout > 0 ? timeout * 1000 : -1);
                }
                if (pause > 0)
                {
                    // The pause happens whether or not the process was awaited and blocks the
                    // calling thread: a pause of 2 sleeps 2,000 ms.
                    System.Threading.Thread.Sleep(pause * 1000);
                }
            }
            catch (Exception e)
            {
                // Start failures, such as a cancelled elevation prompt, are logged and not thrown.
                LogManager.LogSilentError(e, true);
            }
        }

        public static void SetProcessStartInfoForRunAsAdmin(ProcessStartInfo processStartInfo)
        {
            // Verb is honoured only with shell execution, so both are set together.
            processStartInfo.UseShellExecute = true;
            processStartInfo.Verb = "runas";
        }

        /// <summary>
        /// Sets a property found through a path that starts with "this." ("this.RDP"), converting
        /// the value to the property's type; true when it was set.
        /// </summary>
        public static bool SetProperty(object value, string path, string propertyName, object propertyValue)
        {
            if (value == null || string.IsNullOrEmpty(propertyName))
            {
                return false;
            }

            var target = value;
            if (!string.IsNullOrEmpty(path))
            {
                // "this.RDP" splits into "this" and "RDP"; "this" and empty parts are skipped, so
                // the walk reads value.RDP and sets the property on it, and an empty path sets it
                // on value itself.
                foreach (var part in path.Split('.'))
                {
                    if (part == "this" || part.Length == 0)
                    {
                        continue;
                    }
                    target = GetPropertyValue(target, part);
                    if (target == null)
                    {
                        // A missing property or a null value along the path stops the walk with
                        // false.
                        return false;
                    }
                }
            }

            // Public instance lookup that ignores case, so "port" finds "Port"; a read-only
            // property gives false.
            var property = target.GetType().GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            if (property == null || !property.CanWrite)
            {
                return false;
            }
            // Conversion or SetValue errors, such as an unknown enum name or text that is not a
            // number, are not caught here.
            property.SetValue(target, ConvertTo(propertyValue, property.PropertyType), null);
            return true;
        }

        public static void Skype(string name)
        {
            if (!string.IsNullOrEmpty(name))
            {
                // The link is opened through the shell, which passes it to whatever handles that
                // scheme.
                StartProcess("skype:" + name + "?call");
            }
        }

        /// <summary>
        /// Opens a file, folder or link with the program the system gives it.
        /// </summary>
        public static void StartProcess(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return;
            }
            try
            {
                // Shell execution lets documents, folders and links open with their associated
                // program; failures such as a missing association are logged.
                Process.Start(new ProcessStartInfo(fileName) { UseShellExecute = true });
            }
            catch (Exception e)
            {
                LogManager.LogSilentError(e, true);
            }
        }

        public static string TrimHttp(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return url;
            }
            foreach (var prefix in new[] { "http://", "https://" })
            {
                if (url.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
                {
                    return url.Substring(prefix.Length);
                }
            }
            return url;
        }

        /// <summary>
        /// "server:3390" gives "server"; an IPv6 address keeps its colons ("[::1]:22" gives "[::1]").
        /// </summary>
        public static string TrimPort(string host)
        {
            if (string.IsNullOrEmpty(host))
            {
                return host;
            }
            if (host.StartsWith("["))
            {
                int end = host.IndexOf(']');
                // Bracketed IPv6 keeps everything up to the closing bracket; without one, the host
                // is returned unchanged.
                return end > 0 ? host.Substring(0, end + 1) : host;
            }
            int index = host.IndexOf(':');
            // Exactly one colon marks a port; none or several, as in a bare IPv6 address, leave
            // the host as is.
            return index >= 0 && index == host.LastIndexOf(':') ? host.Substring(0, index) : host;
        }

        /// <summary>
        /// When the started process handed over to another one and ended, the newest process of
        /// that name is followed instead.
        /// </summary>
        public static Process VerifySpawnedProcess(Process process, string processName)
        {
            if (process != null && !HasExited(process))
            {
                // A process that is still running is kept.
                return process;
            }

            Process newest = null;
            // Otherwise the newest process of that name is chosen by StartTime.
            foreach (var candidate in Process.GetProcessesByName(processName))
            {
                try
                {
                    // StartTime throws for processes that cannot be accessed, and those are
                    // skipped by the empty catch.
                    if (newest == null || candidate.StartTime > newest.StartTime)
                    {
                        newest = candidate;
                    }
                }
                catch (Exception)
                {
                }
            }
            // With no process of that name, the original (exited or null) process is returned.
            return newest ?? process;
        }

        private static object ConvertTo(object value, Type type)
        {
            // Null, and values already of the target type, pass through unchanged.
            if (value == null || type.IsInstanceOfType(value))
            {
                return value;
            }
            // Nullable targets convert to their underlying type: "5" for an int? property becomes
            // 5.
            var underlying = Nullable.GetUnderlyingType(type) ?? type;
            if (underlying.IsEnum)
            {
                // Enum names parse ignoring case, while numbers map through Enum.ToObject.
                return value is string ? Enum.Parse(underlying, (string)value, true) : Enum.ToObject(underlying, value);
            }
            if (underlying == typeof(Guid))
            {
                // A Guid is parsed from its text form, which Convert.ChangeType does not handle.
                return new Guid(value.ToString());
            }
            // Everything else converts with the invariant culture, so "1.5" parses the same under
            // any locale.
            return Convert.ChangeType(value, underlying, CultureInfo.InvariantCulture);
        }

        private static byte[] Download(string url)
        {
            try
            {
                var request = WebRequest.Create(url);
                // Proxy settings are applied before the request is sent.
                ProxyManager.ApplyProxy(request);
                using (var response = request.GetResponse())
                using (var stream = response.GetResponseStream())
                using (var memory = new MemoryStream())
                {
                    // The whole response body is buffered in memory.
                    stream.CopyTo(memory);
                    return memory.ToArray();
                }
            }
            catch (WebException e)
            {
                LogManager.LogSilentError(e, true);
                // Only a WebException gives null; other errors, such as a malformed URL in
                // WebRequest.Create, reach the caller.
                return null;
            }
        }

        private static object GetPropertyValue(object value, string propertyName)
        {
            // Same lookup rule as SetProperty: public, instance, ignoring case.
            var property = value.GetType().GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            // Missing and write-only properties give null, as does a property whose value is null.
            return property != null && property.CanRead ? property.GetValue(value, null) : null;
        }

        private static string GetStringFromWeb(string url)
        {
            if (url.EndsWith(".zip", StringComparison.OrdinalIgnoreCase))
            {
                // Zip URLs return the XML file inside the archive rather than the raw bytes.
                return GetXmlStringFromWeb(url);
            }
            var data = Download(url);
            return data == null ? null : Encoding.UTF8.GetString(data);
        }

        private static bool HasExplicitPort(string host)
        {
            if (host.Contains("://"))
            {
                host = host.Substring(host.IndexOf("://", StringComparison.Ordinal) + 3);
            }
            if (host.StartsWith("["))
            {
                // A bracketed address has a port only when "]:" follows it: "[::1]:22" yes,
                // "[::1]" no.
                return host.IndexOf("]:", StringComparison.Ordinal) > 0;
            }
            int index = host.IndexOf(':');
            // Exactly one colon means a port; "server" has none and "::1" has several, so both
            // give false.
            return index >= 0 && index == host.LastIndexOf(':');
        }

        private static DateTime StartOfWeek(DateTime date)
        {
            var first = CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek;
            // Days back to the culture's first weekday: with Monday (1) first and a Wednesday (3),
            // (7 + 2) % 7 = 2; for a Sunday (0), (7 - 1) % 7 = 6, as adding 7 keeps the result
            // non-negative.
            int diff = (7 + (date.DayOfWeek - first)) % 7;
            // Date drops the time of day, so the result is midnight.
            return date.AddDays(-diff).Date;
        }

        #endregion
    }
}
