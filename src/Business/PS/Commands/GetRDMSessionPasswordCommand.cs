/*
 * Get-RDMPassword writes the password of the session with the given GUID, but only after two
 * gates. The session must exist and its AllowClipboard flag must be set; if either fails, a
 * warning is written and nothing is output. The value comes from
 * ConnectionTypeManager.GetHostPassword, and only a non-empty password is recorded through
 * TouchRDMGetPassword.
 */
using System;
using System.Management.Automation;
using Daldevel.RemoteDesktopManager.Managers;
using Lapointe.PowerShell.MamlGenerator.Attributes;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business.PS.Commands
{
	[Cmdlet(VerbsCommon.Get, "RDMPassword", SupportsShouldProcess = false, SupportsTransactions = false)]
	[Example(Code = @"PS C:\> Get-RDMSessionPassword ""{00000000-0000-0000-0000-000000000000}""", Remarks ="Get the password from the session with ID = \"{00000000-0000-0000-0000-000000000000}\".")]
	[Example(Code = @"PS C:\> $list = Get-RDMSession; Get-RDMSessionPassword $list[1].ID", Remarks ="Retrieves the list of available sessions and gets the password from the the second element in the list.")]
	[CmdletDescription("Get the password from the specified session.", "Get the password from the specified session. Session must be marked as \"Allow show credentials\" if not null is returned.")]
	[RelatedCmdlets(typeof(GetRDMSessionCommand), typeof(GetRDMSessionDomainCommand), typeof(SetRDMSessionDomainCommand), typeof(GetRDMSessionUsernameCommand), typeof(SetRDMSessionUsernameCommand), typeof(SetRDMSessionPasswordCommand))]
	public class GetRDMSessionPasswordCommand : BaseCommand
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

			// Access here depends on AllowClipboard alone; no SecurityManager call is made in this
			// cmdlet.
			if (!c.AllowClipboard)
			{
				WriteWarning(MsgResources.AccessDenied);
				return;
			}

			string pwd = ConnectionTypeManager.GetHostPassword(c, true);

			// A null or empty password is still written below, but it is not recorded by the touch
			// call.
			if(!string.IsNullOrEmpty(pwd))
				DataEntryConnectionTypeManager.TouchRDMGetPassword(c);

			WriteObject(pwd);
		}

	}
}
