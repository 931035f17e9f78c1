/*
 * Carries one connection's data as an XML-serialized object for the web-service proxy. Value-type
 * properties such as counts, Guids and flags are always written, and a missing element on read
 * leaves 0, false or Guid.Empty.
 */
using System;

namespace Daldevel.RemoteDesktopManager.RDMSProxy
{
    /// <summary>
    /// Data exchanged with the server web service.
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlType(Namespace = RDMSServices.Namespace)]
    public class RDMOConnectionInfo
    {
        public int AttachmentCount { get; set; }

        public int AttachmentPrivateCount { get; set; }

        public int ConnectionType { get; set; }

        public string Data { get; set; }

        public string Group { get; set; }

        public Guid ID { get; set; }

        /// <summary>
        /// Serialized by member name, e.g. AddUpdate, so an unrecognised name coming from the
        /// service makes deserialization fail.
        /// </summary>
        public IntelligentCacheAction IntelligentCacheAction { get; set; }

        public RDMOConnectionMetaData MetaData { get; set; }

        public string Name { get; set; }

        public Guid SecurityGroup { get; set; }

        public bool SecurityGroupInherited { get; set; }

        public int TodoOpenCount { get; set; }
    }
}
