/*
 * Shows the configured data sources in a drop-down with the one in use selected, and switches
 * ConnectionManager.DataSource when the user picks another. A loading flag is set while code fills
 * the list or sets the selection, so the change handler does not write those changes back.
 * SetControlStates disables the list when there is nothing else to choose.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Data source chooser of the main window: the configured data sources, with the one in use
    /// selected; choosing another switches the program to it.
    /// </summary>
    public class FreConnectionDataSource : FreBase
    {
        #region Fields

        private ComboBox cbDataSource;
        /// <summary>
        /// True only while code is filling the list or setting the selection.
        /// </summary>
        private bool loading;

        #endregion Fields

        #region Properties

        /// <summary>
        /// The data source chosen in the list.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(null)]
        public BaseConnectionDataSource DataSource
        {
            get { return this.cbDataSource.SelectedItem as BaseConnectionDataSource; }
            set
            {
                // Setting SelectedItem raises SelectedIndexChanged, and the flag makes the handler
                // ignore that change; the finally block clears the flag even if the setter throws.
                this.loading = true;
                try
                {
                    this.cbDataSource.SelectedItem = value;
                }
                finally
                {
                    this.loading = false;
                }
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Brings the selection in line with the source now in use, then updates whether the list
        /// is enabled.
        /// </summary>
        public void DataSourceChanged()
        {
            RefreshSelectedDataSource();
            SetControlStates();
        }

        public void RefreshDataSources()
        {
            this.loading = true;
            try
            {
                // Clearing and refilling the items can change the selection, and the flag keeps
                // those changes from switching the source.
                this.cbDataSource.Items.Clear();
                this.cbDataSource.Items.AddRange(ConnectionManager.DataSources);
            }
            finally
            {
                this.loading = false;
            }

            // After the refill, the source in use is selected again.
            RefreshSelectedDataSource();
        }

        public void RefreshSelectedDataSource()
        {
            DataSource = ConnectionManager.DataSource;
        }

        public void SetControlStates()
        {
            // With one source or none there is nothing to choose, so the list is disabled.
            this.cbDataSource.Enabled = this.cbDataSource.Items.Count > 1;
        }

        protected override void DoInitializeComponent()
        {
            this.cbDataSource = new ComboBox();
            SuspendLayout();
            this.cbDataSource.Dock = DockStyle.Fill;
            this.cbDataSource.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbDataSource.Name = "cbDataSource";
            this.cbDataSource.SelectedIndexChanged += CbDataSourceSelectedIndexChanged;
            Controls.Add(this.cbDataSource);
            Height = 23;
            ResumeLayout(false);
        }

        private void CbDataSourceSelectedIndexChanged(object sender, EventArgs e)
        {
            BaseConnectionDataSource dataSource = DataSource;
            // Changes made by code, an empty selection and picking the current source again are
            // ignored, so only a real user choice switches the source.
            if (this.loading || dataSource == null || dataSource == ConnectionManager.DataSource)
            {
                return;
            }

            ConnectionManager.DataSource = dataSource;
        }

        #endregion Methods
    }
}
