/*
 * Implements Get-RDMCurrentDataSource, which writes the active data source to the pipeline without
 * refreshing connections first.
 */
using System.Management.Automation;
using Daldevel.RemoteDesktopManager.Managers;
using Lapointe.PowerShell.MamlGenerator.Attributes;
using MsgResources = Daldevel.RemoteDesktopManager.Properties.MsgResources;

namespace Daldevel.RemoteDesktopManager.Business.PS.Commands
{
    [Cmdlet(VerbsCommon.Get, "RDMCurrentDataSource", SupportsShouldProcess = false, SupportsTransactions = false)]
    [CmdletDescription("Retrieve the active data source.", "Retrieve the active data source.")]
    [Example(Code = "PS C:\\> $list = Get-RDMCurrentDataSource",
        Remarks = "The current active data sources.")]
    [RelatedCmdlets(typeof(SetRDMDatasourceCommand))]

    public class GetRDMCurrentDatasourceCommand : BaseCommand
    {
        public GetRDMCurrentDatasourceCommand()
            : base(false)
        {

        }

        protected override void ProcessRecord()
        {
            // Passing true enumerates the value if it is a collection and writes each element
            // separately. A single object is written as it is.
            WriteObject(ConnectionManager.DataSource, true);
        }
    }
}
