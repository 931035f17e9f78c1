
/*
 * Declares an override type that adds nothing to its base class.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public class RDPConnectionOverride2 : BaseConnectionOverride
    {
        public RDPConnectionOverride2()
            : base()
        {

        }
    }
}
