/*
 * Builds the column sets for eight data grids: HyperV virtual machines, keyboard layouts, language
 * add-ons, local log entries, logs by connection, log messages, and globally and locally opened
 * connections. Each method creates columns that carry a property name to bind to, a lookup name, a
 * localized header and a width or fill rule. It then turns off automatic column generation, clears
 * the grid, adds the columns in display order and passes the grid to the shared
 * InitializeDataGridView helper with both flags true. Most of the methods then set a starting
 * sort, which has to come after the columns are in the grid. The methods share no state and change
 * only the grid they are given, so calling one again rebuilds that grid from scratch.
 */
namespace Daldevel.RemoteDesktopManager.Managers
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    using Daldevel.RemoteDesktopManager.Forms;
    using Daldevel.RemoteDesktopManager.Properties;
    using Daldevel.Utils;
    using System.Drawing.Drawing2D;

    using Daldevel;

    using System.Net.Mail;
    using System.Management;

    public static partial class UIManager
    {
        #region HyperV
        /// <summary>
        /// Sets up the virtual machine grid: an icon column, a name column that fills the spare
        /// width, then fixed-width status, time and identifier columns, sorted by the name column
        /// ascending.
        /// </summary>
        public static void InitializeHyperVVirtualMachineDataGridView(DataGridView dataGridView)
        {
            // Narrow read-only image column with no header text, bound to the HyperV property; at
            // 20 pixels it only has room for a small icon.
            DataGridViewColumn columnHyperv = new DataGridViewImageColumn
            {
                Name = "ColumnHyperV",
                HeaderText = string.Empty,
                DataPropertyName = "HyperV",
                ReadOnly = true,
                Width = 20
            };

            // The only Fill column in this grid, so it takes whatever width the fixed columns
            // leave; MinimumWidth 120 keeps it from shrinking below that when the grid is narrow.
            DataGridViewColumn columnElementName = new DataGridViewTextBoxColumn
            {
                Name = "ColumnElementName",
                HeaderText = UIResources.colName,
                DataPropertyName = "ElementName",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                MinimumWidth = 120,
            };

            // Each DataPropertyName must match a public property name on the bound items, or the
            // column stays empty; Name is separate and is the key for looking the column up by
            // name.
            DataGridViewColumn columnEnabledState = new DataGridViewTextBoxColumn
            {
                Name = "ColumnEnabledState",
                HeaderText = UIResources.colState,
                DataPropertyName = "EnabledState",
                Width = 120
            };

            DataGridViewColumn columnHealthState = new DataGridViewTextBoxColumn
            {
                Name = "ColumnHealthState",
                HeaderText = UIResources.colHealth,
                DataPropertyName = "HealthState",
                Width = 160
            };

            DataGridViewColumn columnOperationalStatus = new DataGridViewTextBoxColumn
            {
                Name = "ColumnOperationalStatus",
                HeaderText = UIResources.colOperationalStatus,
                DataPropertyName = "OperationalStatus",
                Width = 120
            };

            // Uptime and the two last-change columns get no Format, so their cells show each
            // value's default text.
            DataGridViewColumn columnUptime = new DataGridViewTextBoxColumn
            {
                Name = "ColumnUptime",
                HeaderText = UIResources.colUptime,
                DataPropertyName = "Uptime",
                Width = 120
            };

            DataGridViewColumn columnTimeOfLastStateChange = new DataGridViewTextBoxColumn
            {
                Name = "ColumnTimeOfLastStateChange",
                HeaderText = UIResources.colLastStateChange,
                DataPropertyName = "TimeOfLastStateChange",
                Width = 160,
            };

            DataGridViewColumn columnTimeOfLastConfigurationChange = new DataGridViewTextBoxColumn
            {
                Name = "ColumnTimeOfLastConfigurationChange",
                HeaderText = UIResources.colLastConfigurationChange,
                DataPropertyName = "TimeOfLastConfigurationChange",
                Width = 160
            };

            DataGridViewColumn columnInstallDate = new DataGridViewTextBoxColumn
            {
                Name = "ColumnInstallDate",
                HeaderText = UIResources.colInstallDate,
                DataPropertyName = "InstallDate",
                Width = 160
            };
            // Format in DefaultCellStyle is applied only to values that support formatting, such
            // as DateTime; GetDateFormat(false) supplies the format string, and a change there
            // changes how install dates read.
            columnInstallDate.DefaultCellStyle.Format = GetDateFormat(false);

            DataGridViewColumn columnProcessId = new DataGridViewTextBoxColumn
            {
                Name = "ColumnProcessID",
                HeaderText = UIResources.colProcessId,
                DataPropertyName = "ProcessID",
                Width = 160
            };

            // Bound to the Name property but headed with the identifier text, and kept apart from
            // ColumnElementName, which binds ElementName.
            DataGridViewColumn columnName = new DataGridViewTextBoxColumn
            {
                Name = "ColumnName",
                HeaderText = UIResources.colId,
                DataPropertyName = "Name",
                Width = 160
            };

            // With automatic generation on, binding a data source would add a column for every
            // public property of the items next to these hand-built ones.
            dataGridView.AutoGenerateColumns = false;
            // Clearing first lets the method run again on the same grid without adding each column
            // a second time.
            dataGridView.Columns.Clear();
            // Columns take their left-to-right order from the order of these Add calls, so the
            // icon comes first and ColumnName comes last.
            dataGridView.Columns.Add(columnHyperv);
            dataGridView.Columns.Add(columnElementName);
            dataGridView.Columns.Add(columnEnabledState);
            dataGridView.Columns.Add(columnHealthState);
            dataGridView.Columns.Add(columnOperationalStatus);
            dataGridView.Columns.Add(columnUptime);
            dataGridView.Columns.Add(columnTimeOfLastStateChange);
            dataGridView.Columns.Add(columnTimeOfLastConfigurationChange);
            dataGridView.Columns.Add(columnInstallDate);
            dataGridView.Columns.Add(columnProcessId);
            dataGridView.Columns.Add(columnName);

            // Runs after the columns exist, so whatever the helper sets up across the grid covers
            // the columns added above.
            UIManager.InitializeDataGridView(dataGridView, true, true);

            // DataGridView.Sort throws if the column is not part of this grid, so this call has to
            // follow the Add calls.
            dataGridView.Sort(columnElementName, ListSortDirection.Ascending);
        }
        #endregion

        #region KeyboardLayout
        /// <summary>
        /// Sets up a three-column keyboard layout grid: a fixed code column, a name column that
        /// fills the spare width, and a culture column, sorted by name ascending.
        /// </summary>
        public static void InitializeKeyboardLayoutDataGridView(DataGridView dataGridView)
        {
            // Resizable False together with Width 70 keeps the code column at 70 pixels even if
            // the user drags its border.
            DataGridViewColumn columnLayoutCode = new DataGridViewTextBoxColumn
            {
                Name = "ColumnLayoutCode",
                HeaderText = UIResources.colId,
                DataPropertyName = "LayoutCode",
                Width = 70,
                Resizable = DataGridViewTriState.False
            };

            // Fill column bound to Name; it soaks up the width the 70 and 90 pixel columns leave.
            DataGridViewColumn columnName = new DataGridViewTextBoxColumn
            {
                Name = "ColumnName",
                HeaderText = UIResources.colDescription,
                DataPropertyName = "Name",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };

            DataGridViewColumn columnCulture = new DataGridViewTextBoxColumn
            {
                Name = "ColumnCulture",
                HeaderText = UIResources.colName,
                DataPropertyName = "Culture",
                Width = 90
            };

            // Same order as the other methods: generation off, old columns cleared, new ones
            // added, then the shared helper.
            dataGridView.AutoGenerateColumns = false;
            dataGridView.Columns.Clear();
            dataGridView.Columns.Add(columnLayoutCode);
            dataGridView.Columns.Add(columnName);
            dataGridView.Columns.Add(columnCulture);

            UIManager.InitializeDataGridView(dataGridView, true, true);

            // Starting sort is on the bound Name values; it needs columnName already added, which
            // the line above ensures.
            dataGridView.Sort(columnName, ListSortDirection.Ascending);
        }
        #endregion

        #region LanguageAddOn
        /// <summary>
        /// Sets up the language add-on grid: two small status and icon images, the add-on name
        /// filling the width, version, release date and a wider image at the end, sorted by name
        /// ascending.
        /// </summary>
        public static void InitializeLanguageAddOnsDataGridView(DataGridView dataGridView)
        {
            // This column and ImageSmall are read-only, headerless and 20 pixels wide, so each
            // shows a single small image bound from the item.
            DataGridViewColumn columnStatusImage = new DataGridViewImageColumn
            {
                DataPropertyName = "StatusImage",
                HeaderText = string.Empty,
                Name = "StatusImage",
                ReadOnly = true,
                Width = 20,
            };

            DataGridViewColumn columnImageSmall = new DataGridViewImageColumn
            {
                DataPropertyName = "ImageSmall",
                HeaderText = string.Empty,
                Name = "ImageSmall",
                ReadOnly = true,
                Width = 20,
            };

            // The name column is the only one set to fill, and it is also the sort column used at
            // the end of this method.
            DataGridViewColumn columnAddOnName = new DataGridViewTextBoxColumn
            {
                AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill,
                DataPropertyName = "Name",
                HeaderText = UIResources.colName,
                Name = "AddOnName",
                ReadOnly = true,
            };


            DataGridViewColumn columnVersion = new DataGridViewTextBoxColumn
            {
                DataPropertyName = "LastVersion",
                HeaderText = UIResources.colVersion,
                Name = "LastVersion",
                ReadOnly = true,
                Width = 50,
            };
            
            // NotSortable means a click on this header does not reorder the rows; the other
            // columns keep the default sort mode.
            DataGridViewColumn dataDate = new DataGridViewTextBoxColumn
            {
                DataPropertyName = "LastVersionDateStr",
                HeaderText = UIResources.colRelease,
                Name = "LastVersionDateStr",
                ReadOnly = true,
                Width = 65,
                SortMode = DataGridViewColumnSortMode.NotSortable,
            };
            // Date format comes from the same GetDateFormat(false) call the virtual machine grid
            // uses for its install dates.
            dataDate.DefaultCellStyle.Format = GetDateFormat(false);

            // At 36 pixels this image column is wider than the two status images; its Name differs
            // from its DataPropertyName, so a lookup by name has to use
            // newImageDataGridViewImageColumn.
            DataGridViewColumn columnNew = new  DataGridViewImageColumn
            {
                DataPropertyName = "NewImage",
                HeaderText = string.Empty,
                Name = "newImageDataGridViewImageColumn",
                ReadOnly = true,
                Width = 36,
            };

            
            // Six columns are added; the Add order below gives status image, small image, name,
            // version, release date, new image.
            dataGridView.AutoGenerateColumns = false;
            dataGridView.Columns.Clear();
            dataGridView.Columns.Add(columnStatusImage);
            dataGridView.Columns.Add(columnImageSmall);
            dataGridView.Columns.Add(columnAddOnName);
            dataGridView.Columns.Add(columnVersion);
            dataGridView.Columns.Add(dataDate);
            dataGridView.Columns.Add(columnNew);

            UIManager.InitializeDataGridView(dataGridView, true, true);

            // Sort sets the initial order by add-on name; a later sort by the user replaces it.
            dataGridView.Sort(columnAddOnName, ListSortDirection.Ascending);
        }
        #endregion

        #region LocalLog
        /// <summary>
        /// Sets up the local log grid with a hidden identifier, a formatted date, version, category
        /// and a message column that fills the width; it sets no sort of its own and allows
        /// selecting several rows.
        /// </summary>
        public static void InitializeLocalLogDataGridView(DataGridView dataGridView)
        {
            // Visible false hides the column while keeping it bound, so each row still carries its
            // ID value for code that reads the cells.
            DataGridViewColumn columnId = new DataGridViewTextBoxColumn
            {
                Name = "colID",
                HeaderText = UIResources.colId,
                DataPropertyName = "ID",
                ReadOnly = true,
                Visible = false,
            };

            DataGridViewColumn columnDate = new DataGridViewTextBoxColumn
            {
                Name = "colDate",
                HeaderText = UIResources.colDate,
                DataPropertyName = "CreationDate",
                Width = 120,
            };
            // GetDateTimeFormat(false, false) supplies the date and time pattern; the other log
            // and connection grids use the same call for their start and end times.
            columnDate.DefaultCellStyle.Format = GetDateTimeFormat(false, false);

            DataGridViewColumn columnAppVersion = new DataGridViewTextBoxColumn
            {
                Name = "colAppVersion",
                HeaderText = UIResources.colVersion,
                DataPropertyName = "Version",
                Width = 120
            };

            DataGridViewColumn columnType = new DataGridViewTextBoxColumn
            {
                Name = "colType",
                HeaderText = UIResources.colType,
                DataPropertyName = "Category",
                Width = 100,
            };

            // Fill column for the message text; being the last added it stretches to the right
            // edge.
            DataGridViewColumn columnMessage = new DataGridViewTextBoxColumn
            {
                Name = "colMessage",
                HeaderText = UIResources.colMessage,
                DataPropertyName = "Message",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
            };

            dataGridView.AutoGenerateColumns = false;
            dataGridView.Columns.Clear();
            dataGridView.Columns.Add(columnId);
            dataGridView.Columns.Add(columnDate);
            dataGridView.Columns.Add(columnAppVersion);
            dataGridView.Columns.Add(columnType);
            dataGridView.Columns.Add(columnMessage);

            // The helper runs before MultiSelect is set here.
            UIManager.InitializeDataGridView(dataGridView, true, true);

            // Set after the helper call, so multi-row selection holds even if that call sets
            // MultiSelect differently.
            dataGridView.MultiSelect = true;
        }
        #endregion

        #region LogByConnection
        /// <summary>
        /// Sets up the connection log grid; includeConnectionName decides whether the group and
        /// connection columns are shown, and the rows start sorted by start time descending.
        /// </summary>
        public static void InitializeLogByConnectionDataGridView(DataGridView dataGridView, bool includeConnectionName)
        {

            // Group and connection columns are always built but added only when
            // includeConnectionName is true; with false the grid begins at the message column.
            DataGridViewColumn columnGroupName = new DataGridViewTextBoxColumn
            {
                Name = "colConnectionGroupName",
                HeaderText = UIResources.colGroup,
                DataPropertyName = "GroupName",
                MinimumWidth = 100,
            };

            DataGridViewColumn columnName = new DataGridViewTextBoxColumn
            {
                Name = "colConnectionName",
                HeaderText = UIResources.colConnection,
                DataPropertyName = "ConnectionName",
                MinimumWidth = 150,
            };

            // Fill column with MinimumWidth 200, so the message keeps at least 200 pixels while
            // the other columns stay fixed.
            DataGridViewColumn columnMessage = new DataGridViewTextBoxColumn
            {
                Name = "colMessage",
                HeaderText = UIResources.colMessage,
                DataPropertyName = "Message",
                MinimumWidth = 200,
                AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill,
            };

            // Bound to Prompt and headed as the on-open comment; the on-close comment column binds
            // ClosePrompt instead.
            DataGridViewColumn columnPrompt = new DataGridViewTextBoxColumn
            {
                Name = "colPrompt",
                HeaderText = UIResources.colOnOpenComment,
                DataPropertyName = "Prompt",
                Width = 120,
            };

            DataGridViewColumn columnOnCloseComment = new DataGridViewTextBoxColumn
            {
                Name = "colOnCloseComment",
                HeaderText = UIResources.colOnCloseComment,
                DataPropertyName = "ClosePrompt",
                Width = 120,
            };

            DataGridViewColumn columnStartDateTime = new DataGridViewTextBoxColumn
            {
                Name = "colStartDateTime",
                HeaderText = UIResources.colLogDate,
                DataPropertyName = "StartDateTime",
                Width = 120,
            };
            // Start and end times share one GetDateTimeFormat(false, false) pattern, so both
            // columns read alike.
            columnStartDateTime.DefaultCellStyle.Format = GetDateTimeFormat(false, false);

            DataGridViewColumn columnEndDateTime = new DataGridViewTextBoxColumn
            {
                Name = "colEndDateTime",
                HeaderText = UIResources.colEndDate,
                DataPropertyName = "EndDateTime",
                Width = 120,
            };
            columnEndDateTime.DefaultCellStyle.Format = GetDateTimeFormat(false, false);


            DataGridViewColumn columnActiveTime = new DataGridViewTextBoxColumn
            {
                Name = "colActiveTime",
                HeaderText = UIResources.colActiveTime,
                DataPropertyName = "ActiveTime",
                Width = 120,
            };
            // Right alignment lines up the active time and duration values along their right
            // edges; neither column gets a Format string.
            columnActiveTime.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;


            DataGridViewColumn columnDuration = new DataGridViewTextBoxColumn
            {
                Name = "colDuration",
                HeaderText = UIResources.colDuration,
                DataPropertyName = "Duration",
                Width = 120,
            };
            columnDuration.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            DataGridViewColumn columnUserName = new DataGridViewTextBoxColumn
            {
                Name = "colUserName",
                HeaderText = UIResources.colUserName,
                DataPropertyName = "UserName",
                Width = 160,
            };

            // Bound to LoggedUserName under the database username header, separate from the
            // UserName column below.
            DataGridViewColumn columnLoggedUserName = new DataGridViewTextBoxColumn
            {
                Name = "colLoggedUserName",
                HeaderText = UIResources.colDatabaseUsername,
                DataPropertyName = "LoggedUserName",
                Width = 120,
            };

            DataGridViewColumn columnMachine = new DataGridViewTextBoxColumn
            {
                Name = "colMachine",
                HeaderText = UIResources.colMachine,
                DataPropertyName = "MachineName",
                Width = 150,
            };

            DataGridViewColumn columnType = new DataGridViewTextBoxColumn
            {
                Name = "columnConnectionType",
                HeaderText = UIResources.colConnectionType,
                DataPropertyName = "ConnectionTypeName",
                Width = 150,
            };

            dataGridView.AutoGenerateColumns = false;
            dataGridView.Columns.Clear();

            // With includeConnectionName true the grid gets 13 columns; with false it gets 11.
            if (includeConnectionName)
            {
                dataGridView.Columns.Add(columnGroupName);
                dataGridView.Columns.Add(columnName);
            }

            // Display order differs from the order of creation: the on-close comment comes after
            // duration, and the logged user name comes before the user name.
            dataGridView.Columns.Add(columnMessage);
            dataGridView.Columns.Add(columnPrompt);
            dataGridView.Columns.Add(columnStartDateTime);
            dataGridView.Columns.Add(columnEndDateTime);
            dataGridView.Columns.Add(columnActiveTime);
            dataGridView.Columns.Add(columnDuration);
            dataGridView.Columns.Add(columnOnCloseComment);
            dataGridView.Columns.Add(columnLoggedUserName);
            dataGridView.Columns.Add(columnUserName);
            dataGridView.Columns.Add(columnMachine);
            dataGridView.Columns.Add(columnType);
            
            UIManager.InitializeDataGridView(dataGridView, true, true);

            // Descending sort on StartDateTime puts the latest start at the top when the values
            // compare as dates; the start column is added on both paths, so Sort always finds it
            // in the grid.
            dataGridView.Sort(columnStartDateTime, ListSortDirection.Descending);
        }
        #endregion

        #region LogMessage
        /// <summary>
        /// Sets up the log message grid with date, title, user name and type columns, all
        /// read-only, with no sort set here.
        /// </summary>
        public static void InitializeLogMessageGridView(DataGridView dataGridView)
        {
            // Binds creationDate with a lowercase first letter, unlike the CreationDate property
            // used by the local log grid; it sets no Format, so dates show as default text.
            DataGridViewColumn columnDate = new DataGridViewTextBoxColumn
            {
                DataPropertyName = "creationDate",
                HeaderText = UIResources.colDate,
                Name = "creationDate",
                ReadOnly = true,
                Width = 100,
            };

            DataGridViewColumn columnUserName = new DataGridViewTextBoxColumn
            {
                DataPropertyName = "UserName",
                HeaderText = UIResources.colUserName,
                Name = "UserName",
                ReadOnly = true,
                Width = 130,
            };
            
            // Title is the Fill column, and the Add order below places it second, before the user
            // name, though it is built third.
            DataGridViewColumn columnTitle = new DataGridViewTextBoxColumn
            {
                DataPropertyName = "Title",
                HeaderText = UIResources.colTitle,
                Name = "Title",
                ReadOnly = true,
                AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill,
            };
            // Narrow 70 pixel column for the message type text.
            DataGridViewColumn columnMessageTypeDescription = new DataGridViewTextBoxColumn
            {
                DataPropertyName = "MessageTypeDescription",
                HeaderText = UIResources.colType,
                Name = "MessageTypeDescription",
                Width = 70,
                ReadOnly = true,
            };

            dataGridView.AutoGenerateColumns = false;
            dataGridView.Columns.Clear();
            dataGridView.Columns.Add(columnDate);
            dataGridView.Columns.Add(columnTitle);
            dataGridView.Columns.Add(columnUserName);
            dataGridView.Columns.Add(columnMessageTypeDescription);

            // This grid ends at the helper call, with no starting sort.
            UIManager.InitializeDataGridView(dataGridView, true, true);
        }
        #endregion

        #region OpenedConnectionGlobal
        /// <summary>
        /// Sets up the grid of globally opened connections: a type image, the connection name
        /// filling the width, formatted start time, machine, user name and version.
        /// </summary>
        public static void InitializeOpenedConnectionGlobalDataGridView(DataGridView dataGridView)
        {
            // Image column with no DataPropertyName, so binding puts no value in it; any image it
            // shows has to be assigned to its cells directly.
            DataGridViewColumn columnType = new DataGridViewImageColumn
            {
                Name = "colType",
                HeaderText = UIResources.colType,
                Width = 50,
            };

            // Headed as title but bound to ConnectionName; MinimumWidth 150 sets how far it can
            // shrink.
            DataGridViewColumn columnTitle = new DataGridViewTextBoxColumn
            {
                Name = "colTitle",
                HeaderText = UIResources.colTitle,
                DataPropertyName = "ConnectionName",
                MinimumWidth = 150,
                AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill,
            };

            DataGridViewColumn columnStartTime = new DataGridViewTextBoxColumn
            {
                Name = "colStartTime",
                HeaderText = UIResources.colStartTime,
                DataPropertyName = "StartDateTime",
                Width = 100,
            };
            // Start times here use the same date and time pattern as the log grids.
            columnStartTime.DefaultCellStyle.Format = GetDateTimeFormat(false, false);

            DataGridViewColumn columnMachineName = new DataGridViewTextBoxColumn
            {
                Name = "colMachineName",
                HeaderText = UIResources.colMachine,
                DataPropertyName = "MachineName",
                Width = 120
            };

            // Bound to Username with a lowercase n, which differs from the UserName property the
            // log grids bind.
            DataGridViewColumn columnUserName = new DataGridViewTextBoxColumn
            {
                Name = "columnUsername",
                HeaderText = UIResources.colUserName,
                DataPropertyName = "Username",
                Width = 150
            };

            DataGridViewColumn columnVersion = new DataGridViewTextBoxColumn
            {
                Name = "columnVersion",
                HeaderText = UIResources.colVersion,
                DataPropertyName = "Version",
                Width = 120
            };

            dataGridView.AutoGenerateColumns = false;
            dataGridView.Columns.Clear();
            dataGridView.Columns.Add(columnType);
            dataGridView.Columns.Add(columnTitle);
            dataGridView.Columns.Add(columnStartTime);
            dataGridView.Columns.Add(columnMachineName);
            dataGridView.Columns.Add(columnUserName);
            dataGridView.Columns.Add(columnVersion);
            
            // No Sort call, so rows keep the order of the data source after the helper runs.
            UIManager.InitializeDataGridView(dataGridView, true, true);
        }
        #endregion

        #region OpenedConnectionLocal
        /// <summary>
        /// Sets up the grid of locally opened connections: an unbound type image, a title that
        /// fills the width, the start time and the open mode, sorted by title ascending.
        /// </summary>
        public static void InitializeOpenedConnectionLocalDataGridView(DataGridView dataGridView)
        {
            // Like the global grid's type column, this image column has no bound property, so
            // binding never fills it.
            DataGridViewColumn columnType = new DataGridViewImageColumn
            {
                Name = "colType",
                HeaderText = UIResources.colType,
                Width = 50,
            };

            DataGridViewColumn columnTitle = new DataGridViewTextBoxColumn
            {
                Name = "colTitle",
                HeaderText = UIResources.colTitle,
                DataPropertyName = "Title",
                MinimumWidth = 150,
                AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill,
            };

            // StartTime gets no Format here, unlike the global grid's StartDateTime column, so the
            // value shows its default text.
            DataGridViewColumn columnStartTime = new DataGridViewTextBoxColumn
            {
                Name = "colStartTime",
                HeaderText = UIResources.colStartTime,
                DataPropertyName = "StartTime",
                Width = 100,
            };

            // Shows the OpenedMode property in a narrow 80 pixel column.
            DataGridViewColumn columnMode = new DataGridViewTextBoxColumn
            {
                Name = "colMode",
                HeaderText = UIResources.colMode,
                DataPropertyName = "OpenedMode",
                Width = 80
            };

            // The Add order gives type, title, start time, mode from left to right.
            dataGridView.AutoGenerateColumns = false;
            dataGridView.Columns.Clear();
            dataGridView.Columns.Add(columnType);
            dataGridView.Columns.Add(columnTitle);
            dataGridView.Columns.Add(columnStartTime);
            dataGridView.Columns.Add(columnMode);
            
            UIManager.InitializeDataGridView(dataGridView, true, true);

            // Sorting on the title column needs it to be in the grid already, which is why this
            // call comes last.
            dataGridView.Sort(columnTitle, ListSortDirection.Ascending);
        }
        #endregion
    }
}
