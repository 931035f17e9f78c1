/*
 * Single-value registry access under a caller-supplied root key. Every read goes through GetValue,
 * which opens the subkey read-only and closes it again, and the typed readers then convert the raw
 * object. Writers create the subkey when it is missing. Only the subkeys opened here are disposed,
 * never the root.
 */
using System;
using Microsoft.Win32;

namespace Daldevel.Utils
{
    /// <summary>
    /// Reads and writes single values under a root key; a missing key or value reads as null (or
    /// false) instead of throwing.
    /// </summary>
    public static class RegistryUtils
    {
        public static void DeleteValue(RegistryKey root, string subKey, string name)
        {
            using (RegistryKey key = root.OpenSubKey(subKey, true))
            {
                // The key is opened writable; a missing key does nothing, and false makes a
                // missing value not throw.
                key?.DeleteValue(name, false);
            }
        }

        public static bool GetBoolValue(RegistryKey root, string subKey, string name)
        {
            // A missing or unreadable value reads as false.
            return GetNullableBoolValue(root, subKey, name).GetValueOrDefault();
        }

        public static int? GetIntegerValue(RegistryKey root, string subKey, string name)
        {
            object value = GetValue(root, subKey, name);
            if (value == null)
            {
                return null;
            }

            // A DWORD comes back as int; other kinds go through their text. Example: the string
            // "42" gives 42, and "abc" gives null.
            if (value is int)
            {
                return (int)value;
            }

            int result;
            return int.TryParse(Convert.ToString(value), out result) ? result : (int?)null;
        }

        public static string[] GetKeyNames(RegistryKey root, string subKey)
        {
            using (RegistryKey key = root.OpenSubKey(subKey, false))
            {
                // A missing key gives an empty array, not null.
                return key == null ? new string[0] : key.GetSubKeyNames();
            }
        }

        /// <summary>
        /// A DWORD is true when not 0; a string when it is "true" or a number other than 0.
        /// </summary>
        public static bool? GetNullableBoolValue(RegistryKey root, string subKey, string name)
        {
            object value = GetValue(root, subKey, name);
            if (value == null)
            {
                return null;
            }

            if (value is int)
            {
                return (int)value != 0;
            }

            // Example: " True " gives true, "0" gives false, and "yes" gives null.
            string text = Convert.ToString(value).Trim();
            bool boolResult;
            if (bool.TryParse(text, out boolResult))
            {
                return boolResult;
            }

            int intResult;
            if (int.TryParse(text, out intResult))
            {
                return intResult != 0;
            }

            return null;
        }

        /// <summary>
        /// A null name reads the key's default value.
        /// </summary>
        public static string GetStringValue(RegistryKey root, string subKey, string name)
        {
            object value = GetValue(root, subKey, name);
            return value == null ? null : Convert.ToString(value);
        }

        public static void SetIntegerValue(RegistryKey root, string subKey, string name, int value)
        {
            // CreateSubKey opens the key writable or creates it, so missing parents do not fail.
            using (RegistryKey key = root.CreateSubKey(subKey))
            {
                key.SetValue(name, value, RegistryValueKind.DWord);
            }
        }

        public static void SetStringValue(RegistryKey root, string subKey, string name, string value)
        {
            using (RegistryKey key = root.CreateSubKey(subKey))
            {
                // A null value is stored as an empty string.
                key.SetValue(name, value ?? string.Empty, RegistryValueKind.String);
            }
        }

        private static object GetValue(RegistryKey root, string subKey, string name)
        {
            if (root == null)
            {
                return null;
            }

            // With an empty subKey the value is read from root itself; key is then null, which the
            // using tolerates, and root stays open.
            using (RegistryKey key = string.IsNullOrEmpty(subKey) ? null : root.OpenSubKey(subKey, false))
            {
                RegistryKey source = string.IsNullOrEmpty(subKey) ? root : key;
                return source?.GetValue(name);
            }
        }
    }
}
