/*
 * Hosts two views stacked in the same area, entry details and the group dashboard, and shows one
 * at a time. LoadConnectionInControls switches to details and remembers the entry so
 * RefreshConnectionInControls can reload it, while LoadGroupInControls switches to the group view
 * and forgets it. DoInitializeComponent creates both views with the group one hidden, and must
 * have run before any load, focus or state method, since they use both fields.
 */
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Frames.Embedded;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Dashboard tab of the main window: the details of the selected entry, or the dashboard of
    /// the selected group.
    /// </summary>
    public class FreEmbeddedDashboard : FreEmbeddedView
    {
        #region Fields

        private Connection connection;
        private FreConnectionDetails freConnectionDetails;
        private FreGroupDashBoard freGroupDashBoard;

        #endregion Fields

        #region Properties

        public FreGroupDashBoard FreGroupDashBoard
        {
            get { return this.freGroupDashBoard; }
        }

        /// <summary>
        /// True once DoInitializeComponent has created the group view; IsGroupVisible and FocusList
        /// use the view directly.
        /// </summary>
        public bool IsGroupCreated
        {
            get { return this.freGroupDashBoard != null; }
        }

        public bool IsGroupVisible
        {
            get { return this.freGroupDashBoard.Visible; }
        }

        public override bool CanClose
        {
            get { return false; }
        }

        #endregion Properties

        #region Methods

        public void FocusList()
        {
            // Focus moves to the group list only while the group view is showing; with details
            // showing nothing happens.
            if (IsGroupVisible)
            {
                this.freGroupDashBoard.FocusList();
            }
        }

        public void LoadConnectionInControls(Connection connection)
        {
            // Remembered so RefreshConnectionInControls can reload the same entry later.
            this.connection = connection;
            this.freGroupDashBoard.Visible = false;
            this.freConnectionDetails.Visible = true;
            this.freConnectionDetails.LoadConnectionInControls(connection);
        }

        /// <summary>
        /// Shows the group and its entries; with no group, the dashboard is emptied.
        /// </summary>
        public void LoadGroupInControls(string group, Connection groupConnection, Connection[] connections)
        {
            // Cleared so a later RefreshConnectionInControls does nothing until an entry is loaded
            // again.
            this.connection = null;
            bool hasGroup = !string.IsNullOrEmpty(group);
            // An empty or null group name shows the details view instead, which the null load
            // below leaves empty.
            this.freConnectionDetails.Visible = !hasGroup;
            this.freGroupDashBoard.Visible = hasGroup;
            this.freConnectionDetails.LoadConnectionInControls(null);
            // The group view always gets groupConnection, but gets the entries only when a group
            // name was given; with an empty name it gets null.
            this.freGroupDashBoard.LoadGroupInControls(groupConnection, hasGroup ? connections : null);
        }

        public void LoadOptions()
        {
        }

        public void RefreshConnectionInControls()
        {
            if (this.connection != null)
            {
                this.freConnectionDetails.LoadConnectionInControls(this.connection);
            }
        }

        public void SaveOptions()
        {
        }

        public override void SetControlStates()
        {
            // Only the details view has its control states refreshed.
            this.freConnectionDetails.SetControlStates();
        }

        /// <summary>
        /// Both views fill the same area, so their Visible flags alone decide which one is seen.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            this.freConnectionDetails = new FreConnectionDetails();
            this.freGroupDashBoard = new FreGroupDashBoard();
            SuspendLayout();

            this.freConnectionDetails.Dock = DockStyle.Fill;
            this.freConnectionDetails.ForceConnectionDetailMode = ConnectionDetailMode.Details;
            this.freConnectionDetails.Name = "freConnectionDetails";

            this.freGroupDashBoard.Dock = DockStyle.Fill;
            this.freGroupDashBoard.Name = "freGroupDashBoard";
            this.freGroupDashBoard.Visible = false;

            Controls.Add(this.freConnectionDetails);
            Controls.Add(this.freGroupDashBoard);
            Text = "Dashboard";
            ResumeLayout(false);
        }

        #endregion Methods
    }
}
