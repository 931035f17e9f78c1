/*
 * PowerShell cmdlet Get-RDM-Username. It looks up a connection by GUID, warns when the connection
 * is missing, and otherwise writes ConnectionTypeManager.GetHostUserName(connection, true) to the
 * pipeline. No permission check is made before the value is written.
 */
using System.Management.Automation;

using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Lapointe.PowerShell.MamlGenerator.Attributes;

namespace Daldevel.RemoteDesktopManager.Business.PS.Commands
{
	[Cmdlet(VerbsCommon.Get, "RDM-Username", SupportsShouldProcess = false, SupportsTransactions = false)]
	[CmdletDescription("Get the username from the specified session.")]
	[RelatedCmdlets(typeof(GetRDMSessionCommand), typeof(GetRDMDomainCommand), typeof(SetRDMDomainCommand), typeof(SetRDMUsernameCommand), typeof(GetRDMPasswordCommand), typeof(SetRDMPasswordCommand))]

	[Example(Code = "PS C:\\> Get-RDM-Username \"{00000000-0000-0000-0000-000000000000}\"", Remarks = "Get the username from the session with ID = \"{00000000-0000-0000-0000-000000000000}\".")]
	[Example(Code = "PS C:\\> $list = Get-RDM-Session; Get-RDM-Password $list[1].ID", Remarks = "Retrieves the list of available sessions and gets the password from the the second element in the list.")]
	public class GetRDMUsernameCommand : BaseCommand
	{
		[Parameter(Position = 0, Mandatory = true, ValueFromPipeline = true, HelpMessage = @"Specifies the GUID of the session to get the password from.

Must be a valid GUID, in the form {00000000-0000-0000-0000-000000000000}.")]
		public System.Guid ID
		{
			get;
			set;
		}

		/// <summary>
		/// Runs once per GUID received from the pipeline.
		/// </summary>
		protected override void ProcessRecord()
		{
			var connection = ConnectionManager.FindConnection(ID);

			if (connection == null)
			{
				// A missing connection is reported as a warning only, and no object is written.
				WriteWarning(MsgResources.PowerShellCmdLetConnectionNotFound);
				return;
			}
			WriteObject(ConnectionTypeManager.GetHostUserName(connection, true));
		}


	}
}
