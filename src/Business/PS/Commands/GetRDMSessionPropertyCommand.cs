/*
 * Get-RDMProperty reads one property of a session through the ISession2 interface, addressed by an
 * optional Path and a Property name. Value-type results are written as they are, any other object
 * is written as its ToString() text, and a null result writes nothing. Any failure during the
 * lookup becomes a warning rather than a terminating error.
 */
using System;
using System.Management.Automation;
using RemoteDesktopManager.AddOn;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Lapointe.PowerShell.MamlGenerator.Attributes;

namespace Daldevel.RemoteDesktopManager.Business.PS.Commands
{
	[Cmdlet(VerbsCommon.Get, "RDMProperty", SupportsShouldProcess = false, SupportsTransactions = false)]
	[Example(Code = @"PS C:\> Get-RDMSessionProperty -ID ""{00000000-0000-0000-0000-000000000000}"" -Property ""Group""", Remarks ="Get the Group value from the session with ID = \"{00000000-0000-0000-0000-000000000000}\".")]
	[Example(Code = @"PS C:\> Get-RDMSessionProperty ""{00000000-0000-0000-0000-000000000000}"" ""MetaInformation"" ""OS""", Remarks ="Get the MetaInformation.OS value from the session with ID = \"{00000000-0000-0000-0000-000000000000}\".")]
	[Example(Code = @"PS C:\> $list = Get-RDMSession; Get-RDMSessionProperty -ID $list[1].ID -Path ""MetaInformation"" -Property ""OS""", Remarks ="Retrieves the list of available sessions and then returns MetaInformation.OS value of the the second element in the list.")]
	[CmdletDescription("Get the value of property given a session ID and path.", "Protected values will always return null.\r\nNon value types will always return \".ToString()\".")]
	[RelatedCmdlets(typeof(GetRDMSessionCommand), typeof(SetRDMSessionPropertyCommand))]
	public class GetRDMSessionPropertyCommand : BaseCommand
	{
		[Parameter(Position = 0, Mandatory = true, ValueFromPipeline = true, HelpMessage = "Specifies the GUID of the session to get the password from.\r\n\r\nMust be a valid GUID, in the form {00000000-0000-0000-0000-000000000000}.")]
		public Guid ID { get; set; }

		/// <summary>
		/// Path may be null or empty for a top-level property and is handed to GetProperty
		/// unchanged. For example, Path "MetaInformation" with Property "OS" reads
		/// MetaInformation.OS.
		/// </summary>
		[Parameter(Position = 1, Mandatory = false, HelpMessage = "The path to the property being read (refernce RDM export xml). If top level property do not sepcify parameter or pass empty string [\"\"] or $null")]
		public string Path { get; set; }

		[Parameter(Position = 2, Mandatory = true, HelpMessage = "Property to read(get).")]
		public string Property { get; set; }
		
		protected override void ProcessRecord()
		{
			Connection c = ConnectionManager.FindConnection(ID);
			
			if (c == null)
			{
				WriteWarning(MsgResources.PowerShellCmdLetConnectionNotFound);
				return;
			}

			// The Connection is assigned directly to ISession2, so the lookup below goes through
			// that add-on interface.
			ISession2 s = c;
			try
			{
				var v = s.GetProperty(Path, Property);

				// A null value produces neither output nor warning, so the caller sees only an
				// empty pipeline.
				if(v == null)
					return;

				// IsValueType is tested on the runtime type. An int or bool stays typed, while a
				// string or nested object becomes text, so anything piped onward from such a
				// result is a string.
				WriteObject(v.GetType().IsValueType ? v : v.ToString());
			}
			catch
			{
				// The bare catch turns every exception from GetProperty, whatever its cause, into
				// this one warning.
				WriteWarning(MsgResources.PowerShellCmdLetPathOrPropertyNotFound);
			}
		}
	}
}
