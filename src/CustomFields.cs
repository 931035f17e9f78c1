/*
 * Names custom fields; only one member, CustomField1, is defined.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum CustomFields
    {
        CustomField1
    }
}
