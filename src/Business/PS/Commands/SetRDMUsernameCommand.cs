/*
 * PowerShell cmdlet Set-RDM-Username. It finds a connection by GUID, requires edit rights, sets
 * the user name through ConnectionTypeManager.SetHostUserName, and saves to
 * ConnectionManager.DataSource. It then sends a refresh to the application unless NoRefresh is
 * present. The save runs unconditionally after the set, with no success check.
 */
using System.Management.Automation;

using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Lapointe.PowerShell.MamlGenerator.Attributes;

namespace Daldevel.RemoteDesktopManager.Business.PS.Commands
{
	[Cmdlet(VerbsCommon.Set, "RDM-Username", SupportsShouldProcess = false, SupportsTransactions = false)]
	[CmdletDescription("Set the username from the specified session.")]
	[RelatedCmdlets(typeof(GetRDMSessionCommand), typeof(GetRDMDomainCommand), typeof(SetRDMDomainCommand), typeof(GetRDMUsernameCommand), typeof(GetRDMPasswordCommand), typeof(SetRDMPasswordCommand))]

	[Example(Code = "PS C:\\> Set-RDM-Username \"{00000000-0000-0000-0000-000000000000}\" \"localadmin\"", Remarks = "Set the username from the session with ID = \"{00000000-0000-0000-0000-000000000000}\".")]
	[Example(Code = "PS C:\\> $list = Get-RDM-Session; Get-RDM-Password -ID $list[1].ID -Username ", Remarks = "Retrieves the list of available sessions and gets the password from the the second element in the list.")]
	public class SetRDMUsernameCommand : BaseCommand
	{
		[Parameter(Position = 0, Mandatory = true, ValueFromPipeline = true, HelpMessage = @"Specifies the GUID of the session to get the password from.

Must be a valid GUID, in the form {00000000-0000-0000-0000-000000000000}.")]
		public System.Guid ID
		{
			get;
			set;
		}

		[Parameter(Position = 2, Mandatory = false, HelpMessage = "Do not send refresh notification back to Remote Desktop Manager.\r\nThis should be used when looping trough sessions (for optimization).")]
		public SwitchParameter NoRefresh
		{
			get;
			set;
		}

		/// <summary>
		/// The second positional argument; it has no help message.
		/// </summary>
		[Parameter(Position = 1, Mandatory = true)]
		public string UserName
		{
			get;
			set;
		}

		protected override void ProcessRecord()
		{
			var connection = ConnectionManager.FindConnection(ID);

			if (connection == null)
			{
				WriteWarning(MsgResources.PowerShellCmdLetConnectionNotFound);
				return;
			}

			// A missing connection and a lack of edit rights each stop the command before anything
			// changes.
			if (!SecurityManager.CanEdit(connection))
			{
				WriteWarning(MsgResources.AccessDenied);
				return;
			}
			ConnectionTypeManager.SetHostUserName(connection, UserName);
			// Persisting the change is what makes it outlast this call. The optional refresh that
			// follows depends on the saved state.
			ConnectionManager.SaveConnection(ConnectionManager.DataSource, connection);


			if (!NoRefresh)
				RemoteDesktopManagerCommunicator.RefreshConnections();
		}

	}
}
