/*
 * Carries one to-do item to and from the server web service; ID is a plain Guid, so it always
 * holds a value, Guid.Empty if never set.
 */
using System;

namespace Daldevel.RemoteDesktopManager.RDMSProxy
{
    /// <summary>
    /// Data exchanged with the server web service.
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlType(Namespace = RDMSServices.Namespace)]
    public class RDMSTodo
    {
        public Guid? ConnectionID { get; set; }

        public string Data { get; set; }

        public DateTime? DueDate { get; set; }

        public Guid ID { get; set; }

        public string Name { get; set; }

        public Guid? PrimaryTodoUsersID { get; set; }

        /// <summary>
        /// Priority is a bare int; this class checks no range on it.
        /// </summary>
        public int? Priority { get; set; }

        public Guid? UserInfoID { get; set; }
    }
}
