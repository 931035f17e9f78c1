/*
 * Get-RDMUsername writes the user name of the session whose GUID is given, or writes a warning
 * when FindConnection returns null. The name comes from ConnectionTypeManager.GetHostUserName. A
 * non-empty name is first recorded with TouchRDMGetUserName; a null or empty one is written
 * without being recorded.
 */
using System;
using System.Management.Automation;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Lapointe.PowerShell.MamlGenerator.Attributes;

namespace Daldevel.RemoteDesktopManager.Business.PS.Commands
{
	[Cmdlet(VerbsCommon.Get, "RDMUsername", SupportsShouldProcess = false, SupportsTransactions = false)]
	[Example(Code = @"PS C:\> Get-RDMSessionUserName ""{00000000-0000-0000-0000-000000000000}""", Remarks ="Get the username from the session with ID = \"{00000000-0000-0000-0000-000000000000}\".")]
	[CmdletDescription("Get the username from the specified session.")]
	[RelatedCmdlets(typeof(GetRDMSessionCommand), typeof(GetRDMSessionDomainCommand), typeof(SetRDMSessionDomainCommand), typeof(SetRDMSessionUsernameCommand), typeof(GetRDMSessionPasswordCommand), typeof(SetRDMSessionPasswordCommand))]
	[Example(Code = @"PS C:\> $list = Get-RDMSession; Get-RDM-Password $list[1].ID", Remarks ="Retrieves the list of available sessions and gets the password from the the second element in the list.")]
	public class GetRDMSessionUsernameCommand : BaseCommand
	{
		/// <summary>
		/// Each piped GUID triggers its own ProcessRecord call, so a list of IDs yields one user
		/// name or one warning per ID.
		/// </summary>
		[Parameter(Position = 0, Mandatory = true, ValueFromPipeline = true, HelpMessage = "Specifies the GUID of the session to get the password from.\r\n\r\nMust be a valid GUID, in the form {00000000-0000-0000-0000-000000000000}.")]
		public Guid ID {get; set;}
		
		protected override void ProcessRecord()
		{
			Connection c = ConnectionManager.FindConnection(ID);
			
			// Returning after the warning keeps an unknown ID from stopping the rest of the
			// pipeline.
			if (c == null)
			{
				WriteWarning(MsgResources.PowerShellCmdLetConnectionNotFound);
				return;
			}

			string user = ConnectionTypeManager.GetHostUserName(c, true);

			// The touch call only runs for a non-empty name; the write below happens in every case
			// that gets this far.
			if(!string.IsNullOrEmpty(user))
				DataEntryConnectionTypeManager.TouchRDMGetUserName(c);

			WriteObject(user);
		}
	}
}
