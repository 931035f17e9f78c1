/*
 * Sets the password stored in one session from a SecureString. For each record it finds the
 * connection by GUID, checks edit rights, and hands the SecureString to
 * ConnectionTypeManager.SetHostPassword. Only when that call returns true is the connection saved
 * to the active data source, and only then is a refresh sent, unless -NoRefresh is set. A false
 * result ends the record silently, with no save, no refresh and no warning.
 */
using Lapointe.PowerShell.MamlGenerator.Attributes;
using System;
using System.Management.Automation;
using System.Security;
using Daldevel.RemoteDesktopManager.Managers;
using SecurityManager = Daldevel.RemoteDesktopManager.Managers.SecurityManager;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business.PS.Commands
{
	[Example(Code = @"PS C:\> $list = Get-RDMSession; Set-RDM-Password -ID $list[1].ID -Password (Read-Host -AsSecureString ""Password"")", Remarks = @"Retrieves the list of available sessions and sets the password from the the second element in the list.")]
	[CmdletDescription("Set the password from the specified session.", @"Set the password from the specified session. Session must be marked as ""Allow show credentials"" if not null is returned.")]
	[RelatedCmdlets(typeof(GetRDMSessionCommandClassic), typeof(GetRDMDomainCommandClassic), typeof(SetRDMDomainCommandClassic), typeof(GetRDMUsernameCommandClassic), typeof(SetRDMUsernameCommandClassic), typeof(GetRDMPasswordCommandClassic))]
	[Example(Code = @"PS C:\> Set-RDM-Password -ID ""{00000000-0000-0000-0000-000000000000}"" -Password (Read-Host -AsSecureString ""Password"")", Remarks = @"Set the password from the session with ID = ""{00000000-0000-0000-0000-000000000000}"".")]
	[Cmdlet(VerbsCommon.Set, "RDM-Password", SupportsShouldProcess = false, SupportsTransactions = false)]
	public class SetRDMPasswordCommandClassic : BaseCommand
	{
		/// <summary>
		/// Position 0 and pipeline-bound. Each piped ID gets the same Password value.
		/// </summary>
		[Parameter(Position = 0, Mandatory = true, ValueFromPipeline = true, HelpMessage = "Specifies the GUID of the session to get the password from.\r\n\r\nMust be a valid GUID, in the form {00000000-0000-0000-0000-000000000000}.")]
		public Guid ID { get; set; }

        [Parameter(Position = 2, Mandatory = false, HelpMessage = "Do not send refresh notification back to Remote Desktop Manager.\r\nThis should be used when looping trough sessions (for optimization).")]
        public SwitchParameter NoRefresh { get; set; }

        /// <summary>
        /// The value goes to SetHostPassword exactly as bound. This method never converts it to
        /// plain text.
        /// </summary>
        [Parameter(Position = 1, Mandatory = true, HelpMessage = "Password as SecurString.\r\nUse either \"Read-Host -AsSecureString\" or \"ConvertTo-SecureString\"")]
		public SecureString Password { get; set; }

		protected override void ProcessRecord()
        {
            var connection = ConnectionManager.FindConnection(ID);
            if (connection == null)
            {
                WriteWarning(MsgResources.PowerShellCmdLetConnectionNotFound);
                return;
            }

            // Rights are checked before the password is handed over, so a denied user causes no
            // change to the connection.
            if (!SecurityManager.CanEdit(connection))
            {
                WriteWarning(MsgResources.AccessDenied);
                return;
            }

            // The bool result gates everything after it. A false result leaves the stored session
            // as it was.
            bool retVal = ConnectionTypeManager.SetHostPassword(connection, Password);

            if (retVal)
            {
                ConnectionManager.SaveConnection(ConnectionManager.DataSource, connection);
                // The refresh is reached only after a successful save.
                if (!(bool)NoRefresh)
                    RemoteDesktopManagerCommunicator.RefreshConnections();
            }
        }
	}
}
