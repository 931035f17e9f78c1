/*
 * Lists computers in a read-only grid bound to a DataTable with a name column, an IPv4 column and
 * a hidden column that holds the ActiveDirectoryComputer for directory rows. LoadData fills the
 * table from Active Directory, from the network list or from both, and either appends rows or
 * clears the table first. The selection properties read the bound DataRows behind the selected
 * grid rows. The grid's selection changes and double clicks are raised again as this frame's
 * SelectionChanged and DoubleClick.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// List of computers found on the network or in the Active Directory domain, with their IP
    /// address when asked; the selected rows give the computers, IPs or directory objects chosen.
    /// </summary>
    public class FreComputers : FreBase
    {
        #region Constants

        private const string ColumnComputer = "Computer";
        private const string ColumnIP = "IP";
        private const string ColumnObject = "Object";

        #endregion Constants

        #region Fields

        /// <summary>
        /// This table is the grid's data source, so rows added to it or cleared from it show in the
        /// grid through binding.
        /// </summary>
        private readonly DataTable table = new DataTable();
        private DataGridView dgComputers;

        #endregion Fields

        #region Events

        public event EventHandler SelectionChanged;

        #endregion Events

        #region Properties

        [Browsable(false)]
        public IEnumerable<ActiveDirectoryComputer> ActiveDirectoryComputers
        {
            // Network rows store null in the object column and are dropped here, so only computers
            // that came from the directory are returned.
            get { return SelectedRows.Select(r => r[ColumnObject] as ActiveDirectoryComputer).Where(c => c != null).ToArray(); }
        }

        [Browsable(false)]
        public string[] Computers
        {
            get { return SelectedValues(ColumnComputer); }
        }

        [Browsable(false)]
        public DataRow CurrentRow
        {
            get
            {
                DataGridViewRow row = this.dgComputers.CurrentRow;
                // The result is null when no row is current or when the row is not bound to a
                // DataRowView.
                DataRowView view = row == null ? null : row.DataBoundItem as DataRowView;
                return view == null ? null : view.Row;
            }
        }

        /// <summary>
        /// The domain read from Active Directory.
        /// </summary>
        [DefaultValue(null)]
        public string Domain { get; set; }

        [Browsable(false)]
        public string[] IPs
        {
            get { return SelectedValues(ColumnIP); }
        }

        [DefaultValue(true)]
        public bool MultiSelect
        {
            get { return this.dgComputers.MultiSelect; }
            set { this.dgComputers.MultiSelect = value; }
        }

        private IEnumerable<DataRow> SelectedRows
        {
            get
            {
                // Rows without a DataRowView are skipped, and the order follows the grid's
                // SelectedRows collection rather than the table order.
                return this.dgComputers.SelectedRows.Cast<DataGridViewRow>()
                    .Select(r => r.DataBoundItem as DataRowView)
                    .Where(v => v != null)
                    .Select(v => v.Row);
            }
        }

        #endregion Properties

        #region Methods

        public void Clear()
        {
            this.table.Rows.Clear();
        }

        /// <summary>
        /// Lists the computers of the Active Directory domain and/or of the network, resolving
        /// their IP address when resolveIP is set. Unless keepExisting, the list is emptied first.
        /// </summary>
        public void LoadData(bool activeDirectory, bool network, bool resolveIP, bool keepExisting)
        {
            if (!keepExisting)
            {
                // With keepExisting set, rows are only appended, so a computer found by both
                // sources, or loaded twice, is listed twice.
                Clear();
            }

            // The finally block restores the cursor even when a directory or network lookup
            // throws.
            Cursor = Cursors.WaitCursor;
            try
            {
                if (activeDirectory)
                {
                    // The directory query does its own resolving, so the IP is taken from
                    // computer.IPAddress rather than from ResolveIP.
                    foreach (ActiveDirectoryComputer computer in ActiveDirectoryManager.GetDomainComputers(Domain, null, System.DirectoryServices.SearchScope.Subtree, resolveIP))
                    {
                        AddRow(computer.CommonName, computer.IPAddress, computer);
                    }
                }

                if (network)
                {
                    List<string> computers = new List<string>();
                    // The lister fills the list passed to it, and the rows are added afterwards.
                    new NetworkComputerLister().LoadDomainComputers(computers, Domain);
                    foreach (string computer in computers)
                    {
                        // Without resolveIP the IP column stays empty for network computers.
                        AddRow(computer, resolveIP ? ResolveIP(computer) : string.Empty, null);
                    }
                }
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// The object column holds objects rather than text, so it is hidden again after every
        /// binding pass.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            this.table.Columns.Add(ColumnComputer, typeof(string));
            this.table.Columns.Add(ColumnIP, typeof(string));
            this.table.Columns.Add(ColumnObject, typeof(object));

            this.dgComputers = new DataGridView();
            SuspendLayout();
            this.dgComputers.AllowUserToAddRows = false;
            this.dgComputers.AllowUserToDeleteRows = false;
            this.dgComputers.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgComputers.Dock = DockStyle.Fill;
            this.dgComputers.MultiSelect = true;
            this.dgComputers.Name = "dgComputers";
            this.dgComputers.ReadOnly = true;
            this.dgComputers.RowHeadersVisible = false;
            this.dgComputers.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgComputers.DataSource = this.table;
            this.dgComputers.DataBindingComplete += (sender, e) =>
            {
                if (this.dgComputers.Columns.Contains(ColumnObject))
                {
                    this.dgComputers.Columns[ColumnObject].Visible = false;
                }
            };
            this.dgComputers.SelectionChanged += (sender, e) => SelectionChanged?.Invoke(this, EventArgs.Empty);
            this.dgComputers.DoubleClick += (sender, e) => OnDoubleClick(e);
            Controls.Add(this.dgComputers);
            ResumeLayout(false);
        }

        private static string ResolveIP(string computer)
        {
            try
            {
                // Only the first IPv4 address is kept, so a host that resolves only to IPv6
                // addresses gets an empty string.
                IPAddress address = Dns.GetHostAddresses(computer).FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork);
                return address == null ? string.Empty : address.ToString();
            }
            catch (SocketException)
            {
                // A name that cannot be resolved gives an empty IP instead of stopping the whole
                // load.
                return string.Empty;
            }
        }

        private void AddRow(string computer, string ip, object directoryObject)
        {
            // Null values are stored as empty strings, which SelectedValues then filters out.
            this.table.Rows.Add(computer ?? string.Empty, ip ?? string.Empty, directoryObject);
        }

        private string[] SelectedValues(string column)
        {
            // Empty values are left out, so for the same selection IPs can be shorter than
            // Computers.
            return SelectedRows.Select(r => r[column] as string).Where(v => !string.IsNullOrEmpty(v)).ToArray();
        }

        #endregion Methods
    }
}
