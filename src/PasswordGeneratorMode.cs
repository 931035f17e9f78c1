/*
 * Password generation modes, from SpecifiedSettings (0) to HumanReadable (4).
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum PasswordGeneratorMode
    {
        SpecifiedSettings,
        Pattern,
        Strong,
        Pronounceable,
        HumanReadable
    }
}
