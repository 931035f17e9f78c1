/*
 * PowerShell cmdlet Get-RDM-Password. It finds a connection by GUID and refuses with an
 * access-denied warning unless the connection's AllowClipboard flag is set. When the flag is set,
 * it writes ConnectionTypeManager.GetHostPassword(connection, true) to the pipeline.
 */
using System.Management.Automation;

using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Lapointe.PowerShell.MamlGenerator.Attributes;

namespace Daldevel.RemoteDesktopManager.Business.PS.Commands
{

	[Cmdlet(VerbsCommon.Get, "RDM-Password", SupportsShouldProcess = false, SupportsTransactions = false)]
	[CmdletDescription("Get the password from the specified session.", "Get the password from the specified session. Session must be marked as \"Allow show credentials\" if not null is returned.")]
	[RelatedCmdlets(typeof(GetRDMSessionCommand), typeof(GetRDMDomainCommand), typeof(SetRDMDomainCommand), typeof(GetRDMUsernameCommand), typeof(SetRDMUsernameCommand), typeof(SetRDMPasswordCommand))]

	[Example(Code = "PS C:\\> Get-RDM-Password \"{00000000-0000-0000-0000-000000000000}\"", Remarks = "Get the password from the session with ID = \"{00000000-0000-0000-0000-000000000000}\".")]
	[Example(Code = "PS C:\\> $list = Get-RDM-Session; Get-RDM-Password $list[1].ID", Remarks = "Retrieves the list of available sessions and gets the password from the the second element in the list.")]
	public class GetRDMPasswordCommand : BaseCommand
	{
		[Parameter(Position = 0, Mandatory = true, ValueFromPipeline = true, HelpMessage = @"Specifies the GUID of the session to get the password from.

Must be a valid GUID, in the form {00000000-0000-0000-0000-000000000000}.")]
		public System.Guid ID
		{
			get;
			set;
		}

		/// <summary>
		/// Runs once per piped GUID, and the lookup comes before the permission check.
		/// </summary>
		protected override void ProcessRecord()
		{
			var connection = ConnectionManager.FindConnection(ID);

			if (connection == null)
			{
				WriteWarning(MsgResources.PowerShellCmdLetConnectionNotFound);
				return;
			}
			// The gate is the AllowClipboard flag alone, with no SecurityManager call. A false
			// flag writes a warning and produces no output.
			if (!connection.AllowClipboard)
			{
				WriteWarning(MsgResources.AccessDenied);
				return;
			}
			WriteObject(ConnectionTypeManager.GetHostPassword(connection, true));
		}

	}
}
