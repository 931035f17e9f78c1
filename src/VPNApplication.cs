/*
 * Applications or methods that can bring up a VPN, from Microsoft (0) to AddOn (8).
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum VPNApplication
    {
        Microsoft,
        Cisco,
        SonicWall,
        ExistingSession,
        SSH,
        Gateway,
        JumpHost,
        Phonebook,
        AddOn
    }
}
