/*
 * Set-RDMDataSource replaces or adds a data source in the saved option list. An entry with the
 * same ID as the given object is removed, the given object is appended, and the options are saved.
 * The running application is then told to refresh its data sources and its connections.
 */
using System.Management.Automation;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Managers;

using Lapointe.PowerShell.MamlGenerator.Attributes;

namespace Daldevel.RemoteDesktopManager.Business.PS.Commands
{
	[Cmdlet(VerbsCommon.Set, "RDMDataSource", SupportsShouldProcess = false, SupportsTransactions = false)]
	[Example(Code = @"PS C:\> Set-RDMDataSource ""{00000000-0000-0000-0000-000000000000}""", Remarks ="Set active data source to the data source with ID = \"{00000000-0000-0000-0000-000000000000}\".")]
	[Example(Code = @"PS C:\> $list = Get-RDMDataSource; Set-RDMDataSource $list[1].ID", Remarks ="Retrieves the list of available data sources and sets the current data source the the second element in the list.")]
	[CmdletDescription("Set current active data source.")]
	[RelatedCmdlets(typeof(GetRDMDatasourceCommand))]
	public class SetRDMDatasourceCommand : BaseCommand
	{
		/// <summary>
		/// The bound value is a whole BaseConnectionDataSource object; only its ID is compared
		/// below, and the object itself is what gets stored.
		/// </summary>
		[Parameter(Position = 0, Mandatory = true, ValueFromPipeline = true, HelpMessage = "Specifies the GUID of the data source to set as the current.")]
		public BaseConnectionDataSource DataSource { get; set; }

		protected override void ProcessRecord()
		{
			BaseConnectionDataSource toRemove = null;
			// The loop keeps the last entry whose ID matches. Removal waits until after the loop
			// because removing inside the foreach would change the collection being enumerated.
			foreach (var bcds in OptionManager.Options.DataSourceList)
			{
				if (bcds.ID == DataSource.ID)
					toRemove = bcds;
			}
			// At most one entry is removed. With no match the source is simply appended, and a
			// replaced entry moves to the end of the list.
			if (toRemove != null)
				OptionManager.Options.DataSourceList.Remove(toRemove);

			OptionManager.Options.DataSourceList.Add(DataSource);
			OptionManager.SaveOptions(true);

			RemoteDesktopManagerCommunicator.RefreshDataSources();
			RemoteDesktopManagerCommunicator.RefreshConnections();
		}
	}
}
