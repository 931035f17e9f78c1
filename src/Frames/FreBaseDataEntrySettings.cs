using System.ComponentModel;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Forms;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Base of the frames that edit one kind of data in a data entry (a data entry can hold
    /// several kinds, each with its own frame and type information).
    /// </summary>
    public class FreBaseDataEntrySettings : FreBase
    {
        #region Fields

        private readonly System.Collections.Generic.List<string> auditEntries = new System.Collections.Generic.List<string>();

        #endregion Fields

        #region Properties

        /// <summary>
        /// What the frame changed in the entry, for the entry's log.
        /// </summary>
        [Browsable(false)]
        public System.Collections.Generic.List<string> AuditEntries
        {
            get { return this.auditEntries; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DataEntryConnectionTypeDescriptor ConnectionTypeDescriptor { get; set; }

        /// <summary>
        /// The name the editor proposes for a new entry (empty when the frame has none).
        /// </summary>
        public virtual string DefaultName
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// The data entry editor that shows the frame.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FrmConnectionDataEntry FrmConnectionDataEntry { get; set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected Connection Connection { get; private set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected DataEntryConnectionTypeInfo TypeInfo { get; private set; }

        #endregion Properties

        #region Methods

        public virtual void LoadConnectionInControls(Connection connection, DataEntryConnectionTypeInfo typeInfo, Form parentDialog)
        {
            Connection = connection;
            TypeInfo = typeInfo;
            SetControlStates();
        }

        /// <summary>
        /// Writes the fields into the entry's data of this kind; false keeps the editor open.
        /// </summary>
        public virtual bool SaveConnectionFromControls(Connection connection, DataEntryConnectionTypeInfo typeInfo)
        {
            return true;
        }

        public virtual void SetControlStates()
        {
        }

        #endregion Methods
    }
}
