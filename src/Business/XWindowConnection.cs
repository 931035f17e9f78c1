/*
 * Connection settings that record only a file name; Clone returns a shallow MemberwiseClone copy
 * of all fields.
 */
using Daldevel.RemoteDesktopManager.Managers;
using System.Xml.Serialization;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class XWindowConnection : BaseConnection
    {
        public string FileName
        {
            get;
            set;
        }

        public XWindowConnection Clone()
        {
            XWindowConnection value = MemberwiseClone() as XWindowConnection;
            return value;
        }
    }
}
