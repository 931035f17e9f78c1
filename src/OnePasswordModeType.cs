/*
 * A single-member mode set: CredentialRedirection, value 0.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum OnePasswordModeType
    {
        CredentialRedirection
    }
}
