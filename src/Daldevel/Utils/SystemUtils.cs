/*
 * Static properties and methods that report on the host: Windows version and edition, process
 * bitness, elevation, FIPS policy, network state, remote sessions and drives. The version checks
 * all go through IsWindowsVersionOrBetter, which first requires the NT platform, so on other
 * platforms they and IsServer report false. The registry and identity checks catch every exception
 * and answer false, and nothing is cached, so each read queries the system again.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Daldevel.Utils
{
    public static class SystemUtils
    {
        #region Properties

        public static int GetTerminalServicesSessionID
        {
            get
            {
                // Reads the session of the current process; the Process object is disposed right
                // after.
                using (Process process = Process.GetCurrentProcess())
                {
                    return process.SessionId;
                }
            }
        }

        public static int IntPtrSize
        {
            get { return IntPtr.Size; }
        }

        public static bool IsElevatedPrivilege
        {
            get
            {
                try
                {
                    // IsInRole checks the current token, so an administrator running without
                    // elevation gets false; any failure also gives false.
                    using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
                    {
                        return new WindowsPrincipal(identity).IsInRole(WindowsBuiltInRole.Administrator);
                    }
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        public static bool IsFIPSModeEnabled
        {
            // Reflects the system FIPS policy as the .NET crypto configuration reads it.
            get { return CryptoConfig.AllowOnlyFipsAlgorithms; }
        }

        public static bool IsOffline
        {
            // Only tells whether any network interface is up; a connected machine may still have
            // no internet access.
            get { return !NetworkInterface.GetIsNetworkAvailable(); }
        }

        public static bool IsRemoteSession
        {
            get { return SystemInformation.TerminalServerSession; }
        }

        public static bool IsRunningInTerminalServices
        {
            get { return SystemInformation.TerminalServerSession; }
        }

        /// <summary>
        /// A Windows server edition: the product type is anything but a workstation ("WinNT").
        /// </summary>
        public static bool IsServer
        {
            get
            {
                if (!IsWindows)
                {
                    return false;
                }

                try
                {
                    using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Control\ProductOptions"))
                    {
                        // A missing key or value leaves productType null and the answer false, as
                        // does any registry error.
                        string productType = key?.GetValue("ProductType") as string;
                        return !string.IsNullOrEmpty(productType) && !string.Equals(productType, "WinNT", StringComparison.OrdinalIgnoreCase);
                    }
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        public static bool IsWindows7OrBetter
        {
            // Compares Environment.OSVersion, which on newer Windows can report a lower version to
            // applications whose manifest doesn't declare support for it.
            get { return IsWindowsVersionOrBetter(6, 1); }
        }

        public static bool IsWindows8OrBetter
        {
            get { return IsWindowsVersionOrBetter(6, 2); }
        }

        public static bool IsWindowsVistaOrBetter
        {
            get { return IsWindowsVersionOrBetter(6, 0); }
        }

        public static bool IsWindowsXPOrBetter
        {
            get { return IsWindowsVersionOrBetter(5, 1); }
        }

        public static string OSInfo
        {
            get
            {
                // The version string is followed by, e.g., (64-bit) Server; the bit count is the
                // operating system's, not the process's.
                return string.Format("{0} ({1}-bit){2}", Environment.OSVersion.VersionString, Environment.Is64BitOperatingSystem ? 64 : 32, IsServer ? " Server" : string.Empty);
            }
        }

        public static bool RunningInX64
        {
            // The pointer size of the running process, so a 32-bit process on 64-bit Windows
            // counts as RunningInX86.
            get { return IntPtr.Size == 8; }
        }

        public static bool RunningInX86
        {
            get { return IntPtr.Size == 4; }
        }

        private static bool IsWindows
        {
            // Win32NT covers every NT-based Windows.
            get { return Environment.OSVersion.Platform == PlatformID.Win32NT; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The upper-case drive letter named in a drive name or display name such as "C:",
        /// "C:\" or "Local Disk (C:)"; a name with no letter is returned as it is.
        /// </summary>
        public static string GetDriveLetter(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return string.Empty;
            }

            // The first letter followed by a colon wins, e.g. Local Disk (c:) gives C, without the
            // colon.
            Match match = Regex.Match(name, @"([A-Za-z]):");
            return match.Success ? match.Groups[1].Value.ToUpperInvariant() : name;
        }

        /// <summary>
        /// The drives as Explorer shows them, "Label (C:)"; with readyOnly, drives without media
        /// are left out.
        /// </summary>
        public static string[] GetDrivesDisplayName(bool readyOnly)
        {
            var result = new List<string>();
            foreach (DriveInfo drive in DriveInfo.GetDrives())
            {
                if (readyOnly && !drive.IsReady)
                {
                    continue;
                }

                string label = string.Empty;
                // VolumeLabel can throw, for example on denied access; a failure then falls back
                // like an empty label to the drive type name, e.g. Removable (E:).
                try
                {
                    if (drive.IsReady)
                    {
                        label = drive.VolumeLabel;
                    }
                }
                catch (Exception)
                {
                    label = string.Empty;
                }

                if (string.IsNullOrEmpty(label))
                {
                    label = drive.DriveType.ToString();
                }

                // C:\ becomes C:, while a one-character name is left as is.
                string name = drive.Name.Length > 1 ? drive.Name.TrimEnd('\\', '/') : drive.Name;
                result.Add(string.Format("{0} ({1})", label, name));
            }

            return result.ToArray();
        }

        public static bool IsWow64()
        {
            // True only for a 32-bit process on 64-bit Windows.
            return Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess;
        }

        public static void SetDPIAware(bool enabled)
        {
            // SetProcessDPIAware exists only from Vista on, so earlier systems skip the call;
            // false does nothing and can't undo an earlier call.
            if (enabled && IsWindowsVistaOrBetter)
            {
                SetProcessDPIAware();
            }
        }

        private static bool IsWindowsVersionOrBetter(int major, int minor)
        {
            Version version = Environment.OSVersion.Version;
            // E.g. version 6.2 against (6, 1): equal majors and minor 2 >= 1 give true; 10.0
            // passes any 6.x check by its larger major.
            return IsWindows && (version.Major > major || (version.Major == major && version.Minor >= minor));
        }

        [DllImport("user32.dll")]
        private static extern bool SetProcessDPIAware();

        #endregion
    }
}
