/*
 * Server instance settings for a new installation that add StateAutoStart, which the constructor
 * turns on; every other default comes from the base constructor.
 */
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.Web.Administration;
using System.Management;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class RDMSServerNewInstance : RDMSServerInstanceBase
    {
        public RDMSServerNewInstance()
        {
            this.StateAutoStart = true;
        }

        public bool StateAutoStart {get; set;}
    }
}
