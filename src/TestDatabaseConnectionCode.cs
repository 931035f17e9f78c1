/*
 * Outcomes of a database connection test; Ok is 1, not 0.
 */
namespace Daldevel.RemoteDesktopManager
{
    public enum TestDatabaseConnectionCode
    {
        EmptyConnectionString,
        Ok,
        UnableToConnectServer,
        UnableToConnectDatabase
    }
}
