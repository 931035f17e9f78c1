using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Frames.Embedded;
using RemoteDesktopManager.AddOn;

namespace Daldevel.RemoteDesktopManager.Business.Connectors
{
    /// <summary>
    /// Opens an add-on entry in a tab: the add-on's own view is created when the frame is set up.
    /// </summary>
    public class EmbeddedAddOnConnector : EmbeddedConnector
    {
        private readonly ISessionAddOn sessionAddOn;

        public EmbeddedAddOnConnector(ISessionAddOn sessionAddOn)
        {
            this.sessionAddOn = sessionAddOn;
        }

        protected override FreEmbeddedView CreateFrame(EmbededConnectionResult result)
        {
            return new FreEmbeddedAddOn(result, this.sessionAddOn);
        }
    }
}
