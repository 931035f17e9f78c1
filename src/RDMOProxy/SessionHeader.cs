using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace Daldevel.RemoteDesktopManager.RDMOProxy
{
    /// <summary>
    /// The SOAP header that carries the session key given at sign-in.
    /// </summary>
    [XmlType(Namespace = RDMServices.Namespace)]
    [XmlRoot(Namespace = RDMServices.Namespace, IsNullable = false)]
    public class SessionHeader : SoapHeader
    {
        public string s;
    }
}
