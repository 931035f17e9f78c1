using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.VPNTypeDescriptors;

namespace Daldevel.RemoteDesktopManager.Frames.VPN
{
    /// <summary>
    /// Base of the frames that edit the VPN settings of an entry for one kind of VPN. The VPN
    /// type descriptor creates the frame; the entry's VPN settings are loaded into it and saved
    /// back from it.
    /// </summary>
    public class FreVPNSettings : FreBase
    {
        #region Constructors

        public FreVPNSettings()
        {
        }

        public FreVPNSettings(ConnectionEditMode connectionEditMode, VPNTypeDescriptor typeDescriptor)
        {
            ConnectionEditMode = connectionEditMode;
            TypeDescriptor = typeDescriptor;
        }

        #endregion Constructors

        #region Properties

        public ConnectionEditMode ConnectionEditMode { get; private set; }

        public VPNTypeDescriptor TypeDescriptor { get; private set; }

        #endregion Properties

        #region Methods

        public virtual void LoadConnectionInControls(Connection connection)
        {
            SetControlStates();
        }

        /// <summary>
        /// Writes the fields into the entry's VPN settings; false keeps the editor open.
        /// </summary>
        public virtual bool SaveConnectionFromControls(Connection connection)
        {
            return true;
        }

        public virtual void SetControlStates()
        {
        }

        #endregion Methods
    }
}
