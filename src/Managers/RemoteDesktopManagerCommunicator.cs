using System;
using System.Collections;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// The client end of the IPC channel that the running program publishes (see
    /// RemoteDesktopManagerProxy.Start): a second start and the PowerShell snap-in pass their
    /// requests to the running instance through it.
    /// </summary>
    public static class RemoteDesktopManagerCommunicator
    {
        #region Fields

        private static readonly object syncRoot = new object();
        private static IpcClientChannel clientChannel;

        #endregion

        #region Constructors

        static RemoteDesktopManagerCommunicator()
        {
            ChannelClientName = "RDMClient";
            ChannelServerName = "RDMChannel";
            ChannelServerPath = "RDMRemoteObject";
        }

        #endregion

        #region Properties

        public static string ChannelClientName { get; set; }

        /// <summary>
        /// The port (pipe) name the running program listens on.
        /// </summary>
        public static string ChannelServerName { get; set; }

        /// <summary>
        /// The name of the remote object on that port.
        /// </summary>
        public static string ChannelServerPath { get; set; }

        private static IRemoteDesktopManagerProxy Proxy
        {
            get
            {
                lock (syncRoot)
                {
                    if (clientChannel == null)
                    {
                        IDictionary properties = new Hashtable();
                        properties["name"] = ChannelClientName;
                        clientChannel = new IpcClientChannel(properties, new BinaryClientFormatterSinkProvider());
                        ChannelServices.RegisterChannel(clientChannel, false);
                    }
                }
                var url = string.Format("ipc://{0}/{1}", ChannelServerName, ChannelServerPath);
                return (IRemoteDesktopManagerProxy)Activator.GetObject(typeof(IRemoteDesktopManagerProxy), url);
            }
        }

        #endregion

        #region Methods

        public static void CloseChannel()
        {
            lock (syncRoot)
            {
                if (clientChannel == null)
                {
                    return;
                }
                ChannelServices.UnregisterChannel(clientChannel);
                clientChannel = null;
            }
        }

        /// <summary>
        /// Asks the running program to close the entries named by the command line parameters.
        /// </summary>
        public static void CloseConnections(string[] parameters)
        {
            Proxy.CloseConnections(parameters);
        }

        /// <summary>
        /// Brings the running program forward and runs the command line of this start in it.
        /// </summary>
        public static void Open(string[] args)
        {
            if (args == null || args.Length == 0)
            {
                Proxy.Open();
            }
            else
            {
                Proxy.Open(args);
            }
        }

        public static void RefreshConnections()
        {
            Proxy.RefreshConnections();
        }

        public static void RefreshDataSources()
        {
            Proxy.RefreshDataSources();
        }

        #endregion
    }
}
