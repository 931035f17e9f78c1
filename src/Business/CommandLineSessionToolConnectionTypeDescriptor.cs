/*
 * Describes the Command Line session tool, which shares the macro command line images and hands
 * each execution to a new CommandLineSessionToolRunner.
 */
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Command Line session tool.
    /// </summary>
    public class CommandLineSessionToolConnectionTypeDescriptor : SessionToolConnectionTypeDescriptor
    {
        public CommandLineSessionToolConnectionTypeDescriptor()
            : base("Command Line", SessionToolConnectionType.CommandLine, Resources.MacroScriptCommandLineSmall, Resources.MacroScriptCommandLineLarge)
        {
        }

        public override BaseSessionToolRunner CreateRunner()
        {
            return new CommandLineSessionToolRunner();
        }
    }
}
