using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Base of the frames that edit the settings a session type lets a user or a machine override.
    /// </summary>
    public class FreBaseConnectionOverride : FreBase
    {
        #region Properties

        protected ConnectionOverrideMode OverrideMode { get; private set; }

        #endregion Properties

        #region Methods

        public virtual void LoadConnectionInControls(BaseConnectionOverride connectionOverride, ConnectionOverrideMode overrideMode)
        {
            OverrideMode = overrideMode;
        }

        public virtual void SaveConnectionFromControls(BaseConnectionOverride connectionOverride)
        {
        }

        #endregion Methods
    }
}
