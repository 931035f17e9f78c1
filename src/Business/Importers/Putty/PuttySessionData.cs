/*
 * One session value, serialized as XML element "s", with its name, registry value kind and data as
 * one-letter attributes.
 */
using System.Xml.Serialization;
using Microsoft.Win32;

namespace Daldevel.RemoteDesktopManager.Business.Importers.Putty
{
    [XmlType("s")]
    public class PuttySessionData
    {
        [XmlAttribute("n")]
        public string Name { get; set; }
        [XmlAttribute("t")]
        public RegistryValueKind Type { get; set; }
        [XmlAttribute("d")]
        public string Data { get; set; }
    }
}
