/*
 * Reads the RemoteApp allow-list and two policy flags from HKEY_LOCAL_MACHINE. The application
 * list is held in a static cache. The first read of RemoteApps fills it through Load, later reads
 * reuse it, and Refresh rebuilds it on demand. The two flag properties query the registry on every
 * call and are not cached.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;
using Daldevel.RemoteDesktopManager.Business;
using System.Windows.Forms;
using Daldevel.Utils;
using Daldevel.RemoteDesktopManager.Business.Connectors;
using System.IO;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class RemoteAppManager
    {
        /// <summary>
        /// Shared cache filled by Refresh. It is cleared first, so a missing allow-list key leaves
        /// it empty rather than stale.
        /// </summary>
        private static readonly List<RemoteAppInfo> remoteApps = new List<RemoteAppInfo>();
        private static bool loaded;

        /// <summary>
        /// True only when the value reads exactly 1. A missing policy key gives false, as does any
        /// other number such as 0 or 2.
        /// </summary>
        public static bool IsEnabled
        {
            get
            {
                var hKey = Wow64RegistryAdvancedHelper.RegOpenKey(Wow64RegistryAdvancedHelper.HKEY_LOCAL_MACHINE, @"SOFTWARE\Policies\Microsoft\Windows NT\Terminal Services", 0);
                if (!Wow64RegistryAdvancedHelper.IsKeyValid(hKey))
                {
                    return false;
                }
                int newEndPoints = Wow64RegistryAdvancedHelper.GetKeyIntValue(hKey, "RDM_RemoteApp_isEnabled");
                Wow64RegistryAdvancedHelper.RegCloseKey(hKey);
                return newEndPoints == 1;
            }
        }

        public static bool AllowUnlistedApplications
        {
            get
            {
                var hKey = Wow64RegistryAdvancedHelper.RegOpenKey(Wow64RegistryAdvancedHelper.HKEY_LOCAL_MACHINE, @"SOFTWARE\Policies\Microsoft\Windows NT\Terminal Services", 0);
                if (!Wow64RegistryAdvancedHelper.IsKeyValid(hKey))
                {
                    return false;
                }
                int newEndPoints = Wow64RegistryAdvancedHelper.GetKeyIntValue(hKey, "fAllowUnlistedRemotePrograms");
                Wow64RegistryAdvancedHelper.RegCloseKey(hKey);
                return newEndPoints == 1;
            }
        }

        /// <summary>
        /// Each subkey name under Applications becomes one entry's Alias, with its string and
        /// integer values copied in. Each subkey handle is closed before the next, and the parent
        /// handle after the loop. Calling Refresh directly does not set loaded, so the first
        /// RemoteApps read afterwards refreshes once more.
        /// </summary>
        public static void Refresh()
        {
            remoteApps.Clear();

            var hKey = Wow64RegistryAdvancedHelper.RegOpenKey(Wow64RegistryAdvancedHelper.HKEY_LOCAL_MACHINE, @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Terminal Server\TsAppAllowList\Applications", 0);
            if (!Wow64RegistryAdvancedHelper.IsKeyValid(hKey))
            {
                return;
            }
            
            var subKeys = Wow64RegistryAdvancedHelper.GetKeyNames(hKey);
            
            foreach (var subKey in subKeys)
            {
                var appKey = Wow64RegistryAdvancedHelper.RegOpenKey(hKey, subKey, 0);

                var rai = new RemoteAppInfo();
                rai.Alias = subKey;
                rai.RequiredCommandLine = Wow64RegistryAdvancedHelper.GetKeyStringValue(appKey, "RequiredCommandLine");
                rai.IconPath = Wow64RegistryAdvancedHelper.GetKeyStringValue(appKey, "IconPath");
                rai.Path = Wow64RegistryAdvancedHelper.GetKeyStringValue(appKey, "Path");
                rai.VPath = Wow64RegistryAdvancedHelper.GetKeyStringValue(appKey, "VPath");
                rai.Name = Wow64RegistryAdvancedHelper.GetKeyStringValue(appKey, "Name");
                rai.CommandLineSetting = Wow64RegistryAdvancedHelper.GetKeyIntValue(appKey, "CommandLineSetting");
                rai.IconIndex = Wow64RegistryAdvancedHelper.GetKeyIntValue(appKey, "IconIndex");
                rai.ShowInTSWA = Wow64RegistryAdvancedHelper.GetKeyIntValue(appKey, "ShowInTSWA");
                
                Wow64RegistryAdvancedHelper.RegCloseKey(appKey);

                remoteApps.Add(rai);
            }

            Wow64RegistryAdvancedHelper.RegCloseKey(hKey);
        }

        /// <summary>
        /// Runs Refresh on the first call only. Nothing here clears loaded, so later registry
        /// changes appear only through an explicit Refresh.
        /// </summary>
        private static void Load()
        {
            if (loaded)
                return;

            Refresh();

            loaded = true;
        }

        /// <summary>
        /// ToArray hands out a snapshot, so callers cannot alter the cache, and a later Refresh
        /// leaves arrays already returned unchanged.
        /// </summary>
        public static RemoteAppInfo[] RemoteApps
        {
            get
            {
                Load();
                return remoteApps.ToArray();
            }
        }

    }
}
