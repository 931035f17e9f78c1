/*
 * Lets the user choose another entry of the data source from a drop-down and stores that entry's
 * ID in the VPN settings. Loading fills the list from ConnectionManager.Connections. It leaves out
 * the entry being edited and groups, and when IsSSHOnly is set it lists only Putty entries. It
 * then selects the entry whose ID matches the stored value. GetSessionID and SetSessionID are the
 * single read and write points, so subclasses can choose which VPN property holds the ID.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.VPNTypeDescriptors;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Frames.VPN
{
    /// <summary>
    /// VPN through another entry of the data source (a VPN entry, or an SSH tunnel when
    /// IsSSHOnly): the entry is chosen in a list.
    /// </summary>
    public class FreExistingVPNSettings : FreVPNSettings
    {
        #region Fields

        private ComboBox cbSession;

        #endregion Fields

        #region Constructors

        public FreExistingVPNSettings(ConnectionEditMode connectionEditMode, VPNTypeDescriptor typeDescriptor)
            : base(connectionEditMode, typeDescriptor)
        {
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// This is read when the list is built, so it must be set before LoadConnectionInControls.
        /// </summary>
        [DefaultValue(false)]
        public bool IsSSHOnly { get; set; }

        protected ComboBox SessionComboBox
        {
            get { return this.cbSession; }
        }

        #endregion Properties

        #region Methods

        public override void LoadConnectionInControls(Connection connection)
        {
            // The list has to be filled before selection, because SelectSession searches its
            // items; the base call runs last and ends with SetControlStates.
            LoadSessions(connection);
            SelectSession(GetSessionID(connection.VPN));
            base.LoadConnectionInControls(connection);
        }

        public override bool SaveConnectionFromControls(Connection connection)
        {
            Connection session = this.cbSession.SelectedItem as Connection;
            // The ID is stored as its string form, or an empty string when nothing is selected.
            SetSessionID(connection.VPN, session == null ? string.Empty : session.ID.ToString());
            return true;
        }

        protected override void DoInitializeComponent()
        {
            this.cbSession = new ComboBox();
            this.cbSession.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            this.cbSession.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbSession.Location = new System.Drawing.Point(0, 3);
            this.cbSession.Name = "cbSession";
            this.cbSession.Size = new System.Drawing.Size(360, 21);
            Controls.Add(this.cbSession);
        }

        /// <summary>
        /// Subclasses override this pair to keep the ID in another VPNConnection property.
        /// </summary>
        protected virtual string GetSessionID(VPNConnection vpn)
        {
            return vpn.ExistingSessionID;
        }

        protected virtual void SetSessionID(VPNConnection vpn, string id)
        {
            vpn.ExistingSessionID = id;
        }

        private void LoadSessions(Connection connection)
        {
            this.cbSession.Items.Clear();
            foreach (Connection session in ConnectionManager.Connections
                .Where(c => c.ID != connection.ID && c.ConnectionType != ConnectionType.Group)
                .Where(c => !IsSSHOnly || c.ConnectionType == ConnectionType.Putty)
                .OrderBy(c => c.Name))
            {
                this.cbSession.Items.Add(session);
            }
        }

        private void SelectSession(string id)
        {
            // Matches on ID.ToString(); an empty or unknown ID finds nothing, and setting null
            // clears the selection.
            this.cbSession.SelectedItem = this.cbSession.Items.Cast<Connection>().FirstOrDefault(c => c.ID.ToString() == id);
        }

        #endregion Methods
    }
}
