using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Base of the frames that edit a script of one kind to run in an opened terminal session.
    /// </summary>
    public class FreBaseTerminalScriptTypeSettings : FreBase
    {
        #region Constructors

        public FreBaseTerminalScriptTypeSettings()
        {
        }

        public FreBaseTerminalScriptTypeSettings(BaseTerminalScriptTypeDescriptor terminalScriptTypeDescriptor)
        {
            TerminalScriptTypeDescriptor = terminalScriptTypeDescriptor;
        }

        #endregion Constructors

        #region Properties

        public BaseTerminalScriptTypeDescriptor TerminalScriptTypeDescriptor { get; private set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// The commands to send to the terminal, in order.
        /// </summary>
        public virtual string[] GetCommands()
        {
            return new string[0];
        }

        /// <summary>
        /// What is written in the entry's log about the script run.
        /// </summary>
        public virtual string GetLogInfo()
        {
            return TerminalScriptTypeDescriptor == null ? string.Empty : TerminalScriptTypeDescriptor.ToString();
        }

        #endregion Methods
    }
}
