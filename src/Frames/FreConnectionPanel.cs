using System.ComponentModel;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Base of the pages of the entry editor that show a part of the entry's settings for the
    /// entry's type: they keep the entry and the edit mode they were given.
    /// </summary>
    public class FreConnectionPanel : FreBase
    {
        #region Properties

        [DefaultValue(null)]
        public string ConnectionSubType { get; set; }

        public ConnectionType ConnectionType { get; set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected Connection Connection { get; private set; }

        protected ConnectionEditMode ConnectionEditMode { get; private set; }

        #endregion Properties

        #region Methods

        public void Initialize(Connection connection, ConnectionEditMode connectionEditMode)
        {
            Connection = connection;
            ConnectionEditMode = connectionEditMode;
        }

        public virtual void LoadConnectionInControls(Connection connection)
        {
            Connection = connection;
            SetControlStates();
        }

        public virtual void SetControlStates()
        {
        }

        #endregion Methods
    }
}
