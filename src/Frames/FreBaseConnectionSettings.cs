using System.ComponentModel;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Base of the settings frames of a session type in the entry editor: the editor loads the
    /// entry into the frame, and on OK the frame writes its fields back into the entry.
    /// </summary>
    public class FreBaseConnectionSettings : FreBase
    {
        #region Properties

        /// <summary>
        /// The entries edited together in a batch edit (null for a single entry).
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Connection[] BatchConnections { get; set; }

        public virtual bool CanCloseOnEscape
        {
            get { return true; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ConnectionTypeDescriptor ConnectionTypeDescriptor { get; set; }

        /// <summary>
        /// The sub type chosen in the frame, for types whose descriptor has none of its own.
        /// </summary>
        public virtual string ConnectionSubTypeDynamic
        {
            get { return null; }
        }

        public virtual string DefaultName
        {
            get { return Host; }
        }

        [DefaultValue(false)]
        public bool EmbeddedMode { get; set; }

        public virtual string Host
        {
            get { return string.Empty; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Connection Connection { get; private set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Form ParentDialog { get; private set; }

        [DefaultValue(0)]
        public int SubMode { get; set; }

        [DefaultValue(false)]
        public bool UseCredentialRepository { get; set; }

        #endregion Properties

        #region Methods

        public virtual void LoadConnectionInControls(Connection connection, Form parentDialog)
        {
            Connection = connection;
            ParentDialog = parentDialog;
            SetControlStates();
        }

        public virtual void NotifyNameChanged(string name)
        {
        }

        /// <summary>
        /// Writes the fields into the entry; false keeps the editor open.
        /// </summary>
        public virtual bool SaveConnectionFromControls(Connection connection, ConnectionType connectionType, string connectionSubType)
        {
            return true;
        }

        public virtual void SetControlStates()
        {
        }

        #endregion Methods
    }
}
