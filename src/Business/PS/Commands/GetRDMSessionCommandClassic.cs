/*
 * Lists every connection of the current data source. Each connection becomes an object with its
 * name, group, ID and a Session wrapper built from the connection. A verbose summary with the data
 * source's name, ID and connection count is written before the list itself.
 */
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Lapointe.PowerShell.MamlGenerator.Attributes;
using System.Linq;
using System.Management.Automation;

namespace Daldevel.RemoteDesktopManager.Business.PS.Commands
{
    [Cmdlet(VerbsCommon.Get, "RDM-Session", SupportsShouldProcess = false, SupportsTransactions = false),
    CmdletDescription("Retrieve the list of available sessions.", "Retrieve the list of available sessions for the current selected data source. Session list contains a column \"Session\" that can be directly manipulated then updated. (see SetRDMSessionCommand for more detail)."),
    Example(Code = @"PS C:\> Get-RDM-Session", Remarks = "Retrieves the list of available sessions."),
    Example(Code = @"PS C:\> $list = Get-RDMS-ession; $list[0]", Remarks = "Retrieves the list of available sessions and displays the first item."),
    Example(Code = @"PS C:\> $list = Get-RDM-Session; $list[1].Session.Name = ""New Name"";Set-RDM-Session $list[1].Session", Remarks = "Retrieves the list of available sessions, modify the name of the second session, update the session."),
    RelatedCmdlets(typeof(GetRDMDatasourceCommandClassic), typeof(SetRDMDatasourceCommandClassic), typeof(SetRDMSessionCommandClassic))]
    public class GetRDMSessionCommandClassic : BaseCommand
    {
        protected override void ProcessRecord()
        {
            // The query is deferred: the connections are read and the Session wrappers are built
            // each time it is enumerated.
            var result = from c in ConnectionManager.Connections
                         select new
                         {
                             Name = c.Name,
                             Group = c.Group,
                             ID = c.ID,
                             Session = new Session(c),
                         };

            // Count() enumerates the query once and WriteObject enumerates it again, so every
            // Session wrapper is built twice and the objects written are those from the second
            // pass.
            var message = string.Format("\r\n    Data Source Name : {0}\r\n    Data Source ID   : {1}\r\n    Connection count : {2}", Managers.ConnectionManager.DataSource.Name,
                                      Managers.ConnectionManager.DataSource.ID, result.Count());
            WriteVerbose(message);
            // Passing true writes each entry separately, so $list[1].Session is the second
            // connection's wrapper.
            WriteObject(result, true);
        }
    }
}
