/*
 * Browses the Azure table storage of an entry. Connect builds a table client from the entry's
 * storage settings, using either the development storage or an account name with a shared key, and
 * then lists the tables. Selecting a table reads up to MaxEntities entities into a DataTable bound
 * to the grid. Storage errors are shown as messages rather than thrown. The Refresh button lists
 * the tables again with the same client.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Managers;
using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.Auth;
using Microsoft.WindowsAzure.Storage.Table;

namespace Daldevel.RemoteDesktopManager.Frames.Embedded
{
    /// <summary>
    /// Browses the tables of an Azure storage account: the tables are listed on the left and the
    /// entities of the selected one in the grid.
    /// </summary>
    public class FreEmbeddedAzureTableStorage : FreEmbeddedView
    {
        #region Constants

        /// <summary>
        /// Caps how many entities one table load reads, so a larger table shows only its first
        /// 1000.
        /// </summary>
        private const int MaxEntities = 1000;

        #endregion

        #region Fields

        private CloudTableClient client;
        private DataGridView dgEntities;
        private ListBox lstTables;
        private SplitContainer splitContainer;
        private ToolStrip tsCommands;

        #endregion

        #region Constructors

        public FreEmbeddedAzureTableStorage(EmbededConnectionResult connectionResult)
            : base(connectionResult)
        {
        }

        #endregion

        #region Methods

        public override bool Connect()
        {
            // Without an entry no client is made and the view reports failure.
            if (this.Connection == null)
            {
                return false;
            }

            AzureStorageConnection settings = this.Connection.AzureStorage;
            // UseSSL selects HTTPS for a real account; the development branch uses none of the
            // account name, key or SSL settings.
            CloudStorageAccount account = settings.UseDevelopmentStorage
                ? CloudStorageAccount.DevelopmentStorageAccount
                : new CloudStorageAccount(new StorageCredentials(settings.AccountName, settings.AccountSharedKey), settings.UseSSL);
            this.client = account.CreateCloudTableClient();
            // The client is stored before listing because LoadEntities reads it on each selection;
            // Connect succeeds only if listing the tables does.
            return this.RefreshTables();
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.lstTables = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false, Name = "lstTables" };
            this.lstTables.SelectedIndexChanged += (sender, e) => this.LoadEntities();
            this.dgEntities = new DataGridView { AllowUserToAddRows = false, AllowUserToDeleteRows = false, Dock = DockStyle.Fill, Name = "dgEntities", ReadOnly = true };
            this.splitContainer = new SplitContainer { Dock = DockStyle.Fill, Name = "splitContainer", SplitterDistance = 200 };
            this.splitContainer.Panel1.Controls.Add(this.lstTables);
            this.splitContainer.Panel2.Controls.Add(this.dgEntities);
            var butRefresh = new ToolStripButton { Name = "butRefresh", Text = "Refresh" };
            butRefresh.Click += (sender, e) => this.RefreshTables();
            this.tsCommands = new ToolStrip { Name = "tsCommands" };
            this.tsCommands.Items.Add(butRefresh);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.tsCommands);
            this.Name = "FreEmbeddedAzureTableStorage";
        }

        private void LoadEntities()
        {
            var tableName = this.lstTables.SelectedItem as string;
            if (this.client == null || tableName == null)
            {
                this.dgEntities.DataSource = null;
                return;
            }

            // The two key columns and Timestamp always exist; Timestamp is typed DateTimeOffset,
            // while every property column holds text.
            var data = new DataTable(tableName);
            data.Columns.Add("PartitionKey");
            data.Columns.Add("RowKey");
            data.Columns.Add("Timestamp", typeof(System.DateTimeOffset));
            try
            {
                using (new WaitCursor())
                {
                    CloudTable table = this.client.GetTableReference(tableName);
                    // The limit is set on the query and again on the enumerated results, so at
                    // most MaxEntities rows are added.
                    foreach (DynamicTableEntity entity in table.ExecuteQuery(new TableQuery<DynamicTableEntity>().Take(MaxEntities)).Take(MaxEntities))
                    {
                        DataRow row = data.NewRow();
                        row["PartitionKey"] = entity.PartitionKey;
                        row["RowKey"] = entity.RowKey;
                        row["Timestamp"] = entity.Timestamp;
                        foreach (var property in entity.Properties)
                        {
                            // Entities of one table can carry different properties, so a column is
                            // added when its name first appears, and earlier rows hold DBNull in
                            // it. If entity 1 has Name and entity 2 has Name and Age, Age is added
                            // while reading entity 2 and stays empty for entity 1.
                            if (!data.Columns.Contains(property.Key))
                            {
                                data.Columns.Add(property.Key);
                            }

                            object value = property.Value.PropertyAsObject;
                            // A null property value becomes DBNull; any other value is stored as
                            // its ToString text.
                            row[property.Key] = value == null ? (object)System.DBNull.Value : value.ToString();
                        }

                        data.Rows.Add(row);
                    }
                }
            }
            catch (StorageException ex)
            {
                UIManager.ShowErrorMessage(ex.Message, false);
            }

            // Bound after the catch, so rows read before a storage error are still shown.
            this.dgEntities.DataSource = data;
        }

        private bool RefreshTables()
        {
            // Cleared before the request, so a failed refresh leaves the list empty.
            this.lstTables.Items.Clear();
            try
            {
                using (new WaitCursor())
                {
                    foreach (CloudTable table in this.client.ListTables())
                    {
                        this.lstTables.Items.Add(table.Name);
                    }
                }

                return true;
            }
            catch (StorageException ex)
            {
                UIManager.ShowErrorMessage(ex.Message, false);
                return false;
            }
        }

        #endregion
    }
}
