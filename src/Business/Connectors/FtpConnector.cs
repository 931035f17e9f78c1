/*
 * Opens an FTP connection by starting an external client process with a command line built from
 * the connection's FTP settings. Conn resolves the Configured application through the options and
 * calls DoConnect with the executable to use. DoConnect puts together either a session argument or
 * a URL from BuildUrl and BuildProtocol, then appends switches. For the WinSCP value it also waits
 * for the client window to appear before returning. Any exception during start-up is logged and
 * turns into a null result.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Business.Connectors
{
    public class FtpConnector : BaseConnector
    {
        /// <summary>
        /// Looks for the client's ini file first under the local application data VirtualStore copy
        /// of Program Files (x86), then under Program Files. Returns null when neither file exists,
        /// which stops the /ini switch from being added.
        /// </summary>
        public static string WinSCPDataPath
        {
            get
            {
                var applicationData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                var winScp = Path.Combine(applicationData, @"VirtualStore\Program Files (x86)\WinSCP\winscp.ini");

                if (File.Exists(winScp))
                {
                    return winScp;
                }

                applicationData = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
                winScp = Path.Combine(applicationData, @"WinSCP\winscp.ini");

                return File.Exists(winScp) ? winScp : null;
            }
        }

        public override ConnectionResult Connect(Connection connection, OpenConnectionMode openConnectionMode)
        {
            return Conn(connection, openConnectionMode);
        }

        /// <summary>
        /// Picks the URL scheme. The Default application always gets "ftp", whatever the protocol.
        /// Configured gets "ftp" when the options also name Default; otherwise it falls through to
        /// the protocol mapping. For example, WinSCP with SFtp gives "sftp". Unlisted protocols,
        /// Session included, give "ftp".
        /// </summary>
        protected static string BuildProtocol(FtpProtocol protocol, FtpApplication application)
        {
            switch (application)
            {
                case FtpApplication.Default:
                    return "ftp";

                case FtpApplication.Configured:
                    switch (OptionManager.Options.DefaultFtpApplication)
                    {
                        case FtpApplication.Default:
                            return "ftp";
                    }

                    break;
            }

            switch (protocol)
            {
                case FtpProtocol.Ftp:
                    return "ftp";

                case FtpProtocol.SFtp:
                    return "sftp";

                case FtpProtocol.SCP:
                    return "scp";

                case FtpProtocol.Ftpes:
                    return "ftpes";

                case FtpProtocol.Ftps:
                    return "ftps";

                default:
                    return "ftp";
            }
        }

        protected static string BuildUrl(Connection connection, bool escapeDataString, FtpApplication application)
        {
            var protocol = BuildProtocol(connection.Ftp.Protocol, application);

            var result = $"{protocol}://";

            // Anonymous connections carry no credentials and no '@'. A non-anonymous one always
            // gets the '@', even when the user name is empty.
            if (connection.Ftp.Anonymous == false)
            {
                if (escapeDataString)
                {
                    result += Uri.EscapeDataString(StringUtils.NullToEmpty(connection.Ftp.UserName));
                }
                else
                {
                    result += connection.Ftp.UserName;
                }

                if (!string.IsNullOrEmpty(connection.Ftp.Password))
                {
                    if (escapeDataString)
                    {
                        result += ":" + Uri.EscapeDataString(StringUtils.NullToEmpty(connection.Ftp.Password));
                    }
                    else
                    {
                        result += ":" + connection.Ftp.Password;
                    }
                }
                result += "@";
            }

            var host = connection.Ftp.Host;

            if (host.ToUpper().StartsWith("FTP://"))
            {
                host = host.Substring(6);
            }

            result += host;

            if (!string.IsNullOrEmpty(connection.Ftp.Directory))
            {
                // A directory without a leading slash gets one, so "pub" and "/pub" both yield
                // host/pub.
                if (!connection.Ftp.Directory.StartsWith("/"))
                {
                    result += "/";
                }
                result += connection.Ftp.Directory;
            }

            return result;
        }

        /// <summary>
        /// With no applicationName, executableFileName is used as is and no install check is made;
        /// this is how the Default case runs Explorer.exe. With an applicationName, the executable
        /// is resolved and validated first, and a failed validation returns null before anything
        /// starts.
        /// </summary>
        protected static ConnectionResult DoConnect(Connection connection, string applicationName, string executableFileName, FtpApplication ftpApplication, OpenConnectionMode openConnectionMode)
        {
            var executable = executableFileName;

            if (!string.IsNullOrEmpty(applicationName))
            {
                executable = FileManager.GetApplicationExecutable(applicationName, executableFileName);

                if (!FileManager.ValidateInstalledApplication(applicationName, executable))
                {
                    return null;
                }
            }

            string parameters = null;

            if (connection.Ftp.Protocol == FtpProtocol.Session)
            {
                var name = connection.Ftp.SessionName;

                switch (ftpApplication)
                {
                    case FtpApplication.Filezilla:
                        if (!string.IsNullOrEmpty(name))
                        {
                            // For the Filezilla value, a session name that does not start with a
                            // digit gets a "0" prefix. "Site" becomes "-c 0Site", while "1Site"
                            // stays "-c 1Site". An empty name leaves parameters null.
                            if (Char.IsNumber(name[0]) == false)
                            {
                                name = "0" + name;
                            }
                            parameters = $"-c {name}";
                        }
                        break;

                    case FtpApplication.WinSCP:
                        parameters = $"{StringUtils.EnsureQuote(name, false)}";
                        break;
                }
            }
            else
            {
                // Credentials are escaped for every application except Filezilla, which gets them
                // raw in the URL.
                parameters = BuildUrl(connection, ftpApplication != FtpApplication.Filezilla, ftpApplication).Trim();
            }

            try
            {
                // /passive and /ini are added only for WinSCP. The encryption switches and
                // OtherParams are added for any application, and OtherParams always comes last.
                if (connection.Ftp.PassiveMode && ftpApplication == FtpApplication.WinSCP)
                {
                    parameters += " /passive";
                }

                if (ftpApplication == FtpApplication.WinSCP && WinSCPDataPath != null)
                {
                    parameters += " /ini=" + StringUtils.EnsureQuote(WinSCPDataPath, false);
                }

                switch (connection.Ftp.Encryption)
                {
                    case FtpEncryption.ImplicitEncryption:
                        parameters += " /implicit";
                        break;

                    case FtpEncryption.ExplicitSSLEncryption:
                        parameters += " /explicitssl";
                        break;

                    case FtpEncryption.ExplicitTLSEncryption:
                        parameters += " /explicittls";
                        break;
                }

                if (!string.IsNullOrEmpty(connection.Ftp.OtherParams))
                {
                    parameters += " " + connection.Ftp.OtherParams;
                }

                var si = new ProcessStartInfo(executable, parameters);

                // The process starts in the executable's own folder. A null executable ends the
                // call here with null; the ProcessStartInfo built above is not used.
                if (executable != null)
                {
                    string directoryName = Path.GetDirectoryName(executable);

                    if (directoryName != null)
                    {
                        si.WorkingDirectory = directoryName;
                    }
                }
                else
                {
                    return null;
                }

                var proc = Process.Start(si);

                if (ftpApplication == FtpApplication.WinSCP)
                {
                    var host = connection.Ftp.Host;

                    if (connection.Ftp.Protocol == FtpProtocol.Session)
                    {
                        host = connection.Ftp.SessionName;
                    }

                    // Polls every 500 ms, up to 60 times (about 30 seconds), for a WinSCP window
                    // whose title matches the host with its port removed. For a session
                    // connection, the session name stands in for the host. The loop also stops
                    // early if the process exits.
                    var nbTry = 0;
                    var hostWinSCP = BusinessHelper.TrimPort(host);

                    while (proc.HasExited == false && nbTry < 60 && WindowManager.IsWindowPresent("WinSCP", hostWinSCP) == false)
                    {
                        Thread.Sleep(500);
                        nbTry++;
                    }

                    // A count of 60 means the window never showed up. The process is killed only
                    // when the user answers Yes and it is still running, and null is returned
                    // either way.
                    if (nbTry == 60)
                    {
                        if (UIManager.ShowYesNoQuestionMessage(MsgResources.TheWinSCPWindowCannotBeDetectedAbortOpening) == DialogResult.Yes)
                        {
                            if (BusinessHelper.HasExited(proc) == false)
                            {
                                proc.Kill();
                            }
                        }
                        return null;
                    }
                }

                ScreenHelper.MoveToDisplayMonitor(proc, connection.DisplayMonitor);
                return new ConnectionResult(ConnectionType.Ftp, connection, openConnectionMode, proc);
            }
            catch (Exception ex)
            {
                LogManager.LogInfo(ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Configured is replaced by the application from the options, and by Default if the
        /// options also say Configured. The Filezilla and WinSCP calls pass
        /// connection.Ftp.Application, not the resolved app. Any application other than these three
        /// returns null.
        /// </summary>
        private static ConnectionResult Conn(Connection connection, OpenConnectionMode openConnectionMode)
        {
            var app = connection.Ftp.Application;

            if (app == FtpApplication.Configured)
            {
                app = OptionManager.Options.DefaultFtpApplication;

                if (app == FtpApplication.Configured)
                {
                    app = FtpApplication.Default;
                }
            }

            switch (app)
            {
                case FtpApplication.Default:
                    return DoConnect(connection, null, "Explorer.exe", app, openConnectionMode);

                case FtpApplication.Filezilla:
                    return DoConnect(connection, "Filezilla", "filezilla.exe", connection.Ftp.Application, openConnectionMode);

                case FtpApplication.WinSCP:
                    return DoConnect(connection, "WinSCP", "WinSCP.exe", connection.Ftp.Application, openConnectionMode);
            }

            return null;
        }
    }
}
