using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Database Query session tool. No runner exists for it in this code, so running it does nothing.
    /// </summary>
    public class DatabaseQuerySessionToolConnectionTypeDescriptor : SessionToolConnectionTypeDescriptor
    {
        public DatabaseQuerySessionToolConnectionTypeDescriptor()
            : base("Database Query", SessionToolConnectionType.DatabaseQuery, Resources.SessionDatabaseSmall, Resources.SessionDatabaseLarge)
        {
        }

        public override BaseSessionToolRunner CreateRunner()
        {
            return null;
        }
    }
}
