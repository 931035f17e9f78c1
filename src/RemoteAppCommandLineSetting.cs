namespace Daldevel.RemoteDesktopManager
{
    public enum RemoteAppCommandLineSetting
    {
        AllowAnyCommandLineArguments,
        AlwaysUseTheFollowingCommandLineArguments,
        DoNotAllowCommandLineArguments
    }
}
