/*
 * Lists the sessions of one terminal server host in a read-only grid, with the server's errors in
 * a red label below it. The host comes from the entry or from Initialize. Connect, the Refresh
 * button and, when enabled, the one-minute timer all call RefreshTerminalSessions, which passes
 * the host and this view to ThreadManager. LoadDataInControls puts the result on screen.
 */
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Frames.Embedded
{
    /// <summary>
    /// Sessions of a terminal server, in a tab: read in the background and shown in a grid,
    /// again at each refresh (and every minute when AutoRefresh is set).
    /// </summary>
    public class FreEmbeddedTerminalSessions : FreEmbeddedView
    {
        #region Fields

        private Button butRefresh;
        private DataGridView dgSessions;
        private string host;
        private Label lblErrors;
        private Timer tmRefresh;

        #endregion Fields

        #region Constructors

        public FreEmbeddedTerminalSessions()
        {
        }

        public FreEmbeddedTerminalSessions(Connection connection)
        {
            this.host = connection == null ? null : connection.Host;
        }

        #endregion Constructors

        #region Methods

        public override bool Connect()
        {
            RefreshTerminalSessions();
            return true;
        }

        /// <summary>
        /// Sets the server read; with autoRefresh the sessions are reloaded every minute.
        /// </summary>
        public void Initialize(string host, bool showRefresh, bool autoRefresh, bool readOnly = false)
        {
            this.host = host;
            // The button stays visible whenever auto refresh is off, so there is always a way to
            // reload: showRefresh false with autoRefresh true hides it, and autoRefresh false
            // shows it.
            this.butRefresh.Visible = showRefresh || !autoRefresh;
            this.tmRefresh.Enabled = autoRefresh;
        }

        public void LoadDataInControls(TerminalServer terminalServer)
        {
            // A null result leaves the grid and the error label as they were.
            if (terminalServer == null)
            {
                return;
            }

            this.dgSessions.DataSource = terminalServer.Sessions;
            this.lblErrors.Text = string.Join(" ", terminalServer.Errors);
            this.lblErrors.Visible = terminalServer.Errors.Count > 0;
        }

        public void RefreshTerminalSessions()
        {
            // With no host set, nothing is read.
            if (!string.IsNullOrEmpty(this.host))
            {
                ThreadManager.RefreshTerminalServer(this.host, this);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The timer is not in Controls, so it is disposed here, which also stops its Tick.
                this.tmRefresh.Dispose();
            }

            base.Dispose(disposing);
        }

        protected override void DoInitializeComponent()
        {
            this.butRefresh = new Button();
            this.lblErrors = new Label();
            this.dgSessions = new DataGridView();
            this.tmRefresh = new Timer();
            SuspendLayout();

            this.butRefresh.Dock = DockStyle.Top;
            this.butRefresh.Name = "butRefresh";
            this.butRefresh.Text = "Refresh";
            this.butRefresh.Click += (sender, e) => RefreshTerminalSessions();

            this.lblErrors.Dock = DockStyle.Bottom;
            this.lblErrors.ForeColor = System.Drawing.Color.Red;
            this.lblErrors.Name = "lblErrors";
            this.lblErrors.Tag = "[Value]";
            this.lblErrors.Visible = false;

            this.dgSessions.AllowUserToAddRows = false;
            this.dgSessions.AllowUserToDeleteRows = false;
            this.dgSessions.Dock = DockStyle.Fill;
            this.dgSessions.Name = "dgSessions";
            this.dgSessions.ReadOnly = true;

            this.tmRefresh.Interval = 60000;
            this.tmRefresh.Tick += (sender, e) => RefreshTerminalSessions();

            Controls.Add(this.dgSessions);
            Controls.Add(this.butRefresh);
            Controls.Add(this.lblErrors);
            ResumeLayout(false);
        }

        #endregion Methods
    }
}
