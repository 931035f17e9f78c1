/*
 * Extends the server instance settings with the IIS Application object.
 */
using Microsoft.Web.Administration;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class RDMSServerInstance : RDMSServerInstanceBase
    {
        public Application WebApplication { get; set; }
    }
}
