/*
 * Shows a grid of downloadable macro, script and tool entries, which are loaded once during
 * initialization by deserializing XML fetched from the web; each entry gets its new and status
 * images before it is added to the bound list. Type tabs, a status combo and a search box all feed
 * one handler, which hides rows that fail any of the three filters and selects the first visible
 * row. The selected entry is held in a shared field that the details panel reads. Import, by
 * button or double click, downloads that entry's file, imports it as connections and marks the
 * entry installed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using RemoteDesktopManager.AddOn;
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// FrmManager for Session tools.
    /// </summary>
    public partial class FrmSessionScriptToolManager : FrmBorder
    {
        /// <summary>
        /// Gets the placement Id for this form.
        /// </summary>
        protected override string PlacementID => DefaultPlacementID;

        /// <summary>
        /// Gets, sets the current session tool.
        /// </summary>
        private SessionScriptToolInfo currentSessionScriptToolInfo;

        /// <summary>
        /// The session tools shown in the grid.
        /// </summary>
        private readonly SortableBindingList<SessionScriptToolInfo> sessionScriptToolInfos = new SortableBindingList<SessionScriptToolInfo>();

        /// <summary>
        /// Constructor.
        /// </summary>
        public FrmSessionScriptToolManager()
        {
        }

        /// <summary>
        /// Determines if the Control can be translated or not.
        /// </summary>
        /// <param name="control">The control to check.</param>
        /// <returns>true if it can be translated, otherwise false.</returns>
        public override bool CanTranslateControl(Control control)
        {
            // These four controls get their text at run time from resources or the selected entry;
            // the answer comes from IsExcluded checked against this array.
            Control[] exControls = { this.lblSessionToolName, this.lblAuthor, this.butBinaries, this.tcSessionScriptToolType };
            return IsExcluded(control, exControls);
        }

        /// <summary>
        /// Initializes the form.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            InitializeComponent();

            this.CloseOnEscape = true;

            this.butBinaries.Text = UIResources.butImportSessionScriptTool;

            this.tcSessionScriptToolType.TabPages.Clear();
            this.tcSessionScriptToolType.TabPages.Add(UIResources.lblAll);
            this.tcSessionScriptToolType.TabPages[0].Tag = 0;
            this.tcSessionScriptToolType.TabPages[0].UseVisualStyleBackColor = true;

            Array sqlTypes = Enum.GetValues(typeof(SessionScriptToolInfo.SessionScriptToolInfoConnectionType));
            foreach (SessionScriptToolInfo.SessionScriptToolInfoConnectionType sqlType in sqlTypes)
            {
                TabPage tabPage = new TabPage(SessionScriptToolInfo.GetTypeDescription(sqlType));
                tabPage.Tag = (int)sqlType + 1;
                tabPage.UseVisualStyleBackColor = true;
                if (sqlType == SessionScriptToolInfo.SessionScriptToolInfoConnectionType.Executable || 
                    sqlType == SessionScriptToolInfo.SessionScriptToolInfoConnectionType.Application || 
                    sqlType == SessionScriptToolInfo.SessionScriptToolInfoConnectionType.Macro ||
                    sqlType == SessionScriptToolInfo.SessionScriptToolInfoConnectionType.Script)
                {
                    this.tcSessionScriptToolType.TabPages.Add(tabPage);
                }
            }

            this.cbSessionScriptToolStatus.Items.Add(BusinessResources.AllStatus);

            Array status = Enum.GetValues(typeof(SessionScriptToolInfo.SessionScriptToolStatus));
            foreach (SessionScriptToolInfo.SessionScriptToolStatus statu in status)
            {
                if (statu != SessionScriptToolInfo.SessionScriptToolStatus.All)
                {
                    this.cbSessionScriptToolStatus.Items.Add(SessionScriptToolInfo.GetStatusDescription(statu));
                }
            }

            this.cbSessionScriptToolStatus.SelectedIndex = 0;

            // bind the grid!
            this.bsSessionScriptToolInfo.DataSource = this.sessionScriptToolInfos;

            UIManager.InitializeSessionScriptToolManagerDataGridView(this.dgSessionScriptTools);
            this.imNew.Image = Resources.NewLabelLarge;

            if (!AspNetUtils.IsInternetConnected)
            {
                this.lblSessionToolName.Text = string.Empty;
                this.lblAuthor.Text = string.Empty;
                this.txtDescription.Text = string.Empty;
                return;
            }

            string xmlContent = BusinessHelper.GetXmlStringFromWeb("https://scripttools.example/data/SessionScriptToolInfos.zip");
            SessionScriptToolInfos sessionScriptToolInfos = (SessionScriptToolInfos)SerializationManager.LoadObjectFromString(xmlContent, typeof(SessionScriptToolInfos), false);
            
            if (sessionScriptToolInfos == null)
            {
                return;
            }

            foreach (SessionScriptToolInfo sessionScriptToolInfo in sessionScriptToolInfos.List)
            {
                GetStatusImage(sessionScriptToolInfo);
                GetLargeImage(sessionScriptToolInfo);
                this.sessionScriptToolInfos.Add(sessionScriptToolInfo);
                this.currentSessionScriptToolInfo = sessionScriptToolInfo;
            }
            
            this.lblAuthor.Font = FontManager.FontCenturyGothic12;
            this.lblSessionToolName.Font = FontManager.FontCenturyGothicBold17;

            this.txtDescription.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Shows the confirmation message to import the session tool. 
        /// </summary>
        /// <returns>true if the import was declined, otherwise false.</returns>
        private static bool ConfirmImport(SessionScriptToolInfo sessionToolInfo)
        {
            // The resource text is formatted with a line break as its argument, and a
            // dash-prefixed line with the tool name is appended, such as "  - X".
            string message = string.Format(MsgResources.YoureAboutToImportThisSessionScriptToolX, Environment.NewLine);
            message += Environment.NewLine + "  - " + sessionToolInfo.Name;

            message += Environment.NewLine + Environment.NewLine + MsgResources.DoYouReallyWantToImportIt;
            // Negated so that callers return early on true, meaning the user declined.
            return !UIManager.ShowConfirmationMessage(message, true);
        }

        /// <summary>
        /// Gets the default large image if needed for the specified session tool.
        /// </summary>
        private static void GetLargeImage(SessionScriptToolInfo sessionScriptToolInfo)
        {
            // An existing large image is kept; only null or empty image bytes lead to the default
            // image for the entry's connection type.
            if (!ArrayUtils.IsNullOrEmpty(sessionScriptToolInfo.ImageLargeBytes))
                return;

            SessionToolConnectionType sessionToolType = sessionScriptToolInfo.ConnectionType;
            sessionScriptToolInfo.ImageLarge = ImageManager.GetDefaultLargeImage(sessionToolType, string.Empty);
        }

        /// <summary>
        /// Sets the status and the status images for a specified session tool.
        /// </summary>
        /// <param name="sessionScriptToolInfo">The session tool info to process.</param>
        private static void GetStatusImage(SessionScriptToolInfo sessionScriptToolInfo)
        {            
            // The new label is chosen first, because the installed branch below may blank it
            // again.
            if (sessionScriptToolInfo.IsNew)
                sessionScriptToolInfo.NewImage = Resources.NewLabelSmall;
            else
                sessionScriptToolInfo.NewImage = Resources.Blank;

            // An entry counts as installed when a connection with its tool ID already exists, and
            // then its small new label is cleared even if IsNew is true.
            if (ConnectionManager.FindConnection(sessionScriptToolInfo.SessionToolID) != null)
            {
                sessionScriptToolInfo.StatusImage = Resources.InstalledSmall;
                sessionScriptToolInfo.Status = SessionScriptToolInfo.SessionScriptToolStatus.Installed;
                sessionScriptToolInfo.NewImage = Resources.Blank;
            }
            else
            {
                sessionScriptToolInfo.StatusImage = Resources.Blank;
                sessionScriptToolInfo.Status = SessionScriptToolInfo.SessionScriptToolStatus.Available;
            }
        }

        /// <summary>
        /// Puts focus in the search box once the form is visible, so typing filters the grid at
        /// once.
        /// </summary>
        private void FrmSessionScriptToolManager_Shown(object sender, EventArgs e)
        {
            this.txtSearchText.Select();
        }

        private void Import()
        {
            // Importing needs the enterprise edition; other editions get a feature message and
            // nothing is downloaded.
            if (!RegistrationManager.IsEnterpriseEdition)
            {
                RegistrationManager.ShowFeatureNotSupported(string.Format(MsgResources.TheSessionScriptToolFeatureIsOnlyAvailableInXEdition, RegistrationManager.EnterpriseLabel));
                return;
            }

            // Nothing happens without a selected entry or when that entry has no file name to
            // download.
            if (this.currentSessionScriptToolInfo == null)
                return;

            if (string.IsNullOrEmpty(this.currentSessionScriptToolInfo.Filename))
                return;

            InstallSessionScriptTool(this.currentSessionScriptToolInfo);
        }

        /// <summary>
        /// Installs the session tool.
        /// </summary>
        private void InstallSessionScriptTool(SessionScriptToolInfo sessionScriptToolInfo)
        {
            if (ConfirmImport(sessionScriptToolInfo))
                return;

            using (new WaitCursor())
            {
                // Only the bare file name is kept, so any directory part of Filename is dropped
                // before it is appended to the download base.
                string filename = Path.GetFileName(sessionScriptToolInfo.Filename);

                if (string.IsNullOrEmpty(filename))
                    return;

                try
                {
                    string url = Path.Combine("https://scripttools.example/Download/SessionScriptTool", filename);
                    string content = StreamUtils.ReadFileContentFromWeb(url, true);

                    // The downloaded text is parsed into connections, and tracking, view refresh,
                    // selection of the first new connection and the success message happen only
                    // when at least one connection comes back.
                    Connection[] newConnections = ImportExportManager.ImportFromRDMString(null, content);

                    // Only an exception returns early, so an empty import result still reaches the
                    // status update below.
                    if (!ArrayUtils.IsNullOrEmpty(newConnections))
                    {
                        TrackingManager.TrackScriptDownload(sessionScriptToolInfo);
                        UIManager.FrmMain.RefreshView(true);
                        ((IConnectionSource)UIManager.FrmMain).SelectConnection(newConnections[0]);
                        UIManager.ShowMessage(MsgResources.TheSessionScriptToolHasBeenImported);
                    }
                }
                catch (Exception ex)
                {
                    // The error is logged, the user sees the file name, and the return skips
                    // marking the entry installed.
                    LogManager.LogSilentError(ex, true);
                    UIManager.ShowErrorMessage(string.Format(MsgResources.UnableToImportTheFileX, filename), false);
                    return;
                }                

                // The entry is updated in memory, so the status filter and grid see it as
                // installed without a reload.
                sessionScriptToolInfo.Status = SessionScriptToolInfo.SessionScriptToolStatus.Installed;
                sessionScriptToolInfo.StatusImage = Resources.InstalledSmall;

                RefreshSessionScriptToolDisplay();
                // Repaints the grid so the changed values of the entry are drawn.
                this.dgSessionScriptTools.Refresh();
            }
        }

        /// <summary>
        /// Refreshes the right panel
        /// </summary>
        private void RefreshSessionScriptToolDisplay()
        {
            if (this.currentSessionScriptToolInfo == null)
                return;

            this.imSessionToolImage.Image = this.currentSessionScriptToolInfo.ImageLarge;
            this.lblSessionToolName.Text = this.currentSessionScriptToolInfo.Name;

            // The upper-cased author is checked so that "X Inc." gets no extra dot, while "X"
            // becomes the prefix, then "X", then the dot resource.
            if (this.currentSessionScriptToolInfo.Author.ToUpper().Contains("INC."))
                this.lblAuthor.Text = UIResources.lblByWithSpace + this.currentSessionScriptToolInfo.Author;
            else
                this.lblAuthor.Text = UIResources.lblByWithSpace + this.currentSessionScriptToolInfo.Author + UIResources.lblDot;

            this.txtDescription.Text = this.currentSessionScriptToolInfo.Description;
            // Follows IsNew directly, not the grid's new label, which GetStatusImage blanks for
            // installed entries.
            this.imNew.Visible = this.currentSessionScriptToolInfo.IsNew;
        }

        /// <summary>
        /// Filters the grid by type and status.
        /// </summary>
        /// <param name="sessionToolTypeIndex">Session tool type index</param>
        /// <param name="sessionScriptToolStatus">Session tool status</param>
        private void SetFilter(int sessionToolTypeIndex, SessionScriptToolInfo.SessionScriptToolStatus sessionScriptToolStatus)
        {
            bool firstOne = true;

            // DataGridView will not hide the current row, so the current cell is cleared before
            // visibility changes.
            this.dgSessionScriptTools.CurrentCell = null;
            for (int i = 0; i < this.dgSessionScriptTools.Rows.Count; i++)
            {
                SessionScriptToolInfo sessionScriptToolInfo = this.dgSessionScriptTools.Rows[i].DataBoundItem as SessionScriptToolInfo;

                if (sessionScriptToolInfo == null)
                    continue;

                // Tab tags are 0 for "All" and the type value plus 1 for the others, so tag 3
                // matches ConnectionType 2.
                bool bTypeVisible = sessionToolTypeIndex == 0 || sessionToolTypeIndex - 1 == (int)sessionScriptToolInfo.ConnectionType;
                // The combo index is cast straight to the status enum, with index 0 being the
                // all-status entry added first.
                bool bStatusVisible = sessionScriptToolStatus == SessionScriptToolInfo.SessionScriptToolStatus.All || sessionScriptToolStatus == sessionScriptToolInfo.Status;
                // Case-insensitive substring match on the name through ToUpper; an empty search
                // box matches every row.
                bool bSearchVisible = string.IsNullOrEmpty(this.txtSearchText.Text) || sessionScriptToolInfo.Name.ToUpper().Contains(this.txtSearchText.Text.ToUpper());

                this.dgSessionScriptTools.Rows[i].Visible = bTypeVisible && bStatusVisible && bSearchVisible;

                // The first visible row becomes the current entry, is selected and is shown; if no
                // row is visible, the previous entry and panel stay.
                if (firstOne && this.dgSessionScriptTools.Rows[i].Visible)
                {
                    this.currentSessionScriptToolInfo = this.dgSessionScriptTools.Rows[i].DataBoundItem as SessionScriptToolInfo;
                    this.dgSessionScriptTools.Rows[i].Selected = true;
                    RefreshSessionScriptToolDisplay();
                    firstOne = false;
                }
            }
        }

        private void butImport_Click(object sender, EventArgs e)
        {
            Import();
        }
        
        private void dgSessionScriptTools_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double click imports only while the import button is enabled, matching what a
            // click on it does.
            if (!this.butBinaries.Enabled)
                return;

            Import();
        }

        private void dgSessionScriptTools_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // A row that is not bound to an entry gives null here, so the panel refresh and later
            // imports do nothing.
            this.currentSessionScriptToolInfo = this.dgSessionScriptTools.Rows[e.RowIndex].DataBoundItem as SessionScriptToolInfo;
            RefreshSessionScriptToolDisplay();
        }

        private void dgSessionTools_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Replaces image by the actual icon.
            if (e.ColumnIndex == 1)
            {
                // Column 1 shows a 16-pixel icon built from the entry's large image each time the
                // cell is formatted.
                SessionScriptToolInfo sessionScriptToolInfo = (SessionScriptToolInfo)this.dgSessionScriptTools.Rows[e.RowIndex].DataBoundItem;
                e.Value = ImageUtils.ImageToIcon(sessionScriptToolInfo.ImageLarge, 16, true);
            }
        }

        private void lblDescription_LinkClicked(object sender, LinkClickedEventArgs e)
        {           
            // Opens the clicked link in the description with its default handler.
            System.Diagnostics.Process.Start(e.LinkText);
        }

        /// <summary>
        /// Shared by tab changes, status combo changes and search text edits, so each one reapplies
        /// all three filters together.
        /// </summary>
        private void tcSessionScriptToolType_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetFilter((int)this.tcSessionScriptToolType.TabPages[this.tcSessionScriptToolType.SelectedIndex].Tag,
                (SessionScriptToolInfo.SessionScriptToolStatus)this.cbSessionScriptToolStatus.SelectedIndex);
        }
    }
}
