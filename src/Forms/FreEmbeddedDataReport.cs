/*
 * Setup only stores the entry it is given, and Connect later reads that entry's data report. If
 * the report has parameters, the user edits them in a prompt dialog first. The parameters are then
 * turned into provider-specific ones and run with the report's query and connection string, and
 * the first table of the result becomes the grid's source. Setup must run before Connect, because
 * Connect returns false while no entry is stored.
 */
using System.Data;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Connections;
using Daldevel.RemoteDesktopManager.Frames.Embedded;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Result of a data report entry: its query is run against its database (the user is first
    /// asked for the report's parameters, if it has some) and the rows are shown in a grid.
    /// </summary>
    public class FreEmbeddedDataReport : FreEmbeddedView
    {
        #region Fields

        /// <summary>
        /// Entry given to Setup; Connect reads its report settings on each call, so a later Setup
        /// changes what is run.
        /// </summary>
        private Connection connection;
        private DataGridView dgReport;

        #endregion Fields

        #region Methods

        /// <summary>
        /// Runs the report; false when the user cancels the parameters or the query fails.
        /// </summary>
        public override bool Connect()
        {
            if (this.connection == null)
            {
                return false;
            }

            DataReportConnection report = this.connection.DataReport;
            DataReportParameter[] parameters = report.DataReportParameters;
            // With a null or empty array the prompt is skipped and the array is passed on as it
            // is.
            if (parameters != null && parameters.Length > 0)
            {
                using (FrmPromptDataReportParameters frm = new FrmPromptDataReportParameters(parameters))
                {
                    if (frm.ShowDialog(FindForm()) != DialogResult.OK)
                    {
                        return false;
                    }

                    // The dialog's edited copy is used only for this run;
                    // report.DataReportParameters itself is not assigned here.
                    parameters = frm.GetNewDataReportParameters;
                }
            }

            try
            {
                DataSet dataSet = ConnectionStringManager.GetDataSet(report.ConnectionString, report.Query, report.DataProviderType,
                    ConnectionStringManager.CreateDbDataParameters(report.DataProviderType, parameters));
                // A null data set or one without tables leaves the grid empty, yet the run still
                // returns true.
                this.dgReport.DataSource = dataSet != null && dataSet.Tables.Count > 0 ? dataSet.Tables[0] : null;
                return true;
            }
            catch (System.Exception ex)
            {
                // Any exception from building the parameters or running the query is shown to the
                // user and becomes a false result instead of propagating.
                UIManager.ShowErrorMessage(ex.Message, false);
                return false;
            }
        }

        public override bool Setup(Connection currentConnection, OpenConnectionMode openConnectionMode)
        {
            this.connection = currentConnection;
            // Checks only that an entry exists, not that its data report is set.
            return currentConnection != null;
        }

        protected override void DoInitializeComponent()
        {
            this.dgReport = new DataGridView();
            SuspendLayout();
            this.dgReport.AllowUserToAddRows = false;
            this.dgReport.AllowUserToDeleteRows = false;
            this.dgReport.Dock = DockStyle.Fill;
            this.dgReport.Name = "dgReport";
            this.dgReport.ReadOnly = true;
            Controls.Add(this.dgReport);
            ResumeLayout(false);
        }

        #endregion Methods
    }
}
