/*
 * Enumeration with one member, Default, which has the value 0.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum DamewareAuthentificationMode
    {
        Default
    }
}
