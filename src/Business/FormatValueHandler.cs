/*
 * Delegate for callbacks that turn a string value, given its property name, into an object.
 */
namespace Daldevel.RemoteDesktopManager.Business {
    public delegate object FormatValueHandler(string value, string propertyName);
}
