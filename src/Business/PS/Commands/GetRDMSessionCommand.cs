/*
 * Lists the connections that ConnectionManager exposes for its current data source. It first
 * writes a verbose line with the data source name, its ID and the connection count, then writes
 * each connection to the pipeline.
 */
using System.Linq;
using System.Management.Automation;
using Daldevel.RemoteDesktopManager.Managers;
using Lapointe.PowerShell.MamlGenerator.Attributes;

namespace Daldevel.RemoteDesktopManager.Business.PS.Commands
{
	[Cmdlet(VerbsCommon.Get, "RDMSession", SupportsShouldProcess = false, SupportsTransactions = false)]
	[Example(Code = @"PS C:\> Get-RDMSession", Remarks =@"Retrieves the list of available sessions." )]
	[Example(Code = @"PS C:\> $list = Get-RDMSession; $list[0]", Remarks ="Retrieves the list of available sessions and displays the first item.")]
	[Example(Code = @"PS C:\> $list = Get-RDMSession; $list[1].Name = ""New Name"";Set-RDMSession $list[1]", Remarks ="Retrieves the list of available sessions, modify the name of the second session, update the session.")]
	[CmdletDescription("Retrieve the list of available sessions.", "Retrieve the list of available sessions for the current selected data source.")]
	[RelatedCmdlets(typeof(GetRDMDatasourceCommand), typeof(SetRDMDatasourceCommand), typeof(SetRDMSessionCommand))]
	public class GetRDMSessionCommand : BaseCommand
	{
		protected override void ProcessRecord()
		{
			// The array is read once, so the count in the verbose text and the objects written
			// below come from the same reference.
			Connection[] conxList = ConnectionManager.Connections;

			// This text only appears when the caller uses -Verbose or sets VerbosePreference.
			// Count() is the LINQ extension over the array, so 12 connections give "Connection
			// count : 12".
			string verboseConx = 
string.Format("\r\n    Data Source Name : {0}\r\n    Data Source ID   : {1}\r\n    Connection count : {2}",
			ConnectionManager.DataSource.Name,
			ConnectionManager.DataSource.ID,
			conxList.Count());

			WriteVerbose(verboseConx);

			// Passing true enumerates the array, so each Connection goes down the pipeline as its
			// own object rather than as one array.
			WriteObject(conxList, true);
		}
	}
}
