using System;
using System.Windows.Forms;
using System.Drawing;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Properties;
using System.ComponentModel;
using DevExpress.XtraGrid.Views.Grid;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static partial class UIManager
    {
        /// <summary>
        /// Builds three columns. Computer name fills the width left over, while IP and Sessions are
        /// fixed at 140 each; in a grid about 600 pixels wide, the name column gets roughly 320
        /// minus borders and row headers. The caller chooses MultiSelect. It is assigned after the
        /// shared helper runs, so it overrides any value the helper sets.
        /// </summary>
        public static void InitializeComputerDataGridView(DataGridView dataGridView, bool multiSelect)
        {
            DataGridViewTextBoxColumn colDescription = new DataGridViewTextBoxColumn { Name = "colDescription", HeaderText = UIResources.colComputerName, DataPropertyName = "Computer", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill };
            DataGridViewTextBoxColumn colIP = new DataGridViewTextBoxColumn { Name = "colIP", HeaderText = UIResources.colIP, DataPropertyName = "IP", Width = 140 };
            DataGridViewTextBoxColumn colSession = new DataGridViewTextBoxColumn { Name = "colSession", HeaderText = UIResources.colExistingSessions, DataPropertyName = "Sessions", Width = 140 };

            // Without this, binding would add a column for every public property of the bound
            // items, next to the ones declared here.
            dataGridView.AutoGenerateColumns = false;
            // Removes columns left by an earlier call, so running this again on the same grid does
            // not stack duplicate columns.
            dataGridView.Columns.Clear();

            dataGridView.Columns.Add(colDescription);
            dataGridView.Columns.Add(colIP);
            dataGridView.Columns.Add(colSession);

            InitializeDataGridView(dataGridView, true, true);

            // Rows start in ascending order of computer name; the user can still re-sort by
            // clicking other headers.
            dataGridView.Sort(colDescription, ListSortDirection.Ascending);

            dataGridView.MultiSelect = multiSelect;
        }

        /// <summary>
        /// Lists description/value pairs: Description is fixed at 160 and Value takes the remaining
        /// width. This grid always allows multiple selection.
        /// </summary>
        public static void InitializeConnectionDetailDataGridView(DataGridView dataGridView)
        {
            DataGridViewTextBoxColumn colDescription = new DataGridViewTextBoxColumn { Name = "colDescription", HeaderText = UIResources.colDescription, DataPropertyName = "Description", Width = 160 };
            DataGridViewTextBoxColumn colValue = new DataGridViewTextBoxColumn { Name = "colValue", HeaderText = UIResources.colValue, DataPropertyName = "Value", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill };

            dataGridView.AutoGenerateColumns = false;
            dataGridView.Columns.Clear();

            dataGridView.Columns.Add(colDescription);
            dataGridView.Columns.Add(colValue);

            InitializeDataGridView(dataGridView, true, true);

            // Assigned after the shared helper, so this value wins over anything the helper sets.
            dataGridView.MultiSelect = true;

            dataGridView.Sort(colDescription, ListSortDirection.Ascending);
        }

        /// <summary>
        /// Nine history columns. The order of the Add calls below, not the order of declaration,
        /// sets the left-to-right layout: action, session type, name, group, shared template,
        /// created, modified, user, logged user. MinimumWidth is only a floor that the user cannot
        /// drag the column below.
        /// </summary>
        public static void InitializeConnectionHistoryDataGridView(DataGridView dataGridView)
        {
            DataGridViewTextBoxColumn colConnectionName = new DataGridViewTextBoxColumn { Name = "colConnectionName", HeaderText = UIResources.colName, DataPropertyName = "Name", MinimumWidth = 150 };
            // A check box column bound to SharedTemplate, kept at least 26 wide so the box stays
            // visible.
            DataGridViewCheckBoxColumn colConnectionSharedTemplate = new DataGridViewCheckBoxColumn { Name = "colConnectionSharedTemplate", HeaderText = UIResources.colSharedTemplate, DataPropertyName = "SharedTemplate", MinimumWidth = 26 };
            DataGridViewTextBoxColumn colConnectionGroupName = new DataGridViewTextBoxColumn { Name = "colConnectionGroupName", HeaderText = UIResources.colGroup, DataPropertyName = "GroupName", MinimumWidth = 100 };
            DataGridViewTextBoxColumn colCreatedOn = new DataGridViewTextBoxColumn { Name = "colCreatedOn", HeaderText = UIResources.colCreatedOn, DataPropertyName = "CreationDate", Width = 120 };
            // Created and modified dates share the format string from GetDateTimeFormat(false,
            // false), so both columns display dates the same way.
            colCreatedOn.DefaultCellStyle.Format = GetDateTimeFormat(false, false);
            DataGridViewTextBoxColumn colModifiedOn = new DataGridViewTextBoxColumn { Name = "colModifiedOn", HeaderText = UIResources.colModifiedOn, DataPropertyName = "ModifiedDate", Width = 120 };
            colModifiedOn.DefaultCellStyle.Format = GetDateTimeFormat(false, false);
            DataGridViewTextBoxColumn colHistoryType = new DataGridViewTextBoxColumn { Name = "colHistoryType", HeaderText = UIResources.colAction, DataPropertyName = "HistoryTypeDescription", MinimumWidth = 40 };
            DataGridViewTextBoxColumn colConnectionType = new DataGridViewTextBoxColumn { Name = "colConnectionType", HeaderText = UIResources.colSessionType, DataPropertyName = "ConnectionTypeDescription", MinimumWidth = 100 };
            DataGridViewTextBoxColumn colModifiedUsername = new DataGridViewTextBoxColumn { Name = "colModifiedUsername", HeaderText = UIResources.colUserName, DataPropertyName = "ModifiedUsername", MinimumWidth = 200 };
            DataGridViewTextBoxColumn colModifiedLoggedUserName = new DataGridViewTextBoxColumn { Name = "colModifiedLoggedUserName", HeaderText = UIResources.colLoggedUserName, DataPropertyName = "ModifiedLoggedUserName", MinimumWidth = 200 };

            dataGridView.AutoGenerateColumns = false;
            dataGridView.Columns.Clear();

            dataGridView.Columns.Add(colHistoryType);
            dataGridView.Columns.Add(colConnectionType);
            dataGridView.Columns.Add(colConnectionName);
            dataGridView.Columns.Add(colConnectionGroupName);
            dataGridView.Columns.Add(colConnectionSharedTemplate);
            dataGridView.Columns.Add(colCreatedOn);
            dataGridView.Columns.Add(colModifiedOn);
            dataGridView.Columns.Add(colModifiedUsername);
            dataGridView.Columns.Add(colModifiedLoggedUserName);

            InitializeDataGridView(dataGridView, true, true);

            dataGridView.MultiSelect = true;

            // Descending order on the modification column lists the most recently modified entries
            // first when the bound values are dates.
            dataGridView.Sort(colModifiedOn, ListSortDirection.Descending);
        }

        /// <summary>
        /// Name sizes itself to its widest cell, header included, but never below 200. User name is
        /// fixed at 180 and Domain fills what is left. Only one row can be selected, and no initial
        /// sort is applied, so rows keep the order of the data source.
        /// </summary>
        public static void InitializeCredentialDataGridView(DataGridView dataGridView)
        {
            DataGridViewTextBoxColumn colName = new DataGridViewTextBoxColumn { Name = "colName", HeaderText = UIResources.colName, DataPropertyName = "Name", MinimumWidth = 200, AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells };
            DataGridViewTextBoxColumn colUserName = new DataGridViewTextBoxColumn { Name = "colUserName", HeaderText = UIResources.colUserName, DataPropertyName = "UserName", Width = 180 };
            DataGridViewTextBoxColumn colDomain = new DataGridViewTextBoxColumn { Name = "colDomain", HeaderText = UIResources.colDomain, DataPropertyName = "Domain", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill };

            dataGridView.AutoGenerateColumns = false;
            dataGridView.Columns.Clear();

            dataGridView.Columns.Add(colName);
            dataGridView.Columns.Add(colUserName);
            dataGridView.Columns.Add(colDomain);

            InitializeDataGridView(dataGridView, true, true);

            dataGridView.MultiSelect = false;
        }

        /// <summary>
        /// Five read-only columns: a status icon, the installer name (which fills the width), the
        /// template at 60, and request and generation dates at 120 each. Nothing in this grid can
        /// be edited through these columns.
        /// </summary>
        public static void InitializeCustomInstallerDataGridView(DataGridView dataGridView)
        {
            // Empty header text keeps the 20-pixel icon column free of a caption that would not
            // fit.
            DataGridViewImageColumn colStatusImage = new DataGridViewImageColumn { DataPropertyName = "StatusImage", HeaderText = string.Empty, Name = "ColStatusImage", ReadOnly = true, Width = 20 };
            DataGridViewTextBoxColumn colCustomInstallerName = new DataGridViewTextBoxColumn { AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill, DataPropertyName = "Name", HeaderText = UIResources.colName, Name = "colCustomInstallerName", ReadOnly = true };
            DataGridViewTextBoxColumn colTemplateName = new DataGridViewTextBoxColumn { DataPropertyName = "TemplateName", HeaderText = UIResources.colTemplate, Name = "ColTemplateName", ReadOnly = true, Width = 60 };
            // NotSortable means clicking this header does not reorder rows; the generation date
            // column below is set the same way.
            DataGridViewTextBoxColumn colCreationDate = new DataGridViewTextBoxColumn { DataPropertyName = "CreationDateStr", HeaderText = UIResources.colRequest, Name = "colCreationDate", ReadOnly = true, Width = 120, SortMode = DataGridViewColumnSortMode.NotSortable };
            colCreationDate.DefaultCellStyle.Format = GetDateTimeFormat(false, false);

            DataGridViewTextBoxColumn colGenerationDate = new DataGridViewTextBoxColumn { DataPropertyName = "GenerationDateStr", HeaderText = UIResources.colGeneration, Name = "colCreationDate", ReadOnly = true, Width = 120, SortMode = DataGridViewColumnSortMode.NotSortable };
            colGenerationDate.DefaultCellStyle.Format = GetDateTimeFormat(false, false);

            dataGridView.AutoGenerateColumns = false;
            dataGridView.Columns.Clear();

            dataGridView.Columns.Add(colStatusImage);
            dataGridView.Columns.Add(colCustomInstallerName);
            dataGridView.Columns.Add(colTemplateName);
            dataGridView.Columns.Add(colCreationDate);
            dataGridView.Columns.Add(colGenerationDate);

            InitializeDataGridView(dataGridView, true, true);

            // Rows start ordered by installer name, which is the widest and filling column.
            dataGridView.Sort(colCustomInstallerName, ListSortDirection.Ascending);
        }

        /// <summary>
        /// Applies only the shared setup and single selection. Columns, AutoGenerateColumns and
        /// sort order are left as the grid and the helper have them.
        /// </summary>
        public static void InitializeDataReportDataGridView(DataGridView dataGridView)
        {
            InitializeDataGridView(dataGridView, true, true);

            dataGridView.MultiSelect = false;
        }

        /// <summary>
        /// Three columns: a type icon at 60, the name filling the rest, and a lock image bound to
        /// IsLocked at 80. Rows start sorted by name.
        /// </summary>
        public static void InitializeDataSourceDataGridView(DataGridView dataGridView)
        {
            // No DataPropertyName is set, so this column is not bound; its cells show images only
            // if other code fills them.
            DataGridViewImageColumn colType = new DataGridViewImageColumn { Name = "colType", HeaderText = UIResources.colType, Width = 60 };
            DataGridViewTextBoxColumn colName = new DataGridViewTextBoxColumn { Name = "colName", HeaderText = UIResources.colName, DataPropertyName = "Name", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill };
            DataGridViewImageColumn colIsLocked = new DataGridViewImageColumn { Name = "colIsLocked", HeaderText = UIResources.colIsLocked, DataPropertyName = "IsLocked", Width = 80 };

            dataGridView.AutoGenerateColumns = false;
            dataGridView.Columns.Clear();

            dataGridView.Columns.Add(colType);
            dataGridView.Columns.Add(colName);
            dataGridView.Columns.Add(colIsLocked);

            InitializeDataGridView(dataGridView, true, true);

            dataGridView.Sort(colName, ListSortDirection.Ascending);
        }

        /// <summary>
        /// Six read-only columns describe each file action: status, uploaded path, action type,
        /// destination, file name and size. Path and destination are 220 each, and the file name
        /// fills the remaining width.
        /// </summary>
        public static void InitializeFileExplorerAction(DataGridView dataGridView)
        {
            // Each column's Name matches its DataPropertyName, so code can look up a column by the
            // property it shows.
            DataGridViewTextBoxColumn ColStatus = new DataGridViewTextBoxColumn { DataPropertyName = "ActionStatus", HeaderText = UIResources.colStatus, Name = "ActionStatus", ReadOnly = true, Width = 80 };
            DataGridViewTextBoxColumn ColOriginalLocation = new DataGridViewTextBoxColumn { DataPropertyName = "UploadedFullPath", HeaderText = UIResources.colPath, Name = "UploadedFullPath", ReadOnly = true, Width = 220 };
            DataGridViewTextBoxColumn ColActionType = new DataGridViewTextBoxColumn { DataPropertyName = "ActionType", HeaderText = UIResources.colAction, Name = "ActionType", ReadOnly = true, Width = 60 };
            DataGridViewTextBoxColumn ColDestination = new DataGridViewTextBoxColumn { DataPropertyName = "Destination", HeaderText = UIResources.colDestination, Name = "Destination", ReadOnly = true, Width = 220 };
            DataGridViewTextBoxColumn ColFilename = new DataGridViewTextBoxColumn { AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill, DataPropertyName = "UploadedFilename", HeaderText = UIResources.colFilename, Name = "UploadedFilename", ReadOnly = true };

            DataGridViewTextBoxColumn ColSize = new DataGridViewTextBoxColumn { DataPropertyName = "Size", HeaderText = UIResources.colSize, Name = "Size", ReadOnly = true, Width = 60 };
            // Right alignment lines sizes up on their last digit, so values of different lengths
            // are easy to compare.
            ColSize.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            dataGridView.AutoGenerateColumns = false;
            dataGridView.Columns.Clear();

            dataGridView.Columns.Add(ColStatus);
            dataGridView.Columns.Add(ColOriginalLocation);
            dataGridView.Columns.Add(ColActionType);
            dataGridView.Columns.Add(ColDestination);
            dataGridView.Columns.Add(ColFilename);
            dataGridView.Columns.Add(ColSize);

            InitializeDataGridView(dataGridView, true, true);

            // Descending order means file names start from Z toward A.
            dataGridView.Sort(ColFilename, ListSortDirection.Descending);
        }

        /// <summary>
        /// Name is fixed at 140 and Description fills the rest. Rows start sorted by name, and
        /// selection mode is left as the shared helper sets it.
        /// </summary>
        public static void InitializeGroupInfoDataGridView(DataGridView dataGridView)
        {
            DataGridViewTextBoxColumn colName = new DataGridViewTextBoxColumn { Name = "colName", HeaderText = UIResources.colName, DataPropertyName = "Name", Width = 140 };
            DataGridViewTextBoxColumn colDescription = new DataGridViewTextBoxColumn { Name = "colDescription", HeaderText = UIResources.colDescription, DataPropertyName = "Description", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill };

            dataGridView.AutoGenerateColumns = false;
            dataGridView.Columns.Clear();

            dataGridView.Columns.Add(colName);
            dataGridView.Columns.Add(colDescription);

            InitializeDataGridView(dataGridView, true, true);

            dataGridView.Sort(colName, ListSortDirection.Ascending);
        }

        /// <summary>
        /// Unlike most methods here, the shared helper runs before the columns are rebuilt. Among
        /// these three columns, only the IsMember check box is left editable; name and full name
        /// are read-only. No sort or MultiSelect value is set here.
        /// </summary>
        public static void InitializeUserInfoRolesDataGridView(DataGridView dataGridView)
        {
            InitializeDataGridView(dataGridView, true, true);
            DataGridViewCheckBoxColumn colIsMember = new DataGridViewCheckBoxColumn { Name = "colIsMember", HeaderText = UIResources.colIsMember, DataPropertyName = "IsMember", Width = 90 };
            DataGridViewTextBoxColumn colName = new DataGridViewTextBoxColumn { Name = "colName", HeaderText = UIResources.colName, DataPropertyName = "Name", Width = 160, ReadOnly = true };
            // The header caption comes from the description resource, while the column shows the
            // FullName property.
            DataGridViewTextBoxColumn colFullName = new DataGridViewTextBoxColumn { Name = "colFullName", HeaderText = UIResources.colDescription, DataPropertyName = "FullName", Width = 140, AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill, ReadOnly = true };

            dataGridView.AutoGenerateColumns = false;
            dataGridView.Columns.Clear();

            dataGridView.Columns.Add(colIsMember);
            dataGridView.Columns.Add(colName);
            dataGridView.Columns.Add(colFullName);
        }

        /// <summary>
        /// The shared helper again runs before the columns are rebuilt. Name fills the width and is
        /// read-only, and the administrator flag is a read-only image. The four permission check
        /// boxes (View, Add, Edit, Delete) are 90 each and are not marked read-only, so they can be
        /// toggled unless the grid itself blocks editing.
        /// </summary>
        public static void InitializeGroupInfoRightDataGridView(DataGridView dataGridView)
        {
            InitializeDataGridView(dataGridView, true, true);
            DataGridViewTextBoxColumn colName = new DataGridViewTextBoxColumn { Name = "colName", HeaderText = UIResources.colName, DataPropertyName = "Name", Width = 140, AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill, ReadOnly = true };
            // With Resizable set to False, the user cannot drag this column's 90-pixel width.
            DataGridViewImageColumn colIsAdmin = new DataGridViewImageColumn { Name = "colIsAdmin", HeaderText = UIResources.colAdministrator, DataPropertyName = "IsAdministrator", Width = 90, Resizable = DataGridViewTriState.False, ReadOnly = true };
            DataGridViewCheckBoxColumn colCanView = new DataGridViewCheckBoxColumn { Name = "colCanView", HeaderText = UIResources.colView, DataPropertyName = "View", Width = 90 };
            DataGridViewCheckBoxColumn colCanAdd = new DataGridViewCheckBoxColumn { Name = "colCanAdd", HeaderText = UIResources.colAdd, DataPropertyName = "Add", Width = 90 };
            DataGridViewCheckBoxColumn colCanEdit = new DataGridViewCheckBoxColumn { Name = "colCanEdit", HeaderText = UIResources.colEdit, DataPropertyName = "Edit", Width = 90 };
            DataGridViewCheckBoxColumn colCanDelete = new DataGridViewCheckBoxColumn { Name = "colCanDelete", HeaderText = UIResources.colDelete, DataPropertyName = "Delete", Width = 90 };

            dataGridView.AutoGenerateColumns = false;
            dataGridView.Columns.Clear();

            dataGridView.Columns.Add(colName);
            dataGridView.Columns.Add(colIsAdmin);
            dataGridView.Columns.Add(colCanView);
            dataGridView.Columns.Add(colCanAdd);
            dataGridView.Columns.Add(colCanEdit);
            dataGridView.Columns.Add(colCanDelete);
        }
    }
}
