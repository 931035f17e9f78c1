/*
 * Writes one property of a session, addressed by an optional path and a property name. For each
 * record it finds the connection by GUID and checks edit rights. It calls SetProperty through the
 * ISession interface, then either saves the connection and refreshes Remote Desktop Manager, or
 * warns that the path or property could not be set. For example, -Path "MetaInformation" -Property
 * "OS" -Value "Windows Server 2008 R2" targets the OS entry under MetaInformation.
 */
using Lapointe.PowerShell.MamlGenerator.Attributes;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using System;
using System.Management.Automation;
using RemoteDesktopManager.AddOn;

namespace Daldevel.RemoteDesktopManager.Business.PS.Commands
{
	[Cmdlet(VerbsCommon.Set, "RDM-Property", SupportsShouldProcess = false, SupportsTransactions = false)]
	[RelatedCmdlets(typeof(GetRDMSessionCommandClassic), typeof(GetRDMPropertyCommandClassic))]
	[Example(Code = @"PS C:\> Set-RDM-Property -ID ""{00000000-0000-0000-0000-000000000000}"" -Property ""Group"" -Value ""My New Group Name""", Remarks = @"Set the Group value from the session with ID = ""{00000000-0000-0000-0000-000000000000}"".")]
	[Example(Code = @"PS C:\> Set-RDM-Property ""{00000000-0000-0000-0000-000000000000}"" ""MetaInformation"" ""OS"" ""Windows Server 2008 R2""", Remarks = @"Set the MetaInformation.OS value from the session with ID = ""{00000000-0000-0000-0000-000000000000}"".")]
	[Example(Code = @"PS C:\> $list = Get-RDMSession; Set-RDM-Property -ID $list[1].ID -Path ""MetaInformation"" -Property ""OS"" -Value ""Windows Server 2008 R2""", Remarks = @"Retrieves the list of available sessions and then sets the MetaInformation.OS value of the the second element in the list.")]
	[CmdletDescription("Set the value of property given a session ID and path.", "Protected values will always return null.\r\nNon value types will always return \".ToString()\".")]
	public class SetRDMPropertyCommandClassic : BaseCommand
	{
		[Parameter(Position = 0, Mandatory = true, ValueFromPipeline = true, HelpMessage = "Specifies the GUID of the session to get the password from.\r\n\r\nMust be a valid GUID, in the form {00000000-0000-0000-0000-000000000000}.")]
		public Guid ID { get; set; }

		/// <summary>
		/// Optional. When it is omitted it stays null and is passed to SetProperty as is, which the
		/// help text describes as addressing a top-level property.
		/// </summary>
		[Parameter(Position = 1, Mandatory = false, HelpMessage = "The path to the property being read (refernce RDM export xml). If top level property do not sepcify parameter or pass empty string [\"\"] or $null.")]
		public string Path { get; set; }

		/// <summary>
		/// Position 2. Because of this, the shorter positional example supplies the path as its
		/// second argument and the property name as its third.
		/// </summary>
		[Parameter(Position = 2, Mandatory = true, HelpMessage = "Property to set.")]
		public string Property { get; set; }

		/// <summary>
		/// Declared as object, so any PowerShell value binds here and reaches SetProperty
		/// unchanged.
		/// </summary>
		[Parameter(Position = 3, Mandatory = true, HelpMessage = "New value.")]
		public object Value { get; set; }

        /// <summary>
        /// Position 4. When set, a successful save is still written, but RefreshConnections is not
        /// called.
        /// </summary>
        [Parameter(Position = 4, Mandatory = false, HelpMessage = "Do not send refresh notification back to Remote Desktop Manager.\r\nThis should be used when looping trough sessions (for optimization).")]
        public SwitchParameter NoRefresh { get; set; }

        protected override void ProcessRecord()
        {
            var connection = ConnectionManager.FindConnection(ID);
            if (connection == null)
            {
                WriteWarning(MsgResources.PowerShellCmdLetConnectionNotFound);
                return;
            }

            if (!SecurityManager.CanEdit(connection))
            {
                WriteWarning(MsgResources.AccessDenied);
                return;
            }

            // The connection is cast to ISession to reach SetProperty. Its bool result picks
            // between the save branch and the warning branch.
            var retVal = ((ISession)connection).SetProperty(Path, Property, Value);

            // Only a true result leads to the save, so a rejected path or property never reaches
            // the data source.
            if (retVal)
            {
                ConnectionManager.SaveConnection(ConnectionManager.DataSource, connection);
                if (!(bool)NoRefresh)
                    RemoteDesktopManagerCommunicator.RefreshConnections();
            }
            else
            {
                // On this branch nothing is saved and no refresh is sent.
                WriteWarning(MsgResources.PowerShellCmdLetPathOrPropertyNotSet);
            }
		}
	}
}
