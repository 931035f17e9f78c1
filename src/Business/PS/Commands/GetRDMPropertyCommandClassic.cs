/*
 * Reads one property of a session, given the session's GUID, an optional path and a property name,
 * and writes its value. The session found by the connection manager is cast to ISession2, whose
 * GetProperty performs the lookup. Value types are written unchanged and other objects as their
 * ToString text. A null result writes nothing, and an exception from the lookup becomes a
 * path-or-property-not-found warning.
 */
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Lapointe.PowerShell.MamlGenerator.Attributes;
using System;
using System.Management.Automation;

namespace Daldevel.RemoteDesktopManager.Business.PS.Commands
{
    [Cmdlet(VerbsCommon.Get, "RDM-Property", SupportsShouldProcess = false, SupportsTransactions = false),
    CmdletDescription("Get the value of property given a session ID and path.", "Protected values will always return null.\r\nNon value types will always return \".ToString()\"."),
    Example(Code = @"PS C:\> Get-RDM-Property ""{00000000-0000-0000-0000-000000000000}"" ""MetaInformation"" ""OS""", Remarks = "Get the MetaInformation.OS value from the session with ID = \"{00000000-0000-0000-0000-000000000000}\"."),
    Example(Code = @"PS C:\> $list = Get-RDMSession; Get-RDM-Property -ID $list[1].ID -Path ""MetaInformation"" -Property ""OS""", Remarks = "Retrieves the list of available sessions and then returns MetaInformation.OS value of the the second element in the list."),
    Example(Code = @"PS C:\> Get-RDM-Property -ID ""{00000000-0000-0000-0000-000000000000}"" -Property ""Group""", Remarks = "Get the Group value from the session with ID = \"{00000000-0000-0000-0000-000000000000}\"."),
    RelatedCmdlets(typeof(GetRDMSessionCommandClassic), typeof(SetRDMPropertyCommandClassic))]
    public class GetRDMPropertyCommandClassic : BaseCommand
    {
        [Parameter(Position = 0, Mandatory = true, ValueFromPipeline = true, HelpMessage = "Specifies the GUID of the session to get the password from.\r\n\r\nMust be a valid GUID, in the form {00000000-0000-0000-0000-000000000000}.")]
        public Guid ID { get; set; }

        /// <summary>
        /// Optional; if it is not bound it stays null and is passed to GetProperty unchanged.
        /// </summary>
        [Parameter(Position = 1, Mandatory = false, HelpMessage = "The path to the property being read (refernce RDM export xml). If top level property do not sepcify parameter or pass empty string [\"\"] or $null")]
        public string Path { get; set; }

        [Parameter(Position = 2, Mandatory = true, HelpMessage = "Property to read(get).")]
        public string Property { get; set; }
        protected override void ProcessRecord()
        {
            var session = Managers.ConnectionManager.FindConnection(ID);
            if (session == null)
            {
                WriteWarning(MsgResources.PowerShellCmdLetConnectionNotFound);
                return;
            }

            // This is a direct cast placed outside the try block, so if the connection does not
            // implement ISession2 the InvalidCastException is not turned into the warning below.
            var s = (global::RemoteDesktopManager.AddOn.ISession2)session;
            try
            {
                var result = s.GetProperty(Path, Property);
                // A null value writes nothing and raises no warning.
                if (result == null)
                    return;

                // For example, an int or a bool is written unchanged, while a string, a list or
                // any other reference type is written as its ToString() text.
                WriteObject(result.GetType().IsValueType ? result : result.ToString());
            }
            catch {
                WriteWarning(MsgResources.PowerShellCmdLetPathOrPropertyNotFound);
            }
        }
    }
}
