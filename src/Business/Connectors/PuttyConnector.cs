/*
 * Launches a terminal client for a connection. GetParams builds its command line, either from the
 * connection's direct settings or from a stored session. Connect resolves which application to run
 * and finds its executable through GetPuttyExecutable. ValidatePutty checks that the file exists,
 * then Connect starts the process and waits for it to become idle before
 * PuttyConnectionTypeDescriptor.SendLogin is called. A launch failure is logged and returns null.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using RemoteDesktopManager.AddOn;
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;

namespace Daldevel.RemoteDesktopManager.Business.Connectors
{
    public class PuttyConnector : BaseConnector
    {
        /// <summary>
        /// Without a session, the order is: protocol switch, login, port, SOCKS port, verbose, one
        /// -L per non-empty forwarding entry, password, then the host as a bare value. With a
        /// session, it is -load followed by the session overrides. Both paths then add the IP
        /// version switch and the free-form Other text.
        /// </summary>
        public static string GetParams(Connection connection)
        {
            ProcessArgumentBuilder parameters = new ProcessArgumentBuilder("-");

            if (connection.Putty.UseSession == false)
            {
                switch (connection.Putty.ProtocolType)
                {
                    case PuttyProtocolType.RAW:
                        parameters.AddSwitch("-raw");
                        break;

                    case PuttyProtocolType.RLogin:
                        parameters.AddSwitch("-rlogin");
                        break;

                    case PuttyProtocolType.SSH:
                        parameters.AddSwitch("-ssh");
                        break;

                    case PuttyProtocolType.Telnet:
                        parameters.AddSwitch("-telnet");
                        break;
                }

                if (!string.IsNullOrEmpty(connection.Putty.LoginName))
                {
                    // For Telnet, -l is added only when no password is set. Every other protocol
                    // always gets the login name.
                    if (connection.Putty.ProtocolType != PuttyProtocolType.Telnet || string.IsNullOrEmpty(connection.Putty.Password))
                    {
                        parameters.AddSwitchAndValue("-l", connection.Putty.LoginName);
                    }
                }

                if (connection.Putty.Port > 0)
                {
                    parameters.AddSwitchAndValue("-P", connection.Putty.Port.ToString(CultureInfo.InvariantCulture));
                }

                if (connection.Putty.SockPort > 0)
                {
                    parameters.AddSwitchAndValue("-D", connection.Putty.SockPort.ToString(CultureInfo.InvariantCulture));
                }

                if (connection.Putty.Verbose)
                {
                    parameters.AddSwitch("-v");
                }

                var array = connection.Putty.PortFowardingArray;

                foreach (var s in array)
                {
                    if (!string.IsNullOrEmpty(s))
                    {
                        parameters.AddSwitchAndValue("-L", s);
                    }
                }

                if (!string.IsNullOrEmpty(connection.Putty.Password))
                {
                    // -pw is added only for SSH or Unknown, and the password is passed through
                    // EnsureQuote before being added.
                    if (connection.Putty.ProtocolType == PuttyProtocolType.SSH || connection.Putty.ProtocolType == PuttyProtocolType.Unknown)
                    {
                        var pw = StringUtils.EnsureQuote(connection.Putty.Password, true);
                        parameters.AddSwitchAndValue("-pw", pw);
                    }
                }

                parameters.AddValue(connection.Putty.Host);
            }
            else
            {
                string session = connection.Putty.SessionName;

                // Stored session data is imported first, and the temporary session name derived
                // from SessionName replaces the plain name in -load. With no data, SessionName is
                // loaded as is.
                if (connection.Putty.SessionData != null)
                {
                    PuttyManager.ImportFromBytes(connection.Putty.SessionData, true, true);
                    session = PuttyManager.GetTempSessionName(connection.Putty.SessionName);
                }

                parameters.AddSwitchAndValue("-load", StringUtils.QuoteString(session));

                if (!string.IsNullOrEmpty(connection.Putty.SessionLoginName))
                {
                    parameters.AddSwitchAndValue("-l", connection.Putty.SessionLoginName);
                }
                if (!string.IsNullOrEmpty(connection.Putty.SessionPassword))
                {
                    var pw = StringUtils.EnsureQuote(connection.Putty.SessionPassword, true);
                    parameters.AddSwitchAndValue("-pw", pw);
                }
                if (connection.Putty.SessionPort > 0)
                {
                    parameters.AddSwitchAndValue("-P", connection.Putty.SessionPort.ToString(CultureInfo.InvariantCulture));
                }
                // The session host is optional. Without it, the loaded session decides where to
                // connect.
                if (!string.IsNullOrEmpty(connection.Putty.SessionHost))
                {
                    parameters.AddValue(connection.Putty.SessionHost);
                }
            }

            switch (connection.Putty.InternetProtocol)
            {
                case InternetProtocol.IPv4:
                    parameters.AddSwitch("-4");
                    break;

                case InternetProtocol.IPv6:
                    parameters.AddSwitch("-6");
                    break;
            }

            // Other is added as a single value after every other argument.
            if (!string.IsNullOrEmpty(connection.Putty.Other))
            {
                parameters.AddValue(connection.Putty.Other);
            }

            return parameters.ToString();
        }

        /// <summary>
        /// Returns an empty string when the install path is not configured. An executable override
        /// wins over the file name chosen by application type. For example, Kitty with no override
        /// and path C:\tools gives C:\tools\kitty.exe, and with no path just kitty.exe.
        /// </summary>
        public static string GetPuttyExecutable(PuttyApplication application)
        {
            if (InstallationPathManager.EnsureConfigured("Putty") == false)
            {
                return string.Empty;
            }
            
            string path = InstallationPathManager.GetPath("Putty", true, true, true);
            string executable = InstallationPathManager.GetExecutableOverride("Putty");

            if (string.IsNullOrEmpty(executable))
            {
                switch (application)
                {
                    case PuttyApplication.Kitty:
                        executable = "kitty.exe";
                        break;

                    case PuttyApplication.PLink:
                        executable = "plink.exe";
                        break;

                    default:
                        executable = "putty.exe";
                        break;
                }
            }

            if (!string.IsNullOrEmpty(path))
            {
                return Path.Combine(path, executable);
            }
            else
            {
                return executable;
            }
        }

        /// <summary>
        /// The file name decides which message is shown. A name holding "PUTTY" and "PLINK" would
        /// show two messages, and the empty string from an unconfigured path fails with no message
        /// at all.
        /// </summary>
        public static bool ValidatePutty(string executable)
        {
            if (!File.Exists(executable))
            {
                if ( executable.ToUpper().Contains("PUTTY"))
                {
                    UIManager.ShowErrorMessage(MsgResources.UnableToFindThePuttyApplicationMakeSureItSInstalled, false);
                }

                if (executable.ToUpper().Contains("KITTY"))
                {
                    UIManager.ShowErrorMessage(MsgResources.UnableToFindTheKittyApplicationMakeSureItSInstalled, false);
                }

                if (executable.ToUpper().Contains("PLINK"))
                {
                    UIManager.ShowErrorMessage(MsgResources.UnableToFindThePLinkApplicationMakeSureItSInstalled, false);
                }
                return false;
            }
           
            return true;
        }

        public override ConnectionResult Connect(Connection connection, OpenConnectionMode openConnectionMode)
        {
            string setting = GetParams(connection);

            var appPutty = connection.Putty.Application;

            // Configured is resolved through the options and falls back to Putty when the options
            // also say Configured.
            if (appPutty == PuttyApplication.Configured)
            {
                appPutty = OptionManager.Options.DefaultPuttyApplication;

                if (appPutty == PuttyApplication.Configured)
                {
                    appPutty = PuttyApplication.Putty;
                }
            }
            
            var executable = GetPuttyExecutable(appPutty);

            if (!ValidatePutty(executable))
            {
                return null;
            }

            try
            {
                if (OptionManager.Options.ShowCommandLineParams)
                {
                    UIManager.ShowCommandLineParams(executable, setting.Trim());
                }

                // WaitForInputIdle allows up to 15 seconds before SendLogin runs. When
                // Process.Start returns null, the login is skipped, but a result holding the null
                // process is still returned.
                var process = Process.Start(executable, setting.Trim());

                if (process != null)
                {
                    process.WaitForInputIdle(15000);

                    PuttyConnectionTypeDescriptor.SendLogin(connection);   
                }

                return new ConnectionResult(ConnectionType.Putty, connection, openConnectionMode, process);
            }
            catch (Exception ex)
            {
                LogManager.LogInfo(ex.ToString());
                return null;
            }
        }
    }
}
