/*
 * PowerShell cmdlet Set-RDM-Domain. For the connection with the given GUID, it checks edit rights,
 * stores the new domain through ConnectionTypeManager.SetHostDomain, and saves the connection to
 * the current data source. It then asks the application to refresh its connections unless
 * NoRefresh is given. The set, save and refresh happen in that order.
 */
using System.Management.Automation;

using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Lapointe.PowerShell.MamlGenerator.Attributes;

namespace Daldevel.RemoteDesktopManager.Business.PS.Commands
{
	
	[Cmdlet(VerbsCommon.Set, "RDM-Domain", SupportsShouldProcess = false, SupportsTransactions = false)]
	[CmdletDescription("Set the domain from the specified session.")]
	[RelatedCmdlets(typeof(GetRDMSessionCommand), typeof(GetRDMDomainCommand), typeof(GetRDMUsernameCommand), typeof(SetRDMUsernameCommand), typeof(GetRDMPasswordCommand), typeof(SetRDMPasswordCommand))]

	[Example(Code = "PS C:\\> Set-RDM-Domain \"{00000000-0000-0000-0000-000000000000}\" \"MyOtherDomain.com\"", Remarks = "Set the domain from the session with ID = \"{00000000-0000-0000-0000-000000000000}\".")]
	[Example(Code = "PS C:\\> $list = Get-RDM-Session; Set-RDM-Domain -ID $list[1].ID -Domain \"MyOtherDomain.com\" -NoRefresh", Remarks = "Retrieves the list of available sessions and sets the domain from the the second element in the list with no UI refresh.")]
	public class SetRDMDomainCommand : BaseCommand
	{
		[Parameter(Position = 0, Mandatory = true, ValueFromPipeline = true, HelpMessage = @"Specifies the GUID of the session to get the domain from.

Must be a valid GUID, in the form {00000000-0000-0000-0000-000000000000}.")]
		public System.Guid ID
		{
			get;
			set;
		}

		/// <summary>
		/// With this switch, a loop over many sessions saves each one without triggering a refresh
		/// every time.
		/// </summary>
		[Parameter(Position = 2, Mandatory = false, HelpMessage = "Do not send refresh notification back to Remote Desktop Manager.\r\nThis should be used when looping trough sessions (for optimization).")]
		public SwitchParameter NoRefresh
		{
			get;
			set;
		}

		[Parameter(Position = 1, Mandatory = true, HelpMessage = "New domain name.")]
		public string Domain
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

			// Permission is checked only after the connection is known to exist. A refusal leaves
			// the connection untouched.
			if (!SecurityManager.CanEdit(connection))
			{
				WriteWarning(MsgResources.AccessDenied);
				return;
			}
			ConnectionTypeManager.SetHostDomain(connection, Domain);
			// Saving writes the in-memory change to ConnectionManager.DataSource. Without it, the
			// new domain would stay only on the loaded object.
			ConnectionManager.SaveConnection(ConnectionManager.DataSource, connection);


			// The refresh comes after the save, so the application reloads the stored value.
			if (!NoRefresh)
				RemoteDesktopManagerCommunicator.RefreshConnections();
		}

	}
}
