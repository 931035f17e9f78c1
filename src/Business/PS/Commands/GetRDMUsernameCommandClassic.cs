/*
 * Returns the user name stored for one session, found by its GUID. ProcessRecord looks up the
 * connection and warns and stops if it is missing. It then asks ConnectionTypeManager for the host
 * user name and records the access through DataEntryConnectionTypeManager only when a name came
 * back. The name, possibly empty, is written to the pipeline.
 */
using System;
using System.Linq;
using System.Management.Automation;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.Managers;
using Lapointe.PowerShell.MamlGenerator.Attributes;

namespace Daldevel.RemoteDesktopManager.Business.PS.Commands
{
    [Example(Code = "PS C:\\> $list = Get-RDMSession; Get-RDM-Password $list[1].ID", Remarks = "Retrieves the list of available sessions and gets the password from the the second element in the list.")]
    [Example(Code = "PS C:\\> Get-RDM-Username \"{00000000-0000-0000-0000-000000000000}\"", Remarks = "Get the username from the session with ID = \"{00000000-0000-0000-0000-000000000000}\".")]
    [Cmdlet(VerbsCommon.Get, "RDM-Username")]
    [CmdletDescription("Get the username from the specified session.")]
    [RelatedCmdlets(typeof(GetRDMSessionCommandClassic), typeof(GetRDMDomainCommandClassic), typeof(SetRDMDomainCommandClassic), typeof(SetRDMUsernameCommandClassic), typeof(GetRDMPasswordCommandClassic), typeof(SetRDMPasswordCommandClassic))]
    public class GetRDMUsernameCommandClassic : BaseCommand
    {
        /// <summary>
        /// Also bound from the pipeline, so piping several GUIDs runs ProcessRecord once per ID.
        /// </summary>
        [Parameter(Position = 0, Mandatory = true, ValueFromPipeline = true, HelpMessage = "Specifies the GUID of the session to get the password from.\r\n\r\nMust be a valid GUID, in the form {00000000-0000-0000-0000-000000000000}.")]
        public Guid ID { get; set; }

        protected override void ProcessRecord()
        {
            Connection connection = ConnectionManager.FindConnection(ID);

            // An unknown ID produces only a warning; no object is written for it.
            if (connection == null)
            {
                WriteWarning(MsgResources.PowerShellCmdLetConnectionNotFound);
                return;
            }
            string userName = ConnectionTypeManager.GetHostUserName(connection, true);
            // The touch call is skipped for a null or empty name, so only lookups that returned
            // something are recorded.
            if (!String.IsNullOrEmpty(userName))
            {
                DataEntryConnectionTypeManager.TouchRDMGetUserName(connection);
            }
            
            // A null or empty name is still written, so every found session yields one output.
            WriteObject(userName);
        }


    }
}
