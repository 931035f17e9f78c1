/*
 * Drives an installed IPsec VPN client through its vpnconf.exe command line, using
 * TheGreenBowVPNClientManager for each call. The constructor registers the client's installation
 * path with a default under Program Files, and InstallationPath caches the executable's full path.
 * A per-user folder under LocalApplicationData holds the export used to list connection names. Its
 * Connections subfolder holds configuration files written before a replace, and the constructor,
 * Open and Close clear them. Open can swap in a stored configuration before opening the named
 * connection, Close stops the tunnel, and GetConnections exports the configuration and parses the
 * tunnel names from it.
 */
using System;
using System.Collections.Generic;
using Daldevel.Utils;
using System.IO;

using Daldevel.RemoteDesktopManager.AddOn;
using System.Security.Cryptography;

using Daldevel.RemoteDesktopManager;
using Daldevel.RemoteDesktopManager.Forms;
using System.Threading;
using Daldevel.RemoteDesktopManager.Business;

namespace RemoteDesktopManager.AddOn.TheGreenBowVPNAddOn
{
    public class TheGreenBowVPNAddOn : BaseVPNAddOn3
    {
        public const string ADDON_ID = "{8EF45E41-D957-43a9-9B12-07EB6C07665F}";
        const string APPLICATION_EXECUTABLE = "vpnconf.exe";
        const string APPLICATION_NAME = "TheGreenBow IPSEC VPN Client";
        const string DefaultPath = @"TheGreenBow\TheGreenBow VPN";
        /// <summary>
        /// Cache for InstallationPath; it is filled on the first read and, being static, is shared
        /// by every instance.
        /// </summary>
        static string installationPath = String.Empty;

        static readonly string tempPath = FileUtils.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), @"Daldevel\RemoteDesktopManager\TheGreenBowVPN\");

        /// <summary>
        /// Holds the list returned by the last successful GetConnections call; a failed call leaves
        /// it unchanged.
        /// </summary>
        static List<string> connectionList = new List<string>();

        static string applicationPath = null;

        /// <summary>
        /// Asks AddOnServices for the registered folder on first use and caches the answer. An
        /// empty answer is not cached, so the lookup repeats on the next read.
        /// </summary>
        public static string ApplicationPath
        {
            get
            {
                if (string.IsNullOrEmpty(applicationPath))
                    applicationPath = AddOnServices.GetInstallationPath(APPLICATION_NAME);

                return applicationPath;
            }
        }
        /// <summary>
        /// Combines the client folder with vpnconf.exe once and reuses the result afterwards.
        /// </summary>
        public static string InstallationPath
        {
            get
            {
                if (string.IsNullOrEmpty(TheGreenBowVPNAddOn.installationPath))
                    TheGreenBowVPNAddOn.installationPath = FileUtils.Combine(ApplicationPath, APPLICATION_EXECUTABLE);

                return TheGreenBowVPNAddOn.installationPath;
            }
        }

        /// <summary>
        /// Connections subfolder of tempPath, where DoOpen writes configuration files before
        /// handing them to the client.
        /// </summary>
        public static string TempConnectionPath
        {
            get { return String.Format(@"{0}\Connections\", tempPath); }
        }

        /// <summary>
        /// Export target that GetConnections checks for and asks the client to write.
        /// </summary>
        public static string TempFileName
        {
            get { return FileUtils.Combine(tempPath, "tempfile.tgb"); }
        }
        #region TheGreenBowAddOn

        public TheGreenBowVPNAddOn()
        {
            // Registers the client under APPLICATION_NAME with a default folder under Program
            // Files, the executable to look for, a label and icons. This lets the installation
            // path be configured and later looked up by that name.
            AddOnServices.RegisterInstallationPath(String.Empty, APPLICATION_NAME, FileUtils.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles), DefaultPath), new string[] { APPLICATION_EXECUTABLE }, String.Format("{0} ({1}) {2}", APPLICATION_NAME, APPLICATION_EXECUTABLE, Daldevel.RemoteDesktopManager.Properties.MsgResources.InstallationPath), "VPN", "http://www.thegreenbow.com/vpn.html", Daldevel.RemoteDesktopManager.Properties.Resources.TheGreenBowVPNSmall, Daldevel.RemoteDesktopManager.Properties.Resources.TheGreenBowVPNLarge);

            // Make sure there is always a tempPath for TheGreenBow
            if (!Directory.Exists(tempPath))
            {
                // A freshly created tempPath has nothing in it to clean, so this branch skips both
                // cleanups.
                Directory.CreateDirectory(tempPath);
            }
            else
            {
                // When tempPath already exists, the Connections subfolder is created if missing or
                // emptied if present. Files left directly in tempPath, including an earlier
                // tempfile.tgb, are then deleted.
                if (!Directory.Exists(TempConnectionPath))
                {
                    Directory.CreateDirectory(TempConnectionPath);
                }
                else
                {
                    CleanupTempConnections();
                }
                CleanupTemp();
            }
        }

        public override string AddOnDescription
        {
            get { return APPLICATION_NAME + " AddOn"; }
        }

        public override Guid AddOnID
        {
            get { return new Guid(ADDON_ID); }
        }

        public override System.Drawing.Image LargeImage
        {
            get { return Daldevel.RemoteDesktopManager.Properties.Resources.TheGreenBowVPNLarge; }
        }

        public override string Name
        {
            get { return APPLICATION_NAME; }
        }

        public override System.Drawing.Image SmallImage
        {
            get { return Daldevel.RemoteDesktopManager.Properties.Resources.TheGreenBowVPNSmall; }
        }

        /// <summary>
        /// Returns the connection names from the client's exported configuration. The export runs
        /// only when forceRefresh is set or TempFileName is missing, and every file directly in
        /// tempPath is deleted before it. The client manager decrypts encryptedPassword and passes
        /// it as the export password. Any exception, such as a failed delete or parse, yields an
        /// empty list.
        /// </summary>
        public static List<String> GetConnections(String encryptedPassword, bool forceRefresh)
        {
            try
            {
                FileInfo info = new FileInfo(TempFileName);

                if (forceRefresh || (!info.Exists))
                {
                    DirectoryInfo tempFolder = new DirectoryInfo(tempPath);

                    foreach (FileInfo file in tempFolder.GetFiles())
                    {
                        file.Delete();
                    }

                    // Export to TGB File for connection name list
                    TheGreenBowVPNClientManager.Export(InstallationPath, TempFileName, encryptedPassword);
                }

                // Parses every *.tgb file in tempPath, not only TempFileName, so any other .tgb
                // file left there also contributes names.
                connectionList = TheGreenBowVPNAddOn.VPNConfigNames(tempPath, false);
                return connectionList;
            }
            catch
            {
                return new List<String>();
            }
        }

        /// <summary>
        /// Collects names from the [Phase 2] sections of either one file or every *.tgb file in a
        /// folder. When isFile is true, the file name is used as a GetFiles search pattern in its
        /// own folder. Returns null for an empty path and an empty list when no file matches.
        /// </summary>
        public static List<string> VPNConfigNames(string path, bool isFile)
        {
            FileInfo[] configFiles = new FileInfo[0];
            if (String.IsNullOrEmpty(path)) return null;

            List<String> connectionList = new List<String>();
            if (isFile)
            {
                FileInfo f = new FileInfo(path);
                if (!String.IsNullOrEmpty(f.DirectoryName))
                {
                    DirectoryInfo folder = new DirectoryInfo(f.DirectoryName);
                    configFiles = folder.GetFiles(f.Name);
                }
            }
            else
            {
                DirectoryInfo folder = new DirectoryInfo(path);
                configFiles = folder.GetFiles("*.tgb");
            }

            foreach (var file in configFiles)
            {
                string[] fileLines = File.ReadAllLines(file.FullName);
                bool configFound = false;
                foreach (string line in fileLines)
                {
                    if (!String.IsNullOrEmpty(line))
                    {
                        // Lines inside a [Phase 2] section are read as key=value. The text between
                        // the first and second '=' is split on commas, and each entry loses its
                        // last three characters before trimming. For example, MyTunnel123,Other456
                        // yields MyTunnel and Other.
                        if (configFound)
                        {
                            string[] configNames = line.Split(new char[] { '=' });
                            if (configNames.Length > 1)
                            {
                                foreach (var configName in configNames[1].Split(new char[] { ',' }))
                                {
                                    connectionList.Add(configName.Substring(0, configName.Length - 3).Trim());
                                }
                            }
                        }
                        // Header handling comes after the parse step, so the parser sees a header
                        // line first and skips it when it has no '='. Any line starting with '['
                        // closes the section, and a line reading [Phase 2] after trimming opens a
                        // new one.
                        if (line.Substring(0, 1) == "[")
                            configFound = false;
                        if (line.Trim().Equals("[Phase 2]"))
                            configFound = true;
                    }
                }
            }

            return connectionList;
        }

        /// <summary>
        /// Requires a configured installation path and returns false only when it is missing.
        /// Otherwise it sends the client the stop command, clears the Connections temp files and
        /// returns true.
        /// </summary>
        public override bool Close(string vpnName, string parameters)
        {
            if (!AddOnServices.EnsureConfiguredInstallationPath(APPLICATION_NAME))
                return false;

            TheGreenBowVPNAddOnConfiguration configuration = TheGreenBowVPNAddOnConfiguration.FromXml(parameters);
            StopVPN();
            CleanupTempConnections();
            return true;
        }

        public override IVPNEditorUserControl CreateEditor()
        {
            return new FreTheGreenBowVPNAddSettings();
        }

        /// <summary>
        /// Clears stale Connections files first, then requires a configured installation path and
        /// returns null without it. The result reports success with configuration.Connection once
        /// StartVPN returns; StartVPN shows its own problems as messages.
        /// </summary>
        public override VPNOpenResult Open(string parameters)
        {
            CleanupTempConnections();

            if (!AddOnServices.EnsureConfiguredInstallationPath(APPLICATION_NAME))
                return null;

            TheGreenBowVPNAddOnConfiguration configuration = TheGreenBowVPNAddOnConfiguration.FromXml(parameters);
            StartVPN(configuration);
            return new VPNOpenResult(true, configuration.Connection, null);
        }

        // Cleanup files in a folder
        private static void CleanupTemp()
        {
            // Deletes only the files directly in tempPath, not the Connections subfolder or its
            // contents. The attribute reset applies to the folder itself, and a failure such as a
            // locked file silently ends the loop, leaving the remaining files in place.
            DirectoryInfo d = new DirectoryInfo(tempPath);
            if (d.Exists)
            {
                try
                {
                    d.Attributes = FileAttributes.Normal;

                    // Remove tempfile.tgb
                    foreach (var file in d.GetFiles())
                    {
                        file.Delete();
                    }
                }
                catch
                {
                    // It's the cleanup, who cares, we may have locks on temporary files
                }
            }
        }

        // Cleanup files in a folder
        private static void CleanupTempConnections()
        {
            // Same cleanup as CleanupTemp, applied to the Connections subfolder where DoOpen
            // writes configuration files.
            DirectoryInfo d = new DirectoryInfo(TempConnectionPath);
            if (d.Exists)
            {
                try
                {
                    d.Attributes = FileAttributes.Normal;

                    // Remove temp config *.tgb files
                    foreach (var file in d.GetFiles())
                    {
                        file.Delete();
                    }
                }
                catch
                {
                    // It's the cleanup, who cares, we may have locks on temporary files
                }
            }
        }

        static void StartVPN(TheGreenBowVPNAddOnConfiguration configuration)
        {
            // If the executable is not visible at InstallationPath, the check is repeated inside a
            // Wow64RedirectionDisabler scope. When the file is found there, DoOpen also runs
            // inside that scope, so the launch uses the same path view.
            string vpnManagerPath = InstallationPath;

            if (!File.Exists(vpnManagerPath))
            {
                using (new Wow64RedirectionDisabler())
                {
                    //Some x64 have this path
                    if (!File.Exists(vpnManagerPath))
                    {
                        AddOnServices.ShowValidationMessage(Daldevel.RemoteDesktopManager.Properties.MsgResources.UnableToFindTheGreenBowIPSECVPNClientExecutable + "\r\n" + vpnManagerPath);
                        return;
                    }

                    DoOpen(configuration, vpnManagerPath);
                }
            }
            else
            {
                DoOpen(configuration, vpnManagerPath);
            }
        }
        /// <summary>
        /// Open the VPN configuration trying to replace the current VPN.
        /// </summary>
        private static void DoOpen(TheGreenBowVPNAddOnConfiguration configuration, string path)
        {
            // With StoreConfig set, the stored bytes are written to the Connections folder under
            // ConfigFileName, and the client replaces its current configuration with that file
            // before the connection opens. A null ConfigFile, or any failure while writing or
            // replacing, shows a message and returns without opening.
            if (configuration.StoreConfig)
            {
                if (configuration.ConfigFile == null)
                {
                    AddOnServices.ShowMessage(Daldevel.RemoteDesktopManager.Properties.MsgResources.ThereIsNoConfigFileStoredForThisConnection);
                    return;
                }
                try
                {
                    //save the current config file to disk to allow Thegeenbow to open it
                    string EXTempConfig = FileUtils.Combine(TempConnectionPath, configuration.ConfigFileName);
                    File.WriteAllBytes(EXTempConfig, configuration.ConfigFile);


                    // Replace waits up to one second for the client process to exit before the
                    // sleep below.
                    TheGreenBowVPNClientManager.Replace(path, EXTempConfig, configuration.EncryptedPassword);

                    // Give TheGreenBowVPN a little time to read the tempfile
                    System.Threading.Thread.Sleep(500);
                }
                catch
                {
                    AddOnServices.ShowErrorMessage(Daldevel.RemoteDesktopManager.Properties.MsgResources.ThereWasAnErrorImportingTheConfigFile);
                    return;
                }



            }
            // Runs whether or not a stored configuration was applied; the returned process is not
            // awaited.
            TheGreenBowVPNClientManager.Open(path, configuration.Connection);
        }

        /// <summary>
        /// Uses the same lookup as StartVPN: a missing executable is checked again inside a
        /// Wow64RedirectionDisabler scope. If it is still not found, the stop is skipped without a
        /// message.
        /// </summary>
        static void StopVPN()
        {
            if (!File.Exists(TheGreenBowVPNAddOn.InstallationPath))
            {
                using (new Wow64RedirectionDisabler())
                {
                    if (!File.Exists(TheGreenBowVPNAddOn.InstallationPath))
                    {
                        return;
                    }

                    TheGreenBowVPNClientManager.Stop(TheGreenBowVPNAddOn.InstallationPath);
                }
            }
            else
            {
                TheGreenBowVPNClientManager.Stop(TheGreenBowVPNAddOn.InstallationPath);
            }
        }


        #endregion

    }
}
