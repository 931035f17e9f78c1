/*
 * Holds the settings of one Radmin connection as auto-properties on BaseConnection; the
 * constructor turns phone book use off, and Clone returns a copy.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    using System.Drawing;

    using Daldevel.Utils;

    using Daldevel.RemoteDesktopManager.Managers;

    public class RadminConnection : BaseConnection
    {
        public RadminConnection()
        {
            this.UsePhoneBookFile = false;
        }

        public RadminColor Color { get; set; }

        public bool Fullscreen { get; set; }

        public string Host { get; set; }

        public RadminMode Mode { get; set; }

        public string PhonebookFileName { get; set; }

        public string Through { get; set; }

        public bool UsePhoneBookFile { get; set; }

        public RadminConnection Clone()
        {
            // MemberwiseClone makes a shallow copy, so the copy and the source share any
            // reference-typed members.
            var result = this.MemberwiseClone() as RadminConnection;
            return result;
        }
    }
}
