using Lapointe.PowerShell.MamlGenerator.Attributes;
using System.Management.Automation;

namespace Daldevel.RemoteDesktopManager.Business.PS.Commands
{
    /// <summary>
    /// Close-RDMSession, the name without a dash of Close-RDM-Session: same parameters and
    /// behaviour.
    /// </summary>
    [Cmdlet(VerbsCommon.Close, "RDMSession", SupportsShouldProcess = true, SupportsTransactions = false),
    CmdletDescription("Close an opened session.", "You will be prompted to confirm the close."),
    Example(Code = @"PS C:\> Close-RDMSession -ID ""{00000000-0000-0000-0000-000000000000}"" -Force", Remarks = "Force close of the session with ID = \"{00000000-0000-0000-0000-000000000000}\"."),
    RelatedCmdlets(typeof(GetRDMSessionCommand), typeof(OpenRDMSessionCommand))]
    public class CloseRDMSessionCommand : CloseRDMSessionCommandClassic
    {
    }
}
