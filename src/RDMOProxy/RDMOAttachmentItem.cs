/*
 * Describes one attachment tied to a connection through ConnectionID, with its own ID. It holds
 * metadata only: title, description, file name, size, author, creation time and a privacy flag.
 */
using System;

namespace Daldevel.RemoteDesktopManager.RDMOProxy
{
    /// <summary>
    /// Data exchanged with the online web service.
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlType(Namespace = RDMServices.Namespace)]
    public class RDMOAttachmentItem
    {
        public Guid ConnectionID { get; set; }

        public string CreatedBy { get; set; }

        public DateTime CreationDateTime { get; set; }

        public string Description { get; set; }

        public string FileName { get; set; }

        /// <summary>
        /// This is an int, so a size above int.MaxValue bytes cannot be stored.
        /// </summary>
        public int FileSize { get; set; }

        public Guid ID { get; set; }

        public bool IsPrivate { get; set; }

        public string Title { get; set; }
    }
}
