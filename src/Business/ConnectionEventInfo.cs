/*
 * Holds the settings of one connection event action: the command line or script to run, an
 * optional prompt and pass code, and flags for waiting, elevation, 64-bit execution and the
 * working directory. The constructor starts every string empty rather than null, turns on the
 * default working directory and sets Timeout to 60.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public class ConnectionEventInfo
    {
        public ConnectionEventInfo()
        {
            CommandLine = string.Empty;
            PromptMessage = string.Empty;
            ScriptFileName = string.Empty;
            PassCode = string.Empty;
            UseDefaultWorkingDirectory = true;
            Timeout = 60;
        }

        public string CommandLine { get; set; }
        public ConnectionEventType EventType { get; set; }
        public int Pause { get; set; }
        public string PassCode { get; set; }
        public string PromptMessage { get; set; }
        public bool RunAsAdmin { get; set; }
        public bool RunIn64Bits { get; set; }
        public string ScriptFileName { get; set; }
        public int Timeout { get; set; }
        public bool UseDefaultWorkingDirectory { get; set; }
        public bool WaitForExit { get; set; }
    }
}
