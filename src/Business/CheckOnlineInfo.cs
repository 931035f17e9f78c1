/*
 * Bundles the identity, group name, connection type and check parameters of one connection for an
 * online check; only ConnectionIsAvailable can change after construction.
 */
using System;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class CheckOnlineInfo
    {
        /// <summary>
        /// Publicly settable, unlike the other properties, so a check result can be written back
        /// after the object is built.
        /// </summary>
        public ConnectionIsAvailable ConnectionIsAvailable
        {
            get; set;
        }

        public ConnectionType ConnectionType
        {
            get; private set;
        }

        public string GroupName
        {
            get; private set;
        }

        public IsOnlineParameters Parameters
        {
            get; private set;
        }

        public Guid ID
        {
            get; private set;
        }

        public CheckOnlineInfo(Guid id, string groupName, ConnectionType connectionType, IsOnlineParameters parameters)
        {
            ID = id;
            GroupName = groupName;
            Parameters = parameters;
            this.ConnectionType = connectionType;
        }
    }
}
