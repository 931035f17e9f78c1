/*
 * Connection type that adds a file name and host to BaseConnection.
 */
using System;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class PCAnywhereConnection : BaseConnection
    {
        public string FileName { get; set; }

        public String Host { get; set; }

        /// <summary>
        /// Hides the base Clone with a shallow MemberwiseClone typed as this class.
        /// </summary>
        public new PCAnywhereConnection Clone()
        {
            PCAnywhereConnection tmp = MemberwiseClone() as PCAnywhereConnection;
            return tmp;
        }

        public PCAnywhereConnection() : base() { }
    }
}
