using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Base of the frames that edit a quick script of one kind, sent to the agent of the chosen
    /// entries.
    /// </summary>
    public class FreBaseQuickScriptTypeSettings : FreBase
    {
        #region Constructors

        public FreBaseQuickScriptTypeSettings()
        {
        }

        public FreBaseQuickScriptTypeSettings(BaseQuickScriptTypeDescriptor quickScriptTypeDescriptor)
        {
            QuickScriptTypeDescriptor = quickScriptTypeDescriptor;
        }

        #endregion Constructors

        #region Properties

        public BaseQuickScriptTypeDescriptor QuickScriptTypeDescriptor { get; private set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// True when the fields hold a script that can be sent; otherwise the user is told why.
        /// </summary>
        public virtual bool CanSaveFromControls()
        {
            return true;
        }

        /// <summary>
        /// The message that carries the script to the agent.
        /// </summary>
        public virtual JumpMessage GetMessage()
        {
            return new JumpMessage();
        }

        #endregion Methods
    }
}
