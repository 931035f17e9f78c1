/*
 * Session add-on that opens a VMware virtual machine console in an external process. Each
 * session's settings travel as an XML string, and each method here that takes one parses it with
 * VmrcConfiguration.FromXml. The Get* methods read one field, and the Set* methods change one
 * field and return re-serialized XML. ConnectExternal picks a launch path from the configured
 * console type: the default type builds and runs a PowerCLI script, while the VMware Player and
 * VMRC types start an executable directly with command-line switches. The constructor registers
 * where the VMRC executable may be installed, so its path can be looked up later.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using Daldevel.RemoteDesktopManager;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using RemoteDesktopManager.AddOn.VmrcAddOn;

namespace RemoteDesktopManager.AddOn.VmrcAddon
{
    public class VMwareVmrcAddOn : BaseSessionAddOn4
    {
        #region Consts

        /// <summary>
        /// Identity of the add-on, parsed into a new Guid on each read of AddOnID.
        /// </summary>
        public const string ADDON_ID = "0a58565b-e319-44ad-96ae-eeaf851ded46";
        public const string ADDON_NAME = "VMWare Remote Console";

        #endregion

        #region Fields

        /// <summary>
        /// Executable name handed to the installation-path registration and appended to the
        /// configured folder in OldConnect.
        /// </summary>
        private const string APPLICATION_EXECUTABLE_VMRC = "vmware-vmrc.exe";

        // Adding data here to not have to redeploy the addon when question need to be asked about those values.
        private const string DEFAULT_PATH_CLIENT = @"VMware\Infrastructure\Virtual Infrastructure Client\4.1\";
        private const string DEFAULT_PATH_PLUG_IN_FIREFOX = @"Common Files\VMware\VMware VMRC Plug-in\Firefox\";
        private const string DEFAULT_PATH_PLUG_IN_IE = @"Common Files\VMware\VMware VMRC Plug-in\Internet Explorer\";

        #endregion

        #region Constructors

        public VMwareVmrcAddOn()
        {
            // Candidate folders under Program Files for the IE plug-in, the Firefox plug-in and
            // the client install. They are passed to RegisterInstallationPath together with the
            // executable name to look for.
            string[] defaultAppPaths = 
            {
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), DEFAULT_PATH_PLUG_IN_IE),
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), DEFAULT_PATH_PLUG_IN_FIREFOX),
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), DEFAULT_PATH_CLIENT),
            };

            // Registers under the name "VMware Remote Console", the same name that OldConnect
            // later passes to GetInstallationPath and EnsureConfiguredInstallationPath.
            AddOnServices.RegisterInstallationPath(string.Empty, "VMware Remote Console", defaultAppPaths, new[] { APPLICATION_EXECUTABLE_VMRC }, "VSphere Infrastructure Client Installation (Remote Console)", "Virtualization\\VMware", "http://www.vmware.com", Resources.VMwareVmrcConsoleSmall, Resources.VMwareVmrcConsoleLarge);
        }

        #endregion

        #region Properties

        public override string AddOnDescription
        {
            get { return "VMware Remote Console Connection AddOn"; }
        }

        public override Guid AddOnID
        {
            get { return new Guid(ADDON_ID); }
        }

        public override string AddOnVersion
        {
            // Reports the version of the assembly that contains this add-on.
            get { return Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
        }

        public override SessionAddOnConnectionCategory ConnectionCategory
        {
            get { return SessionAddOnConnectionCategory.Virtualization; }
        }

        public override System.Drawing.Image LargeImage
        {
            get { return Resources.VMwareVmrcConsoleLarge; }
        }

        public override string Name
        {
            get { return "VMware Remote Console"; }
        }

        public override System.Drawing.Image SmallImage
        {
            get { return Resources.VMwareVmrcConsoleSmall; }
        }

        public override bool SupportCredentialRepository
        {
            get { return true; }
        }

        public override bool SupportCredentials
        {
            get { return true; }
        }

        public override bool SupportEmbedded
        {
            // Only external sessions are supported, so ConnectExternal is the launch entry point.
            get { return false; }
        }

        public override bool SupportExternal
        {
            get { return true; }
        }

        public override bool SupportPreConnect
        {
            get { return false; }
        }

        #endregion

        #region Methods

        public override Process ConnectExternal(string parameters)
        {
            // Empty parameters give a default configuration, whose console type is Default, so the
            // PowerShell path is taken.
            var config = VmrcConfiguration.FromXml(parameters);

            switch (config.VMWareConsole)
            {
                case VMWareConsoleType.Default:
                    return this.PSConnect(config);
                case VMWareConsoleType.VMWarePlayer:
                case VMWareConsoleType.VMWareVMRC:
                    return this.OldConnect(config);
                default:
                    // Any console type value outside the three known ones is rejected.
                    throw new ArgumentOutOfRangeException();
            }
        }

        public override ISessionEditorUserControl CreateEditor()
        {
            return new FreVMWareVmrcSettings();
        }

        /// <summary>
        /// Get the hostname contained in the parameters.
        /// Used to check if the first connection to the host is running.
        /// </summary>
        /// <param name="param">String containing the configuration</param>
        /// <returns>Hostname</returns>
        public override string GetHost(string param)
        {
            // Empty parameters give an empty string, since the default configuration sets Hostname
            // to empty.
            var config = VmrcConfiguration.FromXml(param);
            return config.Hostname;
        }

        /// <summary>
        /// Get the password contained in the parameters.
        /// Used to set the password on connection when using a repository.
        /// </summary>
        /// <param name="param">String containing the configuration</param>
        /// <returns>Password</returns>
        public override string GetPassword(string param)
        {
            var config = VmrcConfiguration.FromXml(param);
            return config.Password;
        }

        /// <summary>
        /// Gets the username contained in the parameters.
        /// Used to set the username on connection when using a repository.
        /// </summary>
        /// <param name="param">String containing the configuration</param>
        /// <returns>Username</returns>
        public override string GetUserName(string param)
        {
            var config = VmrcConfiguration.FromXml(param);
            return config.UserName;
        }

        public override string SetHost(string parameters, string host)
        {
            // Parse, modify, serialize: the other serialized fields are written back unchanged.
            // SetPassword and SetUserName follow the same pattern.
            var config = VmrcConfiguration.FromXml(parameters);
            config.Hostname = host;
            return config.ToXml();
        }

        /// <summary>
        /// Sets the password in the given configuration. Used to set the password on connection when using a repository.
        /// </summary>
        /// <param name="parameters">Configuration object</param>
        /// <param name="password">Password to use</param>
        /// <returns>Configuration object</returns>
        public override string SetPassword(string parameters, string password)
        {
            var config = VmrcConfiguration.FromXml(parameters);
            // Goes through the Password setter, so the returned XML carries the new value
            // encrypted in SafePassword.
            config.Password = password;
            return config.ToXml();
        }

        /// <summary>
        /// Sets the username in the given configuration. Used to set the username on connection when using a repository.
        /// </summary>
        /// <param name="parameters">Configuration object</param>
        /// <param name="userName">Username to use</param>
        /// <returns>Configuration object</returns>
        public override string SetUserName(string parameters, string userName)
        {
            var config = VmrcConfiguration.FromXml(parameters);
            config.UserName = userName;
            return config.ToXml();
        }

        /// <summary>
        /// Appends the same text to the real argument builder and to the copy used for logging,
        /// keeping the two in step for every part that holds no secret.
        /// </summary>
        private static void AddToBuilders(string theString, StringBuilder builder, StringBuilder debugBuilder)
        {
            builder.Append(theString);
            debugBuilder.Append(theString);
        }

        private static string EscapePowerShellString(string value)
        {
            // Null or empty input gives an empty string.
            if (string.IsNullOrEmpty(value))
                return string.Empty;

            var builder = new StringBuilder();
            foreach (char c in value)
            {
                builder.Append(c);
                // Doubles each single-quote character, including the typographic ones PowerShell
                // also treats as quotes, so the value can sit inside a single-quoted string. For
                // example, it's becomes it''s.
                if (c == '\'' || c == '\u2018' || c == '\u2019' || c == '\u201A' || c == '\u201B')
                    builder.Append(c);
            }

            return builder.ToString();
        }

        private Process OldConnect(VmrcConfiguration configuration)
        {
            StringBuilder sbArgument = new StringBuilder();
            StringBuilder sbArgumentHidePW = new StringBuilder();

            string application;

            // Resolves the executable for the chosen console. If its installation path is not
            // configured, the user is told and null is returned without starting anything.
            switch (configuration.VMWareConsole)
            {
                case VMWareConsoleType.VMWarePlayer:
                    if (!InstallationPathManager.EnsureConfigured("VMware Player"))
                    {
                        UIManager.ShowMessage(BusinessResources.EnsureInstallationPathVMPlayerConfigured);
                        return null;
                    }
				
                    // Builds the full path from the configured VMware Player folder and
                    // vmplayer.exe.
                    application = System.IO.Path.Combine(InstallationPathManager.GetPath("VMware Player", true, true, false), "vmplayer.exe");
                    break;

                case VMWareConsoleType.VMWareVMRC:
                    // The path is composed before the configured check, but it is used only after
                    // that check passes.
                    application = Path.Combine(AddOnServices.GetInstallationPath("VMware Remote Console"), APPLICATION_EXECUTABLE_VMRC);
                    if (!AddOnServices.EnsureConfiguredInstallationPath("VMware Remote Console"))
                    {

                        UIManager.ShowMessage(BusinessResources.EnsureInstallationPathVmwareVmrcConfigured);
                        return null;
                    }
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }

            // Arguments are built in a fixed order: -X for full screen, -h with the host, -u with
            // the user plus -p with the password, then either -M with the VM id or the quoted VM
            // file path.
            if (configuration.Fullsreen)
                AddToBuilders(" -X", sbArgument, sbArgumentHidePW);

            if (!string.IsNullOrEmpty(configuration.Hostname))
                AddToBuilders(string.Format(" -h {0}", configuration.Hostname), sbArgument, sbArgumentHidePW);

            if (!string.IsNullOrEmpty(configuration.UserName))
            {
                AddToBuilders(string.Format(" -u {0}", configuration.UserName), sbArgument, sbArgumentHidePW);

                // The password is added only when a user name is given, and the logged copy shows
                // it as xxxxxx. Example: host esx1, user admin, password pw and VMid 42 give -h
                // esx1 -u admin -p "pw" -M 42.
                if (!string.IsNullOrEmpty(configuration.Password))
                {
                    sbArgument.AppendFormat(" -p \"{0}\"", configuration.Password);
                    sbArgumentHidePW.AppendFormat(" -p \"{0}\"", "xxxxxx");
                }
            }

            // A VM id takes precedence; the file path is used only when no id is set.
            if (!string.IsNullOrEmpty(configuration.VMid))
            {
                AddToBuilders(string.Format(" -M {0}", configuration.VMid), sbArgument, sbArgumentHidePW);
            }
            else
            {
                if (!string.IsNullOrEmpty(configuration.VMPathAndFile))
                    AddToBuilders(string.Format(" \"{0}\"", configuration.VMPathAndFile), sbArgument, sbArgumentHidePW);
            }

            // Logs the masked builder, so this log line carries xxxxxx in place of the password.
            LogManager.LogDebug(string.Format("{0}, about to launch \"{1}\" with the following arguments : {2}", "VMwareVmrcAddOn.OldConnect", application, sbArgumentHidePW), DebugLevel.Debug);

            var process = new Process { StartInfo = new ProcessStartInfo() };

            process.StartInfo.FileName = application;
            process.StartInfo.Arguments = sbArgument.ToString();
            
            // Checks that the composed path exists before starting. A missing file shows its path
            // to the user and returns null.
            if (!File.Exists(process.StartInfo.FileName))
            {
                UIManager.ShowMessage(string.Format("Unable to find VM  Remote Console (Application:{0})", process.StartInfo.FileName));
                return null;
            }

            // Returns the started process; the failures above return null instead.
            process.Start();
            return process;
        }

        private Process PSConnect(VmrcConfiguration configuration)
        {
            // Builds one line of semicolon-separated PowerShell: load the VMware snap-in quietly,
            // build a credential from the plain password, connect to the host, open the console
            // for VMName, then exit.
            var script = new StringBuilder();

            script.Append("Add-PSSnapin vmware.vimautomation.core -ErrorAction SilentlyContinue;");
            // Each value is escaped and placed inside single quotes, so a quote in a password or
            // name cannot end the string early.
            script.AppendFormat("$secpasswd = ConvertTo-SecureString\u00A0'{0}' -AsPlainText -Force;", EscapePowerShellString(configuration.Password));
            script.AppendFormat("$mycreds = New-Object System.Management.Automation.PSCredential ('{0}', $secpasswd);", EscapePowerShellString(configuration.UserName));
            script.AppendFormat("Connect-VIServer '{0}' -Credential $mycreds;", EscapePowerShellString(configuration.Hostname));
            // This path finds the VM by name. VMid and VMPathAndFile are used only by OldConnect.
            script.AppendFormat("Open-VMConsoleWindow –VM '{0}'", EscapePowerShellString(configuration.VMName));
            // Full screen adds -FullScreen to the console command before its closing semicolon.
            script.Append(configuration.Fullsreen ? " -FullScreen;" : ";");

            script.Append("exit;");
            return PowerShellManager.RunScript(script.ToString(), false, false, false);
        }

        #endregion
    }
}
