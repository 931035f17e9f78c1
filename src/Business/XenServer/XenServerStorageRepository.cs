/*
 * Holds the name, description, capacity and used space of one XenServer storage repository.
 */
namespace Daldevel.RemoteDesktopManager.Business.XenServer
{
    public class XenServerStorageRepository
    {
        #region Properties
        public long Capacity { get; set; }

        public string Description { get; set; }

        public string Name { get; set; }

        public long Used { get; set; } 
        #endregion
    }
}
