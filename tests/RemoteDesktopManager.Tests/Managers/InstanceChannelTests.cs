/*
 * Starts the listening side of the single-instance channel with RecordingListener standing in for
 * the running program. It then sends a command line with RemoteDesktopManagerCommunicator.Open and
 * checks that the line arrives unchanged. A unique channel name keeps the test from reaching a
 * real instance. The finally block closes the channel, stops the listener and restores the name
 * even when an assertion fails.
 */
using System;
using Daldevel.RemoteDesktopManager.Managers;
using Xunit;

namespace RemoteDesktopManager.Tests.Managers
{
    public class InstanceChannelTests
    {
        /// <summary>
        /// Takes the running program's place at the end of the channel and keeps what it receives.
        /// </summary>
        public class RecordingListener : MarshalByRefObject, IRemoteDesktopManagerProxy
        {
            /// <summary>
            /// Static, so the test can read what arrived without holding the listener instance
            /// built from the type passed to Start.
            /// </summary>
            public static string[] Received;

            public void CloseConnections(string[] parameters) { }

            /// <summary>
            /// The overload without parameters records an empty array, so a call without arguments
            /// stays distinguishable from no call at all (null).
            /// </summary>
            public void Open() { Received = new string[0]; }

            public void Open(string[] parameters) { Received = parameters; }

            public void RefreshConnections() { }

            public void RefreshDataSources() { }
        }

        [Fact]
        public void ASecondStartPassesItsCommandLineToTheRunningInstance()
        {
            string serverName = RemoteDesktopManagerCommunicator.ChannelServerName;
            RemoteDesktopManagerCommunicator.ChannelServerName = "RDMTest" + Guid.NewGuid().ToString("N");
            try
            {
                // Start runs first so that a listener exists for Open to reach.
                RemoteDesktopManagerProxy.Start(typeof(RecordingListener));
                Assert.True(RemoteDesktopManagerProxy.IsStarted);

                RemoteDesktopManagerCommunicator.Open(new[] { "/Name:srv1", "/Group:A" });

                Assert.Equal(new[] { "/Name:srv1", "/Group:A" }, RecordingListener.Received);
            }
            finally
            {
                RemoteDesktopManagerCommunicator.CloseChannel();
                RemoteDesktopManagerProxy.Stop();
                RemoteDesktopManagerCommunicator.ChannelServerName = serverName;
            }
        }
    }
}
