/*
 * Handles from RegOpenKey, RegOpenKeyWithWrite and RegCreateKey carry the 64-bit view, and the
 * value, enumeration and flush methods act through such a handle, so the view is fixed once when
 * the key is opened. A caller opens a key under HKEY_LOCAL_MACHINE or under a key it already
 * holds, tests it with IsKeyValid, reads or writes through it, then passes it to RegCloseKey.
 * Status codes come back unchanged from the Windows calls, 0 meaning success.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace Daldevel.Utils
{
    /// <summary>
    /// Registry access through the Windows API on the 64-bit view, so that a 32-bit process
    /// reads and writes the same keys as 64-bit Windows tools. Failures come back as Win32
    /// status codes or an invalid (zero) key, not as exceptions.
    /// </summary>
    public static class Wow64RegistryAdvancedHelper
    {
        #region Constants

        /// <summary>
        /// Access right that can be passed to RegOpenKey to allow creating subkeys under the opened
        /// key.
        /// </summary>
        public const int KEY_CREATE_SUB_KEY = 0x0004;
        /// <summary>
        /// Combined read and write access, 0x20019 | 0x20006 = 0x2001F, used by RegCreateKey and
        /// RegOpenKeyWithWrite.
        /// </summary>
        public const int READ_WRITE = KEY_READ | KEY_WRITE;

        private const int KEY_READ = 0x20019;
        private const int KEY_WRITE = 0x20006;
        /// <summary>
        /// Added to each open, create and delete request so the 64-bit registry view is used even
        /// from a 32-bit process.
        /// </summary>
        private const int KEY_WOW64_64KEY = 0x0100;
        private const int ERROR_SUCCESS = 0;
        private const int REG_SZ = 1;
        private const int REG_DWORD = 4;

        /// <summary>
        /// Predefined root handle to open keys under; it does not come from RegOpenKey.
        /// </summary>
        public static readonly UIntPtr HKEY_LOCAL_MACHINE = new UIntPtr(0x80000002u);

        #endregion

        #region Methods

        /// <summary>
        /// Names of the direct subkeys in enumeration-index order; an empty array when the key has
        /// none or the handle is zero.
        /// </summary>
        public static string[] GetKeyNames(UIntPtr hKey)
        {
            var names = new List<string>();
            var name = new StringBuilder(256);
            // The index climbs from 0 until RegEnumKeyEx returns anything but success, which
            // includes the no-more-items status after the last subkey.
            for (uint index = 0; ; index++)
            {
                // The builder is emptied and the length refilled on each pass because the call
                // overwrites length with the count of characters it wrote.
                name.Length = 0;
                name.Capacity = 256;
                uint length = (uint)name.Capacity;
                if (RegEnumKeyEx(hKey, index, name, ref length, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero) != ERROR_SUCCESS)
                {
                    break;
                }

                names.Add(name.ToString());
            }

            return names.ToArray();
        }

        /// <summary>
        /// The DWORD value; 0 when it is missing or of another type.
        /// </summary>
        public static int GetKeyIntValue(UIntPtr hKey, string valueName)
        {
            // The 4-byte buffer fits only a DWORD; a larger value makes the query fail, which
            // returns 0 just like a missing value.
            int type;
            int size = 4;
            var data = new byte[4];
            if (RegQueryValueEx(hKey, valueName, IntPtr.Zero, out type, data, ref size) != ERROR_SUCCESS || type != REG_DWORD)
            {
                return 0;
            }

            // Bytes are read in the machine's byte order, e.g. stored 5 is 05 00 00 00, giving 5.
            return BitConverter.ToInt32(data, 0);
        }

        /// <summary>
        /// The string value; null when it is missing.
        /// </summary>
        public static string GetKeyStringValue(UIntPtr hKey, string valueName)
        {
            // Two calls: the first, with no buffer, returns the value's size in bytes; the second
            // fills a buffer of exactly that size.
            int type;
            int size = 0;
            if (RegQueryValueEx(hKey, valueName, IntPtr.Zero, out type, null, ref size) != ERROR_SUCCESS)
            {
                return null;
            }

            var data = new byte[size];
            // The value type is not checked; the bytes are decoded as UTF-16 whatever type was
            // stored.
            if (RegQueryValueEx(hKey, valueName, IntPtr.Zero, out type, data, ref size) != ERROR_SUCCESS)
            {
                return null;
            }

            // Trimming trailing NUL characters removes the terminator: "abc" stored in 8 bytes
            // decodes to "abc\0" and comes back as "abc".
            return Encoding.Unicode.GetString(data, 0, size).TrimEnd('\0');
        }

        /// <summary>
        /// A query with no buffer succeeds for a present value of any type and fails for a missing
        /// one.
        /// </summary>
        public static bool HasValue(UIntPtr hKey, string valueName)
        {
            int type;
            int size = 0;
            return RegQueryValueEx(hKey, valueName, IntPtr.Zero, out type, null, ref size) == ERROR_SUCCESS;
        }

        public static bool IsKeyValid(UIntPtr hKey)
        {
            // Zero is what RegOpenKey and a failed RegCreateKey return, so this is the test to
            // make after opening.
            return hKey != UIntPtr.Zero;
        }

        public static int RegCloseKey(UIntPtr hKey)
        {
            // A zero handle returns success without calling Windows, so the result of a failed
            // open can be passed straight in.
            return hKey == UIntPtr.Zero ? ERROR_SUCCESS : NativeRegCloseKey(hKey);
        }

        public static int RegCreateKey(UIntPtr hKey, string subKey, out UIntPtr result)
        {
            int disposition;
            // Creates the subkey, or opens it when it already exists, with read-write access on
            // the 64-bit view (0x2001F | 0x100 = 0x2011F); the disposition is discarded.
            int status = RegCreateKeyEx(hKey, subKey, 0, null, 0, READ_WRITE | KEY_WOW64_64KEY, IntPtr.Zero, out result, out disposition);
            if (status != ERROR_SUCCESS)
            {
                // The out handle is forced to zero on failure so IsKeyValid reports it as invalid.
                result = UIntPtr.Zero;
            }

            return status;
        }

        public static int RegDeleteKey(UIntPtr hKey, string subKey)
        {
            return RegDeleteKeyEx(hKey, subKey, KEY_WOW64_64KEY, 0);
        }

        public static int RegDeleteValue(UIntPtr hKey, string valueName)
        {
            return NativeRegDeleteValue(hKey, valueName);
        }

        public static int RegFlushKey(UIntPtr hKey)
        {
            return NativeRegFlushKey(hKey);
        }

        /// <summary>
        /// Opens the key on the 64-bit view; an access of 0 opens it for reading. Returns an
        /// invalid key (see IsKeyValid) when it can't be opened.
        /// </summary>
        public static UIntPtr RegOpenKey(UIntPtr hKey, string subKey, int access)
        {
            UIntPtr result;
            // Access 0 gives KEY_READ | KEY_WOW64_64KEY = 0x20119, and READ_WRITE gives 0x2011F;
            // the 64-bit flag is added in both cases.
            int samDesired = (access == 0 ? KEY_READ : access) | KEY_WOW64_64KEY;
            if (RegOpenKeyEx(hKey, subKey, 0, samDesired, out result) != ERROR_SUCCESS)
            {
                return UIntPtr.Zero;
            }

            return result;
        }

        public static UIntPtr RegOpenKeyWithWrite(UIntPtr hKey, string subKey)
        {
            return RegOpenKey(hKey, subKey, READ_WRITE);
        }

        public static int SetValue(UIntPtr hKey, string valueName, int value)
        {
            return RegSetValueEx(hKey, valueName, 0, REG_DWORD, BitConverter.GetBytes(value), 4);
        }

        public static int SetValue(UIntPtr hKey, string valueName, string value)
        {
            // Stored as UTF-16 with an added NUL terminator and with null written as empty: "abc"
            // gives 8 bytes, null gives 2.
            byte[] data = Encoding.Unicode.GetBytes((value ?? string.Empty) + "\0");
            return RegSetValueEx(hKey, valueName, 0, REG_SZ, data, data.Length);
        }

        /// <summary>
        /// The native entry is renamed so the public RegCloseKey wrapper can keep the Windows name
        /// and add its zero-handle check.
        /// </summary>
        [DllImport("advapi32.dll", EntryPoint = "RegCloseKey")]
        private static extern int NativeRegCloseKey(UIntPtr hKey);

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode)]
        private static extern int RegCreateKeyEx(UIntPtr hKey, string lpSubKey, int reserved, string lpClass, int dwOptions, int samDesired, IntPtr lpSecurityAttributes, out UIntPtr phkResult, out int lpdwDisposition);

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode)]
        private static extern int RegDeleteKeyEx(UIntPtr hKey, string lpSubKey, int samDesired, int reserved);

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, EntryPoint = "RegDeleteValueW")]
        private static extern int NativeRegDeleteValue(UIntPtr hKey, string lpValueName);

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode)]
        private static extern int RegEnumKeyEx(UIntPtr hKey, uint dwIndex, StringBuilder lpName, ref uint lpcchName, IntPtr lpReserved, IntPtr lpClass, IntPtr lpcchClass, IntPtr lpftLastWriteTime);

        [DllImport("advapi32.dll", EntryPoint = "RegFlushKey")]
        private static extern int NativeRegFlushKey(UIntPtr hKey);

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode)]
        private static extern int RegOpenKeyEx(UIntPtr hKey, string subKey, int ulOptions, int samDesired, out UIntPtr hkResult);

        /// <summary>
        /// lpData may be null to ask for the size only, as GetKeyStringValue and HasValue do.
        /// </summary>
        [DllImport("advapi32.dll", CharSet = CharSet.Unicode)]
        private static extern int RegQueryValueEx(UIntPtr hKey, string lpValueName, IntPtr lpReserved, out int lpType, byte[] lpData, ref int lpcbData);

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode)]
        private static extern int RegSetValueEx(UIntPtr hKey, string lpValueName, int reserved, int dwType, byte[] lpData, int cbData);

        #endregion
    }
}
