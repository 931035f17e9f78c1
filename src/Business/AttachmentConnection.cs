using System.Collections.Generic;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// Represents a group of connection attachment.
    /// </summary>
    public class AttachmentConnection
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AttachmentConnection"/> class.
        /// </summary>
        public AttachmentConnection()
        {
            Items = new List<AttachmentItem>();
        }

        /// <summary>
        /// Gets the attachment items.
        /// </summary>
        public List<AttachmentItem> Items
        {
            get; set;
        }
    }
}
