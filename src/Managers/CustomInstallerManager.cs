/*
 * Static helpers for custom installer work. CloneOptions makes an independent copy of an Option by
 * serializing it to a string and loading that string back as a new object, and GetImage picks the
 * small status icon to show for an installer.
 */
using System.Drawing;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.GZip;
using Daldevel.RemoteDesktopManager.Forms;
using Microsoft.Win32;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.Business.Options;
using RestSharp;
using Daldevel.RemoteDesktopManager.RDMOProxy;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class CustomInstallerManager
    {

        public static Option CloneOptions(Option value)
        {
            // The round trip through SerializationManager yields a fresh object graph, so changes
            // to the copy do not reach the original; members that the serializer skips are not
            // carried over.
            string config = SerializationManager.SaveObjectToString(value);
            Option result = (Option)SerializationManager.LoadObjectFromString(config, typeof(Option), false, null);
            return result;
        }




        public static Image GetImage(RDMOCustomInstaller rdmoCustomInstaller)
        {
            // A null installer and any status not listed below both get the blank image, so
            // callers always receive an image.
            if (rdmoCustomInstaller == null)
            {
                return Resources.Blank;
            }

            switch (rdmoCustomInstaller.Status)
            {

                case CustomInstallerStatus.Created:
                    return Resources.CustomInstallerCreatedSmall;
                case CustomInstallerStatus.InProgress:
                    return Resources.CustomInstallerInProgressSmall;
                    
                case CustomInstallerStatus.Fail:
                    return Resources.CustomInstallerFailSmall;
                    
                case CustomInstallerStatus.Success:
                    return Resources.CustomInstallerSuccessSmall;
                    
                default:
                    return Resources.Blank;


            }



          

        }
    }
}
