/*
 * Citrix encryption strength choices, with ordinals 0 to 4 in declaration order.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum CitrixEncryptionStrength
    {
        Basic,
        E128Bit,
        E128BitLogonOnly,
        E40Bit,
        E56Bit
    }
}
