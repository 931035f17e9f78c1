/*
 * Thirteen document kinds numbered 0 to 12 in declared order; Default is 0, Certificate is 12.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum DocumentConnectionType
    {
        Default,
        File,
        PhoneBook,
        Document,
        Word,
        Excel,
        PowerPoint,
        Visio,
        OneNote,
        PDF,
        Image,
        Text,
        Certificate
    }
}
