/*
 * Hosts an SSH shell in a tab as one terminal control that fills the whole view; Terminal exposes
 * that control so terminal scripts can be sent to it.
 */
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Controls;

namespace Daldevel.RemoteDesktopManager.Frames.Embedded
{
    /// <summary>
    /// Embedded terminal of an SSH shell; terminal scripts are sent to its Terminal.
    /// </summary>
    public class FreEmbeddedSshShell : FreEmbeddedView
    {
        #region Fields

        private EnhancedTerminalControl terminal;

        #endregion

        #region Constructors

        public FreEmbeddedSshShell(EmbededConnectionResult connectionResult)
            : base(connectionResult)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Null until DoInitializeComponent has created the terminal control.
        /// </summary>
        public EnhancedTerminalControl Terminal
        {
            get { return this.terminal; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Fill docking makes the terminal take the whole tab.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.terminal = new EnhancedTerminalControl { Dock = DockStyle.Fill, EnhancedShortcuts = true, Name = "terminal" };
            this.Controls.Add(this.terminal);
            this.Name = "FreEmbeddedSshShell";
        }

        #endregion
    }
}
