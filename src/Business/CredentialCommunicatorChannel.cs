using System;
using System.Collections;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The client IPC channel shared by the credential communicators, registered once.
    /// </summary>
    internal static class CredentialCommunicatorChannel
    {
        private static readonly object syncRoot = new object();
        private static IpcClientChannel channel;

        public static ICredentialProvider GetProvider(string serverName, string serverPath)
        {
            lock (syncRoot)
            {
                if (channel == null)
                {
                    IDictionary properties = new Hashtable();
                    properties["name"] = "CredentialClient";
                    channel = new IpcClientChannel(properties, null);
                    // Registering a second channel with the same name throws, so the static field
                    // keeps registration to once per process.
                    ChannelServices.RegisterChannel(channel, false);
                }
            }
            // GetObject only builds a proxy; an unreachable server shows up at the first call made
            // through it.
            return (ICredentialProvider)Activator.GetObject(typeof(ICredentialProvider), string.Format("ipc://{0}/{1}", serverName, serverPath));
        }
    }
}
