/*
 * Builds the column layouts for the grids and the list view that show notifications, add-ons,
 * attachments, AWS images, instances, key pairs, security groups and their IP permissions, and
 * Azure operation history. Each public method takes a control the caller already owns, turns off
 * automatic column generation, clears whatever columns it had, and adds a fixed set of columns
 * whose DataPropertyName values must match property names on the items later bound to that grid.
 * Every grid is then handed to InitializeDataGridView with both flags true, and most get a default
 * Sort call afterwards, so sorting always follows the shared setup. Header texts come from
 * UIResources, and date columns take their format strings from GetDateFormat or GetDateTimeFormat.
 */
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Helpers;
using Daldevel.RemoteDesktopManager.Properties;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using System;
using System.ComponentModel;
using System.Security;
using System.Timers;
using System.Web;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static partial class UIManager
    {
        #region Constants

        private const int LOGPIXELSX = 88;

        #endregion

        #region Variables

        private static int beginUpdateCount = 0;
        private static bool creatingFrmMain;

        private static string defaultFormTitle;
        private static string[] filters;
        private static FrmFilterPrompt frmFilterPrompt;
        private static IMainForm frmMain;
        private static bool initialized;
        private static string lastRegexFilter;
        private static IntPtr mainWindowHandle;
        private static string[] operators;
        private static FormWindowState previousWindowState;
        private static FrmSearchResult frmSearchResult;
        private static bool ready;
        private static string selectedTabGroup;
        private static string versionLabel;
        private static ViewMode viewMode;
        #endregion

        #region Public Initialization

        /// <summary>
        /// Sets up the notification grid, the one grid here that gets no Sort call after shared
        /// setup. The columns are added in a different order from the one they are declared in,
        /// which moves Days, the only Fill column, to the far right.
        /// </summary>
        public static void InitializeNotificationDataGridView(DataGridView dataGridView)
        {
            // Turned off before any column exists so that binding a DataSource later does not
            // append one generated column per public property next to these hand-built columns.
            dataGridView.AutoGenerateColumns = false;
            // Clearing first means calling this again on the same grid rebuilds the layout instead
            // of appending a second set of columns.
            dataGridView.Columns.Clear();

            // The status icon column stays a fixed 20 pixels because Resizable is False, and its
            // empty header keeps the narrow column free of caption text.
            DataGridViewImageColumn imageColumn = new DataGridViewImageColumn { DataPropertyName = "SmallImage", HeaderText = string.Empty, Name = "statusColumn", ReadOnly = true, Width = 20, Resizable = DataGridViewTriState.False };
            // Text gets a 200-pixel floor, so the user can't drag it narrower than that.
            DataGridViewTextBoxColumn textColumn = new DataGridViewTextBoxColumn { DataPropertyName = "Text", HeaderText = Daldevel.RemoteDesktopManager.Properties.UIResources.colText, MinimumWidth = 200, Name = "textColumn", ReadOnly = true };
            DataGridViewTextBoxColumn sourceColumn = new DataGridViewTextBoxColumn { DataPropertyName = "SourceName", HeaderText = Daldevel.RemoteDesktopManager.Properties.UIResources.colSource, Name = "sourceColumn", Width = 120, ReadOnly = true };
            // Days is the only Fill column in this grid, so it takes whatever width the fixed
            // columns leave but never drops below 40 pixels.
            DataGridViewTextBoxColumn daysColumn = new DataGridViewTextBoxColumn { DataPropertyName = "Days", HeaderText = Daldevel.RemoteDesktopManager.Properties.UIResources.colDays, Name = "daysColumn", MinimumWidth = 40, ReadOnly = true, AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill };
            DataGridViewTextBoxColumn levelColumn = new DataGridViewTextBoxColumn { DataPropertyName = "Level", HeaderText = Daldevel.RemoteDesktopManager.Properties.UIResources.colLevel, Name = "levelColumn", ReadOnly = true, Width = 100 };
            DataGridViewTextBoxColumn typeColumn = new DataGridViewTextBoxColumn { DataPropertyName = "NotificationType", HeaderText = Daldevel.RemoteDesktopManager.Properties.UIResources.colType, Name = "levelColumn", ReadOnly = true, Width = 100 };

            // Add order sets display order because no DisplayIndex is given: left to right the
            // grid shows image, text, source, level, type and then days.
            dataGridView.Columns.Add(imageColumn);
            dataGridView.Columns.Add(textColumn);
            dataGridView.Columns.Add(sourceColumn);
            dataGridView.Columns.Add(levelColumn);
            dataGridView.Columns.Add(typeColumn);
            dataGridView.Columns.Add(daysColumn);

            // Shared setup runs only once every column is in place, so it sees the complete column
            // set.
            InitializeDataGridView(dataGridView, true, true);
        }

        /// <summary>
        /// Builds the add-on grid. Here the columns are created before AutoGenerateColumns is
        /// cleared, which is harmless because the grid itself is not touched until the flag is off
        /// and the old columns are gone.
        /// </summary>
        public static void InitializeAddOnsDataGridView(DataGridView dataGridView)
        {
            // Status and add-on icon are two 20-pixel image columns bound to StatusImage and
            // ImageSmall, with blank headers.
            DataGridViewImageColumn statusColumn = new DataGridViewImageColumn { DataPropertyName = "StatusImage", HeaderText = string.Empty, Name = "StatusImage", ReadOnly = true, Width = 20 };
            DataGridViewImageColumn addOnIconColumn = new DataGridViewImageColumn { DataPropertyName = "ImageSmall", HeaderText = string.Empty, Name = "ImageSmall", ReadOnly = true, Width = 20 };
            // Name is the single Fill column, so it absorbs the width not taken by the fixed
            // columns (50, 65, 145, 85 and the two 20-pixel and one 36-pixel image columns).
            DataGridViewTextBoxColumn nameColumn = new DataGridViewTextBoxColumn { AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill, DataPropertyName = "Name", HeaderText = Daldevel.RemoteDesktopManager.Properties.UIResources.colName, Name = "AddOnName", ReadOnly = true };
            DataGridViewTextBoxColumn versionColumn = new DataGridViewTextBoxColumn { DataPropertyName = "LastVersion", HeaderText = Daldevel.RemoteDesktopManager.Properties.UIResources.colVersion, Name = "LastVersion", ReadOnly = true, Width = 50 };
            // Clicking the release header never sorts by it, because SortMode is NotSortable. The
            // bound LastVersionDate value is rendered through the format string
            // GetDateFormat(false) returns.
            DataGridViewTextBoxColumn releaseColumn = new DataGridViewTextBoxColumn() { DataPropertyName = "LastVersionDate", HeaderText = Daldevel.RemoteDesktopManager.Properties.UIResources.colRelease, Name = "LastVersionDateStr", ReadOnly = true, Width = 65, SortMode = DataGridViewColumnSortMode.NotSortable };
            releaseColumn.DefaultCellStyle.Format = GetDateFormat(false);
            DataGridViewTextBoxColumn filenameColumn = new DataGridViewTextBoxColumn() { DataPropertyName = "FileName", HeaderText = Daldevel.RemoteDesktopManager.Properties.UIResources.colFilename, Name = "FileName", ReadOnly = true, Width = 145 };
            DataGridViewTextBoxColumn typeDescriptionColumn = new DataGridViewTextBoxColumn() { DataPropertyName = "TypeDescription", HeaderText = Daldevel.RemoteDesktopManager.Properties.UIResources.colType, Name = "TypeDescription", ReadOnly = true, Width = 85 };
            // A trailing 36-pixel image column bound to NewImage, again with an empty header.
            DataGridViewImageColumn newImageColumn = new DataGridViewImageColumn { DataPropertyName = "NewImage", HeaderText = string.Empty, Name = "newImageDataGridViewImageColumn", ReadOnly = true, Width = 36 };

            dataGridView.AutoGenerateColumns = false;
            dataGridView.Columns.Clear();

            dataGridView.Columns.Add(statusColumn);
            dataGridView.Columns.Add(addOnIconColumn);
            dataGridView.Columns.Add(nameColumn);
            dataGridView.Columns.Add(versionColumn);
            dataGridView.Columns.Add(releaseColumn);
            dataGridView.Columns.Add(filenameColumn);
            dataGridView.Columns.Add(typeDescriptionColumn);
            dataGridView.Columns.Add(newImageColumn);

            // Shared setup is done before sorting, so the initial order below is applied to the
            // fully configured grid.
            InitializeDataGridView(dataGridView, true, true);

            // Rows start in ascending add-on name order, taken from the bound Name property.
            dataGridView.Sort(nameColumn, ListSortDirection.Ascending);
        }

        /// <summary>
        /// Gives a list view two header columns, name at 240 and size at 160 pixels. Being plain
        /// ColumnHeaders, they are filled from each item's text and first subitem rather than by
        /// data binding.
        /// </summary>
        public static void InitializeAttachmentListView(ListView listView)
        {
            // Existing headers are removed first, so repeated calls leave exactly two columns.
            listView.Columns.Clear();

            ColumnHeader nameColumn = new ColumnHeader { Name = "colName", Text = Daldevel.RemoteDesktopManager.Properties.UIResources.colName, Width = 240 };

            ColumnHeader sizeColumn = new ColumnHeader { Name = "colSize", Text = Daldevel.RemoteDesktopManager.Properties.UIResources.colSize, Width = 160 };

            listView.Columns.Add(nameColumn);
            listView.Columns.Add(sizeColumn);

            // Styling follows column setup, the same order the grid methods use with
            // InitializeDataGridView.
            ApplyStyle(listView);
        }

        /// <summary>
        /// Grid form of the attachment list. Title is the Fill column and the rows start sorted by
        /// title.
        /// </summary>
        public static void InitializeAttachmentDataGridView(DataGridView dataGridView)
        {
            DataGridViewTextBoxColumn titleColumn = new DataGridViewTextBoxColumn { Name = "colTitle", HeaderText = Daldevel.RemoteDesktopManager.Properties.UIResources.colTitle, DataPropertyName = "Title", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill };

            // Size binds FormattedSize rather than a raw numeric size, so the cell shows whatever
            // text that property produces.
            DataGridViewTextBoxColumn sizeColumn = new DataGridViewTextBoxColumn { Name = "colSize", HeaderText = Daldevel.RemoteDesktopManager.Properties.UIResources.colSize, DataPropertyName = "FormattedSize", Width = 80 };

            DataGridViewTextBoxColumn creationDateColumn = new DataGridViewTextBoxColumn { Name = "colCreationDateTime", HeaderText = Daldevel.RemoteDesktopManager.Properties.UIResources.colCreationDate, DataPropertyName = "CreationDateTime", Width = 120 };
            // Creation time uses GetDateTimeFormat(false, false); the Azure history grid below
            // passes true as the second argument for its start and end times.
            creationDateColumn.DefaultCellStyle.Format = GetDateTimeFormat(false, false);

            DataGridViewTextBoxColumn filenameColumn = new DataGridViewTextBoxColumn { Name = "colFilename", HeaderText = Daldevel.RemoteDesktopManager.Properties.UIResources.colFilename, DataPropertyName = "Filename", Width = 160 };

            dataGridView.AutoGenerateColumns = false;
            dataGridView.Columns.Clear();

            dataGridView.Columns.Add(titleColumn);
            dataGridView.Columns.Add(sizeColumn);
            dataGridView.Columns.Add(creationDateColumn);
            dataGridView.Columns.Add(filenameColumn);

            InitializeDataGridView(dataGridView, true, true);

            // Sorting comes after InitializeDataGridView, as in the other grids, and orders rows
            // by their bound Title.
            dataGridView.Sort(titleColumn, ListSortDirection.Ascending);
        }

        /// <summary>
        /// AWS image grid: the image name fills the spare width and the other four columns (ID,
        /// description, owner, visibility) have fixed widths.
        /// </summary>
        public static void InitializeAwsImagesDataGridView(DataGridView dataGridView)
        {
            DataGridViewTextBoxColumn colName = new DataGridViewTextBoxColumn { Name = "colName", HeaderText = Daldevel.RemoteDesktopManager.Properties.UIResources.colAwsImageName, DataPropertyName = "Name", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill };
            DataGridViewTextBoxColumn colImageId = new DataGridViewTextBoxColumn { Name = "ColImageId", HeaderText = Daldevel.RemoteDesktopManager.Properties.UIResources.colAmiId, DataPropertyName = "ImageId", Width = 100 };
            DataGridViewTextBoxColumn colDescription = new DataGridViewTextBoxColumn { Name = "colDescription", HeaderText = Daldevel.RemoteDesktopManager.Properties.UIResources.colDescription, DataPropertyName = "Description", Width = 220 };
            DataGridViewTextBoxColumn colOwnerId = new DataGridViewTextBoxColumn { Name = "colOwnerId", HeaderText = Daldevel.RemoteDesktopManager.Properties.UIResources.colAwsOwner, DataPropertyName = "OwnerId", Width = 140 };
            DataGridViewTextBoxColumn colVisibility = new DataGridViewTextBoxColumn { Name = "colVisibility", HeaderText = Daldevel.RemoteDesktopManager.Properties.UIResources.colAwsVisibility, DataPropertyName = "Visibility", Width = 100 };

            dataGridView.AutoGenerateColumns = false;
            dataGridView.Columns.Clear();

            dataGridView.Columns.Add(colName);
            dataGridView.Columns.Add(colImageId);
            dataGridView.Columns.Add(colDescription);
            dataGridView.Columns.Add(colOwnerId);
            dataGridView.Columns.Add(colVisibility);

            InitializeDataGridView(dataGridView, true, true);

            // Initial order is ascending by image name.
            dataGridView.Sort(colName, ListSortDirection.Ascending);
        }

        /// <summary>
        /// AWS instance grid. No column here is set to Fill, so the eleven fixed widths add up to
        /// 1060 pixels (180+100+80+80+60+80+80+120+120+80+80) whatever the grid's width.
        /// </summary>
        public static void InitializeAwsInstancesDataGridView(DataGridView dataGridView)
        {
            // The name column starts at 180 pixels and can't be shrunk below 100 by the user.
            DataGridViewTextBoxColumn colInstanceName = new DataGridViewTextBoxColumn { Name = "colInstanceName", HeaderText = Daldevel.RemoteDesktopManager.Properties.UIResources.colInstanceName, DataPropertyName = "Name", Width = 180, MinimumWidth = 100 };
            DataGridViewTextBoxColumn colInstanceId = new DataGridViewTextBoxColumn { Name = "colInstanceId", HeaderText = Daldevel.RemoteDesktopManager.Properties.UIResources.colInstanceId, DataPropertyName = "InstanceId", Width = 100 };
            DataGridViewTextBoxColumn colPlatform = new DataGridViewTextBoxColumn { Name = "colPlatform", HeaderText = Daldevel.RemoteDesktopManager.Properties.UIResources.colPlatform, DataPropertyName = "Platform", Width = 80 };
            DataGridViewTextBoxColumn colInstanceType = new DataGridViewTextBoxColumn { Name = "colType", HeaderText = Daldevel.RemoteDesktopManager.Properties.UIResources.colType, DataPropertyName = "InstanceType", Width = 80 };
            // State binds StateName, so the grid shows that text property rather than any other
            // state value on the item.
            DataGridViewTextBoxColumn colState = new DataGridViewTextBoxColumn { Name = "colState", HeaderText = Daldevel.RemoteDesktopManager.Properties.UIResources.colState, DataPropertyName = "StateName", Width = 60 };
            DataGridViewTextBoxColumn colGroupId = new DataGridViewTextBoxColumn { Name = "colGroupId", HeaderText = Daldevel.RemoteDesktopManager.Properties.UIResources.colGroupId, DataPropertyName = "GroupId", Width = 80 };
            DataGridViewTextBoxColumn colKeyName = new DataGridViewTextBoxColumn { Name = "colKeyName", HeaderText = Daldevel.RemoteDesktopManager.Properties.UIResources.colKeyName, DataPropertyName = "KeyName", Width = 80 };
            DataGridViewTextBoxColumn colPublicDns = new DataGridViewTextBoxColumn { Name = "colPublicDns", HeaderText = Daldevel.RemoteDesktopManager.Properties.UIResources.colPublicDNSName, DataPropertyName = "PublicDnsName", Width = 120 };
            DataGridViewTextBoxColumn colPrivateDns = new DataGridViewTextBoxColumn { Name = "colPrivateDns", HeaderText = Daldevel.RemoteDesktopManager.Properties.UIResources.colPrivateDNSName, DataPropertyName = "PrivateDnsName", Width = 120 };
            // This column binds the IPAddress property and the next one PrivateIPAddress.
            DataGridViewTextBoxColumn colPublicIPAddressDns = new DataGridViewTextBoxColumn { Name = "colPublicIPAddressDns", HeaderText = Daldevel.RemoteDesktopManager.Properties.UIResources.colPublicIPAddress, DataPropertyName = "IPAddress", Width = 80 };
            DataGridViewTextBoxColumn colPrivateIPAddress = new DataGridViewTextBoxColumn { Name = "colPrivateIPAddress", HeaderText = Daldevel.RemoteDesktopManager.Properties.UIResources.colPrivateIPAddress, DataPropertyName = "PrivateIPAddress", Width = 80 };

            dataGridView.AutoGenerateColumns = false;
            dataGridView.Columns.Clear();

            dataGridView.Columns.Add(colInstanceName);
            dataGridView.Columns.Add(colInstanceId);
            dataGridView.Columns.Add(colPlatform);
            dataGridView.Columns.Add(colInstanceType);
            dataGridView.Columns.Add(colState);
            dataGridView.Columns.Add(colGroupId);
            dataGridView.Columns.Add(colKeyName);
            dataGridView.Columns.Add(colPublicDns);
            dataGridView.Columns.Add(colPrivateDns);
            dataGridView.Columns.Add(colPublicIPAddressDns);
            dataGridView.Columns.Add(colPrivateIPAddress);

            InitializeDataGridView(dataGridView, true, true);

            // The initial sort is by instance ID, not by the name column that is displayed first.
            dataGridView.Sort(colInstanceId, ListSortDirection.Ascending);
            // These two settings come after InitializeDataGridView so that they are the ones in
            // force whatever that call sets; moving them above it could let the shared setup
            // overwrite them. Together they limit the user to selecting one cell at a time.
            dataGridView.SelectionMode = DataGridViewSelectionMode.CellSelect;
            dataGridView.MultiSelect = false;
        }

        /// <summary>
        /// Key pair grid: the key name fills the width and the fingerprint has a fixed 260 pixels.
        /// </summary>
        public static void InitializeAwsKeyPairsDataGridView(DataGridView dataGridView)
        {
            DataGridViewTextBoxColumn colKeyName = new DataGridViewTextBoxColumn { Name = "colKeyName", HeaderText = Daldevel.RemoteDesktopManager.Properties.UIResources.colName, DataPropertyName = "KeyName", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill };
            DataGridViewTextBoxColumn colKeyFingerprint = new DataGridViewTextBoxColumn { Name = "colKeyFingerprint", HeaderText = Daldevel.RemoteDesktopManager.Properties.UIResources.colKeyFingerprint, DataPropertyName = "KeyFingerprint", Width = 260 };

            dataGridView.AutoGenerateColumns = false;
            dataGridView.Columns.Clear();

            dataGridView.Columns.Add(colKeyName);
            dataGridView.Columns.Add(colKeyFingerprint);

            InitializeDataGridView(dataGridView, true, true);

            // Rows start in ascending key name order.
            dataGridView.Sort(colKeyName, ListSortDirection.Ascending);
        }

        /// <summary>
        /// Security group grid: the group name is the Fill column, with description at 240 and
        /// group ID at 160 pixels.
        /// </summary>
        public static void InitializeAwsSecurityGroupsDataGridView(DataGridView dataGridView)
        {
            DataGridViewTextBoxColumn colName = new DataGridViewTextBoxColumn { Name = "colName", HeaderText = Daldevel.RemoteDesktopManager.Properties.UIResources.colAwsSecurityGroupName, DataPropertyName = "GroupName", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill };
            DataGridViewTextBoxColumn colDescription = new DataGridViewTextBoxColumn { Name = "colDescription", HeaderText = Daldevel.RemoteDesktopManager.Properties.UIResources.colDescription, DataPropertyName = "Description", Width = 240 };
            DataGridViewTextBoxColumn colGroupId = new DataGridViewTextBoxColumn { Name = "colGroupId", HeaderText = Daldevel.RemoteDesktopManager.Properties.UIResources.colAwsGroupId, DataPropertyName = "GroupId", Width = 160 };

            dataGridView.AutoGenerateColumns = false;
            dataGridView.Columns.Clear();

            dataGridView.Columns.Add(colName);
            dataGridView.Columns.Add(colDescription);
            dataGridView.Columns.Add(colGroupId);

            InitializeDataGridView(dataGridView, true, true);

            // Initial order is ascending by group name.
            dataGridView.Sort(colName, ListSortDirection.Ascending);
        }

        /// <summary>
        /// IP permission grid for a security group. Only the protocol column is bound to a
        /// property.
        /// </summary>
        public static void InitializeAwsSecurityGroupsIpPermissionsDataGridView(DataGridView dataGridView)
        {
            DataGridViewTextBoxColumn colIpProtocol = new DataGridViewTextBoxColumn { Name = "colIpProtocol", HeaderText = Daldevel.RemoteDesktopManager.Properties.UIResources.colAwsIpProtocol, DataPropertyName = "IpProtocol", Width = 120 };
            // Ports, IP range and the user/group pair column have no DataPropertyName, so data
            // binding leaves all three columns' cells empty; only IpProtocol is filled from the
            // bound items.
            DataGridViewTextBoxColumn colPorts = new DataGridViewTextBoxColumn { Name = "colPorts", HeaderText = Daldevel.RemoteDesktopManager.Properties.UIResources.colAwsPorts, Width = 120 };
            DataGridViewTextBoxColumn colIpRange = new DataGridViewTextBoxColumn { Name = "colIpRange", HeaderText = Daldevel.RemoteDesktopManager.Properties.UIResources.colIpRange, AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill };
            DataGridViewTextBoxColumn colUserIdGroupPair = new DataGridViewTextBoxColumn { Name = "colUserIdGroupPair", HeaderText = Daldevel.RemoteDesktopManager.Properties.UIResources.colUserIdGroupPair, Width = 160 };

            dataGridView.AutoGenerateColumns = false;
            dataGridView.Columns.Clear();

            dataGridView.Columns.Add(colIpProtocol);
            dataGridView.Columns.Add(colPorts);
            dataGridView.Columns.Add(colIpRange);
            dataGridView.Columns.Add(colUserIdGroupPair);

            // Shared setup follows the usual pattern, with both flags true.
            InitializeDataGridView(dataGridView, true, true);

            // The default sort uses the only bound column, protocol, ascending.
            dataGridView.Sort(colIpProtocol, ListSortDirection.Ascending);
        }

        /// <summary>
        /// Azure operation history grid: a fixed 20-pixel status icon, the operation name as the
        /// Fill column, then status, caller and start and end times.
        /// </summary>
        public static void InitializeAzureHistoryDataGridView(DataGridView dataGridView)
        {
            DataGridViewImageColumn statusColumn = new DataGridViewImageColumn { DataPropertyName = "StatusImage", HeaderText = string.Empty, Name = "StatusImage", ReadOnly = true, Width = 20, Resizable = DataGridViewTriState.False };
            DataGridViewTextBoxColumn operationNameColumn = new DataGridViewTextBoxColumn { AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill, DataPropertyName = "OperationName", HeaderText = Daldevel.RemoteDesktopManager.Properties.UIResources.colOperation, Name = "OperationName", ReadOnly = true };
            DataGridViewTextBoxColumn operationStatusColumn = new DataGridViewTextBoxColumn { DataPropertyName = "OperationStatus", HeaderText = Daldevel.RemoteDesktopManager.Properties.UIResources.colOperationStatus, Name = "OperationStatus", ReadOnly = true, Width = 120 };
            DataGridViewTextBoxColumn operationByColumn = new DataGridViewTextBoxColumn { DataPropertyName = "OperationCaller", HeaderText = Daldevel.RemoteDesktopManager.Properties.UIResources.colEmailOrIP, Name = "OperationCaller", ReadOnly = true, Width = 90 };
            // Cells whose OperationCaller is null show empty text instead of the style's default
            // null display.
            operationByColumn.DefaultCellStyle.NullValue = string.Empty;
            DataGridViewTextBoxColumn operationStartedColumn = new DataGridViewTextBoxColumn { DataPropertyName = "OperationStarted", HeaderText = Daldevel.RemoteDesktopManager.Properties.UIResources.colStartTime, Name = "OperationStarted", ReadOnly = true, Width = 140 };
            // Start and end share the format from GetDateTimeFormat(false, true), so both columns
            // render times the same way.
            operationStartedColumn.DefaultCellStyle.Format = GetDateTimeFormat(false, true);
            DataGridViewTextBoxColumn operationCompletedColumn = new DataGridViewTextBoxColumn { DataPropertyName = "OperationCompleted", HeaderText = Daldevel.RemoteDesktopManager.Properties.UIResources.colEndTime, Name = "OperationCompleted", ReadOnly = true, Width = 140 };
            operationCompletedColumn.DefaultCellStyle.Format = GetDateTimeFormat(false, true);

            dataGridView.AutoGenerateColumns = false;
            dataGridView.Columns.Clear();

            dataGridView.Columns.Add(statusColumn);
            dataGridView.Columns.Add(operationNameColumn);
            dataGridView.Columns.Add(operationStatusColumn);
            dataGridView.Columns.Add(operationByColumn);
            dataGridView.Columns.Add(operationStartedColumn);
            dataGridView.Columns.Add(operationCompletedColumn);

            // Shared setup runs before the sort, so the descending order below is what the user
            // sees first.
            InitializeDataGridView(dataGridView, true, true);

            // Descending on OperationStarted puts the most recently started operation at the top;
            // for example, an operation started at 10:05 shows above one started at 09:40.
            dataGridView.Sort(operationStartedColumn, ListSortDirection.Descending);
        }
        #endregion

    }
}
