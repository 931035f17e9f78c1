using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// Facts about the running program: its assembly, version, process and runtime.
    /// </summary>
    public static class SystemManager
    {
        #region Fields

        private static Process process;

        #endregion

        #region Properties

        public static string AssemblyExecutingDirectory
        {
            get { return Path.GetDirectoryName(AssemblyExecutingLocation); }
        }

        public static string AssemblyExecutingLocation
        {
            get { return Assembly.GetExecutingAssembly().Location; }
        }

        public static string AssemblyVersion
        {
            get { return Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
        }

        /// <summary>
        /// The runtime the program runs on, with Mono's own version when it is Mono.
        /// </summary>
        public static string DotNetRunTime
        {
            get
            {
                var monoRuntime = Type.GetType("Mono.Runtime");
                if (monoRuntime != null)
                {
                    var displayName = monoRuntime.GetMethod("GetDisplayName", BindingFlags.NonPublic | BindingFlags.Static);
                    if (displayName != null)
                    {
                        return "Mono " + displayName.Invoke(null, null);
                    }
                }
                return Environment.Version.ToString();
            }
        }

        /// <summary>
        /// True while a debugger is attached, as on a developer's computer.
        /// </summary>
        public static bool IsDevelopmentComputer
        {
            get { return Debugger.IsAttached; }
        }

        public static Process Process
        {
            get { return process ?? (process = Process.GetCurrentProcess()); }
        }

        public static string RunningArchitectureBit
        {
            get { return Environment.Is64BitProcess ? "64-bit" : "32-bit"; }
        }

        #endregion
    }
}
