/*
 * Phonebook type choices, from Default (0) to PhonebookTypeListProperty (4).
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum PhonebookTypeList
    {
        Default,
        FileSpecific,
        Embedded,
        Linked,
        PhonebookTypeListProperty
    }
}
