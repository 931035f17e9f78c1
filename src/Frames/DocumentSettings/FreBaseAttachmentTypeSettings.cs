using System.ComponentModel;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Frames.DocumentSettings
{
    /// <summary>
    /// Base of the frames that edit the settings of one kind of document attached to an entry.
    /// </summary>
    public class FreBaseAttachmentTypeSettings : FreBase
    {
        #region Properties

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DocumentTypeDescriptor ConnectionTypeDescriptor { get; set; }

        /// <summary>
        /// The document opens inside the program (in a tab) rather than in its own program.
        /// </summary>
        [DefaultValue(false)]
        public bool EmbeddedMode { get; set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected AttachmentItem Item { get; private set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected Form ParentDialog { get; private set; }

        #endregion Properties

        #region Methods

        public virtual void LoadConnectionInControls(AttachmentItem item, Form parentDialog)
        {
            Item = item;
            ParentDialog = parentDialog;
            SetControlStates();
        }

        /// <summary>
        /// Writes the fields into the attachment; false keeps the editor open.
        /// </summary>
        public virtual bool SaveConnectionFromControls(AttachmentItem item, DocumentConnectionType connectionType, string connectionSubType)
        {
            return true;
        }

        public virtual void SetControlStates()
        {
        }

        #endregion Methods
    }
}
