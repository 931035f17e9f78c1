namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// Settings of an Amazon S3 session; it has none of its own. Clone is a shallow copy.
    /// </summary>
    public class S3Connection : BaseConnection
    {
        public S3Connection Clone()
        {
            return this.MemberwiseClone() as S3Connection;
        }
    }
}
