/*
 * Lists the data sources held by the connection manager, writing one object per data source with
 * its name, its ID and a Selected column that marks the current one.
 */
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Lapointe.PowerShell.MamlGenerator.Attributes;
using System.Linq;
using System.Management.Automation;

namespace Daldevel.RemoteDesktopManager.Business.PS.Commands
{
    [Cmdlet(VerbsCommon.Get, "RDM-DataSource", SupportsShouldProcess = false, SupportsTransactions = false),
    CmdletDescription("Retrieve the list of available data sources.", "Retrieve the list of available data sources. The current selected data source is marked with an \"X\"."),
    Example(Code = @"PS C:\> $list = Get-RDM-DataSource", Remarks = "Retrieves the list of available data sources."),
    Example(Code = @"PS C:\> $list = Get-RDM-DataSource; $list[0]", Remarks = "Retrieves the list of available data sources and displays the first item."),
    Example(Code = @"PS C:\> $list = Get-RDM-DataSource; Set-RDM-DataSource $list[1].ID", Remarks = "Retrieves the list of available data sources and sets the current data source the the second element in the list."),
    RelatedCmdlets(typeof(SetRDMDatasourceCommandClassic))]
    public class GetRDMDatasourceCommandClassic : BaseCommand
    {
        public GetRDMDatasourceCommandClassic() : base (false) { }

        protected override void ProcessRecord()
        {
            // The query is deferred and runs only when WriteObject enumerates it, so
            // ConnectionManager.DataSource is read at that moment for each row.
            var result = from d in ConnectionManager.DataSources
                         select new
                         {
                             Name = d.Name,
                             ID = d.ID,
                             Selected = d.ID == ConnectionManager.DataSource.ID ? "X" : string.Empty,
                         };

            // Passing true writes each anonymous object to the pipeline separately, so $list[0] is
            // the first data source rather than the whole query.
            WriteObject(result, true);
        }
    }
}
