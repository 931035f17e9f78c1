using Microsoft.Win32;

namespace Daldevel.Utils
{
    public static class IISUtils
    {
        /// <summary>
        /// IIS is installed when its setup key records a major version.
        /// </summary>
        public static bool IsInstalled
        {
            get
            {
                int? majorVersion = RegistryUtils.GetIntegerValue(Registry.LocalMachine, @"SOFTWARE\Microsoft\InetStp", "MajorVersion");
                return majorVersion.GetValueOrDefault() > 0;
            }
        }
    }
}
