/*
 * PowerShell cmdlet Get-RDM-Property. It reads one property of a connection through the ISession2
 * add-on interface, addressed by an optional Path and a property name. A null result writes
 * nothing. Value-type results go out as they are, and all other results go out as their ToString
 * text. Any exception raised while reading is reported as a path-or-property warning.
 */
using System.Management.Automation;

using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Lapointe.PowerShell.MamlGenerator.Attributes;

namespace Daldevel.RemoteDesktopManager.Business.PS.Commands
{

	[Cmdlet(VerbsCommon.Get, "RDM-Property", SupportsShouldProcess = false, SupportsTransactions = false)]
	[CmdletDescription("Get the value of property given a session ID and path.", "Protected values will always return null.\r\nNon value types will always return \".ToString()\".")]
	[RelatedCmdlets(typeof(GetRDMSessionCommand), typeof(SetRDMPropertyCommand))]

	[Example(Code = "PS C:\\> Get-RDM-Property \"{00000000-0000-0000-0000-000000000000}\" \"MetaInformation\" \"OS\"", Remarks = "Get the MetaInformation.OS value from the session with ID = \"{00000000-0000-0000-0000-000000000000}\".")]
	[Example(Code = "PS C:\\> Get-RDM-Property -ID \"{00000000-0000-0000-0000-000000000000}\" -Property \"Group\"", Remarks = "Get the Group value from the session with ID = \"{00000000-0000-0000-0000-000000000000}\".")]
	[Example(Code = "PS C:\\> $list = Get-RDM-Session; Get-RDM-Property -ID $list[1].ID -Path \"MetaInformation\" -Property \"OS\"", Remarks = "Retrieves the list of available sessions and then returns MetaInformation.OS value of the the second element in the list.")]
	public class GetRDMPropertyCommand : BaseCommand
	{
		[Parameter(Position = 0, Mandatory = true, ValueFromPipeline = true, HelpMessage = @"Specifies the GUID of the session to get the password from.

Must be a valid GUID, in the form {00000000-0000-0000-0000-000000000000}.")]
		public System.Guid ID
		{
			get;
			set;
		}

		/// <summary>
		/// Optional. Left unset, it reaches GetProperty as null, which the help text describes as
		/// meaning a top-level property.
		/// </summary>
		[Parameter(Position = 1, Mandatory = false, HelpMessage = "The path to the property being read (refernce RDM export xml). If top level property do not sepcify parameter or pass empty string [\"\"] or $null")]
		public string Path
		{
			get;
			set;
		}

		[Parameter(Position = 2, Mandatory = true, HelpMessage = "Property to read(get).")]
		public string Property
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
			// The explicit cast throws if the connection does not implement ISession2. It sits
			// outside the try, so that failure is not turned into the warning below.
			var session = (global::RemoteDesktopManager.AddOn.ISession2)connection;

			try
			{
				var prop = session.GetProperty(Path, Property);

				// A null value is neither written nor warned about, so the caller receives
				// nothing.
				if (prop == null)
					return;

				// An int or an enum value is written as that type. A reference value such as a
				// nested object is written as its ToString() string.
				WriteObject(prop.GetType().IsValueType ? prop : prop.ToString());
			}
			catch
			{
				// The catch takes any exception, so a wrong Path, a wrong Property or a failing
				// ToString all produce the same warning.
				WriteWarning(MsgResources.PowerShellCmdLetPathOrPropertyNotFound);
			}
		}

	}
}
