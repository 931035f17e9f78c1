/*
 * Get-RDMDomain finds one session by GUID and writes its domain string, or writes a warning when
 * FindConnection returns null. The domain comes from ConnectionTypeManager.GetHostDomain. A
 * non-empty result is also recorded through DataEntryConnectionTypeManager.TouchRDMGetDomain
 * before it is written.
 */
using System;
using System.Management.Automation;
using Daldevel.RemoteDesktopManager.Managers;
using Lapointe.PowerShell.MamlGenerator.Attributes;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business.PS.Commands
{
	[Cmdlet(VerbsCommon.Get, "RDMDomain", SupportsShouldProcess = false, SupportsTransactions = false)]
	[Example(Code = @"PS C:\> Get-RDMSessionDomain ""{00000000-0000-0000-0000-000000000000}""", Remarks ="Get the domain from the session with ID = \"{00000000-0000-0000-0000-000000000000}\".")]
	[Example(Code = @"PS C:\> $list = Get-RDMSession; Get-RDMSessionDomain $list[1].ID", Remarks ="Retrieves the list of available sessions and gets the domain from the the second element in the list.")]
	[CmdletDescription("Get the domain from the specified session.")]
	[RelatedCmdlets(typeof(GetRDMSessionCommand), typeof(SetRDMSessionDomainCommand), typeof(GetRDMSessionUsernameCommand), typeof(SetRDMSessionUsernameCommand), typeof(GetRDMSessionPasswordCommand), typeof(SetRDMSessionPasswordCommand))]
	public class GetRDMSessionDomainCommand : BaseCommand
	{
		/// <summary>
		/// ValueFromPipeline lets GUIDs be piped in, and ProcessRecord runs once for each piped ID.
		/// </summary>
		[Parameter(Position = 0, Mandatory = true, ValueFromPipeline = true, HelpMessage = "Specifies the GUID of the session to get the domain from.\r\n\r\nMust be a valid GUID, in the form {00000000-0000-0000-0000-000000000000}.")]
		public Guid ID {get; set;}
		
		protected override void ProcessRecord()
		{
			Connection c = ConnectionManager.FindConnection(ID);
			// A missing session only produces a warning, so the pipeline goes on with the next ID
			// and nothing is output for this one.
			if (c == null)
			{
				WriteWarning(MsgResources.PowerShellCmdLetConnectionNotFound);
				return;
			}

			string domain = ConnectionTypeManager.GetHostDomain(c, true);

			// A null or empty domain skips the touch call but is still written below.
			if(!string.IsNullOrEmpty(domain))
				DataEntryConnectionTypeManager.TouchRDMGetDomain(c);

			WriteObject(domain);
		}
	}
}
