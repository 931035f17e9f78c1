/*
 * Shows one connection's contact details in a read-only dialog. On load the contact frame is
 * switched to view mode (the designer leaves it editable) and filled either from this connection
 * or from the connection it links to.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using System;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames;

namespace Daldevel.RemoteDesktopManager.Forms
{

    public partial class FrmConnectionViewContact : FrmBorder
    {
        public FrmConnectionViewContact(Connection connection)
        {
            Connection = connection;
        }

        public Connection Connection { get; private set; }

        protected override string PlacementID
        {
            get { return FrmBorder.DefaultPlacementID; }
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.InitializeComponent();
        }

        private void FrmConnectionViewContact_Load(object sender, EventArgs e)
        {
            freInformationContact.IsViewMode = true;
            // In Link mode the contact data belongs to another connection. That connection is
            // looked up by ContactLinkID. Otherwise the connection's own contact fields are shown.
            if (Connection.MetaInformation.ContactMode == ContactMode.Link)
            {
                freInformationContact.LoadConnectionInControls(ConnectionManager.FindConnection(Connection.MetaInformation.ContactLinkID));
            }
            else
            {
                freInformationContact.LoadConnectionInControls(Connection);
            }
        }

    }
}
