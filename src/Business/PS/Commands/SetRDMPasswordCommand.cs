/*
 * PowerShell cmdlet Set-RDM-Password. It looks up a connection by GUID, requires
 * SecurityManager.CanEdit, and passes the SecureString to ConnectionTypeManager.SetHostPassword.
 * It saves to the data source and optionally refreshes only when that call reports success. A
 * false result ends the command with no save, no refresh and no warning.
 */
using System.Management.Automation;
using System.Security;

using Daldevel.RemoteDesktopManager.Managers;
using SecurityManager = Daldevel.RemoteDesktopManager.Managers.SecurityManager;
using Daldevel.RemoteDesktopManager.Properties;
using Lapointe.PowerShell.MamlGenerator.Attributes;

namespace Daldevel.RemoteDesktopManager.Business.PS.Commands
{
	[Cmdlet(VerbsCommon.Set, "RDM-Password", SupportsShouldProcess = false, SupportsTransactions = false)]
	[CmdletDescription("Set the password from the specified session.", "Set the password from the specified session. Session must be marked as \"Allow show credentials\" if not null is returned.")]
	[RelatedCmdlets(typeof(GetRDMSessionCommand), typeof(GetRDMDomainCommand), typeof(SetRDMDomainCommand), typeof(GetRDMUsernameCommand), typeof(SetRDMUsernameCommand), typeof(GetRDMPasswordCommand))]

	[Example(Code = "PS C:\\> Set-RDM-Password -ID \"{00000000-0000-0000-0000-000000000000}\" -Password (Read-Host -AsSecureString \"Password\")", Remarks = "Set the password from the session with ID = \"{00000000-0000-0000-0000-000000000000}\".")]
	[Example(Code = "PS C:\\> $list = Get-RDM-Session; Set-RDM-Password -ID $list[1].ID -Password (Read-Host -AsSecureString \"Password\")", Remarks = "Retrieves the list of available sessions and sets the password from the the second element in the list.")]
	public class SetRDMPasswordCommand : BaseCommand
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
		/// A SecureString is required, so plain strings must be converted first, for example with
		/// Read-Host -AsSecureString.
		/// </summary>
		[Parameter(Position = 1, Mandatory = true, HelpMessage = "Password as SecurString.\r\nUse either \"Read-Host -AsSecureString\" or \"ConvertTo-SecureString\"")]
		public SecureString Password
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

			if (!SecurityManager.CanEdit(connection))
			{
				WriteWarning(MsgResources.AccessDenied);
				return;
			}

			// The boolean result decides whether anything is persisted.
			var success = ConnectionTypeManager.SetHostPassword(connection, Password);

			if (success)
			{
				// Runs only after a successful set, so a failed set never reaches the data source.
				ConnectionManager.SaveConnection(ConnectionManager.DataSource, connection);


				// When NoRefresh is present, the save still happens and only the application
				// notification is skipped.
				if (!NoRefresh)
					RemoteDesktopManagerCommunicator.RefreshConnections();
			}
		}

	}
}
