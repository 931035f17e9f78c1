/*
 * Converts a Remote Desktop Connection Manager session list, already deserialized into RDCMan
 * objects, into embedded RDP Connection entries. Import loads the file and walks each RDCManFile.
 * ImportGroup then recurses through nested groups, passing down an ancestor list (file first,
 * nearest group last) to CreateConnection for every server. For each settings section, a server
 * keeps its own block when that block's inherit is "none"; otherwise GetProperties searches the
 * ancestors from the nearest one outward. String values from the file are mapped onto application
 * enums by small To* lookups, each with a fixed default.
 */
namespace Daldevel.RemoteDesktopManager.Business.Importers
{
    using Daldevel.RemoteDesktopManager.Importers.RemoteDesktopConnectionManager;
    using Daldevel.RemoteDesktopManager.Managers;
    using Daldevel.RemoteDesktopManager.Properties;
    using Daldevel.Utils;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.InteropServices;

    public static partial class RDCMImporter
    {
        // Methods
        [DllImport("crypt32.dll", CharSet=CharSet.Unicode)]
        public static extern bool CryptProtectData(ref DataBlob dataIn, string description, ref DataBlob optionalEntropy, IntPtr reserved, ref CryptProtectPromptStruct promptStruct, int flags, out DataBlob dataOut);
        /// <summary>
        /// These are Windows DPAPI entry points. CryptUnprotectData returns its output in a
        /// system-allocated buffer inside dataOut, and the caller must release that buffer with
        /// LocalFree, declared below. DataBlob and CryptProtectPromptStruct mirror the native
        /// structures that these calls take by reference.
        /// </summary>
        [DllImport("crypt32.dll", CharSet=CharSet.Unicode)]
        public static extern bool CryptUnprotectData(ref DataBlob dataIn, string description, ref DataBlob optionalEntropy, IntPtr reserved, ref CryptProtectPromptStruct promptStruct, int flags, out DataBlob dataOut);
        [DllImport("kernel32.dll", CharSet=CharSet.Unicode)]
        public static extern void LocalFree(IntPtr ptr);
        /// <summary>
        /// Resolves a server's connection settings. A server block with inherit "none" wins
        /// outright. Otherwise the ancestor chosen by GetProperties supplies the first element, or
        /// a fresh default if that ancestor's array is empty. If no ancestor is chosen, the
        /// server's own first element is used, or a default. Example: server inherit="FromParent"
        /// under a group whose connectionSettings has inherit="None" gives the group's block.
        /// </summary>
        public static connectionSettings GetConnectionSettings(groupServer groupServer, List<object> parents)
        {
            // Only the first element is consulted. An explicit "none" means the server's own
            // values are final and no ancestor is searched.
            if (!ArrayUtils.IsNullOrEmpty(groupServer.connectionSettings) && IsNone(groupServer.connectionSettings[0].inherit))
            {
                return groupServer.connectionSettings[0];
            }
            properties properties = GetProperties(parents, PropertiesSection.ConnectionSettings);
            if (properties == null)
            {
                // GetProperties returned null, meaning the nearest ancestor has no properties at
                // all. The server's own block is then used even though it did not say "none".
                return GetFirstElementOrCreate<connectionSettings>(groupServer.connectionSettings);
            }
            return GetFirstElementOrCreate<connectionSettings>(properties.connectionSettings);
        }
        /// <summary>
        /// Same resolution rules as GetConnectionSettings, applied to the display settings section.
        /// </summary>
        public static displaySettings GetDisplaySettings(groupServer groupServer, List<object> parents)
        {
            if (!ArrayUtils.IsNullOrEmpty(groupServer.displaySettings) && IsNone(groupServer.displaySettings[0].inherit))
            {
                return groupServer.displaySettings[0];
            }
            properties properties = GetProperties(parents, PropertiesSection.DisplaySettings);
            if (properties == null)
            {
                return GetFirstElementOrCreate<displaySettings>(groupServer.displaySettings);
            }
            return GetFirstElementOrCreate<displaySettings>(properties.displaySettings);
        }
        /// <summary>
        /// Same resolution rules as GetConnectionSettings, applied to the gateway settings section.
        /// </summary>
        public static gatewaySettings GetGatewaySettings(groupServer groupServer, List<object> parents)
        {
            if (!ArrayUtils.IsNullOrEmpty(groupServer.gatewaySettings) && IsNone(groupServer.gatewaySettings[0].inherit))
            {
                return groupServer.gatewaySettings[0];
            }
            properties properties = GetProperties(parents, PropertiesSection.GatewaySettings);
            if (properties == null)
            {
                return GetFirstElementOrCreate<gatewaySettings>(groupServer.gatewaySettings);
            }
            return GetFirstElementOrCreate<gatewaySettings>(properties.gatewaySettings);
        }
        /// <summary>
        /// Same resolution rules as GetConnectionSettings, applied to local resources.
        /// </summary>
        public static localResources GetLocalResources(groupServer groupServer, List<object> parents)
        {
            if (!ArrayUtils.IsNullOrEmpty(groupServer.localResources) && IsNone(groupServer.localResources[0].inherit))
            {
                return groupServer.localResources[0];
            }
            properties properties = GetProperties(parents, PropertiesSection.LocalResources);
            if (properties == null)
            {
                return GetFirstElementOrCreate<localResources>(groupServer.localResources);
            }
            return GetFirstElementOrCreate<localResources>(properties.localResources);
        }
        /// <summary>
        /// Same resolution rules as GetConnectionSettings, applied to logon credentials, including
        /// the stored password block.
        /// </summary>
        public static logonCredentials GetLogonCredentials(groupServer groupServer, List<object> parents)
        {
            if (!ArrayUtils.IsNullOrEmpty(groupServer.logonCredentials) && IsNone(groupServer.logonCredentials[0].inherit))
            {
                return groupServer.logonCredentials[0];
            }
            properties properties = GetProperties(parents, PropertiesSection.LogonCredentials);
            if (properties == null)
            {
                return GetFirstElementOrCreate<logonCredentials>(groupServer.logonCredentials);
            }
            return GetFirstElementOrCreate<logonCredentials>(properties.logonCredentials);
        }
        /// <summary>
        /// Same resolution rules as GetConnectionSettings, applied to the remote desktop section
        /// (colour depth and screen size).
        /// </summary>
        public static remoteDesktop GetRemoteDesktop(groupServer groupServer, List<object> parents)
        {
            if (!ArrayUtils.IsNullOrEmpty(groupServer.remoteDesktop) && IsNone(groupServer.remoteDesktop[0].inherit))
            {
                return groupServer.remoteDesktop[0];
            }
            properties properties = GetProperties(parents, PropertiesSection.RemoteDesktop);
            if (properties == null)
            {
                return GetFirstElementOrCreate<remoteDesktop>(groupServer.remoteDesktop);
            }
            return GetFirstElementOrCreate<remoteDesktop>(properties.remoteDesktop);
        }
        /// <summary>
        /// Same resolution rules as GetConnectionSettings, applied to the security settings
        /// section.
        /// </summary>
        public static securitySettings GetSecuritySettings(groupServer groupServer, List<object> parents)
        {
            if (!ArrayUtils.IsNullOrEmpty(groupServer.securitySettings) && IsNone(groupServer.securitySettings[0].inherit))
            {
                return groupServer.securitySettings[0];
            }
            properties properties = GetProperties(parents, PropertiesSection.SecuritySettings);
            if (properties == null)
            {
                return GetFirstElementOrCreate<securitySettings>(groupServer.securitySettings);
            }
            return GetFirstElementOrCreate<securitySettings>(properties.securitySettings);
        }
        /// <summary>
        /// Shows an error and returns an empty array when the file is missing, cannot be loaded, or
        /// has no file element. Otherwise it returns the connections from every file element, in
        /// document order.
        /// </summary>
        public static Connection[] Import(string fileName)
        {
            if (!File.Exists(fileName))
            {
                UIManager.ShowErrorMessage(string.Format(MsgResources.UnableToFindTheRemoteDescktopConnectionManagerSessionListX, fileName), false);
                return new Connection[0];
            }
            RDCMan man = SerializationManager.LoadObjectFromFile<RDCMan>(fileName, true);
            if (man == null)
            {
                UIManager.ShowErrorMessage(string.Format(MsgResources.UnableToLoadTheSessionFromTheXmlFileCrLfCrLfX, fileName), false);
                return new Connection[0];
            }
            // man.file holds the top-level file nodes; without them there is no tree to walk.
            if (man.file == null)
            {
                UIManager.ShowErrorMessage(string.Format(MsgResources.UnableToFindTheRootInTheXmlFileCrLfCrLfX, fileName), false);
                return new Connection[0];
            }
            // Single accumulator shared by every recursive step, so all connections end up in one
            // list in traversal order.
            List<Connection> result = new List<Connection>();
            foreach (RDCManFile file in man.file)
            {
                ImportRDCManFile(file, result);
            }
            return result.ToArray();
        }

        /// <summary>
        /// Builds one connection from a server node; a null server is skipped without error.
        /// parentList supplies both the group path and the ancestors used to resolve each settings
        /// section.
        /// </summary>
        private static void CreateConnection(groupServer groupServer, List<object> parentList, List<Connection> result)
        {
            if (groupServer != null)
            {
                // Every imported entry is the configured RDP type and is set to open embedded.
                Connection entry = ConnectionManager.CreateConnectionInstance(ConnectionType.RDPConfigured, true);
                entry.HostWithPort = groupServer.name;
                entry.Name = groupServer.displayName;
                entry.Description = groupServer.comment;
                entry.OpenEmbedded = true;
                entry.Group = GetGroup(parentList);
                connectionSettings connectionSettings = GetConnectionSettings(groupServer, parentList);
                entry.Console = IsTrue(connectionSettings.connectToConsole);
                // A port other than "3389" is appended unless Url already ends with it. Example:
                // port "3390" and Url "srv" give "srv:3390"; Url "srv:3390" is left unchanged.
                if (((connectionSettings.port != "3389") && !entry.Url.EndsWith(":" + connectionSettings.port)))
                {
                    entry.Url = entry.Url + ":" + connectionSettings.port;
                }
                entry.AlternateShell = StringUtils.NullToEmpty(connectionSettings.startProgram);
                entry.ShellWorkingDirectory = StringUtils.NullToEmpty(connectionSettings.workingDir);
                // Each section is resolved separately, so a server can take local resources from
                // one ancestor and credentials from another.
                localResources localResources = GetLocalResources(groupServer, parentList);
                entry.RDP.AudioCaptureRedirectionMode = ToAudioCaptureRedirection(localResources.audioCaptureRedirection);
                entry.UsesClipboard = IsTrue(localResources.redirectClipboard);
                entry.KeyboardHook = ToKeyboardHook(localResources.keyboardHook);
                entry.UsesSerialPorts = IsTrue(localResources.redirectPorts);
                entry.UsesSmartDevices = IsTrue(localResources.redirectSmartCards);
                entry.UsesPrinters = IsTrue(localResources.redirectPrinters);
                entry.UsesHardDrives = IsTrue(localResources.redirectDrives);
                entry.RDP.AudioQualityMode = ToAudioQualityMode(localResources.audioRedirectionQuality);
                entry.SoundHook = ToSoundHook(localResources.audioRedirection);
                logonCredentials logonCredentials = GetLogonCredentials(groupServer, parentList);
                entry.HostUserName = logonCredentials.userName;
                entry.HostDomain = logonCredentials.domain;
                // Stored passwords are carried over only in the enterprise edition; otherwise
                // HostPassword keeps whatever the new instance had.
                if (RegistrationManager.IsEnterpriseEdition)
                {
                    entry.HostPassword = DecryptPassword(logonCredentials.password);
                }
                remoteDesktop remoteDesktop = GetRemoteDesktop(groupServer, parentList);
                entry.ScreenColor = ToScreenColor(remoteDesktop.colorDepth);
                // Full screen takes precedence. sameSizeAsClientArea is only checked when
                // fullScreen is not "true", and it becomes stretched smart sizing at the default
                // size instead of a fixed resolution.
                if (IsTrue(remoteDesktop.fullScreen))
                {
                    entry.ScreenSize = ScreenSize.FullScreen;
                }
                else if (IsTrue(remoteDesktop.sameSizeAsClientArea))
                {
                    entry.RDP.SmartSizingStreched = true;
                    entry.SmartSizing = true;
                    entry.ScreenSize = ScreenSize.Default;
                }
                else
                {
                    entry.ScreenSize = ToScreenSize(remoteDesktop.size);
                }
                securitySettings securitySettings = GetSecuritySettings(groupServer, parentList);
                entry.AuthentificationLevel = ToAuthentificationLevel(securitySettings.authentication);
                result.Add(entry);
            }
        }

        /// <summary>
        /// Reads only the first password element and returns an empty string when there is none.
        /// Clear-text values are returned as stored. Otherwise DecryptString is tried, and any
        /// exception it throws becomes an empty string, so one unreadable password does not stop
        /// the import.
        /// </summary>
        private static string DecryptPassword(password[] passwords)
        {
            if (ArrayUtils.IsNullOrEmpty(passwords))
            {
                return string.Empty;
            }
            password password = passwords[0];
            if (IsTrue(password.storeAsClearText))
            {
                return password.Value;
            }
            try
            {
                string text = DecryptString(password.Value);
                return text;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns the first element, or a new T for a null or empty array, so callers can read
        /// fields without null checks. The default's field values are whatever T's constructor
        /// leaves.
        /// </summary>
        private static T GetFirstElementOrCreate<T>(T[] array) where T: new()
        {
            if (ArrayUtils.IsNullOrEmpty(array))
            {
                return new T();
            }
            return array[0];
        }

        /// <summary>
        /// Joins ancestor names in list order with backslashes, skipping ancestors without a name.
        /// Example: file "Lab", group "Web", subgroup "Prod" gives "Lab\Web\Prod". Returns null
        /// with no parents, and an empty string when no ancestor has a name.
        /// </summary>
        private static string GetGroup(List<object> parents)
        {
            if ((parents == null) || (parents.Count == 0))
            {
                return null;
            }
            string str = string.Empty;
            foreach (object obj2 in parents)
            {
                string str2 = ToName(obj2);
                if (!string.IsNullOrEmpty(str2))
                {
                    str = str + str2 + @"\";
                }
            }
            // Drops the separator added after the last name.
            return str.TrimEnd(new char[] { '\\' });
        }
        /// <summary>
        /// Walks from the last (nearest) ancestor outward and returns the properties of the first
        /// ancestor that does not pass the section on. An ancestor without properties stops the
        /// search with null. An ancestor whose properties lack the section stops it with those
        /// properties, whose empty array later becomes a default instance.
        /// </summary>
        private static properties GetProperties(List<object> parents, PropertiesSection section)
        {
            if ((parents != null) && (parents.Count != 0))
            {
                for (int i = parents.Count - 1; i > -1; i--)
                {
                    object parent = parents[i];
                    if (!IsInherited(parent, section))
                    {
                        return ToProperties(parent);
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Subgroups are imported before this group's own servers, which fixes the order of the
        /// result.
        /// </summary>
        private static void ImportGroup(group group, IEnumerable<object> parentList, List<Connection> result)
        {
            if (group != null)
            {
                // A new list per call keeps each branch's path separate; adding to parentList
                // itself would leak this group into its siblings' paths.
                List<object> list = new List<object>();
                list.AddRange(parentList);
                list.Add(group);
                if (group.group1 != null)
                {
                    foreach (group group2 in group.group1)
                    {
                        ImportGroup(group2, list, result);
                    }
                }
                if (group.server != null)
                {
                    foreach (groupServer server in group.server)
                    {
                        CreateConnection(server, list, result);
                    }
                }
            }
        }

        /// <summary>
        /// The file node is the root ancestor. Its groups are imported first, then the servers
        /// placed directly under the file.
        /// </summary>
        private static void ImportRDCManFile(RDCManFile file, List<Connection> result)
        {
            if (file != null)
            {
                List<object> list = new List<object> {
                file
            };
                if (file.group != null)
                {
                    foreach (group group in file.group)
                    {
                        ImportGroup(group, list, result);
                    }
                }
                if (file.server != null)
                {
                    foreach (groupServer server in file.server)
                    {
                        CreateConnection(server, list, result);
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when the parent's properties contain the section and its first
        /// element's inherit is not "none". A parent without properties, or without that section,
        /// counts as not inheriting, which ends GetProperties' search at that parent.
        /// </summary>
        private static bool IsInherited(object parent, PropertiesSection section)
        {
            properties properties = ToProperties(parent);
            if (properties == null)
            {
                return false;
            }
            switch (section)
            {
                case PropertiesSection.LogonCredentials:
                    return ((!ArrayUtils.IsNullOrEmpty(properties.logonCredentials) && !IsNone(properties.logonCredentials[0].inherit)));
                case PropertiesSection.ConnectionSettings:
                    return ((!ArrayUtils.IsNullOrEmpty(properties.connectionSettings) && !IsNone(properties.connectionSettings[0].inherit)));
                case PropertiesSection.GatewaySettings:
                    return ((!ArrayUtils.IsNullOrEmpty(properties.gatewaySettings) && !IsNone(properties.gatewaySettings[0].inherit)));
                case PropertiesSection.RemoteDesktop:
                    return ((!ArrayUtils.IsNullOrEmpty(properties.remoteDesktop) && !IsNone(properties.remoteDesktop[0].inherit)));
                case PropertiesSection.LocalResources:
                    return ((!ArrayUtils.IsNullOrEmpty(properties.localResources) && !IsNone(properties.localResources[0].inherit)));
                case PropertiesSection.SecuritySettings:
                    return ((!ArrayUtils.IsNullOrEmpty(properties.securitySettings) && !IsNone(properties.securitySettings[0].inherit)));
                case PropertiesSection.DisplaySettings:
                    return ((!ArrayUtils.IsNullOrEmpty(properties.displaySettings) && !IsNone(properties.displaySettings[0].inherit)));
            }
            // Reached only for a value outside the listed enum members.
            return false;
        }

        /// <summary>
        /// Comparison ignores case, so "None" and "NONE" both match.
        /// </summary>
        private static bool IsNone(string value)
        {
            return StringUtils.AreCaseInsensitiveEquals(value, "none");
        }

        /// <summary>
        /// Comparison ignores case, so "True" counts; any other text counts as false.
        /// </summary>
        private static bool IsTrue(string value)
        {
            return StringUtils.AreCaseInsensitiveEquals(value, "true");
        }

        /// <summary>
        /// Only the exact string "0" turns capture off; null, empty or any other value turns it on.
        /// </summary>
        private static bool ToAudioCaptureRedirection(string audioCaptureRedirection)
        {
            if (audioCaptureRedirection == "0")
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// "1" and "2" both map to High; "0", null and unknown values give Dynamic.
        /// </summary>
        private static RDPAudioQualityMode ToAudioQualityMode(string audioRedirectionQuality)
        {
            string str;
            if (((str = audioRedirectionQuality) != null))
            {
                if (str == "0")
                {
                    return RDPAudioQualityMode.Dynamic;
                }
                if (str == "1")
                {
                    return RDPAudioQualityMode.High;
                }
                if (str == "2")
                {
                    return RDPAudioQualityMode.High;
                }
            }
            return RDPAudioQualityMode.Dynamic;
        }

        /// <summary>
        /// Maps "0", "1" and "2" to the three levels. Anything else, including null, gives
        /// ConnectDontWarnMe, the same as "0".
        /// </summary>
        private static AuthentificationLevel ToAuthentificationLevel(string level)
        {
            string str;
            if (((str = level) != null))
            {
                if (str == "0")
                {
                    return AuthentificationLevel.ConnectDontWarnMe;
                }
                if (str == "1")
                {
                    return AuthentificationLevel.DontConnect;
                }
                if (str == "2")
                {
                    return AuthentificationLevel.WarnMe;
                }
            }
            return AuthentificationLevel.ConnectDontWarnMe;
        }

        /// <summary>
        /// Unrecognised or null values fall back to the local computer, as for "0".
        /// </summary>
        private static KeyboardHook ToKeyboardHook(string hook)
        {
            string str;
            if (((str = hook) != null))
            {
                if (str == "0")
                {
                    return KeyboardHook.OnTheLocalComputer;
                }
                if (str == "1")
                {
                    return KeyboardHook.OnTheRemoteComputer;
                }
                if (str == "2")
                {
                    return KeyboardHook.InFullScreenMode;
                }
            }
            return KeyboardHook.OnTheLocalComputer;
        }

        /// <summary>
        /// Takes the name from the first properties element of a file or group. Other objects, or
        /// missing properties, give null, which GetGroup skips.
        /// </summary>
        private static string ToName(object parent)
        {
            properties properties = ToProperties(parent);
            if (properties != null)
            {
                return properties.name;
            }
            return null;
        }

        /// <summary>
        /// Only RDCManFile and group nodes carry properties here, and for either only the first
        /// properties element counts.
        /// </summary>
        private static properties ToProperties(object parent)
        {
            RDCManFile file = parent as RDCManFile;
            if ((file != null) && !ArrayUtils.IsNullOrEmpty(file.properties))
            {
                return file.properties[0];
            }
            group group = parent as group;
            if ((group != null) && !ArrayUtils.IsNullOrEmpty(group.properties))
            {
                return group.properties[0];
            }
            return null;
        }

        /// <summary>
        /// The input is a bit-depth string, and "8" maps to 256 colours. Null or unlisted depths
        /// default to 24 bits.
        /// </summary>
        private static ScreenColor ToScreenColor(string colors)
        {
            string str;
            if (((str = colors) != null))
            {
                if (str == "16")
                {
                    return ScreenColor.C16Bits;
                }
                if (str == "15")
                {
                    return ScreenColor.C15Bits;
                }
                if (str == "8")
                {
                    return ScreenColor.C256;
                }
                if (str == "24")
                {
                    return ScreenColor.C24Bits;
                }
                if (str == "32")
                {
                    return ScreenColor.C32Bits;
                }
            }
            return ScreenColor.C24Bits;
        }

        /// <summary>
        /// Matches exact "W x H" strings with single spaces around the x. Any other spelling, or
        /// null, gives ScreenSize.Default.
        /// </summary>
        private static ScreenSize ToScreenSize(string size)
        {
            string str;
            if (((str = size) != null))
            {
                if (str == "640 x 480")
                {
                    return ScreenSize.R640x480;
                }
                if (str == "800 x 600")
                {
                    return ScreenSize.R800x600;
                }
                if (str == "1024 x 768")
                {
                    return ScreenSize.R1024x768;
                }
                if (str == "1280 x 800")
                {
                    return ScreenSize.R1280x800;
                }
                if (str == "1280 x 1024")
                {
                    return ScreenSize.R1280x1024;
                }
                if (str == "1400 x 1050")
                {
                    return ScreenSize.R1400x1050;
                }
                if (str == "1440 x 900")
                {
                    return ScreenSize.R1440x900;
                }
                if (str == "1600 x 1024")
                {
                    return ScreenSize.R1600x1024;
                }
                if (str == "1600 x 1200")
                {
                    return ScreenSize.R1600x1200;
                }
                if (str == "1600 x 1280")
                {
                    return ScreenSize.R1600x1280;
                }
                if (str == "1680 x 1050")
                {
                    return ScreenSize.R1680x1050;
                }
                if (str == "1900 x 1200")
                {
                    return ScreenSize.R1900x1200;
                }
                if (str == "1920 x 1200")
                {
                    return ScreenSize.R1920x1200;
                }
                if (str == "2048 x 1536")
                {
                    return ScreenSize.R2048x1536;
                }
                if (str == "2560 x 2048")
                {
                    return ScreenSize.R2560x2048;
                }
                if (str == "3200 x 2400")
                {
                    return ScreenSize.R3200x2400;
                }
                if (str == "3840 x 2400")
                {
                    return ScreenSize.R3840x2400;
                }
            }
            return ScreenSize.Default;
        }

        /// <summary>
        /// Unrecognised or null values bring sound to this computer, as for "0".
        /// </summary>
        private static SoundHook ToSoundHook(string sound)
        {
            string str;
            if (((str = sound) != null))
            {
                if (str == "0")
                {
                    return SoundHook.BringToThisComputer;
                }
                if (str == "1")
                {
                    return SoundHook.LeaveAtRemoteComputer;
                }
                if (str == "2")
                {
                    return SoundHook.DoNotPlay;
                }
            }
            return SoundHook.BringToThisComputer;
        }

        // Nested Types
        public struct CryptProtectPromptStruct
        {
            /// <summary>
            /// Field order and types follow the native prompt structure, since instances are passed
            /// by reference into crypt32; Size holds the structure's byte count.
            /// </summary>
            public int Size;
            public int Flags;
            public IntPtr Window;
            public string Message;
        }

        /// <summary>
        /// Native data blob: a byte count followed by a pointer to the bytes. The field order is
        /// what the marshaler lays out.
        /// </summary>
        public struct DataBlob
        {
            public int Size;
            public IntPtr Data;
        }

        /// <summary>
        /// Selects which settings block IsInherited examines while GetProperties walks the
        /// ancestors.
        /// </summary>
        public enum PropertiesSection
        {
            LogonCredentials,
            ConnectionSettings,
            GatewaySettings,
            RemoteDesktop,
            LocalResources,
            SecuritySettings,
            DisplaySettings
        }
    }
}
