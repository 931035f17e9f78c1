// Stand-in for the Mjollnir Live Connect client (SkyDrive): a file, folder or album of a SkyDrive.
namespace SkyDrive
{
    public class SkyDriveItem
    {
        public string Id { get; set; }
        public bool IsAlbum { get; set; }
        public bool IsFolder { get; set; }
        public string Name { get; set; }
    }
}
