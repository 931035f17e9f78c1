using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// Loads native libraries from a given folder before a component binds to them, and frees
    /// them again.
    /// </summary>
    public static class DllHelper
    {
        #region Methods

        public static void FreeWin32LibrariesFromPointerList(IntPtr[] libraries)
        {
            if (libraries == null)
            {
                return;
            }
            for (int i = libraries.Length - 1; i >= 0; i--)
            {
                if (libraries[i] != IntPtr.Zero)
                {
                    FreeLibrary(libraries[i]);
                    libraries[i] = IntPtr.Zero;
                }
            }
        }

        /// <summary>
        /// Loads each library of the list from the folder, in order; the handles of those loaded
        /// are returned so that they can be freed.
        /// </summary>
        public static IntPtr[] LoadWin32LibrariesFromPath(string path, IEnumerable<string> libraryNames)
        {
            var handles = new List<IntPtr>();
            foreach (var name in libraryNames)
            {
                var handle = LoadLibrary(Path.Combine(path, name));
                if (handle != IntPtr.Zero)
                {
                    handles.Add(handle);
                }
            }
            return handles.ToArray();
        }

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool FreeLibrary(IntPtr module);

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr LoadLibrary(string fileName);

        #endregion
    }
}
