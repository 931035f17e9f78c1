/*
 * Enumeration with one member, Password, which has the value 0.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum EmailAuthenticationType
    {
        Password
    }
}
