/*
 * Enumerates six actions for a credential entry, from None to Default.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum CredentialEntryAction
    {
        None,
        ViewDashboard,
        CopyPassword,
        View,
        Edit,
        Default
    }
}
