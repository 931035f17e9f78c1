/*
 * Collects the source for a TeamViewer Manager import: either a local database file or SQL Server
 * connection details. On load, saved options fill the fields, the database-type combo is loaded,
 * and SetControlState enables the controls for the selected type. Each edit to the combo, the file
 * path or the SQL fields re-runs SetControlState, which also decides whether Ok is enabled. Ok
 * re-validates, then writes the type, the ignore flag and the database info back to the options
 * and saves them. Callers read the public properties afterwards.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Business.Importers;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Frames;


namespace Daldevel.RemoteDesktopManager.Forms
{
    public partial class FrmImportTeamViewerManager : FrmBorder
    {
        #region Properties Members

        public string DatabaseFilename { get { return this.txtDatabaseFilename.Text; } }
        public bool IgnoreExistingSession { get { return this.chkIgnoreExistingSession.Checked; } }

        public bool IsSqlServer
        {
            get { return Combo.GetValue<TeamViewerManagerDatabaseType>(this.cbDatabaseSystem) ==TeamViewerManagerDatabaseType.SQLServer; }
        }

        /// <summary>
        /// Rebuilt from the current fields on every read, so it is an empty string if
        /// GetSQLServerConnectionString failed.
        /// </summary>
        public string SQLServerConnectionString { get { return GetSQLServerConnectionString(); } }

        #endregion Properties Members

        #region Init

        /// <summary>
        /// The default database path is set first and is replaced only when saved database info
        /// exists. That info is a file path for Sqlite or a full connection string for SQL Server,
        /// as written by butOk_Click. SetControlState is called last so the enabled state matches
        /// the loaded values.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.InitializeComponent();

            this.txtDatabaseFilename.Text = TeamViewerManagerImporter.DefaultDatabasePath;
            this.chkIgnoreExistingSession.Checked = OptionManager.Options.TeamViewerManagerIgnoreExistingSession;

            if (!string.IsNullOrEmpty(OptionManager.Options.TeamViewerManagerDatabaseInfo))
            {
                var dbType = OptionManager.Options.TeamViewerManagerDatabaseType;

                switch (dbType)
                {
                    case TeamViewerManagerDatabaseType.Sqlite:
                        this.txtDatabaseFilename.Text = OptionManager.Options.TeamViewerManagerDatabaseInfo;
                        break;
                    case TeamViewerManagerDatabaseType.SQLServer:
                        var builder = new SqlConnectionStringBuilder(OptionManager.Options.TeamViewerManagerDatabaseInfo);
                        this.txtSqlServer.Text = builder.DataSource;
                        this.txtDatabase.Text = builder.InitialCatalog;
                        this.txtUsername.Text = builder.UserID;
                        this.txtPassword.Password = builder.Password;
                        this.txtConfirmPassword.Password = builder.Password;
                        break;
                }

                Combo.Load<TeamViewerManagerDatabaseType>(cbDatabaseSystem, OptionManager.Options.TeamViewerManagerDatabaseType);
            }
            else
            {
                Combo.Load<TeamViewerManagerDatabaseType>(cbDatabaseSystem, TeamViewerManagerDatabaseType.Sqlite);
            }

            this.SetControlState();
        }

        private string GetSQLServerConnectionString()
        {
            try
            {
                // For example, server "srv", database "tv", user "u" and password "p" give "Data
                // Source=srv;Initial Catalog=tv;User ID=u;Password=p". If a builder property
                // setter throws, the error is logged and an empty string is returned.
                return new SqlConnectionStringBuilder()
                {
                    DataSource = this.txtSqlServer.Text,
                    InitialCatalog = this.txtDatabase.Text,
                    UserID = this.txtUsername.Text,
                    Password = this.txtPassword.Password,
                }.ToString();
            }
            catch (Exception ex)
            {
                LogManager.LogDebugError(ex);
                return string.Empty;
            }
        }

        private void SetControlState()
        {
            // True means SQL Server mode. Only that mode's input controls are enabled.
            var state = (Combo.GetValue<TeamViewerManagerDatabaseType>(this.cbDatabaseSystem) == TeamViewerManagerDatabaseType.SQLServer);

            this.txtDatabaseFilename.Enabled = !state;
            this.butBrowse.Enabled = !state;
            this.txtSqlServer.Enabled = state;
            this.butSqlServer.Enabled = state;
            this.txtDatabase.Enabled = state;
            this.txtUsername.Enabled = state;
            this.txtPassword.Enabled = state;
            this.txtConfirmPassword.Enabled = state;

            if (state)
            {
                // In SQL Server mode, every field must be non-empty before Ok is enabled. For
                // example, a filled password with an empty confirmation keeps Ok disabled.
                // Matching the two passwords is checked only in butOk_Click.
                this.butOk.Enabled = !string.IsNullOrEmpty(this.txtSqlServer.Text) &&
                                     !string.IsNullOrEmpty(this.txtDatabase.Text) &&
                                     !string.IsNullOrEmpty(this.txtUsername.Text) &&
                                     !string.IsNullOrEmpty(this.txtPassword.Text) &&
                                     !string.IsNullOrEmpty(this.txtConfirmPassword.Text);
            }
            else
            {
                // In file mode, a typed path to a file that does not exist keeps Ok disabled.
                this.butOk.Enabled = !string.IsNullOrEmpty(this.txtDatabaseFilename.Text) &&
                                     File.Exists(this.txtDatabaseFilename.Text);
            }

            // Testing the server requires SQL Server mode and a complete set of fields.
            this.butTestServer.Enabled = state && this.butOk.Enabled;
        }

        #endregion Init

        #region Event Handler

        private void butBrowse_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.txtDatabaseFilename.Text))
            {
                // For a bare filename such as "x.db", GetDirectoryName returns an empty string, so
                // the dialog opens at its default folder.
                this.openFileDialog.InitialDirectory = Path.GetDirectoryName(this.txtDatabaseFilename.Text);
            }
            else
            {
                this.openFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }

            var res = this.openFileDialog.ShowDialog(UIManager.OwnerForm);
            if (res == System.Windows.Forms.DialogResult.OK)
            {
                this.txtDatabaseFilename.Text = openFileDialog.FileName;
            }

            this.SetControlState();
        }

        private void butOk_Click(object sender, EventArgs e)
        {
            // These two file checks apply only in file mode, because the path box is enabled only
            // there. Each failed check calls CancelClose and returns before any option is written.
            if (this.txtDatabaseFilename.Enabled && string.IsNullOrEmpty(this.txtDatabaseFilename.Text))
            {
                this.CancelClose();
                UIManager.ShowValidationMessage(MsgResources.TeamViewerManagerFilenameRequired);
                return;
            }
            
            if (this.txtDatabaseFilename.Enabled && !File.Exists(this.txtDatabaseFilename.Text))
            {
                this.CancelClose();
                UIManager.ShowValidationMessage(MsgResources.ThisTeamViewerManagerFilenameDoesNotExist);
                return;
            }

            // This comparison runs in both modes, so mismatched values left in the disabled SQL
            // fields also stop Ok in file mode.
            if (this.txtPassword.Text != this.txtConfirmPassword.Text)
            {
                this.CancelClose();
                UIManager.ShowValidationMessage(MsgResources.TheConfirmationPasswordDoesNotMatch);
                return;
            }

            OptionManager.Options.TeamViewerManagerIgnoreExistingSession = chkIgnoreExistingSession.Checked;
            OptionManager.Options.TeamViewerManagerDatabaseType = Combo.GetValue<TeamViewerManagerDatabaseType>(this.cbDatabaseSystem);

            // DatabaseInfo holds a path or a connection string, depending on the type.
            // DoInitializeComponent reads it back using the same switch.
            switch (OptionManager.Options.TeamViewerManagerDatabaseType)
            {
                case TeamViewerManagerDatabaseType.Sqlite:
                    OptionManager.Options.TeamViewerManagerDatabaseInfo = this.txtDatabaseFilename.Text;
                    break;
                case TeamViewerManagerDatabaseType.SQLServer:
                    OptionManager.Options.TeamViewerManagerDatabaseInfo = this.GetSQLServerConnectionString();
                    break;
            }

            OptionManager.SaveOptions(false);
        }
        
        private void cbDatabaseSystem_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.SetControlState();
        }

        private void butTestServer_Click(object sender, EventArgs e)
        {
            // An empty result means the connection succeeded. Any other value is the error text
            // shown to the user.
            string error = SQLServerConnectionDataSource.TestConnection(this.GetSQLServerConnectionString());

            if (string.IsNullOrEmpty(error))
            {
                UIManager.ShowMessage(MsgResources.ConnectionSuccessful);
            }
            else
            {
                UIManager.ShowValidationMessage(MsgResources.UnableToConnectToTheServerCrLfCrLf + error);
            }
        }

        #endregion Event Handler

        private void butServer_Click(object sender, EventArgs e)
        {
            SQLServerConnectionDataSource.SelectServer(this.txtSqlServer);
        }

        private void txtDatabaseFilename_TextChanged(object sender, EventArgs e)
        {
            this.SetControlState();
        }
    }
}
