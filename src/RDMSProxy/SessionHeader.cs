using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace Daldevel.RemoteDesktopManager.RDMSProxy
{
    /// <summary>
    /// The SOAP header that carries the session key given at sign-in.
    /// </summary>
    [XmlType(Namespace = RDMSServices.Namespace)]
    [XmlRoot(Namespace = RDMSServices.Namespace, IsNullable = false)]
    public class SessionHeader : SoapHeader
    {
        public string s;
    }
}
