/*
 * Fifteen data source kinds numbered 0 to 14 in declared order; Access is 0, AddOn is 14.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum DataSourceType
    {
        Access,
        SQLite,
        Web,
        RDMO,
        DropBox,
        MySQL,
        Xml,
        DOD,
        S3,
        MariaDB,
        RDMS,
        SQLServer,
        Ftp,
        Sftp,
        AddOn
    }
}
