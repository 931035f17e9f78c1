using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Last step of the server wizards: the log of the deployment as it runs, one line per
    /// operation ended by "Done" or "Error".
    /// </summary>
    public class FreRDMSProgressWizard : FreRDMSDeployWizard
    {
        #region Fields

        private TextBox txtLog;

        #endregion Fields

        #region Methods

        public void InitProgress()
        {
            this.txtLog.Clear();
        }

        /// <summary>
        /// Starts the line of an operation; LogDone or LogError ends it.
        /// </summary>
        public void Log(string text)
        {
            Append(text + " ");
        }

        public void LogDone()
        {
            Append("Done" + System.Environment.NewLine);
        }

        public void LogError()
        {
            Append("Error" + System.Environment.NewLine);
        }

        public void LogLine(string text)
        {
            Append(text + System.Environment.NewLine);
        }

        protected override void DoInitializeComponent()
        {
            this.txtLog = new TextBox();
            this.txtLog.Dock = DockStyle.Fill;
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ReadOnly = true;
            this.txtLog.ScrollBars = ScrollBars.Vertical;
            this.txtLog.Tag = "[Value]";
            Controls.Add(this.txtLog);
        }

        private void Append(string text)
        {
            this.txtLog.AppendText(text);
            Application.DoEvents();
        }

        #endregion Methods
    }
}
