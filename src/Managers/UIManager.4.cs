/*
 * Sets up the columns of the WinForms DataGridViews used by many different screens, with one
 * static method per grid. Each method builds typed columns whose DataPropertyName ties cells to
 * properties of the bound items. It then turns off automatic column generation, clears any
 * existing columns and adds the new ones in display order, and passes the grid to the shared
 * InitializeDataGridView helper with both flags true. Most methods finish by applying an initial
 * ascending sort on a key column. Header texts come from UIResources, and date columns take their
 * display format from GetDateTimeFormat or GetDateFormat. The methods keep no state of their own,
 * and each clears what was there before, so calling one again on the same grid rebuilds the same
 * column set.
 */
using Daldevel.RemoteDesktopManager.Properties;
using System;
using System.ComponentModel;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using System.IO;
using System.Security.Principal;
using System.Windows.Forms;
using DevExpress.Utils;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static partial class UIManager
    {
        /// <summary>
        /// Builds the password analyzer grid: six bound columns reading Name, Group, Date,
        /// ExpireDate, Appearance and PasswordStrengthValue from each item, sorted by name on first
        /// display.
        /// </summary>
        public static void InitializePasswordAnalyzerDataGridView(DataGridView dataGridView)
        {
            // Fill lets the name column take the width left over by the other columns, while
            // MinimumWidth 130 keeps it from shrinking below 130 pixels when the grid is narrow.
            var colName = new DataGridViewTextBoxColumn
            {
                Name = "colName",
                HeaderText = UIResources.colName,
                DataPropertyName = "Name",
                MinimumWidth = 130,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };

            var colGroup = new DataGridViewTextBoxColumn
            {
                Name = "colGroup",
                HeaderText = UIResources.colGroup,
                DataPropertyName = "Group",
                MinimumWidth = 80
            };

            // NotSortable means clicking this header does not reorder rows. The Since header is
            // bound to the Date property.
            var colDate = new DataGridViewTextBoxColumn
            {
                Name = "colDate",
                HeaderText = UIResources.colSince,
                DataPropertyName = "Date",
                MinimumWidth = 110,
                SortMode = DataGridViewColumnSortMode.NotSortable
            };

            // The format string only takes effect when the cell value is formattable, such as a
            // DateTime; if Date arrives as text it is shown unchanged.
            colDate.DefaultCellStyle.Format = GetDateTimeFormat(false, false);

            var colExpireDate = new DataGridViewTextBoxColumn
            {
                Name = "colExpireDate",
                HeaderText = UIResources.colExpiration,
                DataPropertyName = "ExpireDate",
                Width = 100,
                SortMode = DataGridViewColumnSortMode.NotSortable
            };

            // Expiration uses the date-only format from GetDateFormat, while Date above uses
            // GetDateTimeFormat. The same rule applies: the format works only on a formattable
            // value.
            colExpireDate.DefaultCellStyle.Format = GetDateFormat(false);

            // Bound to PasswordStrengthValue, so the bound items must expose that exact property
            // name for the cells to fill.
            var colPasswordStrength = new DataGridViewTextBoxColumn
            {
                Name = "colPasswordStrength",
                HeaderText = UIResources.colPasswordStrength,
                DataPropertyName = "PasswordStrengthValue",
                Width = 120,
            };

            // The column is named colOccurance but reads the Appearance property. Lookups by
            // column name use "colOccurance", while data binding matches "Appearance".
            var colOccurance = new DataGridViewTextBoxColumn
            {
                Name = "colOccurance",
                HeaderText = UIResources.colOccurance,
                DataPropertyName = "Appearance",
                Width = 80
            };

            // With AutoGenerateColumns false, assigning a data source adds no columns of its own.
            // Only the columns built here appear, and any extra public properties on the items
            // stay hidden.
            dataGridView.AutoGenerateColumns = false;
            // Clearing first means a second call on the same grid replaces the columns instead of
            // appending a duplicate set.
            dataGridView.Columns.Clear();
            // Display order follows these Add calls, not the declarations. Occurance is added
            // before PasswordStrength, so it shows fifth and strength shows last.
            dataGridView.Columns.Add(colName);
            dataGridView.Columns.Add(colGroup);
            dataGridView.Columns.Add(colDate);
            dataGridView.Columns.Add(colExpireDate);
            dataGridView.Columns.Add(colOccurance);
            dataGridView.Columns.Add(colPasswordStrength);
            // The shared helper runs once the final columns are in place, so anything it applies
            // to the columns acts on this set.
            InitializeDataGridView(dataGridView, true, true);

            // Sort needs the column to belong to this grid, so it has to come after the Add calls.
            // The grid then starts ordered A to Z by name.
            dataGridView.Sort(colName, ListSortDirection.Ascending);
        }

        /// <summary>
        /// Builds the password history grid: who changed the password, the password value, the
        /// change time and a narrow button column. No initial sort is applied, so rows keep the
        /// order of the bound data.
        /// </summary>
        public static void InitializePasswordHistoryDataGridView(DataGridView dataGridView)
        {
            var colmodifiedBy = new DataGridViewTextBoxColumn
            {
                Name = "columnModifiedBy",
                HeaderText =  UIResources.colModifiedBy,
                DataPropertyName = "ModifiedBy",
                MinimumWidth = 150,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };

            // Header clicks do not sort this column, and it keeps a set width of 180 rather than
            // filling.
            var colPassword = new DataGridViewTextBoxColumn
            {
                Name = "colPassword",
                HeaderText = UIResources.colPassword,
                DataPropertyName = "Password",
                Width = 180,
                SortMode = DataGridViewColumnSortMode.NotSortable
            };

            var colModifiedDateTime = new DataGridViewTextBoxColumn
            {
                Name = "colModifiedDateTime",
                HeaderText = UIResources.colModifiedDateTime,
                DataPropertyName = "ModifiedDateTime",
                Width = 130
            };


            // Same rule as the analyzer's date columns: the ModifiedDateTime value must be a
            // DateTime for this format to apply.
            colModifiedDateTime.DefaultCellStyle.Format = GetDateTimeFormat(false, false);

            // With UseColumnTextForButtonValue false, each button's caption comes from that cell's
            // Value instead of from Text. The column has no DataPropertyName, so that value is set
            // only by code that writes the cell directly. A width of 23 leaves room for little
            // more than an icon or one character.
            var colShowPassword = new DataGridViewButtonColumn
            {
                Name = "colShowPassword",
                Width = 23,
                Text = "Show",
                HeaderText = string.Empty,
                UseColumnTextForButtonValue = false,
                SortMode = DataGridViewColumnSortMode.NotSortable
            };

            // Same steps as the analyzer grid. The button column is added last, so it sits at the
            // right edge after the date.
            dataGridView.AutoGenerateColumns = false;
            dataGridView.Columns.Clear();
            dataGridView.Columns.Add(colmodifiedBy);
            dataGridView.Columns.Add(colPassword);
            dataGridView.Columns.Add(colModifiedDateTime);
            dataGridView.Columns.Add(colShowPassword);
            InitializeDataGridView(dataGridView, true, true);
        }

        /// <summary>
        /// Single-column grid that lists data sources by their DataSourceName property. The column
        /// fills the whole width, and no sort is applied.
        /// </summary>
        public static void InitializeRDMODataSourceDataGridView(DataGridView dataGridView)
        {
            var colDatabaseName = new DataGridViewTextBoxColumn
            {
                Name = "colDatabaseName",
                HeaderText = UIResources.colDatabaseName,
                DataPropertyName = "DataSourceName",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };

            dataGridView.AutoGenerateColumns = false;
            dataGridView.Columns.Clear();
            dataGridView.Columns.Add(colDatabaseName);
            InitializeDataGridView(dataGridView, true, true);
        }

        /// <summary>
        /// Same shape as the data source grid, but it binds Name. The column's Name is "colName"
        /// even though the local variable says otherwise, so lookups by name must use "colName".
        /// </summary>
        public static void InitializeRDMODriveDataSourceDataGridView(DataGridView dataGridView)
        {
            var colDatabaseName = new DataGridViewTextBoxColumn
            {
                Name = "colName",
                HeaderText = UIResources.colName,
                DataPropertyName = "Name",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };

            dataGridView.AutoGenerateColumns = false;
            dataGridView.Columns.Clear();
            dataGridView.Columns.Add(colDatabaseName);
            InitializeDataGridView(dataGridView, true, true);
        }

        /// <summary>
        /// Package grid with name, installed version, latest version and an installed flag, sorted
        /// by name. Widths are fixed at 200, 125, 125 and 75, which adds up to 525 pixels, and none
        /// of the columns fills.
        /// </summary>
        public static void InitializChocolateyConsoleGridView(DataGridView dataGridView)
        {
            var colName = new DataGridViewTextBoxColumn
            {
                Name = "colName",
                HeaderText = UIResources.colName,
                DataPropertyName = "Name",
                Width = 200
            };

            var colInstalledVersion = new DataGridViewTextBoxColumn
            {
                Name = "colInstalledVersion",
                HeaderText = UIResources.colInstalledVersion,
                DataPropertyName = "CurrentVersion",
                Width = 125
            };

            // Binds the property spelled Serverversion, while the installed column reads
            // CurrentVersion.
            var colLatestVersion = new DataGridViewTextBoxColumn
            {
                Name = "colLatestVersion",
                HeaderText = UIResources.colLatestVersion,
                DataPropertyName = "Serverversion",
                Width = 125,
            };

            // Check box column bound to IsInstalled, so each bound value shows as checked or
            // unchecked. It is not marked ReadOnly here.
            var colInstalled = new DataGridViewCheckBoxColumn
            {
                Name = "colInstalled",
                HeaderText = UIResources.colInstalled,
                DataPropertyName = "IsInstalled",
                Width = 75
            };

            dataGridView.AutoGenerateColumns = false;
            dataGridView.Columns.Clear();
            dataGridView.Columns.Add(colName);
            dataGridView.Columns.Add(colInstalledVersion);
            dataGridView.Columns.Add(colLatestVersion);
            dataGridView.Columns.Add(colInstalled);

            InitializeDataGridView(dataGridView, true, true);

            // Sorting by colName means packages appear alphabetically no matter what order the
            // source returns them in.
            dataGridView.Sort(colName, ListSortDirection.Ascending);
        }

        /// <summary>
        /// RemoteApp grid with three fixed-width columns totalling 540 pixels (200 + 250 + 90).
        /// None of them fills, so a wider grid leaves blank space on the right.
        /// </summary>
        public static void InitializeRemoteAppDataGridView(DataGridView dataGridView)
        {
            var colName = new DataGridViewTextBoxColumn
            {
                Name = "colName",
                HeaderText = UIResources.colName,
                DataPropertyName = "Name",
                Width = 200
            };

            var colPath = new DataGridViewTextBoxColumn
            {
                Name = "colPath",
                HeaderText = UIResources.colPath,
                DataPropertyName = "Path",
                Width = 250
            };

            var colArguments = new DataGridViewTextBoxColumn
            {
                Name = "colArguments",
                HeaderText = UIResources.colArguments,
                DataPropertyName = "Arguments",
                Width = 90
            };

            dataGridView.AutoGenerateColumns = false;
            dataGridView.Columns.Clear();
            dataGridView.Columns.Add(colName);
            dataGridView.Columns.Add(colPath);
            dataGridView.Columns.Add(colArguments);
            InitializeDataGridView(dataGridView, true, true);

            // Initial order is by application name, ascending.
            dataGridView.Sort(colName, ListSortDirection.Ascending);
        }

        /// <summary>
        /// Role list with the name at a fixed 180 pixels and the description filling the rest,
        /// sorted by name.
        /// </summary>
        public static void InitializeRoleInfoDataGridView(DataGridView dataGridView)
        {
            var colName = new DataGridViewTextBoxColumn
            {
                Name = "colName",
                HeaderText = UIResources.colName,
                DataPropertyName = "Name",
                Width = 180
            };

            // The Description header is bound to FullName, not to a Description property.
            var columnDescription = new DataGridViewTextBoxColumn
            {
                Name = "columnDescription",
                HeaderText = UIResources.colDescription,
                DataPropertyName = "FullName",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };

            dataGridView.AutoGenerateColumns = false;
            dataGridView.Columns.Clear();
            dataGridView.Columns.Add(colName);
            dataGridView.Columns.Add(columnDescription);
            InitializeDataGridView(dataGridView, true, true);

            dataGridView.Sort(colName, ListSortDirection.Ascending);
        }

        /// <summary>
        /// Same two columns as the role list, plus an administrator image and a membership check
        /// box.
        /// </summary>
        public static void InitializeRoleInfoAssignDataGridView(DataGridView dataGridView)
        {
            // The shared helper runs here before any column exists, and runs again near the end
            // once the columns are added.
            InitializeDataGridView(dataGridView, true, true);

            // Marked ReadOnly, like the description and administrator columns, so these values
            // cannot be edited in the grid.
            var colName = new DataGridViewTextBoxColumn
            {
                Name = "colName",
                HeaderText = UIResources.colName,
                DataPropertyName = "Name",
                Width = 180,
                ReadOnly = true
            };

            var colFullName = new DataGridViewTextBoxColumn
            {
                Name = "colFullName",
                HeaderText = UIResources.colDescription,
                DataPropertyName = "FullName",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                ReadOnly = true
            };

            // Resizable False locks this column at 90 pixels. Its cells show the bound
            // IsAdministrator value through an image column.
            var colIsAdmin = new DataGridViewImageColumn
            {
                Name = "colIsAdmin",
                HeaderText = UIResources.colAdministrator,
                DataPropertyName = "IsAdministrator",
                Width = 90,
                Resizable = DataGridViewTriState.False,
                ReadOnly = true
            };

            // This is the only column here not marked ReadOnly, so membership is the one value a
            // user can toggle in the grid, provided the grid itself allows editing.
            var colIsMember = new DataGridViewCheckBoxColumn
            {
                Name = "colIsMember",
                HeaderText = UIResources.colIsMember,
                DataPropertyName = "IsMember",
                Width = 90
            };

            dataGridView.AutoGenerateColumns = false;
            dataGridView.Columns.Clear();
            dataGridView.Columns.Add(colName);
            dataGridView.Columns.Add(colFullName);
            dataGridView.Columns.Add(colIsAdmin);
            dataGridView.Columns.Add(colIsMember);
            InitializeDataGridView(dataGridView, true, true);

            // The Sort comes after the second helper call, so the grid opens ordered by role name.
            dataGridView.Sort(colName, ListSortDirection.Ascending);
        }

        /// <summary>
        /// Security group grid: name and group each have a 150-pixel floor, and the security groups
        /// column fills the remaining space. Rows are sorted by name.
        /// </summary>
        public static void InitializeSecurityGroupDataGridView(DataGridView dataGridView)
        {
            var colName = new DataGridViewTextBoxColumn
            {
                Name = "colName",
                HeaderText = UIResources.colName,
                DataPropertyName = "Name",
                MinimumWidth = 150
            };

            var colGroup = new DataGridViewTextBoxColumn
            {
                Name = "colGroup",
                HeaderText = UIResources.colGroup,
                DataPropertyName = "Group",
                MinimumWidth = 150
            };

            // Under Fill, the grid works out this column's width from its fill weight, so the
            // Width of 150 is only the starting value.
            var colSecurityGroup = new DataGridViewTextBoxColumn
            {
                Name = "colSecurityGroup",
                HeaderText = UIResources.colSecurityGroups,
                DataPropertyName = "SecurityGroups",
                Width = 150,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };

            dataGridView.AutoGenerateColumns = false;
            dataGridView.Columns.Clear();
            dataGridView.Columns.Add(colName);
            dataGridView.Columns.Add(colGroup);
            dataGridView.Columns.Add(colSecurityGroup);
            InitializeDataGridView(dataGridView, true, true);

            dataGridView.Sort(colName, ListSortDirection.Ascending);
        }

        /// <summary>
        /// Single path column that fills the grid, sorted by the Path text in ascending order.
        /// </summary>
        public static void InitializeSelectInstallationPathDataGridView(DataGridView dataGridView)
        {
            var colPath = new DataGridViewTextBoxColumn
            {
                Name = "colPath",
                HeaderText = UIResources.colPath,
                DataPropertyName = "Path",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };

            dataGridView.AutoGenerateColumns = false;
            dataGridView.Columns.Clear();
            dataGridView.Columns.Add(colPath);
            InitializeDataGridView(dataGridView, true, true);

            // The sort runs on the path strings, so the order is by text rather than by folder
            // depth.
            dataGridView.Sort(colPath, ListSortDirection.Ascending);
        }

        /// <summary>
        /// Tool grid with a status image, a second image, name, file name, type and a trailing
        /// image column, sorted by tool name. Every column is ReadOnly, so entries cannot be edited
        /// in place.
        /// </summary>
        public static void InitializeSessionScriptToolManagerDataGridView(DataGridView dataGridView)
        {
            // The column name and DataPropertyName are both StatusImage, and the width of 20 fits
            // a small icon.
            var colStatusImageDataGridViewImageColumn = new DataGridViewImageColumn
            {
                DataPropertyName = "StatusImage",
                HeaderText = string.Empty,
                Name = "StatusImage",
                ReadOnly = true,
                Width = 20
            };

            // An empty DataPropertyName leaves this column unbound, so binding never fills it. Its
            // cells hold only images assigned directly by code.
            var dataGridViewImageColumnImageLarge = new DataGridViewImageColumn
            {
                DataPropertyName = "",
                HeaderText = string.Empty,
                Name = "ImageLarge",
                ReadOnly = true,
                Width = 20
            };

            // The name column fills the width left by the others, which are fixed at 20, 20, 200,
            // 105 and 36 pixels, 381 in total.
            var sessionToolNameDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                DataPropertyName = "Name",
                HeaderText = UIResources.colName,
                Name = "sessionToolName",
                ReadOnly = true
            };

            var scriptFileNameDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn
            {
                DataPropertyName = "FileName",
                HeaderText = UIResources.colFilename,
                Name = "FileName",
                ReadOnly = true,
                Width = 200
            };

            var typeDescriptionDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn
            {
                DataPropertyName = "TypeDescription",
                HeaderText = UIResources.colType,
                Name = "TypeDescription",
                ReadOnly = true,
                Width = 105,
            };

            // Its DataPropertyName is NewImage, while its column name is the longer
            // newImageDataGridViewImageColumn.
            var newImageDataGridViewImageColumn = new DataGridViewImageColumn
            {
                DataPropertyName = "NewImage",
                HeaderText = string.Empty,
                Name = "newImageDataGridViewImageColumn",
                ReadOnly = true,
                Width = 36
            };

            dataGridView.AutoGenerateColumns = false;
            dataGridView.Columns.Clear();
            dataGridView.Columns.Add(colStatusImageDataGridViewImageColumn);
            dataGridView.Columns.Add(dataGridViewImageColumnImageLarge);
            dataGridView.Columns.Add(sessionToolNameDataGridViewTextBoxColumn);
            dataGridView.Columns.Add(scriptFileNameDataGridViewTextBoxColumn);
            dataGridView.Columns.Add(typeDescriptionDataGridViewTextBoxColumn);
            dataGridView.Columns.Add(newImageDataGridViewImageColumn);

            InitializeDataGridView(dataGridView, true, true);

            // Sorts on the tool name column rather than the first column, so the image columns
            // never decide the order.
            dataGridView.Sort(sessionToolNameDataGridViewTextBoxColumn, ListSortDirection.Ascending);
        }

        /// <summary>
        /// Two-column settings grid: the setting name is fixed at 250 pixels and the value fills
        /// the rest. No sort is applied, so settings stay in source order.
        /// </summary>
        public static void InitializeSqlServerAdvancedSettingDataGridView(DataGridView dataGridView)
        {
            var nameDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn
            {
                Name = "colName",
                HeaderText = UIResources.colSettingName,
                DataPropertyName = "Name",
                Width = 250
            };

            var valueDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn
            {
                Name = "colValue",
                HeaderText = UIResources.colValue,
                DataPropertyName = "Value",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };

            dataGridView.AutoGenerateColumns = false;
            dataGridView.Columns.Clear();
            dataGridView.Columns.Add(nameDataGridViewTextBoxColumn);
            dataGridView.Columns.Add(valueDataGridViewTextBoxColumn);

            InitializeDataGridView(dataGridView, true, true);
        }

        public static void InitializeSqlServerDatabaseDataGridView(DataGridView dataGridView)
        {
            // Bound to Database_Name, underscore included, so the bound items must expose a
            // property with that exact name.
            var colDatabaseName = new DataGridViewTextBoxColumn
            {
                Name = "colDatabaseName",
                HeaderText = UIResources.colDatabaseName,
                DataPropertyName = "Database_Name",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };

            dataGridView.AutoGenerateColumns = false;
            dataGridView.Columns.Clear();
            dataGridView.Columns.Add(colDatabaseName);

            InitializeDataGridView(dataGridView, true, true);
        }

        /// <summary>
        /// Server name is fixed at 100 pixels and instance name fills the rest. No sort is applied.
        /// </summary>
        public static void InitializeSqlServerInstanceDataGridView(DataGridView dataGridView)
        {
            var colServerName = new DataGridViewTextBoxColumn
            {
                Name = "colServerName",
                HeaderText = UIResources.colServerName,
                DataPropertyName = "ServerName",
                Width = 100
            };

            var colInstanceName = new DataGridViewTextBoxColumn
            {
                Name = "colInstanceName",
                HeaderText = UIResources.colInstanceName,
                DataPropertyName = "InstanceName",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };

            dataGridView.AutoGenerateColumns = false;
            dataGridView.Columns.Clear();
            dataGridView.Columns.Add(colServerName);
            dataGridView.Columns.Add(colInstanceName);

            InitializeDataGridView(dataGridView, true, true);
        }

        /// <summary>
        /// Template grid with a 60-pixel type image and a template name column that fills, sorted
        /// by name.
        /// </summary>
        public static void InitializeTemplateDataGridView(DataGridView dataGridView)
        {
            // No DataPropertyName is set, so the type image is unbound and each cell's image has
            // to be set by code.
            var colType = new DataGridViewImageColumn
            {
                Name = "colType",
                HeaderText = UIResources.colType,
                Width = 60
            };

            var colTemplateName = new DataGridViewTextBoxColumn
            {
                Name = "colTemplateName",
                HeaderText = UIResources.colName,
                DataPropertyName = "TemplateName",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };

            dataGridView.AutoGenerateColumns = false;
            dataGridView.Columns.Clear();
            dataGridView.Columns.Add(colType);
            dataGridView.Columns.Add(colTemplateName);
            InitializeDataGridView(dataGridView, true, true);

            dataGridView.Sort(colTemplateName, ListSortDirection.Ascending);
        }

        /// <summary>
        /// Terminal session grid with six columns, sorted by client name.
        /// </summary>
        public static void InitializeTerminalSessionDataGridView(DataGridView dataGridView)
        {

            // UserName is the only column set to fill, so it takes all width beyond the five fixed
            // 120- and 160-pixel columns, which add up to 640.
            var colUserName = new DataGridViewTextBoxColumn
            {
                Name = "ColumnUserName",
                HeaderText = UIResources.colUserName,
                DataPropertyName = "UserName",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };

            var colClientName = new DataGridViewTextBoxColumn
            {
                Name = "ColumnClientName",
                HeaderText = UIResources.colClientName,
                DataPropertyName = "ClientName",
                Width = 120
            };

            var colDomainName = new DataGridViewTextBoxColumn
            {
                Name = "ColumnDomainName",
                HeaderText = UIResources.colDomain,
                DataPropertyName = "DomainName",
                Width = 120
            };

            var colSessionID = new DataGridViewTextBoxColumn
            {
                Name = "ColumnSessionID",
                HeaderText = UIResources.colSessionID,
                DataPropertyName = "SessionID",
                Width = 120
            };

            var colState = new DataGridViewTextBoxColumn
            {
                Name = "ColumnSessionState",
                HeaderText = UIResources.colState,
                DataPropertyName = "State",
                Width = 120
            };

            var colWinStationName = new DataGridViewTextBoxColumn
            {
                Name = "ColumnWinStationName",
                HeaderText = UIResources.colWindowsStationName,
                DataPropertyName = "WinStationName",
                Width = 160
            };

            dataGridView.AutoGenerateColumns = false;
            dataGridView.Columns.Clear();
            // Add order sets the display order: SessionID, ClientName, State, WinStationName,
            // DomainName, then UserName. UserName comes last even though it was declared first.
            dataGridView.Columns.Add(colSessionID);
            dataGridView.Columns.Add(colClientName);
            dataGridView.Columns.Add(colState);
            dataGridView.Columns.Add(colWinStationName);
            dataGridView.Columns.Add(colDomainName);
            dataGridView.Columns.Add(colUserName);

            InitializeDataGridView(dataGridView, true, true);

            // The initial order is by client name ascending, not by session ID, even though
            // session ID is the first column shown.
            dataGridView.Sort(colClientName, ListSortDirection.Ascending);
        }
    }
}
