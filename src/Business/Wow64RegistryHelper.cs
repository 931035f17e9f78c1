/*
 * Reads and writes Windows registry values by calling advapi32 directly through P/Invoke, so a
 * caller can choose the 64-bit or 32-bit registry view with the KEY_WOW64_64KEY and
 * KEY_WOW64_32KEY access flags. GetKeyValue reads the 64-bit view, GetWow64KeyNames tries the
 * 64-bit view and then the 32-bit view under HKEY_LOCAL_MACHINE, and the Set*32 and Set*64
 * wrappers fix the view for writes. OpenSubKey bridges to managed code: it pulls the native handle
 * out of a RegistryKey by reflection and wraps the child handle back into a RegistryKey the same
 * way. Native failures come back as empty strings, null or false rather than being thrown.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Text;
using System.Reflection;
using System.Diagnostics.CodeAnalysis;
using Microsoft.Win32;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
    public static class Wow64RegistryHelper
    {
        /// <summary>
        /// Standard predefined root-key handle values. They are passed directly as the base key
        /// instead of a handle obtained by opening a key.
        /// </summary>
        public static readonly UIntPtr HKEY_CURRENT_USER = new UIntPtr(0x80000001u);
        public static readonly UIntPtr HKEY_LOCAL_MACHINE = new UIntPtr(0x80000002u);

        public const int BufferMaxLength = 2048;
        public const int DWORD_SIZE = 4;    // From winnt.h

        /// <summary>
        /// KEY_READ is the standard read-access mask. The WOW64 flags are ORed into an access mask
        /// to choose which registry view a call sees.
        /// </summary>
        public const int KEY_READ = 0x20019;
        public const int KEY_SET_VALUE = 0x0002;
        public const int KEY_QUERY_VALUE = 0x0001;
        public const int KEY_WOW64_32KEY = 0x00000200;
        public const int KEY_WOW64_64KEY = 0x00000100;

        /// <summary>
        /// Win32 return codes: 0 means success, and 259 means enumeration has gone past the last
        /// subkey.
        /// </summary>
        public const int Success = 0;
        public const int NoMoreEntries = 259;

        /// <summary>
        /// Access masks used by OpenSubKey: ReadKey equals KEY_READ, and WriteKey is the standard
        /// write-access mask.
        /// </summary>
        public enum RegistryRights
        {
            ReadKey = 0x20019,
            WriteKey = 0x20006
        }

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern int RegCloseKey(IntPtr key);

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode)]
        private static extern int RegEnumKeyW(UIntPtr keyBase, int index, StringBuilder nameBuffer, int bufferLength);

        /// <summary>
        /// RegOpenKeyEx is declared for both UIntPtr and IntPtr keys, so the predefined root
        /// constants and handles taken from a RegistryKey can both be passed.
        /// </summary>
        [DllImport("advapi32.dll", CharSet = CharSet.Unicode)]
        private static extern int RegOpenKeyEx(UIntPtr key, string subKey, uint options, int sam, out IntPtr phkResult);

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode)]
        private static extern int RegOpenKeyEx(IntPtr key, string subKey, uint options, int sam, out IntPtr phkResult);

        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        [ResourceExposure(ResourceScope.None)]
        private static extern int RegOpenKeyExW(UIntPtr handleKey, string subKey, uint options, int sam, out UIntPtr phkResult);

        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        [ResourceExposure(ResourceScope.None)]
        private static extern int RegQueryValueEx(UIntPtr key, [MarshalAs(UnmanagedType.LPTStr)] string valueName, int reserved, out uint type, StringBuilder data, ref int lpcbData);

        [DllImport("advapi32.dll", SetLastError = true)]
        [ResourceExposure(ResourceScope.Machine)]
        private static extern int RegSetValueEx(IntPtr key, [MarshalAs(UnmanagedType.LPStr)] string valueName, int reserved, RegistryValueKind dwtype, [MarshalAs(UnmanagedType.LPStr)] string data, int cbData);

        [DllImport("advapi32.dll", SetLastError = true)]
        [ResourceExposure(ResourceScope.Machine)]
        private static extern int RegSetValueEx(IntPtr key, [MarshalAs(UnmanagedType.LPStr)] string valueName, int reserved, RegistryValueKind dwtype, IntPtr data, int cbData);

        /// <summary>
        /// Opens regPath in the 64-bit view with query rights and reads keyName into a
        /// 2048-character buffer, returning the buffer's text. Only Registry.CurrentUser maps to
        /// HKEY_CURRENT_USER; any other root, including null, is read from HKEY_LOCAL_MACHINE. A
        /// failed open or query returns string.Empty, so a missing value and an empty value look
        /// the same to callers.
        /// </summary>
        public static string GetKeyValue(RegistryKey root, string regPath, string keyName)
        {
            UIntPtr rootHandle = HKEY_LOCAL_MACHINE;
            if (root == Registry.CurrentUser) rootHandle = HKEY_CURRENT_USER;

            UIntPtr hKey = UIntPtr.Zero;
            int result = RegOpenKeyExW(rootHandle, regPath, 0, KEY_QUERY_VALUE | KEY_WOW64_64KEY, out hKey);

            if (result == Success)
            {
                StringBuilder data = new StringBuilder(BufferMaxLength);
                int lpcbData = data.Capacity;
                uint lpType;
                result = RegQueryValueEx(hKey, keyName, 0, out lpType, data, ref lpcbData);
                if (result == Success)
                {
                    return data.ToString();
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Lists the direct subkey names of subKey under HKEY_LOCAL_MACHINE, opening it in the
        /// 64-bit view first and falling back to the 32-bit view. It returns null when subKey is
        /// empty, cannot be opened in either view, or enumeration fails with any code other than
        /// 259. An existing key with no subkeys yields an empty array.
        /// </summary>
        public static string[] GetWow64KeyNames(string subKey)
        {
            List<string> keyNames = new List<string>();
            StringBuilder nameBuffer = new StringBuilder(BufferMaxLength);
            UIntPtr keyHandle = GetRegistryKeyHandle(subKey);

            if (keyHandle != UIntPtr.Zero)
            {
                int rc = 0;
                int subKeyIndex = 0;

                while (rc != NoMoreEntries)
                {
                    // Enumerates by rising index; the first index with no subkey returns 259 and
                    // ends the loop. For example, with two subkeys, indexes 0 and 1 succeed and
                    // index 2 stops the loop.
                    rc = RegEnumKeyW(keyHandle, subKeyIndex, nameBuffer, nameBuffer.Capacity);

                    if (rc == Success)
                    {
                        keyNames.Add(nameBuffer.ToString());
                        // Resets the builder to empty before the next call reuses it.
                        nameBuffer.Length = 0;
                    }
                    else if (rc != NoMoreEntries)
                    {
                        return null;
                    }
                    subKeyIndex++;
                }
                return keyNames.ToArray();
            }

            return null;
        }

        /// <summary>
        /// Opens subKeyName under an already open managed RegistryKey through the native API, so
        /// options can carry KEY_WOW64_32KEY or KEY_WOW64_64KEY to pick the view. If parentKey is
        /// null or its handle cannot be found by reflection, it logs and returns null. The access
        /// mask is ReadKey or WriteKey ORed with options, and the opened native handle is wrapped
        /// in a new RegistryKey.
        /// </summary>
        public static RegistryKey OpenSubKey(RegistryKey parentKey, string subKeyName, bool writeable, int options)
        {
            IntPtr parentHandle = IntPtr.Zero;

            if (parentKey != null)
            {
                parentHandle = GetRegistryKeyHandle(parentKey);
            }

            if (parentHandle.Equals(IntPtr.Zero))
            {
                LogManager.LogInfo("OpenSubKey: Parent key is not open");
                return null;
            }

            RegistryRights rights = RegistryRights.ReadKey;

            if (writeable)
            {
                rights = RegistryRights.WriteKey;
            }

            IntPtr hKey;
            var result = RegOpenKeyEx(GetRegistryKeyHandle(parentKey), subKeyName, 0, (int)rights | options, out hKey);

            if (result != Success)
            {
                LogManager.LogInfo("OpenSubKey: Exception encountered opening key");
                return null;
            }

            // ownsHandle is false, so the wrapping SafeRegistryHandle does not close hKey when it
            // is released.
            return PointerToRegistryKey(hKey, writeable, false);
        }


        /// <summary>
        /// The four public setters differ only in value type and in the view flag they pass: the 32
        /// variants pass KEY_WOW64_32KEY and the 64 variants pass KEY_WOW64_64KEY.
        /// </summary>
        public static bool SetDWordKeyValue32(UIntPtr rootHandle, string regPath, string keyName, int value)
        {
            return SetDWordKeyValue(rootHandle, regPath, keyName, value, KEY_WOW64_32KEY);
        }

        public static bool SetDWordKeyValue64(UIntPtr rootHandle, string regPath, string keyName, int value)
        {
            return SetDWordKeyValue(rootHandle, regPath, keyName, value, KEY_WOW64_64KEY);
        }

        public static bool SetStringKeyValue32(UIntPtr rootHandle, string regPath, string keyName, string value)
        {
            return SetStringKeyValue(rootHandle, regPath, keyName, value, KEY_WOW64_32KEY);
        }

        public static bool SetStringKeyValue64(UIntPtr rootHandle, string regPath, string keyName, string value)
        {
            return SetStringKeyValue(rootHandle, regPath, keyName, value, KEY_WOW64_64KEY);
        }

        #region Helper method

        /// <summary>
        /// Reads RegistryKey's non-public "hkey" field by reflection and returns the raw handle
        /// inside it. It returns IntPtr.Zero if the type or the field cannot be found, which
        /// OpenSubKey treats as "parent not open".
        /// </summary>
        private static IntPtr GetRegistryKeyHandle(RegistryKey registeryKey)
        {
            Type t = Type.GetType("Microsoft.Win32.RegistryKey");
            if (t == null)
                return IntPtr.Zero;
            FieldInfo fiHKey = t.GetField("hkey", BindingFlags.NonPublic | BindingFlags.Instance);
            if (fiHKey == null)
                return IntPtr.Zero;

            Microsoft.Win32.SafeHandles.SafeRegistryHandle srhKey = (Microsoft.Win32.SafeHandles.SafeRegistryHandle)fiHKey.GetValue(registeryKey);
            IntPtr dangerousGetHandle = srhKey.DangerousGetHandle();
            return dangerousGetHandle;
        }

        private static UIntPtr GetRegistryKeyHandle(string regKeyPath)
        {
            if (string.IsNullOrEmpty(regKeyPath))
                return new UIntPtr();

            // The || tries the 64-bit view first and opens the 32-bit view only if that fails;
            // hKey holds whichever open succeeded. A null or empty path, or a failure in both
            // views, returns a zero handle.
            UIntPtr hKey;
            //Open the key with (KEY_READ | KEY_WOW64_64KEY) first
            if (RegOpenKeyExW(HKEY_LOCAL_MACHINE, regKeyPath, 0,
                                 KEY_QUERY_VALUE | KEY_READ | KEY_WOW64_64KEY, out hKey) == 0 //Attempt 64 bit
                    || RegOpenKeyExW(HKEY_LOCAL_MACHINE, regKeyPath, 0,
                                 KEY_QUERY_VALUE | KEY_READ | KEY_WOW64_32KEY, out hKey) == 0) //Attempt 32 bit
            {
                return hKey;
            }

            return new UIntPtr();
        }

        /// <summary>
        /// Builds a RegistryKey from a raw handle by reflection. It first creates a
        /// SafeRegistryHandle through its non-public (IntPtr, ownsHandle) constructor, then a
        /// RegistryKey through its non-public (SafeRegistryHandle, writable) constructor.
        /// </summary>
        private static RegistryKey PointerToRegistryKey(IntPtr key, bool writable, bool ownsHandle)
        {
            // Create a SafeHandles.RegistryKeyHandle
            var keyType = typeof(Microsoft.Win32.SafeHandles.SafeHandleZeroOrMinusOneIsInvalid)
                            .Assembly.GetType("Microsoft.Win32.SafeHandles.SafeRegistryHandle");
            var parameterTypes = new[] { typeof(IntPtr), typeof(Boolean) };
            var ctrAccess = keyType.GetConstructor(BindingFlags.NonPublic | BindingFlags.Instance, null, parameterTypes, null);
            var result1 = ctrAccess.Invoke(new Object[] { key, ownsHandle });

            // Create a Win32.RegistryKey
            var parameterTypes2 = new[] { keyType, typeof(Boolean) };
            var type = typeof(RegistryKey);
            var ctrAccess2 = type.GetConstructor(BindingFlags.NonPublic | BindingFlags.Instance, null, parameterTypes2, null);
            return (RegistryKey)ctrAccess2.Invoke(new Object[] { result1, writable });
        }

        /// <summary>
        /// Copies value into a 4-byte unmanaged buffer as a REG_DWORD, then opens the key with
        /// set-value rights in the chosen view, writes the value and closes the key. The &amp;&amp;
        /// chain stops at the first step that fails, so true means the open, the write and the
        /// close all returned 0.
        /// </summary>
        private static bool SetDWordKeyValue(UIntPtr rootHandle, string regPath, string keyName, int value, int in32or64key)
        {
            var bytes = Marshal.AllocHGlobal(DWORD_SIZE);
            Marshal.WriteInt32(bytes, 0, value);
            IntPtr hKey;
            if (RegOpenKeyEx(rootHandle, regPath, 0, KEY_SET_VALUE | in32or64key, out hKey) == Success &&
                RegSetValueEx(hKey, keyName, 0, RegistryValueKind.DWord, bytes, DWORD_SIZE) == Success &&
                RegCloseKey(hKey) == Success)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Uses the same open, write and close chain as SetDWordKeyValue. The difference is that
        /// value is marshaled as an LPStr string, with value.Length passed as the byte count.
        /// </summary>
        private static bool SetStringKeyValue(UIntPtr rootHandle, string regPath, string keyName, string value, int in32or64key)
        {
            IntPtr hKey;
            if (RegOpenKeyEx(rootHandle, regPath, 0, KEY_SET_VALUE | in32or64key, out hKey) == Success &&
                RegSetValueEx(hKey, keyName, 0, RegistryValueKind.String, value, value.Length) == Success &&
                RegCloseKey(hKey) == Success)
            {
                return true;
            }
            return false;
        }


        #endregion

    }
}
