/*
 * Open-RDMSession launches the main application executable with command-line switches that select
 * the current data source and the chosen session. It first checks that the session exists, then
 * resolves the executable path and starts the process without waiting for it.
 */
using System;
using System.Diagnostics;
using System.Management.Automation;
using System.IO;
using Daldevel.RemoteDesktopManager.Managers;
using Lapointe.PowerShell.MamlGenerator.Attributes;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business.PS.Commands
{
	[Cmdlet(VerbsCommon.Open, "RDMSession", SupportsShouldProcess = false, SupportsTransactions = false)]
	[Example(Code = @"PS C:\> Open-RDMSession -ID ""{00000000-0000-0000-0000-000000000000}""", Remarks ="Open the session with ID = \"{00000000-0000-0000-0000-000000000000}\".")]
	[Example(Code = @"PS C:\> $list = Get-RDMSession; Open-RDMSession -ID $list[1].ID", Remarks ="Retrieves the list of available sessions and opens the second element in the list.")]
	[CmdletDescription("Open the specified session.", "Open the specified session.")]
	[RelatedCmdlets(typeof(GetRDMSessionCommand))]
	public class OpenRDMSessionCommand : BaseCommand
	{
		[Parameter(Position = 0, Mandatory = true, ValueFromPipeline = true, HelpMessage = "Specifies the GUID of the session to get the password from.\r\n\r\nMust be a valid GUID, in the form {00000000-0000-0000-0000-000000000000}.")]
		public Guid ID {get; set;}
		
		protected override void ProcessRecord()
		{
			Connection c = ConnectionManager.FindConnection(ID);
			if (c == null)
			{
				WriteWarning(MsgResources.PowerShellCmdLetConnectionNotFound);
				return;
			}

			// File.Exists tests the bare file name against the current working directory. Only if
			// the file is not found there is it looked for beside the location given by
			// SystemManager.AssemblyExecutingLocation.
			string executableName = "RemoteDesktopManager.exe";
			string openLocation = executableName;

			if (!File.Exists(openLocation))
			{
				string dir = Path.GetDirectoryName(SystemManager.AssemblyExecutingLocation);
				// If no directory can be taken from that location, the bare name is kept and
				// Process.Start does its own search for it.
				if(!string.IsNullOrEmpty(dir))
					openLocation = Path.Combine(dir, executableName);
			}
			
			ProcessStartInfo startInfo = new ProcessStartInfo(openLocation);
			startInfo.RedirectStandardOutput = true;
			// UseShellExecute has to be false when standard output is redirected; otherwise
			// Process.Start throws InvalidOperationException.
			startInfo.UseShellExecute = false;
			// The arguments take the form /DataSource:<active data source ID> /Session:<session
			// ID>.
			startInfo.Arguments = string.Format("/DataSource:{0} /Session:{1}", ConnectionManager.DataSource.ID, c.ID);
			
			// The returned Process is not kept and nothing waits on it, so the cmdlet finishes as
			// soon as the process has started.
			Process.Start(startInfo);
		}
	}
}
