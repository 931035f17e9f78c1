namespace Daldevel.RemoteDesktopManager
{
    /// <summary>
    /// Values as stored in RemoteAppInfo.CommandLineSetting (0 disabled, 1 allow all, 2 required
    /// arguments).
    /// </summary>
    public enum RemoteAppCommandLineSetting
    {
        DoNotAllowCommandLineArguments,
        AllowAnyCommandLineArguments,
        AlwaysUseTheFollowingCommandLineArguments
    }
}
