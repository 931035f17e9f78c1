/*
 * Set-RDMDomain changes the domain stored on one session and saves it to the current data source.
 * It writes a warning and stops when the session is missing or SecurityManager.CanEdit refuses it.
 * Otherwise it sets the domain through ConnectionTypeManager.SetHostDomain, saves with
 * ConnectionManager.SaveConnection, and notifies the running application when -Refresh is given.
 */
using System;
using System.Management.Automation;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Lapointe.PowerShell.MamlGenerator.Attributes;

namespace Daldevel.RemoteDesktopManager.Business.PS.Commands
{
	[Cmdlet(VerbsCommon.Set, "RDMDomain", SupportsShouldProcess = false, SupportsTransactions = false)]
	[Example(Code = @"PS C:\> Set-RDMSessionDomain ""{00000000-0000-0000-0000-000000000000}"" ""MyOtherDomain.com""", Remarks ="Set the domain from the session with ID = \"{00000000-0000-0000-0000-000000000000}\".")]
	[Example(Code = @"PS C:\> $list = Get-RDMSession; Set-RDMSessionDomain -ID $list[1].ID -Domain ""MyOtherDomain.com"" -Refresh", Remarks ="Retrieves the list of available sessions and sets the domain from the the second element in the list with UI refresh.")]
	[CmdletDescription("Set the domain from the specified session.")]
	[RelatedCmdlets(typeof(GetRDMSessionCommand), typeof(GetRDMSessionDomainCommand), typeof(GetRDMSessionUsernameCommand), typeof(SetRDMSessionUsernameCommand), typeof(GetRDMSessionPasswordCommand), typeof(SetRDMSessionPasswordCommand))]
	public class SetRDMSessionDomainCommand : BaseCommand
	{
		public SetRDMSessionDomainCommand() : base(false)
		{
		}

		[Parameter(Position = 0, Mandatory = true, ValueFromPipeline = true, HelpMessage = "Specifies the GUID of the session to get the domain from.\r\n\r\nMust be a valid GUID, in the form {00000000-0000-0000-0000-000000000000}.")]
		public Guid ID {get; set;}
		
		/// <summary>
		/// The value is mandatory but is passed to SetHostDomain unchanged, with no trimming or
		/// format check.
		/// </summary>
		[Parameter(Position = 1, Mandatory = true, HelpMessage = "New domain name.")]
		public string Domain { get; set; }

		/// <summary>
		/// Without this switch the change is still saved, but the running application gets no
		/// refresh notice.
		/// </summary>
		[Parameter(Position = 2, Mandatory = false, HelpMessage = "Send refresh notification to Remote Desktop Manager application.")]
		public SwitchParameter Refresh { get; set; }
		
		protected override void ProcessRecord()
		{
			Connection c = ConnectionManager.FindConnection(ID);
			if (c == null)
			{
				WriteWarning(MsgResources.PowerShellCmdLetConnectionNotFound);
				return;
			}

			// Edit rights are checked before anything changes, so a refused session is left
			// untouched.
			if (!SecurityManager.CanEdit(c))
			{
				WriteWarning(MsgResources.AccessDenied);
				return;
			}

			// The domain is set on c before the save, so the saved copy carries the new value;
			// saving first would store the old domain.
			ConnectionTypeManager.SetHostDomain(c, Domain);
			ConnectionManager.SaveConnection(ConnectionManager.DataSource, c);

			// The refresh only goes out after the edit check has passed and the save call has run.
			if (Refresh)
			{
				RemoteDesktopManagerCommunicator.RefreshConnections();
			}
		}
	}
}
