/*
 * Replaces the domain stored in one session. For each record it finds the connection by GUID and
 * checks edit rights. It sets the domain on that connection object through ConnectionTypeManager,
 * saves it to the active data source, and then asks Remote Desktop Manager to reload unless
 * -NoRefresh is set. The order matters: the save persists the change made in memory, and the
 * refresh runs after the save.
 */
using Lapointe.PowerShell.MamlGenerator.Attributes;
using System;
using System.Management.Automation;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business.PS.Commands
{
	[Example(Code = @"PS C:\> $list = Get-RDMSession; Set-RDMSessionDomain -ID $list[1].ID -Domain ""MyOtherDomain.com"" -NoRefresh", Remarks = @"Retrieves the list of available sessions and sets the domain from the the second element in the list with no UI refresh.")]
	[CmdletDescription("Set the domain from the specified session.")]
	[Example(Code = @"PS C:\> Set-RDMSessionDomain ""{00000000-0000-0000-0000-000000000000}"" ""MyOtherDomain.com""", Remarks = @"Set the domain from the session with ID = ""{00000000-0000-0000-0000-000000000000}"".")]
	[Cmdlet(VerbsCommon.Set, "RDMDomain", SupportsShouldProcess = false, SupportsTransactions = false)]
	[RelatedCmdlets(typeof(GetRDMSessionCommandClassic), typeof(GetRDMDomainCommandClassic), typeof(GetRDMUsernameCommandClassic), typeof(SetRDMUsernameCommandClassic), typeof(GetRDMPasswordCommandClassic), typeof(SetRDMPasswordCommandClassic))]
	public class SetRDMDomainCommandClassic : BaseCommand
	{
		/// <summary>
		/// Position 1, so the second unnamed argument is the new domain. The string is passed to
		/// SetHostDomain unchanged.
		/// </summary>
		[Parameter(Position = 1, Mandatory = true, HelpMessage = "New domain name.")]
		public string Domain { get; set; }

		[Parameter(Position = 0, Mandatory = true, ValueFromPipeline = true, HelpMessage = "Specifies the GUID of the session to get the domain from.\r\n\r\nMust be a valid GUID, in the form {00000000-0000-0000-0000-000000000000}.")]
		public Guid ID { get; set; }

        /// <summary>
        /// When set, the change is still saved. Only the RefreshConnections notification is
        /// skipped.
        /// </summary>
        [Parameter(Position = 2, Mandatory = false, HelpMessage = "Do not send refresh notification back to Remote Desktop Manager.\r\nThis should be used when looping trough sessions (for optimization).")]
        public SwitchParameter NoRefresh { get; set; }

        protected override void ProcessRecord()
		{
            var connection = ConnectionManager.FindConnection(ID);
            if (connection == null)
            {
                WriteWarning(MsgResources.PowerShellCmdLetConnectionNotFound);
                return;
            }

            // Without edit rights the cmdlet warns and returns before the connection is touched.
            if (!SecurityManager.CanEdit(connection))
            {
                WriteWarning(MsgResources.AccessDenied);
                return;
            }

            // Nothing returned by SetHostDomain is checked here. The save below always follows
            // once the rights check passes.
            ConnectionTypeManager.SetHostDomain(connection, Domain);
            ConnectionManager.SaveConnection(ConnectionManager.DataSource, connection);
            if (!(bool)NoRefresh)
                RemoteDesktopManagerCommunicator.RefreshConnections();
        }
	}
}
