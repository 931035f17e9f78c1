using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Base of the frames that edit the settings of one kind of document entry.
    /// </summary>
    public class FreBaseDocumentTypeSettings : FreBase
    {
        #region Fields

        private readonly List<string> auditEntries = new List<string>();

        #endregion Fields

        #region Properties

        /// <summary>
        /// What the frame changed in the entry, for the entry's log.
        /// </summary>
        [Browsable(false)]
        public List<string> AuditEntries
        {
            get { return this.auditEntries; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DocumentTypeDescriptor ConnectionTypeDescriptor { get; set; }

        /// <summary>
        /// The name the editor proposes for a new entry (empty when the frame has none).
        /// </summary>
        public virtual string DefaultName
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// The document opens inside the program (in a tab) rather than in its own program.
        /// </summary>
        [DefaultValue(false)]
        public bool EmbeddedMode { get; set; }

        [DefaultValue(0)]
        public int SubMode { get; set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected Connection Connection { get; private set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected Form ParentDialog { get; private set; }

        #endregion Properties

        #region Methods

        public virtual void FocusContent()
        {
            SelectNextControl(this, true, true, true, false);
        }

        public virtual void LoadConnectionInControls(Connection connection, Form parentDialog)
        {
            Connection = connection;
            ParentDialog = parentDialog;
            SetControlStates();
        }

        /// <summary>
        /// Writes the fields into the entry; false keeps the editor open.
        /// </summary>
        public virtual bool SaveConnectionFromControls(Connection connection, DocumentConnectionType connectionType, string connectionSubType)
        {
            return true;
        }

        public virtual void SetControlStates()
        {
        }

        #endregion Methods
    }
}
