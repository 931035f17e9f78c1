/*
 * Summarizes a connection without a Data payload: name, group, description, an int type plus a
 * string subtype, raw image bytes, and flags for an inherited security group and a shared
 * template.
 */
using System;

namespace Daldevel.RemoteDesktopManager.RDMOProxy
{
    /// <summary>
    /// Data exchanged with the online web service.
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlType(Namespace = RDMServices.Namespace)]
    public class RDMOConnectionMetaData
    {
        public string ConnectionSubType { get; set; }

        public int ConnectionType { get; set; }

        public string Description { get; set; }

        public string Group { get; set; }

        public byte[] Image { get; set; }

        public string Name { get; set; }

        public bool SecurityGroupInherited { get; set; }

        public bool SharedTemplate { get; set; }
    }
}
