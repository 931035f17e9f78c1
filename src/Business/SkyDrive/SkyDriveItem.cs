namespace Daldevel.RemoteDesktopManager.Business.SkyDrive
{
    /// <summary>
    /// A file, folder or album of a cloud drive listing, as the drive's service describes it.
    /// </summary>
    public class SkyDriveItem
    {
        public string Id { get; set; }

        public bool IsAlbum
        {
            get { return this.Type == "album"; }
        }

        public bool IsFolder
        {
            get { return this.Type == "folder"; }
        }

        public string Name { get; set; }

        public long Size { get; set; }

        /// <summary>
        /// The service's kind of item: "folder", "album", or a file kind such as "file" or "photo".
        /// </summary>
        public string Type { get; set; }
    }
}
