/*
 * Eighteen values from 0: None is 0, Name is 16 and SecurityGroup is 17. A new value added at the
 * end takes 18.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum SearchItemType
    {
        None,
        Domain,
        Username,
        Keywords,
        Host,
        CreationDate,
        ContactReference,
        Group,
        OS,
        LastUpdateDate,
        IsFavorite,
        Description,
        PasswordStrength,
        ConnectionType,
        Status,
        CustomField,
        Name,
        SecurityGroup
    }
}
