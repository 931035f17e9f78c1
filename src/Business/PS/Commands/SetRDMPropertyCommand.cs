/*
 * PowerShell cmdlet Set-RDM-Property. It writes one property of a connection through
 * ISession2.SetProperty, addressed by Path and Property, after an edit-rights check. A true result
 * saves the connection and, unless NoRefresh is given, refreshes the application. A false result
 * writes a not-set warning and saves nothing. Positional order is ID, Path, Property, Value,
 * NoRefresh.
 */
using System.Management.Automation;

using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Lapointe.PowerShell.MamlGenerator.Attributes;

namespace Daldevel.RemoteDesktopManager.Business.PS.Commands
{
	[Cmdlet(VerbsCommon.Set, "RDM-Property", SupportsShouldProcess = false, SupportsTransactions = false)]
	[CmdletDescription("Set the value of property given a session ID and path.", "Protected values will always return null.\r\nNon value types will always return \".ToString()\".")]
	[RelatedCmdlets(typeof(GetRDMSessionCommand), typeof(GetRDMPropertyCommand))]

	[Example(Code = "PS C:\\> Set-RDM-Property \"{00000000-0000-0000-0000-000000000000}\" \"MetaInformation\" \"OS\" \"Windows Server 2008 R2\"", Remarks = "Set the MetaInformation.OS value from the session with ID = \"{00000000-0000-0000-0000-000000000000}\".")]
	[Example(Code = "PS C:\\> Set-RDM-Property -ID \"{00000000-0000-0000-0000-000000000000}\" -Property \"Group\" -Value \"My New Group Name\"", Remarks = "Set the Group value from the session with ID = \"{00000000-0000-0000-0000-000000000000}\".")]
	[Example(Code = "PS C:\\> $list = Get-RDM-Session; Set-RDM-Property -ID $list[1].ID -Path \"MetaInformation\" -Property \"OS\" -Value \"Windows Server 2008 R2\"", Remarks = "Retrieves the list of available sessions and then sets the MetaInformation.OS value of the the second element in the list.")]
	public class SetRDMPropertyCommand : BaseCommand
	{
		[Parameter(Position = 0, Mandatory = true, ValueFromPipeline = true, HelpMessage = @"Specifies the GUID of the session to get the password from.

Must be a valid GUID, in the form {00000000-0000-0000-0000-000000000000}.")]
		public System.Guid ID
		{
			get;
			set;
		}

		[Parameter(Position = 4, Mandatory = false, HelpMessage = "Do not send refresh notification back to Remote Desktop Manager.\r\nThis should be used when looping trough sessions (for optimization).")]
		public SwitchParameter NoRefresh
		{
			get;
			set;
		}

		[Parameter(Position = 1, Mandatory = false, HelpMessage = "The path to the property being read (refernce RDM export xml). If top level property do not sepcify parameter or pass empty string [\"\"] or $null.")]
		public string Path
		{
			get;
			set;
		}

		[Parameter(Position = 2, Mandatory = true, HelpMessage = "Property to set.")]
		public string Property
		{
			get;
			set;
		}

		/// <summary>
		/// Typed as object, so whatever PowerShell binds is handed to SetProperty as it is.
		/// </summary>
		[Parameter(Position = 3, Mandatory = true, HelpMessage = "New value.")]
		public object Value
		{
			get;
			set;
		}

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
			// The cast throws if the connection does not implement ISession2. There is no try
			// here, so that exception, like any from SetProperty, ends the record with an error
			// rather than a warning.
			var session = (global::RemoteDesktopManager.AddOn.ISession2)connection;

			// SetProperty's boolean result picks the branch. For example, Path "MetaInformation"
			// with Property "OS" is saved only if SetProperty returns true.
			if (session.SetProperty(Path, Property, Value))
			{
				ConnectionManager.SaveConnection(ConnectionManager.DataSource, connection);

				if (!NoRefresh)
					RemoteDesktopManagerCommunicator.RefreshConnections();
			}
			else
				WriteWarning(MsgResources.PowerShellCmdLetPathOrPropertyNotSet);
		}

	}
}
