/*
 * Holds the Id, Name and Path of a SkyDrive folder as plain settable properties, with a
 * parameterless constructor.
 */
namespace Daldevel.RemoteDesktopManager.Business.SkyDrive
{
    public class SkyDriveFolderSpec
    {
        public string Id
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        public string Path
        {
            get;
            set;
        }

        public SkyDriveFolderSpec()
        {

        }


    }
}
