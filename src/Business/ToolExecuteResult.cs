using System.Diagnostics;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// What running a session tool produced: the external process it started, or the control to
    /// show embedded in a tab.
    /// </summary>
    public class ToolExecuteResult
    {
        public ToolExecuteResult(Process process)
        {
            this.Process = process;
        }

        public ToolExecuteResult(UserControl embeddedUserControl)
        {
            this.EmbeddedUserControl = embeddedUserControl;
        }

        public UserControl EmbeddedUserControl { get; private set; }

        public Process Process { get; private set; }
    }
}
