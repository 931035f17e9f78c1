/*
 * Remove-RDMsession deletes one session from the current data source after three checks. The
 * session must exist, SecurityManager.CanDelete must allow it, and unless -Force is given the user
 * must confirm through ShouldContinue. If a check fails, the cmdlet writes a warning or returns
 * without deleting. With -Refresh, the running application is told afterward to reload its
 * connections.
 */
using System;
using System.Management.Automation;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Lapointe.PowerShell.MamlGenerator.Attributes;

namespace Daldevel.RemoteDesktopManager.Business.PS.Commands
{
	[Cmdlet(VerbsCommon.Remove, "RDMsession", SupportsShouldProcess = true, SupportsTransactions = false)]
	[Example(Code = @"PS C:\> Remove-RDMSession -ID ""{00000000-0000-0000-0000-000000000000}"" -Force", Remarks ="Force delete of the session with ID = \"{00000000-0000-0000-0000-000000000000}\".")]
	[Example(Code = @"PS C:\> Remove-RDMSession ""{00000000-0000-0000-0000-000000000000}""", Remarks ="Delete session with ID = \"{00000000-0000-0000-0000-000000000000}\".")]
	[Example(Code = @"PS C:\> $list = Get-RDMSession; Remove-RDMSession $list[1].ID", Remarks ="Retrieves the list of available sessions, deletes session at index 1.")]
	[CmdletDescription("Delete an existing session.", "You will be prompted to confirm the delete.")]
	[RelatedCmdlets(typeof(GetRDMDatasourceCommand), typeof(SetRDMDatasourceCommand), typeof(GetRDMSessionCommand))]
	public class RemoveRDMSessionCommand : BaseCommand
	{
		public RemoveRDMSessionCommand() : base(false)
		{
		}

		/// <summary>
		/// Piped GUIDs are processed one at a time, each through its own checks.
		/// </summary>
		[Parameter(Position = 0, Mandatory = true, ValueFromPipeline = true, HelpMessage = "Specifies the GUID of the session to be deleted from.\r\n\r\nMust be a valid GUID, in the form {00000000-0000-0000-0000-000000000000}.")]
		public Guid ID { set; get; }
		
		[Parameter(Position = 1, Mandatory = false, HelpMessage = "Send refresh notification to Remote Desktop Manager application.")]
		public SwitchParameter Refresh { get; set; }
		
		[Parameter(Position = 2, Mandatory = false, HelpMessage = "Forces removal of the session without confirmation by the user. Optional.")]
		public SwitchParameter Force { set; get; }

		protected override void ProcessRecord()
		{
			Connection c = ConnectionManager.FindConnection(ID);

			if (c == null)
			{
				WriteWarning(MsgResources.PowerShellCmdLetConnectionNotFound);
				return;
			}

			if (!SecurityManager.CanDelete(c))
			{
				WriteWarning(MsgResources.AccessDenied);
				return;
			}

			// Force only skips the prompt; the CanDelete check above still applies.
			if (!Force)
			{
				// These flags are local to one ProcessRecord call, so a "Yes to All" answer does
				// not carry over to the next piped ID and the prompt appears again.
				bool yesToAll = false;
				bool noToAll = false;
				string q = string.Format(MsgResources.DoYouReallyWantToDeleteTheSessionX, c.Name);

				var res = ShouldContinue(q, MsgResources.Warning, ref yesToAll, ref noToAll);

				// A declined prompt returns silently, with no warning.
				if (!res)
				{
					return;
				}
			}
			
			// The delete is made against the active ConnectionManager.DataSource.
			ConnectionManager.DeleteConnection(ConnectionManager.DataSource, c);

			// The refresh notice is only sent when the delete call has been reached; every earlier
			// return skips it.
			if (Refresh)
			{
				RemoteDesktopManagerCommunicator.RefreshConnections();
			}
		}
	}
}
