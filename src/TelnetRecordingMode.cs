/*
 * How a Telnet session is recorded; NoRecording is the last value, 3.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum TelnetRecordingMode
    {
        SpecificFileName,
        SpecificLogFileName,
        ContextMenu,
        NoRecording
    }
}
