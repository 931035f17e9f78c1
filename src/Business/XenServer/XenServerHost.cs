/*
 * Holds data about one XenServer host: build, edition, memory, product details, and its storage
 * repositories and virtual machines. The two lists are created once and never replaced. Their
 * setters copy the incoming items into the existing list, so a reference taken earlier stays valid
 * and sees the new content.
 */
using System.Collections.Generic;

namespace Daldevel.RemoteDesktopManager.Business.XenServer
{
    public class XenServerHost
    {
        #region Variables
        private readonly List<XenServerStorageRepository> storageRepositories = new List<XenServerStorageRepository>();
        private readonly List<XenServerVirtualMachine> virtualMachines = new List<XenServerVirtualMachine>();
        #endregion

        #region Properties
        public string Build { get; set; }

        public string Description { get; set; }

        public string Edition { get; set; }

        public double MemoryFree { get; set; }

        public double MemoryTotal { get; set; }

        public string Name { get; set; }

        public string Product { get; set; }

        public string ProductDisplayName
        {
            get
            {
                // For example, Product "X", Version "V" and Build "B" give "X V (B)"; a null part
                // becomes an empty string.
                return string.Format("{0} {1} ({2})", Product, Version, Build);
            }
        }

        public List<XenServerStorageRepository> StorageRepositories
        {
            get
            {
                return storageRepositories;
            }
            set
            {
                // The list is cleared before AddRange, so passing null throws
                // ArgumentNullException and leaves the list empty.
                storageRepositories.Clear();
                storageRepositories.AddRange(value);
            }
        }

        public string Version { get; set; } 

        public List<XenServerVirtualMachine> VirtualMachines
        {
            get
            {
                return virtualMachines;
            }
            set
            {
                virtualMachines.Clear();
                virtualMachines.AddRange(value);
            }
        }
        #endregion
    }
}
