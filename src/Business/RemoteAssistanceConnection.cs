/*
 * Holds a remote assistance target: a Host and a RemoteAssistanceType mode, with no defaults set;
 * Clone returns a shallow MemberwiseClone copy.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public class RemoteAssistanceConnection : BaseConnection
    {
        public string Host { get; set; }
        public RemoteAssistanceType Mode { get; set; }

        public RemoteAssistanceConnection Clone()
        {
            var clone = MemberwiseClone() as RemoteAssistanceConnection;
            return clone;
        }
    }
}
