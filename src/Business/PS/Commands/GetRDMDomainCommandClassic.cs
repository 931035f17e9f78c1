/*
 * Returns the domain stored in one session found by GUID. ProcessRecord looks up the session and
 * warns and stops if it is missing. Otherwise it asks ConnectionTypeManager for the host domain,
 * records the read through DataEntryConnectionTypeManager only when a non-empty value came back,
 * and writes the value whether or not it is empty.
 */
using Lapointe.PowerShell.MamlGenerator.Attributes;
using System;
using System.Management.Automation;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business.PS.Commands
{
    [Cmdlet(VerbsCommon.Get, "RDM-Domain", SupportsShouldProcess = false, SupportsTransactions = false),
    CmdletDescription("Get the domain from the specified session."),
    Example(Code = @"PS C:\> Get-RDM-Domain ""{00000000-0000-0000-0000-000000000000}""", Remarks = "Get the domain from the session with ID = \"{00000000-0000-0000-0000-000000000000}\"."),
    Example(Code = @"PS C:\> $list = Get-RDMSession; Get-RDM-Domain $list[1].ID", Remarks = "Retrieves the list of available sessions and gets the domain from the the second element in the list."),
    RelatedCmdlets(typeof(GetRDMSessionCommandClassic), typeof(SetRDMDomainCommandClassic), typeof(GetRDMUsernameCommandClassic), typeof(SetRDMUsernameCommandClassic), typeof(GetRDMPasswordCommandClassic), typeof(SetRDMPasswordCommandClassic))]
    public class GetRDMDomainCommandClassic : BaseCommand
    {
        /// <summary>
        /// Piped GUIDs bind here, and each one is processed in its own ProcessRecord call.
        /// </summary>
        [Parameter(Position = 0, Mandatory = true, ValueFromPipeline = true, HelpMessage = "Specifies the GUID of the session to get the domain from.\r\n\r\nMust be a valid GUID, in the form {00000000-0000-0000-0000-000000000000}.")]
        public Guid ID { get; set; }
        protected override void ProcessRecord()
        {
            var session = Managers.ConnectionManager.FindConnection(ID);
            // An unknown ID writes a warning and no output object.
            if (session == null)
            {
                WriteWarning(MsgResources.PowerShellCmdLetConnectionNotFound);
                return;
            }

            var result = ConnectionTypeManager.GetHostDomain(session, true);

            // A null or empty domain is still written below but is not recorded by
            // TouchRDMGetDomain.
            if (!string.IsNullOrEmpty(result))
            {
                DataEntryConnectionTypeManager.TouchRDMGetDomain(session);
            }

            WriteObject(result);
        }
    }
}
