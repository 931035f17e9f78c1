/*
 * Launches a document entry as an external process. PrepareProcessStartInfo gets the document path
 * from DocumentTypeManager and builds the start info: either the document itself, or the
 * configured program with the document as its argument, plus working directory, admin elevation
 * and the shell-execute flag. Connect passes that to Execute, which sends http paths to the
 * browser instead, starts the process, moves it to the configured monitor and wraps it in a
 * ConnectionResult. A Win32Exception from starting is logged and shown, and Connect then returns
 * null.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using Microsoft.Win32;

namespace Daldevel.RemoteDesktopManager.Business.Connectors
{
    public class DocumentConnector : BaseConnector
    {
        /// <summary>
        /// A null connection gives null with an empty filename; otherwise filename is whatever
        /// PrepareDocument produced, even when null is returned because the file is missing.
        /// </summary>
        public static ProcessStartInfo PrepareProcessStartInfo(Connection connection, out string filename)
        {
            if (connection == null)
            {
                filename = string.Empty;
                return null;
            }

            filename = DocumentTypeManager.PrepareDocument(connection);

            // Short Url
            if (StringUtils.IsHttp(filename))
            {
                // An http filename skips the existence check and all program settings; Execute
                // later routes it to the browser.
                return new ProcessStartInfo(filename);
            }

            if (string.IsNullOrEmpty(filename))
            {
                return null;
            }

            // Checked on the prepared path before variable expansion, so that path must already
            // exist as given.
            if (!File.Exists(Path.GetFullPath(filename)))
            {
                UIManager.ShowErrorMessage(MsgResources.TheFileDoesNotExist, false);
                return null;
            }

            string filenameProgram;
            string arguments;

            // With no program set the expanded document path is what gets started and there are no
            // arguments; otherwise the expanded program runs with the expanded document path as
            // its argument.
            if (string.IsNullOrEmpty(connection.Document.Program))
            {
                filenameProgram = StringUtils.RemoveQuotes(VariableManager.ExpandVariables(filename));
                arguments = null;
            }
            else
            {
                filenameProgram = StringUtils.RemoveQuotes(VariableManager.ExpandVariables(connection.Document.Program));
                arguments = StringUtils.RemoveQuotes(VariableManager.ExpandVariables(filename));
            }

            // A relative path such as .\tools\app.exe is made absolute against the current
            // directory.
            if (filenameProgram.StartsWith("."))
            {
                filenameProgram = Path.GetFullPath(filenameProgram);
            }

            filenameProgram = StringUtils.EnsureQuote(filenameProgram, false);

            ProcessStartInfo processStartInfo = new ProcessStartInfo(filenameProgram, arguments);

            // The default working directory is the folder of the program, or of the document when
            // no program is set; e.g. C:\Tools\app.exe gives C:\Tools. Quotes are removed before
            // GetFullPath.
            if (connection.Document.UseDefaultWorkingDirectory)
            {
                string fullpath = Path.GetFullPath(StringUtils.RemoveQuotes(filenameProgram));

                if (!string.IsNullOrEmpty(fullpath))
                {
                    // Path.GetDirectoryName returns null for a root path, so NullToEmpty keeps
                    // WorkingDirectory a string.
                    processStartInfo.WorkingDirectory = StringUtils.NullToEmpty(Path.GetDirectoryName(fullpath));
                }
            }
            else if (!string.IsNullOrEmpty(connection.Document.WorkingDirectory))
            {
                processStartInfo.WorkingDirectory = StringUtils.RemoveQuotes(connection.Document.WorkingDirectory);
            }

            if (connection.Document.RunAsAdministrator)
            {
                BusinessHelper.SetProcessStartInfoForRunAsAdmin(processStartInfo);
            }

            processStartInfo.UseShellExecute = connection.Document.UseShellExecute;
            return processStartInfo;
        }

        public override ConnectionResult Connect(Connection connection, OpenConnectionMode openConnectionMode)
        {
            string filename;
            ProcessStartInfo processStartInfo = PrepareProcessStartInfo(connection, out filename);

            if (processStartInfo == null || string.IsNullOrEmpty(filename))
            {
                return null;
            }

            try
            {
                return Execute(connection, filename, processStartInfo, openConnectionMode);
            }
            catch (Win32Exception ex)
            {
                string message = string.Format(MsgResources.UnableToExecuteTheCommandLineXCrLfCrLfY, filename, ex.Message);
                LogManager.LogInfo(message);
                UIManager.ShowErrorMessage(message, false);
                return null;
            }

        }

        private static ConnectionResult Execute(Connection connection, string fileName, ProcessStartInfo processStartInfo, OpenConnectionMode openConnectionMode)
        {
            // Short URL
            if (StringUtils.IsHttp(fileName))
            {
                return WebBrowserConnector.OpenBrowser(fileName);
            }

            Process process;

            if (connection.Document.Run64BitsMode)
            {
                // In Run64BitsMode the start happens inside a Wow64RedirectionDisabler scope,
                // which is disposed right after Process.Start returns.
                using (new Wow64RedirectionDisabler(100))
                {
                    process = Process.Start(processStartInfo);
                }
            }
            else
            {
                process = Process.Start(processStartInfo);
            }

            // Process.Start can return null when no new process is started; that value still goes
            // to the monitor move and into the result.
            ScreenHelper.MoveToDisplayMonitor(process, connection.DisplayMonitor);

            return new ConnectionResult(ConnectionType.Document, connection, openConnectionMode, process);
        }
    }
}
