/*
 * Chooses the embedded frame for a VNC connection. The UltraVNC embedded type needs the add-on to
 * be installed. When it is, the frame class depends on whether the process runs as x86 or x64.
 * When it is not, the user is shown the install prompt and no frame is returned. Every other
 * embedded type uses the general VNC frame.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Frames.Embedded;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business.Connectors
{
    public class EmbeddedVNCConnector : EmbeddedConnector
    {
        protected override FreEmbeddedView CreateFrame(EmbededConnectionResult result)
        {
            if (result.Connection.VNC.VNCEmbeddedType == VNCEmbeddedType.UltraVNC)
            {
                if (VNCManager.IsUltraVNCInstalled())
                {
                    // The x86 check comes first. A process that reports neither x86 nor x64 falls
                    // past both branches and ends at the final null.
                    if (SystemUtils.RunningInX86)
                    {
                        return new FreEmbeddedUltraVnc(result);
                    }
                    else if (SystemUtils.RunningInX64)
                    {
                        return new FreEmbedded32UltraVncCmd(result);
                    }
                }
                else
                {
                    // No frame is built here. The caller gets null after the user is shown what
                    // must be installed.
                    UIManager.ShowRequiredInstall(MsgResources.UltraVNCAddOnMustBeInstalledBeforeUsingThisConfiguration, "http://addons.example/Home/AddOn", Resources.UltraVNCLarge);
                    return null;
                }
            }
            else
            {
                return new FreEmbeddedVNC(result);
            }

            return null;
        }
    }
}
