/*
 * Option for copying connections: whether to reset the group name.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public class ConnectionCopyParameter
    {
        public bool ResetGroupName { get; set; }
    }
}
