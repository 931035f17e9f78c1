/*
 * Launches the Windows Virtual PC window for a connection's virtual machine file and returns the
 * started process. The whole lookup and launch run inside a WOW64 redirection disabler. A missing
 * application yields null, and only Win32 start failures are caught, shown to the user and turned
 * into null.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using RemoteDesktopManager.AddOn;
using Daldevel.RemoteDesktopManager.Managers;
using static Daldevel.RemoteDesktopManager.Managers.WindowsCredentialManager;

namespace Daldevel.RemoteDesktopManager.Business.Connectors
{
	public class WindowsVirtualPCConnector : BaseConnector
	{

		public override ConnectionResult Connect(Connection connection, OpenConnectionMode openConnectionMode)
		{
			string app;

			using (new Wow64RedirectionDisabler())
			{
				app = FileManager.GetApplicationExecutable("Microsoft Windows Virtual PC", "vmwindow.exe");

				if (!FileManager.ValidateInstalledApplication("Microsoft Windows Virtual PC", app))
				{
					return null;
				}

				var p = new ProcessArgumentBuilder();

				// A name ending in .vmcx, in any letter case, is used as a path as is; otherwise
				// .vmcx is appended and the file is placed in the virtual machine folder, so Dev
				// becomes Dev.vmcx in that folder.
				if (connection.WindowsVirtualPC.MachineName.ToUpper().EndsWith(".VMCX"))
				{
					p.AddSwitchAndPathValue("-file", connection.WindowsVirtualPC.MachineName);
				}
				else
				{
					p.AddSwitchAndPathValue("-file", Path.Combine(WindowsVirtualPCConnectionTypeDescriptor.VirtualMachineFolder, connection.WindowsVirtualPC.MachineName + ".vmcx"));
				}

				try
				{
					var psI = new ProcessStartInfo(app, p.ToString());
					var process = Process.Start(psI);
					// The new window is moved to the connection's chosen monitor before the result
					// is returned.
					ScreenHelper.MoveToDisplayMonitor(process, connection.DisplayMonitor);

					return new ConnectionResult(ConnectionType.WindowsVirtualPC, connection, openConnectionMode, process);
				}
				catch (Win32Exception ex)
				{
					string message = $"Unable to execute Windows Virtual PC [{app}] with argument [{p}]\r\n\r\n{ex.Message}";
					LogManager.LogInfo(message);
					UIManager.ShowErrorMessage(message, false);
					return null;
				}
			}
		}

	}
}
