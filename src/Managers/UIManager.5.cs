/*
 * Builds column layouts for grids and exposes shared UI state from the static UIManager. Each
 * DataGridView Initialize method creates typed columns bound by DataPropertyName and turns off
 * automatic column generation. It then clears the grid, re-adds the columns in display order, runs
 * the shared helper, and sorts by a default column. The DevExpress GridView variants instead add
 * columns through AddDetailsColumn and finish with InitializeGridView. The rest exposes a
 * filter-changed event with lock-free subscription, plus properties that forward to the main form
 * or application descriptor and return empty or null while no main form exists.
 */
using System;

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraTreeList.Columns;

using DevExpress.XtraTreeList;
using Daldevel.RemoteDesktopManager.Business;
using RemoteDesktopManager;
using DevExpress.XtraBars;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Helpers;
using Daldevel.RemoteDesktopManager.Properties;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraTab;
using System.Collections.Generic;
using Daldevel.AzureManagement;
using DevExpress.Utils;

using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static partial class UIManager
    {
        /// <summary>
        /// Lays out the session process grid with session, process name, process ID, user and user
        /// type. The process name column fills leftover width and the others are fixed at 120
        /// pixels. Rows show values only when the bound objects expose properties with these
        /// DataPropertyName names.
        /// </summary>
        public static void InitializeTerminalSessionProcessDataGridView(DataGridView dataGridView)
        {
            DataGridViewTextBoxColumn colProcessId = new DataGridViewTextBoxColumn
            {
                Name = "ColumnProcessID",
                HeaderText = UIResources.colProcessId,
                DataPropertyName = "ProcessID",
                Width = 120
            };

            DataGridViewTextBoxColumn colProcessName = new DataGridViewTextBoxColumn
            {
                Name = "ColumnProcessName",
                HeaderText = UIResources.colProcessName,
                DataPropertyName = "ProcessName",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill

            };

            DataGridViewTextBoxColumn colSessionId = new DataGridViewTextBoxColumn
            {
                Name = "ColumnSessionID",
                HeaderText = UIResources.colSessionID,
                DataPropertyName = "SessionID",
                Width = 120
            };

            DataGridViewTextBoxColumn colUser = new DataGridViewTextBoxColumn
            {
                Name = "ColumnUser",
                HeaderText = UIResources.colUserName,
                DataPropertyName = "User",
                Width = 120

            };

            DataGridViewTextBoxColumn colUserType = new DataGridViewTextBoxColumn
            {
                Name = "ColumnUserType",
                HeaderText = UIResources.colUserType,
                DataPropertyName = "UserType",
                Width = 120
            };



            // With auto-generation on, binding a data source would add a column for every public
            // property beside these. Clearing first lets the method run again on the same grid
            // without duplicating columns.
            dataGridView.AutoGenerateColumns = false;
            dataGridView.Columns.Clear();
            // Add order sets display order, which differs from declaration order here: session ID
            // shows first and process ID third.
            dataGridView.Columns.Add(colSessionId);
            dataGridView.Columns.Add(colProcessName);
            dataGridView.Columns.Add(colProcessId);
            dataGridView.Columns.Add(colUser);
            dataGridView.Columns.Add(colUserType);

            InitializeDataGridView(dataGridView);

            // Sort requires the column to already belong to this grid, so it must follow the Add
            // calls. Rows start ordered by process name, A to Z.
            dataGridView.Sort(colProcessName, ListSortDirection.Ascending);

        }

        /// <summary>
        /// Lays out a permission grid: a name column filling the width, plus four 65-pixel checkbox
        /// columns. View is read-only and can only be displayed, while Add, Edit and Delete stay
        /// editable by clicking.
        /// </summary>
        public static void InitializeUserGroupInfosDataGridView(DataGridView dataGridView)
        {

            DataGridViewTextBoxColumn colName = new DataGridViewTextBoxColumn
            {
                Name = "colName",
                HeaderText = UIResources.colName,
                DataPropertyName = "Name",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };

            DataGridViewCheckBoxColumn colView = new DataGridViewCheckBoxColumn
            {
                Name = "colView",
                HeaderText = UIResources.colView,
                DataPropertyName = "View",
                Width = 65,
                ReadOnly = true
            };

            DataGridViewCheckBoxColumn colAdd = new DataGridViewCheckBoxColumn
            {
                Name = "colAdd",
                HeaderText = UIResources.colAdd,
                DataPropertyName = "Add",
                Width = 65
            };

            DataGridViewCheckBoxColumn colEdit = new DataGridViewCheckBoxColumn
            {
                Name = "colEdit",
                HeaderText = UIResources.colEdit,
                DataPropertyName = "Edit",
                Width = 65
            };

            DataGridViewCheckBoxColumn colDelete = new DataGridViewCheckBoxColumn
            {
                Name = "colDelete",
                HeaderText = UIResources.colDelete,
                DataPropertyName = "Delete",
                Width = 65
            };

            dataGridView.AutoGenerateColumns = false;
            dataGridView.Columns.Clear();
            dataGridView.Columns.Add(colName);
            dataGridView.Columns.Add(colView);
            dataGridView.Columns.Add(colAdd);
            dataGridView.Columns.Add(colEdit);
            dataGridView.Columns.Add(colDelete);

            // Keeps the export menu but skips the shared colors. The single cell border and grid
            // line color are set right after the helper, so its setup cannot replace them.
            InitializeDataGridView(dataGridView, true, false);

            dataGridView.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            dataGridView.GridColor = Color.FromArgb(217, 218, 224);

            dataGridView.Sort(colName, ListSortDirection.Ascending);

        }

        /// <summary>
        /// Two columns: the account name fixed at 180 pixels, and the full name filling the rest.
        /// The full name column uses the description header text.
        /// </summary>
        public static void InitializeUserInfoDataGridView(DataGridView dataGridView)
        {

            DataGridViewTextBoxColumn colName = new DataGridViewTextBoxColumn
            {
                Name = "colName",
                HeaderText = UIResources.colName,
                DataPropertyName = "Name",
                Width = 180
            };

            DataGridViewTextBoxColumn colFullName = new DataGridViewTextBoxColumn
            {
                Name = "colFullName",
                HeaderText = UIResources.colDescription,
                DataPropertyName = "FullName",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };

            dataGridView.AutoGenerateColumns = false;
            dataGridView.Columns.Clear();
            dataGridView.Columns.Add(colName);
            dataGridView.Columns.Add(colFullName);

            InitializeDataGridView(dataGridView);

            dataGridView.Sort(colName, ListSortDirection.Ascending);

        }

        /// <summary>
        /// Product name fills the width, while license name, serial and expiration have fixed
        /// widths. No Format string is set on the expiration column, so it shows the bound value's
        /// default text.
        /// </summary>
        public static void InitializeUserLicensesDataGridView(DataGridView dataGridView)
        {

            DataGridViewTextBoxColumn colProductName = new DataGridViewTextBoxColumn
            {
                Name = "colProductName",
                HeaderText = UIResources.colProductName,
                DataPropertyName = "ProductName",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };

            DataGridViewTextBoxColumn colLicenseName = new DataGridViewTextBoxColumn
            {
                Name = "colLicenseName",
                HeaderText = UIResources.colLicenseName,
                DataPropertyName = "LicenseName",
                Width = 90
            };

            DataGridViewTextBoxColumn colLicenseSerial = new DataGridViewTextBoxColumn
            {
                Name = "colLicenseSerial",
                HeaderText = UIResources.colSerial,
                DataPropertyName = "LicenseSerial",
                Width = 120
            };

            DataGridViewTextBoxColumn colLicenseExpiration = new DataGridViewTextBoxColumn
            {
                Name = "colExpiration",
                HeaderText = UIResources.colExpiration,
                DataPropertyName = "LicenseExpiration",
                Width = 120
            };

            dataGridView.AutoGenerateColumns = false;
            dataGridView.Columns.Clear();
            dataGridView.Columns.Add(colProductName);
            dataGridView.Columns.Add(colLicenseName);
            dataGridView.Columns.Add(colLicenseSerial);
            dataGridView.Columns.Add(colLicenseExpiration);

            InitializeDataGridView(dataGridView);

            dataGridView.Sort(colProductName, ListSortDirection.Ascending);

        }

        /// <summary>
        /// Every column here is read-only. The first is a 20-pixel, non-resizable image column with
        /// an empty header bound to StatusImage, so the bound objects must supply an image for it.
        /// </summary>
        public static void InitializeVMwareVirtualMachineDataGridView(DataGridView dataGridView)
        {

            DataGridViewImageColumn colCurrentState = new DataGridViewImageColumn
            {
                DataPropertyName = "StatusImage",
                HeaderText = string.Empty,
                Name = "StatusImage",
                ReadOnly = true,
                Width = 20,
                Resizable = DataGridViewTriState.False
            };

            DataGridViewTextBoxColumn colName = new DataGridViewTextBoxColumn
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                DataPropertyName = "Name",
                HeaderText = UIResources.colName,
                Name = "Name",
                ReadOnly = true
            };

            DataGridViewTextBoxColumn colPowerState = new DataGridViewTextBoxColumn
            {
                DataPropertyName = "PowerState",
                HeaderText = UIResources.colState,
                Name = "PowerState",
                ReadOnly = true,
                Width = 80
            };

            DataGridViewTextBoxColumn colOverallCpuUsage = new DataGridViewTextBoxColumn
            {
                DataPropertyName = "OverallCpuUsage",
                HeaderText = UIResources.colHostCPU,
                Name = "OverallCpuUsage",
                ReadOnly = true,
                Width = 120
            };

            DataGridViewTextBoxColumn colHostMemoryUsage = new DataGridViewTextBoxColumn
            {
                DataPropertyName = "HostMemoryUsage",
                HeaderText = UIResources.colHostMem,
                Name = "HostMemoryUsage",
                ReadOnly = true,
                Width = 120
            };

            DataGridViewTextBoxColumn colGuestMemoryUsage = new DataGridViewTextBoxColumn
            {
                DataPropertyName = "GuestMemoryUsage",
                HeaderText = UIResources.colGuestMem,
                Name = "GuestMemoryUsage",
                ReadOnly = true,
                Width = 120
            };

            DataGridViewTextBoxColumn colAnnotation = new DataGridViewTextBoxColumn
            {
                DataPropertyName = "Annotation",
                HeaderText = UIResources.colNote,
                Name = "Annotation",
                ReadOnly = true,
                Width = 80
            };

            dataGridView.AutoGenerateColumns = false;
            dataGridView.Columns.Clear();
            dataGridView.Columns.Add(colCurrentState);
            dataGridView.Columns.Add(colName);
            dataGridView.Columns.Add(colPowerState);
            dataGridView.Columns.Add(colOverallCpuUsage);
            dataGridView.Columns.Add(colHostMemoryUsage);
            dataGridView.Columns.Add(colGuestMemoryUsage);
            dataGridView.Columns.Add(colAnnotation);

            InitializeDataGridView(dataGridView);

            // Unlike the other grids in this file, this one starts sorted by name in descending
            // order, Z to A.
            dataGridView.Sort(colName, ListSortDirection.Descending);

        }

        /// <summary>
        /// The power state is shown as an image in a narrow, fixed column, followed by name,
        /// description and start time.
        /// </summary>
        public static void InitializeXenServerVirtualMachineDataGridView(DataGridView dataGridView)
        {

            DataGridViewImageColumn colPowerState = new DataGridViewImageColumn
            {
                Name = "ColumnPowerState",
                HeaderText = string.Empty,
                DataPropertyName = "PowerState",
                ReadOnly = true,
                Width = 20,
                Resizable = DataGridViewTriState.False
            };

            // AllCells sizes the name column to its widest header or cell text. The description
            // column then takes the remaining width but never shrinks below 120 pixels.
            DataGridViewTextBoxColumn colName = new DataGridViewTextBoxColumn
            {
                Name = "ColumnName",
                HeaderText = UIResources.colName,
                DataPropertyName = "Name",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells
            };

            DataGridViewTextBoxColumn colDescription = new DataGridViewTextBoxColumn
            {
                Name = "ColumnDescription",
                HeaderText = UIResources.colDescription,
                DataPropertyName = "Description",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                MinimumWidth = 120
            };

            DataGridViewTextBoxColumn colStartTime = new DataGridViewTextBoxColumn
            {
                Name = "ColumnStartTime",
                HeaderText = UIResources.colUptime,
                DataPropertyName = "StartTime",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                MinimumWidth = 120
            };
            // Start time cells are formatted with the string GetDateTimeFormat returns. The header
            // uses the uptime resource text even though the bound value is StartTime.
            colStartTime.DefaultCellStyle.Format = GetDateTimeFormat(false, false);

            dataGridView.AutoGenerateColumns = false;
            dataGridView.Columns.Clear();
            dataGridView.Columns.Add(colPowerState);
            dataGridView.Columns.Add(colName);
            dataGridView.Columns.Add(colDescription);
            dataGridView.Columns.Add(colStartTime);

            InitializeDataGridView(dataGridView);

            dataGridView.Sort(colName, ListSortDirection.Ascending);

        }

        /// <summary>
        /// When searchMode is true, an extra column shows the connection each item belongs to,
        /// between status and priority.
        /// </summary>
        public static void InitializeTodoDataGridView(DataGridView dataGridView, bool searchMode)
        {

            // FillWeight is relative. Without searchMode, the fill columns are Name at 300 plus
            // Status, AssignedTo, DueDate and CreationDate at 150 each, totalling 900. Name
            // therefore gets 300/900, a third of the width left after Priority's fixed 50 pixels.
            // With searchMode, the Entry column adds 150 for a total of 1050, and Name's share
            // drops to about 29%.
            DataGridViewTextBoxColumn colName = new DataGridViewTextBoxColumn
            {
                Name = "ColumnName",
                HeaderText = UIResources.colName,
                DataPropertyName = "Name",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                FillWeight = 300
            };

            DataGridViewTextBoxColumn colEntryName = new DataGridViewTextBoxColumn
            {
                Name = "ColumnEntryName",
                HeaderText = UIResources.colEntry,
                DataPropertyName = "ConnectionName",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                FillWeight = 150
            };

            DataGridViewTextBoxColumn colPriority = new DataGridViewTextBoxColumn
            {
                Name = "ColumnPriority",
                HeaderText = UIResources.colPriority,
                DataPropertyName = "Priority",
                Width = 50
            };

            DataGridViewTextBoxColumn colDueDate = new DataGridViewTextBoxColumn
            {
                Name = "ColumnStartTime",
                HeaderText = UIResources.colDueDate,
                DataPropertyName = "DueDate",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                FillWeight = 150
            };
            // Due date and creation date share the same format string from GetDateFormat(false).
            colDueDate.DefaultCellStyle.Format = GetDateFormat(false);

            DataGridViewTextBoxColumn colAssignedTo = new DataGridViewTextBoxColumn
            {
                Name = "columnAssignedTo",
                HeaderText = UIResources.colAssignedTo,
                DataPropertyName = "AssignedUsername",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                FillWeight = 150
            };

            DataGridViewTextBoxColumn colStatus = new DataGridViewTextBoxColumn
            {
                Name = "columnStatus",
                HeaderText = UIResources.colStatus,
                DataPropertyName = "Status",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                FillWeight = 150
            };

            DataGridViewTextBoxColumn colCreationDate = new DataGridViewTextBoxColumn
            {
                Name = "ColumnCreationDate",
                HeaderText = UIResources.colCreationDate,
                DataPropertyName = "CreationDate",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                FillWeight = 150
            };
            colCreationDate.DefaultCellStyle.Format = GetDateFormat(false);

            dataGridView.AutoGenerateColumns = false;
            dataGridView.Columns.Clear();
            dataGridView.Columns.Add(colName);
            dataGridView.Columns.Add(colStatus);
            // The entry column is created in both modes but only joins the grid here. When
            // searchMode is false it is never added.
            if (searchMode)
            {
                dataGridView.Columns.Add(colEntryName);
            }
            dataGridView.Columns.Add(colPriority);
            dataGridView.Columns.Add(colAssignedTo);
            dataGridView.Columns.Add(colDueDate);
            dataGridView.Columns.Add(colCreationDate);

            InitializeDataGridView(dataGridView);

            dataGridView.Sort(colName, ListSortDirection.Ascending);

        }

        /// <summary>
        /// Column set for user results. The first two columns pass true as AddDetailsColumn's third
        /// argument and the rest use its default. InitializeGridView(true) runs after the columns
        /// exist, so its setup covers all of them.
        /// </summary>
        public static void InitializeActiveDirectoryUsersGridView(GridView gridView)
        {

            gridView.Columns.Clear();

            gridView.AddDetailsColumn("CommonName", UIResources.colCommonName, true);
            gridView.AddDetailsColumn("AccountName", UIResources.colAccountName, true);
            gridView.AddDetailsColumn("DistinguishedName", UIResources.colDistinguishedName);
            gridView.AddDetailsColumn("Description", UIResources.colDescription);
            gridView.AddDetailsColumn("Disabled", UIResources.colDisabled);
            gridView.AddDetailsColumn("LastLogon", UIResources.colLastLogon);
            gridView.AddDetailsColumn("MustChangePasswordAtNextLogon", UIResources.colMustChangePasswordAtNextLogon);

            gridView.InitializeGridView(true);

        }

        /// <summary>
        /// Same pattern as the users grid, with an IP address column in place of the account-state
        /// columns.
        /// </summary>
        public static void InitializeActiveDirectoryComputersGridView(GridView gridView)
        {

            gridView.Columns.Clear();

            gridView.AddDetailsColumn("CommonName", UIResources.colCommonName, true);
            gridView.AddDetailsColumn("AccountName", UIResources.colAccountName, true);
            gridView.AddDetailsColumn("Description", UIResources.colDescription);
            gridView.AddDetailsColumn("DistinguishedName", UIResources.colDistinguishedName);
            gridView.AddDetailsColumn("IPAddress", UIResources.colIPAddress);

            gridView.InitializeGridView(true);

        }

        /// <summary>
        /// Same pattern with only the four naming and description columns.
        /// </summary>
        public static void InitializeActiveDirectoryGroupsGridView(GridView gridView)
        {

            gridView.Columns.Clear();

            gridView.AddDetailsColumn("CommonName", UIResources.colCommonName, true);
            gridView.AddDetailsColumn("AccountName", UIResources.colAccountName, true);
            gridView.AddDetailsColumn("Description", UIResources.colDescription);
            gridView.AddDetailsColumn("DistinguishedName", UIResources.colDistinguishedName);

            gridView.InitializeGridView(true);
        }

        /// <summary>
        /// Here DistinguishedName, rather than AccountName, is the second column passed true,
        /// followed by printer and server names.
        /// </summary>
        public static void InitializeActiveDirectoryPrintersGridView(GridView gridView)
        {

            gridView.Columns.Clear();

            gridView.AddDetailsColumn("CommonName", UIResources.colCommonName, true);
            gridView.AddDetailsColumn("DistinguishedName", UIResources.colDistinguishedName, true);
            gridView.AddDetailsColumn("PrinterName", UIResources.colPrinterName);
            gridView.AddDetailsColumn("ServerName", UIResources.colServerName);

            gridView.InitializeGridView(true);

        }



        /// <summary>
        /// Shared finishing step for every DataGridView layout above. It runs the grid's own
        /// InitializeDataGridView extension first, then overrides the selection back color with
        /// UIManager's value. After that it optionally applies colors and an export menu. Both
        /// options default to true, and only the user-group grid turns colors off.
        /// </summary>
        static void InitializeDataGridView(DataGridView dataGridView, bool addExportMenu = true, bool applyColors = true)
        {
            dataGridView.InitializeDataGridView();

            dataGridView.DefaultCellStyle.SelectionBackColor = SelectionBackColor;

            if (applyColors)
            {
                SetDataGridViewColors(dataGridView);
            }

            if (addExportMenu)
            {
                // Export items need a menu to live in, so one is created when the grid has none.
                // An existing menu is kept and the export items are appended to it.
                if (dataGridView.ContextMenuStrip == null)
                {
                    ContextMenuStrip menuStrip = new ContextMenuStrip();
                    dataGridView.ContextMenuStrip = menuStrip;
                }

                DataGridViewExportHelper.AddDataGridViewExportMenus(dataGridView.ContextMenuStrip);
            }

            // Styling runs whenever the grid has a menu, even with addExportMenu false, so a menu
            // the caller attached beforehand still gets the custom style.
            if (dataGridView.ContextMenuStrip != null)
            {
                //Custom Menu Style
                ApplyStyle(dataGridView.ContextMenuStrip);
            }
        }

        /// <summary>
        /// Holds the combined subscriber list for FilterListChanged and is null while nobody is
        /// subscribed. The accessors below write it only through Interlocked.CompareExchange.
        /// </summary>
        private static EventHandler bfq;

        /// <summary>
        /// Custom accessors let concurrent add and remove calls from different threads proceed
        /// without either one losing the other's subscription.
        /// </summary>
        public static event EventHandler FilterListChanged
        {
            add
            {
                EventHandler handler = bfq;
                EventHandler assumed;

                // Compare-and-swap loop. Combine builds a new delegate from the snapshot, and
                // CompareExchange stores it only if bfq still equals that snapshot, returning what
                // it found. For example, if thread A reads null and thread B then stores h1, A's
                // exchange returns h1, which differs from null, so A recombines onto h1.
                do
                {
                    assumed = handler;
                    EventHandler h = (EventHandler)Delegate.Combine(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref bfq, h, assumed);
                }
                while (handler != assumed);
            }
            remove
            {
                EventHandler handler = bfq;
                EventHandler assumed;

                // Same loop using Remove. Removing a handler that is not in the list returns the
                // list unchanged, so the exchange just stores the same delegate back.
                do
                {
                    assumed = handler;
                    EventHandler h = (EventHandler)Delegate.Remove(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref bfq, h, assumed);
                }
                while (handler != assumed);
            }
        }

        /// <summary>
        /// Read from the application descriptor on every access rather than cached.
        /// </summary>
        public static Icon ApplicationIcon
        {
            get
            {
                return ApplicationManager.Descriptor.ApplicationIcon;
            }
        }

        /// <summary>
        /// The private setters mean only code inside UIManager can assign these.
        /// </summary>
        public static SessionMenuManager ContextMenuManager { get; private set; }

        public static ContextMenuStrip ContextMenuStrip { get; private set; }

        /// <summary>
        /// Returns an empty string rather than null when there is no main form or the group tab
        /// strip is hidden, so callers can compare without a null check.
        /// </summary>
        public static string CurrentGroupTab 
        {
            get
            {
                if ((UIManager.FrmMain == null) || !UIManager.FrmMain.GroupTabStripVisible)
                {
                    return string.Empty;
                }
                return UIManager.FrmMain.CurrentGroupTab;
            }
        }

        /// <summary>
        /// Returns null when there is no main form, or when the current all-connections frame does
        /// not implement ITreeConnectionSource. The as cast yields null there instead of throwing.
        /// </summary>
        public static TreeList CurrentTreeView
        {
            get
            {

                if (UIManager.FrmMain == null)
                {
                    return null;
                }

                var source = UIManager.FrmMain.CurrentAllConnectionViewFrame as ITreeConnectionSource;
                if (source == null)
                {
                    return null;
                }

                return source.TreeView;

            }
        }
        /// <summary>
        /// The getter falls back to ApplicationName while the backing field is null or empty, and
        /// the setter also pushes the value to FrmBase.DefaultFormTitle. Setting an empty string
        /// therefore makes this getter return the application name, while FrmBase receives the
        /// empty string.
        /// </summary>
        public static string DefaultFormTitle
        {
            get
            {
                if (string.IsNullOrEmpty(defaultFormTitle))
                {
                    return ApplicationManager.ApplicationName;
                }
                return defaultFormTitle;
            }
            set
            {
                defaultFormTitle = value;
                FrmBase.DefaultFormTitle = value;
            }
        }
        public static EmbeddedMenuManager EmbeddedMenuManager { get; private set; }

        /// <summary>
        /// Returns null with no main form; otherwise the filter text is trimmed, so "  web "
        /// becomes "web". The setter does nothing while no main form exists, so a value set before
        /// then is dropped.
        /// </summary>
        public static string Filter
        {
            get
            {
                if (UIManager.FrmMain == null)
                {
                    return null;
                }

                var filter = UIManager.FrmMain.Filter;

                if (filter != null)
                {
                    filter = filter.Trim();
                }
                return filter;

            }
            set
            {
                if (UIManager.FrmMain == null)
                {
                    return;
                }

                UIManager.FrmMain.Filter = value;
            }
        }
        public static Type FrmAboutType
        {
            get
            {
                return ApplicationManager.Descriptor.FrmAboutType;
            }
        }

        /// <summary>
        /// The prompt is created on first access, and every later read returns that same instance.
        /// </summary>
        public static FrmFilterPrompt FrmFilterPrompt
        {
            get
            {
                if (frmFilterPrompt == null)
                {
                    frmFilterPrompt = new FrmFilterPrompt();
                }
                return frmFilterPrompt;
            }
        }
        /// <summary>
        /// Checks for creation first, so asking about focus never constructs the prompt form as a
        /// side effect.
        /// </summary>
        public static bool FrmFilterPromptContainsFocus
        {
            get
            {
                if (!UIManager.FrmFilterPromptCreated)
                {
                    return false;
                }
                return UIManager.FrmFilterPrompt.ContainsFocus;
            }
        }
        /// <summary>
        /// Reads the backing field directly, because going through FrmFilterPrompt would create the
        /// form.
        /// </summary>
        public static bool FrmFilterPromptCreated
        {
            get
            {
                return (frmFilterPrompt != null);
            }
        }
    }
}
