/*
 * Connection that carries a ConnectionPlayList and can copy itself.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public class PlayListConnection : BaseConnection
    {
        public ConnectionPlayList ConnectionPlayList { get; set; }

        public PlayListConnection Clone()
        {
            // Shallow copy, so the clone shares the same ConnectionPlayList instance.
            PlayListConnection clone = MemberwiseClone() as PlayListConnection;

            return clone;
        }
    }
}
