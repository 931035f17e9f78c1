using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management;
using Daldevel.RemoteDesktopManager.Business;
using System.Diagnostics;
using System.Threading;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// Static WMI helpers for a Hyper-V host. Most public entry points build and connect their own
    /// scope from a server name, so each call pays for a fresh connection.
    /// </summary>
    public static class HyperVManager
    {
        /// <summary>
        /// Returns null when no user name is given, which makes ManagementScope fall back to the
        /// caller's own credentials. The domain only applies together with a user name.
        /// </summary>
        public static ConnectionOptions CreateConnectionOptions(string userName, string domain, string password)
        {
            ConnectionOptions options = null;
            if (!string.IsNullOrEmpty(userName))
            {
                options = new ConnectionOptions {Username = userName, Password = password};

                if (!string.IsNullOrEmpty(domain))
                {
                    options.Authority = "ntlmdomain:" + domain;
                }
            }

            return options;
        }

        /// <summary>
        /// Looks the device up on a Msvm_ComputerSystem whose ElementName equals the local machine
        /// name, not the remote host the scope points to.
        /// </summary>
        public static ManagementObject GetHostSystemDevice(string deviceClassName, string deviceObjectElementName, ManagementScope scope)
        {
            string hostSystemName = Environment.MachineName;
            ManagementObject hostSystemDevice = GetSystemDevice(deviceClassName, deviceObjectElementName, hostSystemName, scope);

            return hostSystemDevice;
        }

        /// <summary>
        /// Get an object from HyperV.
        /// </summary>
        /// <param name="serverName">Name of the server from which the object must be taken.</param>
        /// <param name="elementName">Name of the element that must be taken from the server.</param>
        /// <param name="options">Login informations.</param>
        /// <param name="hyperVVersion">HyperV version.</param>
        /// <returns>Returns the management object of the element.</returns>
        public static ManagementObject GetManagementObject(string serverName, string elementName, ConnectionOptions options, HyperVVersion hyperVVersion)
        {
            // The returned object stays bound to this scope, so later method calls on it run
            // against the same connection.
            ManagementScope scope = new ManagementScope(GetWMIScope(serverName, hyperVVersion), options);
            scope.Connect();
            return GetTargetComputer(elementName, scope);
        }


        /// <summary>
        /// Walks every setting-data instance of the VM and returns the first allocation that
        /// matches, or null. The break only leaves the inner loop, so a match in a later
        /// setting-data instance replaces an earlier one.
        /// </summary>
        public static ManagementObject GetResourceAllocationsettingData(ManagementObject vm, UInt16 resourceType, string resourceSubType, string otherResourceType)
        {
            ManagementObject disk = null;

            ManagementObjectCollection vmSettings = vm.GetRelated("Msvm_VirtualSystemsettingData");
            foreach (ManagementObject vmSetting in vmSettings)
            {
                ManagementObjectCollection resources = vmSetting.GetRelated("Msvm_ResourceAllocationsettingData");
                foreach (ManagementObject resource in resources)
                {
                    // Type 1 ("Other") is matched on OtherResourceType, because those entries
                    // carry no sub type. Every other type is matched on ResourceSubType, and the
                    // third argument is ignored.
                    if (Convert.ToUInt16(resource["ResourceType"]) == resourceType)
                    {
                        if (resourceType == 1)
                        {
                            // ToString throws if the property is null on an entry of the matching
                            // type.
                            if (resource["OtherResourceType"].ToString() == otherResourceType)
                            {
                                disk = resource;
                                break;
                            }

                            continue;
                        }
                        
                        if (resource["ResourceSubType"].ToString() == resourceSubType)
                        {
                            disk = resource;
                            break;
                        }
                    }
                }
            }

            return disk;
        }

        /// <summary>
        /// Get the default ResourceAllocationSettingData for a given ResourceSubType.
        /// </summary>
        /// <param name="scope">Management scope.</param>
        /// <param name="resourceType">Resource type.</param>
        /// <param name="resourceSubType">Resource sub type.</param>
        /// <returns>Returns the default ManagementObject.</returns>
        public static ManagementObject GetResourceAllocationsettingDataDefault(ManagementScope scope, HyperVResourceType resourceType, string resourceSubType, string otherResourceType)
        {
            ManagementObject defaultRasd = null;

            string selectCommand;

            if (resourceType == HyperVResourceType.DisketteController)
            {
                // The diskette branch inserts otherResourceType without quotes or escaping, so the
                // caller must pass a value that is already valid WQL.
                selectCommand = string.Format("select * from Msvm_ResourcePool where ResourceType = '{0}' and ResourceSubType = null and OtherResourceType = {1}", (UInt16)resourceType, otherResourceType);
            }
            else
            {
                // The sub type is escaped so that quotes or backslashes in it cannot end the WQL
                // string literal.
                selectCommand = string.Format("select * from Msvm_ResourcePool where ResourceType = '{0}' and ResourceSubType ='{1}' and OtherResourceType = null", (UInt16)resourceType, EscapeWqlValue(resourceSubType));
            }

            using (ManagementObjectSearcher query = new ManagementObjectSearcher(scope, new ObjectQuery(selectCommand)))
            {
                using (ManagementObjectCollection resourcePoools = query.Get())
                {
                    // Zero or several matching pools give null instead of picking one at random.
                    if (resourcePoools.Count == 1)
                    {
                        foreach (ManagementObject resourcePool in resourcePoools)
                        {
                            using (ManagementObjectCollection allocationCapabilities = resourcePool.GetRelated("Msvm_AllocationCapabilities"))
                            {
                                foreach (ManagementObject allocationCapability in allocationCapabilities)
                                {
                                    using (ManagementObjectCollection settingsDefines = allocationCapability.GetRelationships("Msvm_SettingsDefineCapabilities"))
                                    {
                                        foreach (ManagementObject settingsDefine in settingsDefines)
                                        {
                                            if (Convert.ToInt16(settingsDefine["ValueRole"]) == 0)
                                            {
                                                // PartComponent holds an object path string, and a
                                                // new ManagementObject is bound to it. It is not
                                                // fetched here, so its properties load on first
                                                // access.
                                                defaultRasd = new ManagementObject(settingsDefine["PartComponent"].ToString());
                                                // Stops at the first default in this capability, but
                                                // a later capability may still overwrite it.
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return defaultRasd;
        }

        /// <summary>
        /// Get a service object from HyperV.
        /// </summary>
        /// <param name="serverName">Server name.</param>
        /// <param name="serviceName">Service name.</param>
        /// <param name="options">Login options.</param>
        /// <returns>Returns the service management object.</returns>
        public static ManagementObject GetServiceObject(string serverName, string serviceName, ConnectionOptions options, HyperVVersion hyperVVersion)
        {
            ManagementScope scope =
                new ManagementScope(GetWMIScope(serverName, hyperVVersion), options);

            scope.Connect();

            return GetServiceObject(scope, serviceName);
        }

        /// <summary>
        /// Get a service object from HyperV.
        /// </summary>
        /// <param name="scope">Scope take from the server.</param>
        /// <param name="serviceName">Name of the service to take.</param>
        /// <returns>Returns the service management object.</returns>
        public static ManagementObject GetServiceObject(ManagementScope scope, string serviceName)
        {
            // Connect is repeated here because this overload can be reached with a scope that was
            // never connected; on a scope that is already connected it has no effect.
            scope.Connect();

            ManagementPath p = new ManagementPath(serviceName);

            using (ManagementClass serviceClass = new ManagementClass(scope, p, null))
            {
                using (ManagementObjectCollection services = serviceClass.GetInstances())
                {
                    // Returns the first instance of the service class, or null if the class has
                    // none on the host.
                    return services.Cast<ManagementObject>().FirstOrDefault();
                }
            }
        }

        /// <summary>
        /// Lists devices linked to the VM through Msvm_SystemDevice, where the VM is the
        /// GroupComponent, and matches ElementName without regard to case. A device with a null
        /// ElementName would throw.
        /// </summary>
        public static ManagementObject GetSystemDevice(string deviceClassName, string deviceObjectElementName, string virtualMachineName, ManagementScope scope)
        {
            // If no VM has that name, targetComputer is null and GetRelated throws a
            // NullReferenceException.
            using (ManagementObject targetComputer = GetTargetComputer(virtualMachineName, scope))
            {
                using (ManagementObjectCollection diskDrives = targetComputer.GetRelated(deviceClassName, "Msvm_SystemDevice",null, null, "PartComponent", "GroupComponent", false, null))
                {
                    return diskDrives.Cast<ManagementObject>().FirstOrDefault(device => device["ElementName"].ToString().ToLower() == deviceObjectElementName.ToLower());
                }
            }
        }


        /// <summary>
        /// Get the target computer.
        /// </summary>
        /// <param name="elementName">Virtual machine name.</param>
        /// <param name="scope">Management scope.</param>
        /// <returns>Returns the computer or null.</returns>
        public static ManagementObject GetTargetComputer(string elementName, ManagementScope scope)
        {
            // ElementName is the display name, which need not be unique; if several VMs share it,
            // the first one WMI returns wins.
            string selectCommand = string.Format("select * from Msvm_ComputerSystem Where ElementName = '{0}'", EscapeWqlValue(elementName));
            using (ManagementObjectSearcher query = new ManagementObjectSearcher(scope, new ObjectQuery(selectCommand)))
            {
                using (ManagementObjectCollection computers = query.Get())
                {
                    return computers.Cast<ManagementObject>().FirstOrDefault();
                }

            }
        }
        /// <summary>
        /// Get the target computers.
        /// </summary>
        /// <param name="serverName">Server name.</param>
        /// <param name="options">Login information.</param>
        /// <returns>Returns a computer list.</returns>
        public static IEnumerable<HyperVVirtualMachine> GetTargetComputers(string serverName, ConnectionOptions options, HyperVVersion hyperVVersion)
        {
            ManagementScope scope = new ManagementScope(GetWMIScope(serverName, hyperVVersion), options);

            scope.Connect();

            return GetTargetComputers(scope);
        }
        /// <summary>
        /// Get the target computers.
        /// </summary>
        /// <param name="scope">Management scope.</param>
        /// <returns>Returns a computer list.</returns>
        public static IEnumerable<HyperVVirtualMachine> GetTargetComputers(ManagementScope scope)
        {
            using (ManagementObjectSearcher query = new ManagementObjectSearcher(scope, new ObjectQuery("select * from Msvm_ComputerSystem")))
            {
                using (ManagementObjectCollection computers = query.Get())
                {
                    foreach (ManagementObject computer in computers)
                    {
                        yield return new HyperVVirtualMachine(computer);
                    }
                }
            }
        }

        /// <summary>
        /// Get a thumbnail image of the virtual machine screen in RGB565 format.
        /// </summary>
        public static System.Drawing.Image GetThumbnail(string serverName, string elementName, ConnectionOptions options, HyperVVersion hyperVVersion)
        {
            // Opens up to three separate connections to the host: one for the VM, one for the
            // management service, and one for job polling.
            using (ManagementObject targetComputer = GetManagementObject(serverName, elementName, options, hyperVVersion))
            {
                if (targetComputer == null)
                {
                    return null;
                }

                using (ManagementObjectCollection ms = targetComputer.GetRelated("Msvm_VirtualSystemsettingData", "Msvm_SettingsDefineState", null, null, "SettingData", "ManagedElement", false, null))
                {
                    ManagementObject ms1 = ms.Cast<ManagementObject>().FirstOrDefault();
                    if (ms1 == null)
                    {
                        return null;
                    }

                    using (ManagementObject service = GetServiceObject(serverName, "Msvm_VirtualSystemManagementService", options, hyperVVersion))
                    {
                        using (ManagementBaseObject inParams = service.GetMethodParameters("GetVirtualSystemThumbnailImage"))
                        {
                            if (inParams == null)
                            {
                                return null;
                            }

                            // The width and height sent here must match what SaveImageData expects
                            // later, because both read the same options.
                            inParams["HeightPixels"] = OptionManager.Options.VirtualMachineThumbnailHeight;
                            inParams["WidthPixels"] = OptionManager.Options.VirtualMachineThumbnailWidth;
                            inParams["TargetSystem"] = ms1.Path.Path;

                            using (ManagementBaseObject outParams = service.InvokeMethod("GetVirtualSystemThumbnailImage", inParams, null))
                            {
                                if (outParams == null)
                                {
                                    return null;
                                }

                                // When the call returns Started, the image is read from the same
                                // output parameters only after the job reports Completed. A job
                                // that fails or stops gives null.
                                if ((HyperVReturnCode)outParams["ReturnValue"] == HyperVReturnCode.Started)
                                {
                                    if (JobCompleted(serverName, outParams, options, hyperVVersion))
                                    {
                                        return SaveImageData((byte[])outParams["ImageData"]);
                                    }
                                }
                                else if ((uint)outParams["ReturnValue"] == 0)
                                {
                                    return SaveImageData((byte[])outParams["ImageData"]);
                                }

                                return null;
                            }
                        }
                    }
                }
            }
        }

        private static Image SaveImageData(byte[] imageData)
        {
            // Builds a 16-bit RGB565 bitmap from the raw bytes. The buffer must hold at least
            // width × height × 2 bytes; for example, 160 × 120 needs 38400 bytes, or Marshal.Copy
            // throws.
            Bitmap saveBitmap = new Bitmap(OptionManager.Options.VirtualMachineThumbnailWidth, OptionManager.Options.VirtualMachineThumbnailHeight, PixelFormat.Format16bppRgb565);
            Rectangle saveRect = new Rectangle(0, 0, OptionManager.Options.VirtualMachineThumbnailWidth, OptionManager.Options.VirtualMachineThumbnailHeight);
            BitmapData bmpData = saveBitmap.LockBits(saveRect, ImageLockMode.WriteOnly, PixelFormat.Format16bppRgb565);
            // The copy assumes the bitmap stride equals width × 2. With an odd width, GDI+ pads
            // every row to 4 bytes, so the rows would shift.
            Marshal.Copy(imageData, 0, bmpData.Scan0, OptionManager.Options.VirtualMachineThumbnailWidth * OptionManager.Options.VirtualMachineThumbnailHeight * 2);
            saveBitmap.UnlockBits(bmpData);
            return saveBitmap;
        }

        /// <summary>
        /// The Msvm_VirtualSystemSettingData class is abstract and, therefore, maintains no instances. You cannot use the WMI Browser to directly access the attributes of this class because the 
        /// class does not contain any instances. However, the Msvm_VirtualSystemSettingData class is the subclass of many concrete classes that maintain instances. Every type of configuration-specific 
        /// virtual system setting data inherits from Msvm_VirtualSystemSettingData. Every virtual system must have zero or one instance of Msvm_VirtualSystemSettingData, passed to DefineSystem on 
        /// creation; might have many other instances.
        /// </summary>
        public static ManagementObject GetVirtualSystemSettingData(ManagementObject managementObject)
        {
            // Follows Msvm_SettingsDefineState to reach the VM's active setting data. Snapshot
            // setting data is linked by other associations and is not returned.
            using (ManagementObjectCollection atss = managementObject.GetRelated("Msvm_VirtualSystemSettingData", "Msvm_SettingsDefineState", null, null, "SettingData", "ManagedElement", false, null))
            {
                return atss.Cast<ManagementObject>().FirstOrDefault();
            }
        }

        /// <summary>
        /// Monitoring the Job means that we get a job object and read the JobState property, reacting on several specific states accordingly to show if the job succeeded or not.
        /// </summary>
        /// <param name="serverName">Name of the server from which the object must be taken.</param>
        /// <param name="outParams">Output parameters of WMI method to check if there is a joib ongoing</param>
        /// <param name="options">Login informations.</param>
        /// <returns>Returns the return informations of the state changed.</returns>
        public static bool JobCompleted(string serverName, ManagementBaseObject outParams, ConnectionOptions options, HyperVVersion hyperVVersion)
        {
            ManagementScope scope = new ManagementScope(GetWMIScope(serverName, hyperVVersion), options);
            scope.Connect();

            return JobCompleted(scope, outParams);
        }

        /// <summary>
        /// Monitoring the Job means that we get a job object and read the JobState property, reacting on several specific states accordingly to show if the job succeeded or not.
        /// </summary>
        /// <param name="scope">Scope take from the server.</param>
        /// <param name="outParams">Output parameters of WMI method to check if there is a joib ongoing</param>
        /// <returns>Returns the return informations of the state changed.</returns>
        public static bool JobCompleted(ManagementScope scope, ManagementBaseObject outParams)
        {
            bool jobCompleted = true;

            // Expects outParams to carry a Job path. Calling this for a result that did not start
            // a job passes a null path.
            string jobPath = (string)outParams["Job"];
            using (ManagementObject job = new ManagementObject(scope, new ManagementPath(jobPath), null))
            {
                job.Get();
                while ((HyperVJobState)job["JobState"] == HyperVJobState.Starting ||
                         ((HyperVJobState)job["JobState"] == HyperVJobState.Running))
                {
                    System.Threading.Thread.Sleep(1000);
                    job.Get();
                }

                HyperVJobState jobState = (HyperVJobState) job["JobState"];
                // Any final state other than Completed, including Killed, Exception or Terminated,
                // counts as failure.
                if (jobState != HyperVJobState.Completed)
                {
                    jobCompleted = false;
                }

                return jobCompleted;
            }
        }

        /// <summary>
        /// Changes the operational state of the Msvm_ComputerSystem instance.
        /// </summary>
        /// <param name="serverName">Name of the server from which the object must be taken.</param>
        /// <param name="elementName">Name of the element that must be taken from the server.</param>
        /// <param name="requestedState">The requested state from Msvm_ComputerSystem instance.</param>
        /// <param name="options">Login informations.</param>
        public static void RequestStateChange(string serverName, string elementName, HyperVRequestedState requestedState, ConnectionOptions options, HyperVVersion hyperVVersion)
        {
            using (ManagementObject targetComputer = GetManagementObject(serverName, elementName, options, hyperVVersion))
            {
                if (targetComputer == null)
                {
                    return;
                }

                // Fire and forget: the return code and any job the call reports are ignored, so
                // the state change may still be in progress or may have failed when this returns.
                using (ManagementBaseObject inParams = targetComputer.GetMethodParameters("RequestStateChange"))
                {
                    inParams["RequestedState"] = requestedState;
                    targetComputer.InvokeMethod("RequestStateChange", inParams, null);
                }
            }
        }

        /// <summary>
        /// Version 0 means "auto". It is resolved from the OS of this client, not of the host,
        /// where 6.2 and later select the v2 namespace.
        /// </summary>
        private static string GetWMIScope(string host, HyperVVersion hyperVVersion)
        {
            if ((int)hyperVVersion == 0)
            {
                Version oSVersion = Environment.OSVersion.Version;

                if (oSVersion.Major > 6 || (oSVersion.Major == 6 && oSVersion.Minor >= 2))
                {
                    hyperVVersion = HyperVVersion.V2;
                }
                else
                {
                    hyperVVersion = HyperVVersion.V1;
                }
            }

            string strScope;
            switch (hyperVVersion)
            {
                    case HyperVVersion.V2: 
                    strScope = @"\\{0}\root\virtualization\v2"; 
                    break;
                    default: 
                    strScope = @"\\{0}\root\virtualization"; 
                    break;
            }
            
            string path = string.Format(strScope, host);
            LogManager.LogDebug(path, DebugLevel.Debug);
            return path;
        }

        private static string EscapeWqlValue(string value)
        {
            // Backslash is doubled first so that the backslashes added for quotes are not doubled
            // again. For example, O'Brien\x becomes O\'Brien\\x.
            return value == null ? null : value.Replace("\\", "\\\\").Replace("'", "\\'");
        }
    }
}
