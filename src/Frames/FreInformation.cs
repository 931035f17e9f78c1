using System.ComponentModel;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Information page of the entry editor (computer, hardware, purchase, warranty, contact and
    /// custom fields); the IsEdit flags choose the sections shown.
    /// </summary>
    public class FreInformation : FreConnectionDetails
    {
        #region Events

        /// <summary>
        /// Asks the editor for the host of the entry (to look up the computer's information).
        /// </summary>
        public event System.Func<string> OnFindHost;

        #endregion Events

        #region Properties

        /// <summary>
        /// The contact entry linked to this one.
        /// </summary>
        [DefaultValue("")]
        public string ContactLinkID { get; set; }

        [DefaultValue(false)]
        public bool HideContact { get; set; }

        [DefaultValue(false)]
        public bool IsEditComputer { get; set; }

        [DefaultValue(false)]
        public bool IsEditContactAddress { get; set; }

        [DefaultValue(false)]
        public bool IsEditContactBase { get; set; }

        [DefaultValue(false)]
        public bool IsEditContactCommunication { get; set; }

        [DefaultValue(false)]
        public bool IsEditCustomFields { get; set; }

        [DefaultValue(false)]
        public bool IsEditHardware { get; set; }

        [DefaultValue(false)]
        public bool IsEditNote { get; set; }

        [DefaultValue(false)]
        public bool IsEditPurchase { get; set; }

        [DefaultValue(false)]
        public bool IsEditWarranty { get; set; }

        [DefaultValue(false)]
        public bool IsViewMode { get; set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Loads the entry; the address and communication check boxes of the batch editor follow
        /// the contact parts shown.
        /// </summary>
        public void LoadConnectionInControls(Connection connection, System.Windows.Forms.CheckBox chkAddress, System.Windows.Forms.CheckBox chkCommunication)
        {
            LoadConnectionInControls(connection);
            chkAddress.Enabled = IsEditContactAddress;
            chkCommunication.Enabled = IsEditContactCommunication;
        }

        /// <summary>
        /// Writes the fields into the entry; false keeps the editor open.
        /// </summary>
        public bool SaveConnectionFromControls(ConnectionEditMode connectionEditMode, Connection connection)
        {
            return true;
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            ForceConnectionDetailMode = ConnectionDetailMode.Information;
        }

        #endregion Methods
    }
}
