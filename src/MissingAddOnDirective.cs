/*
 * Choices for handling an add-on that is missing.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum MissingAddOnDirective
    {
        DoNothing,
        AlwaysAsk,
        AutoInstall,
        ShowDialog
    }
}
