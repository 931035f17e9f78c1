/*
 * Launches Remote Desktop sessions through either the Microsoft client or the Thinstuff client,
 * and manages the Windows credentials and per-user registry values those clients read. Connect
 * checks the edition and the chosen client. It then writes registry values and builds a command
 * line around an .rdp file, either a saved one or a temporary one generated from the connection.
 * It stores the RDP and gateway passwords in the credential store, tagged with a fixed comment,
 * and starts the client process. Both ClearCredentials overloads act only on entries carrying that
 * same comment, so the tag ties writing and cleanup together.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using Microsoft.Win32;
using static Daldevel.RemoteDesktopManager.Managers.WindowsCredentialManager;

namespace Daldevel.RemoteDesktopManager.Business.Connectors
{
	public class RemoteDesktopConnector : BaseConnector
	{
		/// <summary>
		/// Static flag shared by every instance; when true, the bulk ClearCredentials pass returns
		/// without touching the credential store.
		/// </summary>
		public static bool CancelWindowsCredentialCleanUp { get; set; }

		/// <summary>
		/// True only when the client executable exists and its file major version is 6 or higher,
		/// so a file version of 10.0 qualifies and 5.2 does not. The file version is read again on
		/// each access.
		/// </summary>
		public static bool IsRemoteDesktop60
		{
			get
			{
				if (!File.Exists(RemoteDesktopExecutable))
				{
					return false;
				}

				var versionInfos = FileVersionInfo.GetVersionInfo(RemoteDesktopExecutable);
				return versionInfos.FileMajorPart >= 6;
			}
		}

		/// <summary>
		/// Resolved on each access by combining the configured install folder for the Microsoft
		/// client with mstsc.exe.
		/// </summary>
		public static string RemoteDesktopExecutable
		{
			get
			{
				var path = InstallationPathManager.GetPath("Microsoft Remote Desktop Client", true, true, false);
				return Path.Combine(path, @"mstsc.exe");
			}
		}

		public static string RemoteDesktopThinstuffExecutable
		{
			get
			{
				var path = InstallationPathManager.GetPath("Thinstuff TSX Connection Client", true, true, false);
				return Path.Combine(path, @"tstsc.exe");
			}
		}

		/// <summary>
		/// Returns an empty string rather than null when the executable is missing; otherwise the
		/// product version string from the file.
		/// </summary>
		public static string RemoteDesktopVersion
		{
			get
			{
				if (!File.Exists(RemoteDesktopExecutable))
				{
					return string.Empty;
				}

				var versionInfo = FileVersionInfo.GetVersionInfo(RemoteDesktopExecutable);
				return versionInfo.ProductVersion;
			}
		}

		/// <summary>
		/// Neutralises the stored credential for one host instead of removing it: the entry is
		/// rewritten with a fixed placeholder password, keeping its user name, persistence and
		/// type. An empty host does nothing.
		/// </summary>
		public static void ClearCredentials(string host)
		{
			if (string.IsNullOrEmpty(host))
			{
				return;
			}

			string target = RDPManager.BuildCredentialTarget(host);

			// read as domain password first
			IntPtr ptrCredReadOut;
			bool readResult = WinAPI.CredRead(target, WinAPI.CRED_TYPE.CRED_TYPE_DOMAIN_PASSWORD, 0, out ptrCredReadOut);
			if (!readResult)
			{
				// Falls back to the generic type, which is the other type PrepareRDPPassword may
				// write depending on the option.
				readResult = WinAPI.CredRead(target, WinAPI.CRED_TYPE.CRED_TYPE_GENERIC, 0, out ptrCredReadOut);
			}

			if (readResult)
			{
				// Wrapping the returned pointer in a disposable handle ties its lifetime to this
				// block.
				using (var credential = new CriticalCredentialHandle(ptrCredReadOut))
				{
					var credInfos = credential.GetCredential();

					if (credInfos.Comment != "Added by Remote Desktop Manager") // A non-RDM credential are not being deleted
					{
						return;
					}
					WindowsCredentialManager.Write(target, VariableManager.ExpandVariables(credInfos.UserName), "#######", "Added by Remote Desktop Manager", credInfos.Persist, credInfos.Type);
				}
			}
		}

		/// <summary>
		/// Deletes every stored credential tagged with the manager's comment. It is skipped during
		/// an application restart or when CancelWindowsCredentialCleanUp is set. Any failure is
		/// logged at debug level and swallowed, so entries after the failing one stay in place.
		/// </summary>
		public static void ClearCredentials()
		{
			if (ApplicationManager.Restarting || CancelWindowsCredentialCleanUp)
			{
				return;
			}

			try
			{
				var targets = WindowsCredentialManager.GetTargets();

				foreach (var target in targets)
				{
					// Comment and target name arrive as native pointers to UTF-16 strings and are
					// converted before comparison.
					var comment = Marshal.PtrToStringUni(new IntPtr(target.Comment));
					if (comment != "Added by Remote Desktop Manager") // A non-RDM credential are not being deleted
					{
						continue;
					}

					var keyName = Marshal.PtrToStringUni(new IntPtr(target.TargetName));
					WindowsCredentialManager.Delete(keyName);
				}
			}
			catch (Exception ex)
			{
				LogManager.LogDebugError(ex);
			}
		}

		/// <summary>
		/// Starts the Microsoft client with no arguments.
		/// </summary>
		public static void OpenRemoteDesktop()
		{
			Process.Start(RemoteDesktopExecutable);
		}

		/// <summary>
		/// Runs the base handling, then writes the open mode onto the connection itself. Console
		/// sets console, Fullscreen forces full screen size, and both NoConsole variants clear
		/// console; other modes leave the connection unchanged. A null connection is ignored.
		/// </summary>
		public override void ApplyOpenConnectionMode(Connection connection, OpenConnectionMode openConnectionMode)
		{
			if (connection == null)
			{
				return;
			}

			base.ApplyOpenConnectionMode(connection, openConnectionMode);

			switch (openConnectionMode)
			{
				case OpenConnectionMode.Console:
					connection.Console = true;
					break;
				case OpenConnectionMode.Fullscreen:
					connection.ScreenSize = ScreenSize.FullScreen;
					break;
				case OpenConnectionMode.NoConsole:
				case OpenConnectionMode.NoConsolePromptCredentialLogon:
					connection.Console = false;
					break;
			}
		}

		/// <summary>
		/// Returns null without launching when the edition check fails, the Microsoft client path
		/// is not configured, or any step throws; otherwise it returns a result holding the started
		/// process.
		/// </summary>
		public override ConnectionResult Connect(Connection connection, OpenConnectionMode openConnectionMode)
		{
			// Non-standard RDP types require the enterprise edition; other editions get a notice
			// and a null result.
			if (!RegistrationManager.IsEnterpriseEdition && connection.RDP.RDPType != RDPType.Standard)
			{
				RegistrationManager.ShowFeatureNotSupported();
				return null;
			}

			// Thinstuff connections go to their own launcher, which repeats the edition check.
			if (connection.RDP.ApplicationExternalExternal == RDPApplicationExternal.Thinstuff)
			{
				return ConnectThinstuff(connection, openConnectionMode);
			}

			if (!InstallationPathManager.EnsureConfigured("Microsoft Remote Desktop Client"))
			{
				return null;
			}

			try
			{
				// Registry values, the .rdp file and the credentials are all written before the
				// client starts, so they are in place when it launches.
				SetRegistries(connection);
				var filename = CreateParams(connection, out var tempName, openConnectionMode);

				PrepareRDPPassword(connection);

				PrepareRDPGatewayPassword(connection);

				using (new Wow64RedirectionDisabler(100))
				{
					var psI = new ProcessStartInfo(RemoteDesktopExecutable, filename);
					var process = Process.Start(psI);

					// The empty using block only constructs and disposes the mover for the started
					// process, and only when the option is set.
					if (OptionManager.Options.DisableRDPWinposstr)
					{
						using (new RemoteDesktopDualScreenMover(process, connection.DisplayMonitor))
						{
						}
					}

					return new ConnectionResult(ConnectionType.RDPConfigured, connection, openConnectionMode, process);
				}
			}
			catch (Exception ex)
			{
				// Every exception, including failures while writing the file or the credentials,
				// is reported with the missing-client message.
				LogManager.LogInfo(ex.ToString());
				UIManager.ShowErrorMessage(MsgResources.UnableToFindMstscMicrosoftRemoteDesktopClient, false);
				return null;
			}
		}

		/// <summary>
		/// Follows the same sequence as Connect, but uses the Thinstuff executable and its own
		/// argument builder; errors show the same message as the Microsoft path.
		/// </summary>
		public ConnectionResult ConnectThinstuff(Connection connection, OpenConnectionMode openConnectionMode)
		{
			if (!RegistrationManager.IsEnterpriseEdition && connection.RDP.RDPType != RDPType.Standard)
			{
				RegistrationManager.ShowFeatureNotSupported();
				return null;
			}

			if (!InstallationPathManager.EnsureConfigured("Thinstuff TSX Connection Client"))
			{
				return null;
			}

			try
			{
				SetRegistries(connection);
				var filename = CreateThinstuffParams(connection, out var tempName, openConnectionMode);

				PrepareRDPPassword(connection);

				PrepareRDPGatewayPassword(connection);

				using (new Wow64RedirectionDisabler(100))
				{
					var psI = new ProcessStartInfo(RemoteDesktopThinstuffExecutable, filename);
					var process = Process.Start(psI);

					if (OptionManager.Options.DisableRDPWinposstr)
					{
						using (new RemoteDesktopDualScreenMover(process, connection.DisplayMonitor))
						{
						}
					}

					return new ConnectionResult(ConnectionType.RDPConfigured, connection, openConnectionMode, process);
				}
			}
			catch (Exception ex)
			{
				LogManager.LogInfo(ex.ToString());
				UIManager.ShowErrorMessage(MsgResources.UnableToFindMstscMicrosoftRemoteDesktopClient, false);
				return null;
			}
		}

		/// <summary>
		/// Builds the argument string: the quoted .rdp path, then console, span, extra user
		/// parameters and size switches. Example: Console true on XP or later without compatible
		/// mode, no span or extras, custom size 1280x1024 gives the quoted path followed by /admin
		/// /w:1280 /h:1024.
		/// </summary>
		private static string CreateParams(Connection connection, out string tempName, OpenConnectionMode openConnectionMode)
		{
			string fileName;

			// Without a saved file name a temporary .rdp is generated and reported through
			// tempName; for a saved file tempName is null.
			if (string.IsNullOrEmpty(connection.RDPFileName))
			{
				fileName = CreateTempConnection(connection, connection.Name, openConnectionMode);
				tempName = fileName;
			}
			else
			{
				fileName = FileManager.GetFullPath(connection.RDPFileName);
				tempName = null;
			}

			var filename = string.Format(@"""{0}""", fileName);

			// Both NoConsole modes suppress any console switch, even when connection.Console is
			// set.
			switch (openConnectionMode)
			{
				case OpenConnectionMode.NoConsolePromptCredentialLogon:
				case OpenConnectionMode.NoConsole:
					break;
				default:
					if (connection.Console || openConnectionMode == OpenConnectionMode.Console ||
					    openConnectionMode == OpenConnectionMode.ConsolePromptCredentialLogon)
					{
						// XP or later takes /admin; /console is used on older systems or when the
						// compatibility option is on.
						if (SystemUtils.IsWindowsXPOrBetter && !OptionManager.Options.CompatibleConsoleMode)
						{
							filename = filename + @" /admin";
						}
						else
						{
							filename = filename + @" /console";
						}
					}

					break;
			}

			if (connection.Span)
			{
				filename = filename + @" /Span";
			}

			if (!string.IsNullOrEmpty(OptionManager.Options.RDClientAdditionalParameters))
			{
				// Extra parameters are inserted verbatim with surrounding spaces, before the size
				// switches.
				filename += string.Format(" {0} ", OptionManager.Options.RDClientAdditionalParameters);
			}

			// Full screen takes precedence over custom width and height; the Default size adds no
			// switch.
			if (connection.ScreenSize == ScreenSize.FullScreen || openConnectionMode == OpenConnectionMode.Fullscreen)
			{
				filename = filename + @" /f";
			}
			else if (connection.ScreenSize != ScreenSize.Default)
			{
				filename = filename + string.Format(@" /w:{0} /h:{1}", connection.RdpScreenWidth, connection.RdpScreenHeight);
			}

			return filename;
		}

		/// <summary>
		/// Uses the connection's embedded data, decoded as UTF-8, when Data is non-empty; otherwise
		/// it renders the connection to .rdp text for this open mode. Either way the text is saved
		/// as a UTF-16 temporary file and its path returned.
		/// </summary>
		private static string CreateTempConnection(Connection connection, string name, OpenConnectionMode openConnectionMode)
		{
			string content;

			if (!string.IsNullOrEmpty(connection.Data))
			{
				content = Encoding.UTF8.GetString(connection.EmbeddedData);
			}
			else
			{
				content = ImportExportManager.WriteToRDP(connection, openConnectionMode);
			}

			var fileName = CreateTempConnectionConfigurationFile(content, name, ".rdp", Encoding.Unicode);

			return fileName;
		}

		/// <summary>
		/// Mirrors CreateParams, except that console sessions always get /admin, with no
		/// older-system or compatibility branch.
		/// </summary>
		private static string CreateThinstuffParams(Connection connection, out string tempName, OpenConnectionMode openConnectionMode)
		{
			string fileName;

			if (String.IsNullOrEmpty(connection.RDPFileName))
			{
				fileName = CreateTempConnection(connection, connection.Name, openConnectionMode);
				tempName = fileName;

			}
			else
			{
				fileName = FileManager.GetFullPath(connection.RDPFileName);
				tempName = null;
			}

			string filename = string.Format(@"""{0}""", fileName);

			switch (openConnectionMode)
			{
				case OpenConnectionMode.NoConsolePromptCredentialLogon:
				case OpenConnectionMode.NoConsole:
					break;
				default:
					if (connection.Console || openConnectionMode == OpenConnectionMode.Console || openConnectionMode == OpenConnectionMode.ConsolePromptCredentialLogon)
					{
						filename = filename + @" /admin";
					}

					break;
			}

			if (connection.Span)
			{
				filename = filename + @" /Span";
			}

			if (!String.IsNullOrEmpty(OptionManager.Options.RDClientAdditionalParameters))
			{
				filename += String.Format(" {0} ", OptionManager.Options.RDClientAdditionalParameters);
			}

			if (connection.ScreenSize == ScreenSize.FullScreen || openConnectionMode == OpenConnectionMode.Fullscreen)
			{
				filename = filename + @" /f";
			}
			else if (connection.ScreenSize != ScreenSize.Default)
			{
				filename = filename + String.Format(@" /w:{0} /h:{1}", connection.RdpScreenWidth, connection.RdpScreenHeight);
			}

			return filename;
		}

		/// <summary>
		/// Stores the gateway credential under the gateway host name only when password, user name
		/// and host are all present. The credential type follows the gateway option and persistence
		/// is local machine. The fixed comment marks the entry for the ClearCredentials overloads,
		/// and cleanup is then flagged.
		/// </summary>
		private static void PrepareRDPGatewayPassword(Connection connection)
		{
			if (string.IsNullOrEmpty(connection.RDP.GatewayPassword) || string.IsNullOrEmpty(connection.RDP.GatewayUserName) || string.IsNullOrEmpty(connection.RDP.GatewayHostname))
			{
				return;
			}

			string target = connection.RDP.GatewayHostname;
			if (string.IsNullOrEmpty(target))
			{
				return;
			}

			var credType = WinAPI.CRED_TYPE.CRED_TYPE_GENERIC;
			if (!OptionManager.Options.UseRDPGatewayGenericCredential)
				credType = WinAPI.CRED_TYPE.CRED_TYPE_DOMAIN_PASSWORD;

			WindowsCredentialManager.Write(target, VariableManager.ExpandVariables(connection.RDP.GatewayUserNameFull), connection.RDP.GatewayPassword, "Added by Remote Desktop Manager", WinAPI.CRED_PERSIST.CRED_PERSIST_LOCAL_MACHINE, credType);
			RDPManager.FlagCredentialsCleanup();
		}

		/// <summary>
		/// Stores the session credential under the target built from the host. It skips when the
		/// password or user name is empty or the target comes back empty, and otherwise uses the
		/// expanded full user name with the same tag and cleanup flag as the gateway path.
		/// </summary>
		private static void PrepareRDPPassword(Connection connection)
		{
			if (String.IsNullOrEmpty(connection.RDP.Password) || String.IsNullOrEmpty(connection.UserName))
			{
				return;
			}

			string target = RDPManager.BuildCredentialTarget(connection.Host);
			if (string.IsNullOrEmpty(target))
			{
				return;
			}

			var credType = WinAPI.CRED_TYPE.CRED_TYPE_GENERIC;
			if (!OptionManager.Options.UseRDPGenericCredential)
				credType = WinAPI.CRED_TYPE.CRED_TYPE_DOMAIN_PASSWORD;

			WindowsCredentialManager.Write(target, VariableManager.ExpandVariables(connection.RDP.UserNameFull), connection.RDP.Password, "Added by Remote Desktop Manager", WinAPI.CRED_PERSIST.CRED_PERSIST_LOCAL_MACHINE, credType);
			RDPManager.FlagCredentialsCleanup();
		}

		/// <summary>
		/// Writes per-user client settings keyed by connection.Url; any exception is logged
		/// silently, so a registry failure never stops the launch.
		/// </summary>
		private static void SetRegistries(Connection connection)
		{
			try
			{
				// With drives shared and no prompt requested, the URL's LocalDevices value is set
				// to 127, creating the key if absent. When resources are always asked for, any
				// stored value for that URL is removed instead.
				if (connection.UsesHardDrives && (!connection.AlwaysAskForResources && (!OptionManager.Options.DisableRDPLocalDevices)))
				{
					RegistryKey baseKey;
					using (baseKey = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Terminal Server Client\LocalDevices", true))
					{
						if (baseKey == null)
						{
							baseKey = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Terminal Server Client\LocalDevices");
						}
						if (baseKey != null)
						{
							baseKey.SetValue(connection.Url, 127, RegistryValueKind.DWord);
						}
					}
				}
				else if (connection.AlwaysAskForResources)
				{
					using (var baseKey = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Terminal Server Client\LocalDevices", true))
					{
						if (baseKey != null)
						{
							if (baseKey.GetValue(connection.Url) != null)
							{
								baseKey.DeleteValue(connection.Url);
							}
						}
					}
				}

				if (IsRemoteDesktop60) // pin connection bar works only for MSTSC 60+
				{
					using (var baseKey = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Terminal Server Client", true))
					{
						if (baseKey != null)
						{
							baseKey.SetValue("PinConnectionBar", connection.RDP.BarPinned, RegistryValueKind.DWord);
						}
					}

					// Username hints are written only when a full user name exists.
					if (!String.IsNullOrEmpty(connection.RDP.UserNameFull))
					{
						SetUsernameHintRegistry(connection);
						SetUsernameHintServersRegistry(connection);
					}
				}
			}
			catch (Exception ex)
			{
				LogManager.LogSilentError(ex, true);
			}
		}

		/// <summary>
		/// Sets the value named after the URL under UsernameHint to the full user name, creating
		/// the key when it is missing.
		/// </summary>
		private static void SetUsernameHintRegistry(Connection connection)
		{
			var baseKey = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Terminal Server Client\UsernameHint", true);
			if (baseKey == null)
			{
				baseKey = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Terminal Server Client\UsernameHint");
			}
			if (baseKey != null)
			{
				baseKey.SetValue(connection.Url, connection.RDP.UserNameFull, RegistryValueKind.String);
				baseKey.Close();
			}
		}

		/// <summary>
		/// Writes UsernameHint inside a subkey named after the URL; for example, a Url of srv01
		/// uses Servers\srv01.
		/// </summary>
		private static void SetUsernameHintServersRegistry(Connection connection)
		{
			string registryKey = string.Format(@"Software\Microsoft\Terminal Server Client\Servers\{0}", connection.Url);

			var baseKey = Registry.CurrentUser.OpenSubKey(registryKey, true);
			if (baseKey == null)
			{
				baseKey = Registry.CurrentUser.CreateSubKey(registryKey);
			}
			if (baseKey != null)
			{
				baseKey.SetValue("UsernameHint", connection.RDP.UserNameFull, RegistryValueKind.String);
				baseKey.Close();
			}
		}
	}
}
