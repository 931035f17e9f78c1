/*
 * Describes the Windows Virtual PC entry type: a remote connection that opens only through the
 * external WindowsVirtualPCConnector and takes no credentials. It also exposes the per-user folder
 * where the virtual machines are kept.
 */
using System.IO;
using System;
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Windows Virtual PC entry type.
    /// </summary>
    public class WindowsVirtualPCConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public WindowsVirtualPCConnectionTypeDescriptor()
            : base("Windows Virtual PC", ConnectionType.WindowsVirtualPC, Resources.SessionVirtualPCSmall, Resources.SessionVirtualPCLarge)
        {
        }

        public override ConnectionCategory ConnectionCategory
        {
            get { return ConnectionCategory.RemoteConnection; }
        }

        public override bool SupportExternal
        {
            get { return true; }
        }

        public override BaseConnector CreateConnector(Connection connection, OpenConnectionMode openConnectionMode)
        {
            // Connection and mode are ignored; every open gets a new external connector.
            return new WindowsVirtualPCConnector();
        }

        public override bool SupportCredentials
        {
            get { return false; }
        }

        /// <summary>
        /// Folder where Windows Virtual PC keeps the machines of the current user.
        /// </summary>
        public static string VirtualMachineFolder
        {
            // Rebuilt on every read from the current user's local application data folder, for
            // example C:\Users\name\AppData\Local\Microsoft\Windows Virtual PC\Virtual Machines.
            // The verbatim string keeps the backslashes literal, and nothing checks that the
            // folder exists.
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"Microsoft\Windows Virtual PC\Virtual Machines"); }
        }
    }
}
