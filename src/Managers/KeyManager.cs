/*
 * Holds a fixed GUID string that callers use as an identifying key value.
 */
using Daldevel.RemoteDesktopManager;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Business;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Web;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class KeyManager
    {
        /// <summary>
        /// Returns the same constant string on every call.
        /// </summary>
        public static string OptionMruKeyValue()
        {
            return "{974BC538-635E-4f80-A0C1-5B31ECC31C84}";
        }
    }
}
