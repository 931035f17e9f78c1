/*
 * PowerShell cmdlet Get-RDM-Domain. It looks up a connection by GUID and warns when none matches.
 * Otherwise it writes the value returned by ConnectionTypeManager.GetHostUserName(connection,
 * true) to the pipeline.
 */
using System.Management.Automation;

using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Lapointe.PowerShell.MamlGenerator.Attributes;

namespace Daldevel.RemoteDesktopManager.Business.PS.Commands
{

	[Cmdlet(VerbsCommon.Get, "RDM-Domain", SupportsShouldProcess = false, SupportsTransactions = false)]
	[CmdletDescription("Get the domain from the specified session.")]
	[RelatedCmdlets(typeof(GetRDMSessionCommand), typeof(SetRDMDomainCommand),typeof(GetRDMUsernameCommand), typeof(SetRDMUsernameCommand),typeof(GetRDMPasswordCommand), typeof(SetRDMPasswordCommand))]

	[Example(Code = "PS C:\\> Get-RDM-Domain \"{00000000-0000-0000-0000-000000000000}\"", Remarks = "Get the domain from the session with ID = \"{00000000-0000-0000-0000-000000000000}\".")]
	[Example(Code = "PS C:\\> $list = Get-RDM-Session; Get-RDM-Domain $list[1].ID", Remarks = "Retrieves the list of available sessions and gets the domain from the the second element in the list.")]
	public class GetRDMDomainCommand : BaseCommand
	{
		/// <summary>
		/// Taken from the pipeline, so ProcessRecord runs once for each GUID piped in, with one
		/// lookup and one output each.
		/// </summary>
		[Parameter(Position = 0, Mandatory = true, ValueFromPipeline = true, HelpMessage = @"Specifies the GUID of the session to get the domain from.

Must be a valid GUID, in the form {00000000-0000-0000-0000-000000000000}.")]
		public System.Guid ID
		{
			get;
			set;
		}

		protected override void ProcessRecord()
		{
			var connection = ConnectionManager.FindConnection(ID);

			// An unknown ID writes a warning and sends no object down the pipeline, and the cmdlet
			// does not terminate.
			if (connection == null)
			{
				WriteWarning(MsgResources.PowerShellCmdLetConnectionNotFound);
				return;
			}
			WriteObject(ConnectionTypeManager.GetHostUserName(connection, true));
		}

	}
}
