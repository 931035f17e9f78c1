/*
 * Twelve jump message kinds numbered 0 to 11; UnInitialized is 11, not 0.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum JumpMessageType
    {
        Text,
        Session,
        SessionClose,
        Focus,
        Invalid,
        ChannelClose,
        ChannelOpen,
        Log,
        LogOff,
        Acknowledge,
        QuickScript,
        UnInitialized
    }
}
