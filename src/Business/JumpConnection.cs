/*
 * Holds the jump host settings of a connection: jump type, linked connection ID and a filter flag
 * that starts true.
 */
using System;
using System.ComponentModel;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class JumpConnection : BaseConnection
    {
        public JumpConnection()
        {
            this.FilterIsJumpHost = true;
        }

        public Guid ConnectionID { get; set; }

        [DefaultValue(true)]
        public bool FilterIsJumpHost { get; set; }

        [DefaultValue(JumpType.Default)]
        public JumpType JumpType { get; set; }

        public JumpConnection Clone()
        {
            // MemberwiseClone makes a shallow copy: value fields are copied, while any reference
            // fields inherited from BaseConnection are shared with the original.
            JumpConnection clone = MemberwiseClone() as JumpConnection;

            return clone;
        }

        public bool ShouldSerializeJumpConnectionID()
        {
            return this.JumpType == JumpType.LinkedConnection && this.ConnectionID != Guid.Empty;
        }
    }
}
