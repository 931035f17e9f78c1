namespace Daldevel.RemoteDesktopManager
{
    public enum PasswordGeneratorMode
    {
        Pattern,
        Strong,
        Pronounceable,
        SpecifiedSettings,
        HumanReadable
    }
}
