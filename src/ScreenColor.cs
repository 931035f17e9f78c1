/*
 * Numbers follow declaration order, not bit depth: C16Bits is 0, C15Bits is 1.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum ScreenColor
    {
        C16Bits,
        C15Bits,
        C256,
        C24Bits,
        C32Bits
    }
}
