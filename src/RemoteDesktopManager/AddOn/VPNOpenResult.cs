using System.Diagnostics;

namespace RemoteDesktopManager.AddOn
{
    /// <summary>
    /// Whether a VPN add-on opened its connection, under which name and through which process.
    /// </summary>
    public class VPNOpenResult
    {
        public VPNOpenResult(bool isOpened, string vpnName, Process process)
        {
            this.IsOpened = isOpened;
            this.VPNName = vpnName;
            this.Process = process;
        }

        public bool IsOpened { get; private set; }

        public Process Process { get; private set; }

        public string VPNName { get; private set; }
    }
}
