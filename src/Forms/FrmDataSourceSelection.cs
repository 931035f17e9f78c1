/*
 * Lists every data source known to ConnectionManager and returns the selected one through
 * DataSource; double-clicking an item confirms it like OK.
 */
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Picks one of the configured data sources (the one in use is selected first).
    /// </summary>
    public class FrmDataSourceSelection : FrmChoiceMessage
    {
        private ListBox lbDataSources;

        /// <param name="atStartup">Asked when the program starts, before a data source is loaded.</param>
        public FrmDataSourceSelection(bool atStartup)
        {
            MessageText = string.Empty;
            this.lbDataSources.Items.AddRange(ConnectionManager.DataSources);
            // At startup nothing is preselected, so the block below picks the first item.
            // Otherwise the current data source is selected if it is in the list.
            this.lbDataSources.SelectedItem = atStartup ? null : ConnectionManager.DataSource;
            // With an empty list nothing gets selected and DataSource returns null.
            if (this.lbDataSources.SelectedIndex < 0 && this.lbDataSources.Items.Count > 0)
            {
                this.lbDataSources.SelectedIndex = 0;
            }
        }

        public BaseConnectionDataSource DataSource
        {
            get { return this.lbDataSources.SelectedItem as BaseConnectionDataSource; }
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.lbDataSources = new ListBox();
            this.lbDataSources.Dock = DockStyle.Fill;
            this.lbDataSources.IntegralHeight = false;
            this.lbDataSources.Name = "lbDataSources";
            this.lbDataSources.DoubleClick += (sender, e) =>
            {
                DialogResult = DialogResult.OK;
                Close();
            };
            Controls.Add(this.lbDataSources);
            this.lbDataSources.BringToFront();
            AddChoice("butCancel", "Cancel", DialogResult.Cancel, null);
            AcceptButton = AddChoice("butOk", "OK", DialogResult.OK, null);
            ClientSize = new System.Drawing.Size(360, 300);
            Name = "FrmDataSourceSelection";
        }
    }
}
