/*
 * Launches a Citrix ICA session and returns a ConnectionResult for the spawned process, or null on
 * failure. An embedded configuration takes precedence and is started directly as a file. Otherwise
 * the installed wfica32.exe is located and given an .ica path, which is first written to a
 * temporary file when raw file data is stored on the connection. Launch exceptions are logged, and
 * only the embedded path also shows an error message.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using RemoteDesktopManager.AddOn;

namespace Daldevel.RemoteDesktopManager.Business.Connectors
{
    public class CitrixConnector : BaseConnector
    {
        public override ConnectionResult Connect(Connection connection, OpenConnectionMode openConnectionMode)
        {
            // Any non-empty embedded configuration skips the wfica32.exe lookup entirely.
            if (!string.IsNullOrEmpty(connection.Citrix.EmbeddedConfiguration))
            {
                return DoConnectDefaultEmbeddedConfiguration(connection, openConnectionMode);
            }
            string exePath = FileManager.GetApplicationExecutable(CitrixConnectionTypeDescriptor.ApplicationName, "wfica32.exe");

            if (!FileManager.ValidateInstalledApplication("wfica32.exe", exePath))
            {
                return null;
            }

            ProcessArgumentBuilder arg = new ProcessArgumentBuilder();

            if (connection.Citrix.FileData != null)
            {
                byte[] fileData = connection.Citrix.FileData;

                if (connection.Citrix.IsCompressed)
                {
                    fileData = Connection.DecompressBytes(fileData);
                }

                // The temporary file path replaces FileName on the connection, so the stored file
                // data is what gets opened; if writing fails, FileName becomes empty.
                connection.Citrix.FileName = CreateTempIcaFile(fileData, connection.Citrix.FileName);
            }

            arg.AddPathValue(connection.Citrix.FileName);

            try
            {
                Process process = Process.Start(exePath, arg.ToString());

                // The result tracks the process returned by VerifySpawnedProcess, not necessarily
                // the one just started.
                process = BusinessHelper.VerifySpawnedProcess(process, "cdviewer");

                return new ConnectionResult(ConnectionType.ICA, connection, openConnectionMode, process);
            }
            catch (Exception exc)
            {
                LogManager.LogInfo(exc.ToString());
                return null;
            }
        }

        private static string CreateTempIcaFile(byte[] icaData, string icaName)
        {
            // For example, an icaName of Sales gives Sales.ica inside the add-on temporary
            // directory, and File.WriteAllBytes overwrites any existing file of that name.
            string tempFile = Path.Combine(AddOnServices.TempDirectory , icaName + ".ica");

            try
            {
                File.WriteAllBytes(tempFile, icaData);
                return tempFile;
            }
            catch (Exception exc)
            {
                AddOnServices.LogSilentError(exc);
                return string.Empty;
            }
        }

        private static ConnectionResult DoConnectDefaultEmbeddedConfiguration(Connection connection, OpenConnectionMode openConnectionMode)
        {
            string file = GetConfigurationFile(connection);
            try
            {
                Process process = Process.Start(file);

                // Unlike the wfica32.exe path, this branch moves the started process to the
                // connection's display monitor before verification.
                ScreenHelper.MoveToDisplayMonitor(process, connection.DisplayMonitor);

                process = BusinessHelper.VerifySpawnedProcess(process, "cdviewer");

                return new ConnectionResult(ConnectionType.ICA, connection, openConnectionMode, process);
            }
            catch (Exception exc)
            {
                LogManager.LogInfo(exc.ToString());

                UIManager.ShowErrorMessage(String.Format(MsgResources.UnableToExecuteTheCitrixApplicationX, file), false);

                return null;
            }
        }

        /// <summary>
        /// Uses an explicit ConfigFileName when one is set. Only when it is empty is the embedded
        /// configuration written out, ASCII-encoded, to a temporary .ica file named after the
        /// connection.
        /// </summary>
        private static string GetConfigurationFile(Connection connection)
        {
            if (!string.IsNullOrEmpty(connection.Citrix.ConfigFileName))
            {
                return connection.Citrix.ConfigFileName;
            }

            return CreateTempConnectionConfigurationFile(connection.Citrix.EmbeddedConfiguration, connection.Name, ".ica", Encoding.ASCII);
        }
    }
}
