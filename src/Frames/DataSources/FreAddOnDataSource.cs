/*
 * Displays a data source supplied by an add-on, filling a label with the add-on's name and version
 * and a read-only box with its description when the frame is constructed.
 */
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using RemoteDesktopManager.AddOn;

namespace Daldevel.RemoteDesktopManager.Frames.DataSources
{
    /// <summary>
    /// Shows a data source supplied by an add-on: the add-on's name, version and description.
    /// </summary>
    public class FreAddOnDataSource : FreBaseDataSource
    {
        #region Fields

        private readonly ISessionDataSourceAddOn addOn;
        private Label lblAddOn;
        private TextBox txtDescription;

        #endregion

        #region Constructors

        public FreAddOnDataSource(ISessionDataSourceAddOn addOn)
        {
            this.addOn = addOn;
            // With a null add-on nothing is filled and the controls stay empty.
            this.ShowAddOn();
        }

        #endregion

        #region Properties

        public override string DataSourceSubType
        {
            // The add-on's ID as text tells apart sources of the AddOn type. It is null when there
            // is no add-on.
            get { return this.addOn == null ? null : this.addOn.AddOnID.ToString(); }
        }

        public override DataSourceType DataSourceType
        {
            get { return DataSourceType.AddOn; }
        }

        #endregion

        #region Methods

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.txtDescription = new TextBox { Dock = DockStyle.Fill, Multiline = true, Name = "txtDescription", ReadOnly = true };
            this.lblAddOn = new Label { AutoSize = true, Dock = DockStyle.Top, Name = "lblAddOn" };
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.lblAddOn);
            this.Name = "FreAddOnDataSource";
        }

        private void ShowAddOn()
        {
            if (this.addOn == null)
            {
                return;
            }

            // For example, the name "Sync" with version 2.1 shows "Sync 2.1".
            this.lblAddOn.Text = string.Format("{0} {1}", this.addOn.Name, this.addOn.AddOnVersion);
            this.txtDescription.Text = this.addOn.AddOnDescription;
        }

        #endregion
    }
}
