/*
 * Holds data about one XenServer virtual machine, taken from XenAPI types: name, description,
 * tags, OS version, power state, start time, allowed operations, template flag, and the XenRef
 * handle for the VM.
 */
using System;
using System.Collections.Generic;
using XenAPI;

namespace Daldevel.RemoteDesktopManager.Business.XenServer
{
    public class XenServerVirtualMachine
    {
        #region Properties
        public List<vm_operations> AllowedOperations { get; set; }

        public string Description { get; set; }

        public bool IsTemplate { get; set; }

        public string Name { get; set; }

        public string OsVersion { get; set; }

        public vm_power_state PowerState { get; set; }

        public string Tags { get; set; }

        /// <summary>
        /// The XenAPI reference that identifies this VM in later API calls.
        /// </summary>
        public XenRef<VM> VirtualMachineRef { get; set; }

        public DateTime StartTime { get; set; } 
        #endregion
    }
}
