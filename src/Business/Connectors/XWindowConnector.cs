/*
 * Starts XLaunch with -run and the connection's configuration file. It returns a result holding
 * the process, or null when the application is not installed or the start throws, in which case
 * the error is only logged.
 */
using System;
using System.Diagnostics;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using RemoteDesktopManager.AddOn;
using Daldevel.RemoteDesktopManager.Managers;
using static Daldevel.RemoteDesktopManager.Managers.WindowsCredentialManager;

namespace Daldevel.RemoteDesktopManager.Business.Connectors
{
	public class XWindowConnector : BaseConnector
	{
		public override ConnectionResult Connect(Connection connection, OpenConnectionMode openConnectionMode)
		{
			string app = FileManager.GetApplicationExecutable("XLaunch", "xlaunch.exe");
			if (!FileManager.ValidateInstalledApplication("xlaunch.exe", app))
			{
				return null;
			}

			ProcessArgumentBuilder p = new ProcessArgumentBuilder();
			p.AddSwitchAndPathValue("-run", connection.XWindow.FileName);

			try
			{
				var process = Process.Start(app, p.ToString());
				return new ConnectionResult(ConnectionType.XWindow, connection, openConnectionMode, process);
			}
			catch (Exception ex)
			{
				LogManager.LogInfo(ex.ToString());
			}

			return null;
		}
	}
}
