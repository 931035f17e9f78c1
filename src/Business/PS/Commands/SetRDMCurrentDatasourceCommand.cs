/*
 * Makes the data source with a given GUID the current one in the connection manager. It searches
 * ConnectionManager.DataSources for a matching ID and assigns the match to
 * ConnectionManager.DataSource, or only warns when there is no match.
 */
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Lapointe.PowerShell.MamlGenerator.Attributes;
using System;
using System.Linq;
using System.Management.Automation;

namespace Daldevel.RemoteDesktopManager.Business.PS.Commands
{
    [Cmdlet(VerbsCommon.Set, "RDMCurrentDataSource", SupportsShouldProcess = false, SupportsTransactions = false),
    CmdletDescription("Set current active data source."),
    Example(Code = @"PS C:\> Set-RDMCurrentDataSource ""{00000000-0000-0000-0000-000000000000}""", Remarks = "Set active data source to the data source with ID = \"{00000000-0000-0000-0000-000000000000}\"."),
    Example(Code = @"PS C:\> $list = Get-RDMDataSource; Set-RDMCurrentDataSource $list[1].ID", Remarks = "Retrieves the list of available data sources and sets the current data source the the second element in the list."),
    RelatedCmdlets(typeof(GetRDMDatasourceCommand))]
    public class SetRDMCurrentDatasourceCommand: BaseCommand
    {
        /// <summary>
        /// Piped GUIDs bind here; with several piped IDs each one is assigned in turn, and the last
        /// one found stays current.
        /// </summary>
        [Parameter(Position = 0, Mandatory = true, ValueFromPipeline = true, HelpMessage = "Specifies the GUID of the data source to set as the current.\r\n\r\nThe value must be a valid GUID, in the form {00000000-0000-0000-0000-000000000000}")]
        public Guid ID { get; set; }
        protected override void ProcessRecord()
        {
            // FirstOrDefault takes the first match, so with duplicate IDs the earliest entry in
            // DataSources wins, and it yields null when nothing matches.
            var dataSource = (from d in ConnectionManager.DataSources
                              where d.ID == this.ID
                              select d).FirstOrDefault();
            if (dataSource == null)
            {
                // The connection-not-found message is reused for a missing data source, and the
                // current data source stays as it was.
                WriteWarning(MsgResources.PowerShellCmdLetConnectionNotFound);
                return;
            }

            ConnectionManager.DataSource = dataSource;
        }
    }
}
