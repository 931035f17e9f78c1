namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// Settings of a Dropbox session; it has none of its own. Clone is a shallow copy.
    /// </summary>
    public class DropBoxConnection : BaseConnection
    {
        public DropBoxConnection Clone()
        {
            return this.MemberwiseClone() as DropBoxConnection;
        }
    }
}
