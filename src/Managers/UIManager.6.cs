/*
 * Keeps shared UI state for the application and gives other code one place to reach the main form,
 * dialogs and common UI helpers. Initialize must run first: it sets up the wait progress, context
 * menu and menu managers and only then sets Initialized, and FrmMain returns null until that flag
 * is set. BeginUpdate and EndUpdate share a counter that holds back RefreshView until the
 * outermost EndUpdate. Other methods minimize and restore the main window according to the tray
 * and taskbar options, decide whether a connection passes the filter, create web connections from
 * dropped URLs, and build culture-based date and time patterns. Initialized and Ready share one
 * lock.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Decorators;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Frames.Embedded;
using Daldevel.RemoteDesktopManager.RDMOProxy;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static partial class UIManager
    {
        #region Properties

        /// <summary>
        /// Returns null before Initialize has run and while creatingFrmMain is set, so a re-entrant
        /// read during CreateMainForm cannot build a second form. Otherwise the form is created on
        /// first access and cached.
        /// </summary>
        public static IMainForm FrmMain
        {
            get
            {
                if (!Initialized)
                    return null;
                if (creatingFrmMain)
                    return null;
                if (frmMain == null)
                    frmMain = CreateMainForm();

                return frmMain;
            }
        }

        /// <summary>
        /// These form types come from the application descriptor, so each variant can supply its
        /// own forms; CreateOptionForm and CreateSplashScreenForm create them by reflection.
        /// </summary>
        public static Type FrmMainType
        {
            get { return ApplicationManager.Descriptor.FrmMainType; }
        }

        public static Type FrmOptionType
        {
            get { return ApplicationManager.Descriptor.FrmOptionType; }
        }

        /// <summary>
        /// The form is created on first access. Code that only needs to know whether it exists
        /// should use FrmSearchResultCreated, which does not force creation.
        /// </summary>
        public static FrmSearchResult FrmSearchResult
        {
            get
            {
                if (frmSearchResult == null)
                    frmSearchResult = new FrmSearchResult();
                return frmSearchResult;
            }
        }

        public static bool FrmSearchResultCreated
        {
            get { return frmSearchResult != null; }
        }

        public static Type FrmSplashScreenType
        {
            get { return ApplicationManager.Descriptor.FrmSplashScreenType; }
        }

        /// <summary>
        /// Reads and writes go through lockObject, the same lock Ready uses, so other threads see a
        /// consistent value. Only this class can set it, and Initialize does so as its last step.
        /// </summary>
        public static bool Initialized
        {
            get
            {
                lock (lockObject)
                {
                    return initialized;
                }
            }
            private set
            {
                lock (lockObject)
                {
                    initialized = value;
                }
            }
        }

        public static bool IsFiltering { get; set; }

        public static bool IsInitializingDashboard { get; set; }

        /// <summary>
        /// True when the horizontal DPI is not 96, which is 100% scaling, or when large fonts are
        /// forced in the options. At 120 DPI this is true, although LargeFontScale still gives 1.
        /// </summary>
        public static bool IsLargeFont
        {
            get { return DPIX() != 96 || OptionManager.Options.LargeFont; }
        }

        /// <summary>
        /// The form also counts as minimized when it does not exist or is hidden, as it is after
        /// MinimizeApplication sends it to the tray.
        /// </summary>
        public static bool IsMinimized
        {
            get { return FrmMain == null || FrmMain.WindowState == FormWindowState.Minimized || !FrmMain.Visible; }
        }

        public static bool IsNewUI
        {
            get { return ApplicationManager.Descriptor.IsNewUI; }
        }

        /// <summary>
        /// Defaults to true until the embedded dashboard and its group view have been created.
        /// </summary>
        public static bool IsShowGroupDetails
        {
            get
            {
                if (EmbeddedViewManager.FreEmbeddedDashboard == null || !EmbeddedViewManager.FreEmbeddedDashboard.IsGroupCreated)
                    return true;
                return EmbeddedViewManager.FreEmbeddedDashboard.FreGroupDashBoard.ShowGroupDetails;
            }
        }

        /// <summary>
        /// Returns false before initialization and when there is no communicator. Errors from
        /// querying it are logged at debug level and reported as false instead of thrown.
        /// </summary>
        public static bool IsWaitProgressVisible
        {
            get
            {
                if (!Initialized)
                    return false;
                try
                {
                    if (waitProgressCommunicator == null)
                        return false;
                    return waitProgressCommunicator.IsVisible;
                }
                catch (Exception ex)
                {
                    LogManager.LogDebugError(ex);
                }
                return false;
            }
        }

        /// <summary>
        /// This is integer division. 96 and 144 DPI both give 1 and 192 DPI gives 2, so only whole
        /// multiples of 96 raise the scale.
        /// </summary>
        public static int LargeFontScale
        {
            get { return DPIX() / 96; }
        }

        public static string LastAppliedFilter { get; set; }

        public static bool Loaded { get; set; }

        public static bool MainFormCreated { get; set; }

        public static bool MainFormReady { get; set; }

        public static bool MainFormShown { get; set; }

        public static MainMenuManager MainMenuManager { get; private set; }

        /// <summary>
        /// The handle is cached once the process reports a non-zero value. While the process
        /// reports zero, it is asked again on each read.
        /// </summary>
        public static IntPtr MainWindowHandle
        {
            get
            {
                if (mainWindowHandle == IntPtr.Zero)
                    mainWindowHandle = SystemManager.Process.MainWindowHandle;
                return mainWindowHandle;
            }
        }

        public static bool MessageShown { get; set; }

        /// <summary>
        /// Chooses a parent for dialogs. It tries the active form, then the last entry in
        /// OpenForms, then the main form, and takes the first one that IsOwnerFormAvailable
        /// accepts. Returns null when none qualify.
        /// </summary>
        public static Form OwnerForm
        {
            get
            {
                var form = Form.ActiveForm;
                if (IsOwnerFormAvailable(form))
                    return form;

                if (Application.OpenForms.Count > 0)
                {
                    var openForm = Application.OpenForms[Application.OpenForms.Count - 1];
                    if (IsOwnerFormAvailable(openForm))
                        return openForm;
                }

                if (MainFormCreated && FrmMainAsForm() != null)
                {
                    var mainForm = FrmMainAsForm();
                    if (IsOwnerFormAvailable(mainForm))
                        return mainForm;
                }

                return null;
            }
        }

        /// <summary>
        /// A stored Minimized value is replaced by the window state saved in the options, with
        /// Normal as the fallback, so a restore never brings the window back minimized. The
        /// replacement is stored, so the options are read again only after Minimized is set once
        /// more.
        /// </summary>
        public static FormWindowState PreviousWindowState
        {
            get
            {
                if (previousWindowState == FormWindowState.Minimized)
                {
                    // Try to restore window state from options
                    previousWindowState = OptionManager.Options.FrmMainWindowState;
                    if (previousWindowState == FormWindowState.Minimized) // restored from Options can't be minimized since at start
                        previousWindowState = FormWindowState.Normal;
                }
                return previousWindowState;
            }
            set { previousWindowState = value; }
        }

        /// <summary>
        /// Uses the same lock as Initialized. LayoutChanged ignores layout changes until this is
        /// true.
        /// </summary>
        public static bool Ready
        {
            get
            {
                lock (lockObject)
                {
                    return ready;
                }
            }
            set
            {
                lock (lockObject)
                {
                    ready = value;
                }
            }
        }

        /// <summary>
        /// Setting the value reapplies the MDI filter on the main form once that form has been
        /// created. Before then the value is only stored.
        /// </summary>
        public static string SelectedTabGroup
        {
            get { return selectedTabGroup; }
            set
            {
                selectedTabGroup = value;

                if (!MainFormCreated)
                    return;

                FrmMain.ApplyMdiFilter();
            }
        }

        /// <summary>
        /// The basic UI uses the system highlight colour instead of the stored selection colour.
        /// </summary>
        public static Color SelectionBackColor
        {
            get
            {
                if (OptionManager.Options.UseBasicUI)
                    return SystemColors.Highlight;
                return selectionBackColor;
            }
        }

        public static bool StartMinimised { get; set; }

        public static bool UseModernStyle { get; set; }

        /// <summary>
        /// Built once and cached until ResetLabels clears it. The result is the edition label and
        /// the product version separated by a space, followed by the architecture text when that
        /// text is not empty.
        /// </summary>
        public static string VersionLabel
        {
            get
            {
                if (string.IsNullOrEmpty(versionLabel))
                {
                    if (RegistrationManager.IsBeta)
                        versionLabel = Application.ProductVersion + " Beta";

                    versionLabel = string.Format("{0} {1}", RegistrationManager.CurrentEditionLabel, Application.ProductVersion);

                    string bitPlatform = SystemManager.RunningArchitectureBit;

                    if (!string.IsNullOrEmpty(bitPlatform))
                        versionLabel = string.Format("{0} {1}", versionLabel, bitPlatform);
                }

                return versionLabel;
            }
        }

        /// <summary>
        /// Every set refreshes the main form. The filter is reapplied only when the mode actually
        /// changes and the new mode is not the favorite view.
        /// </summary>
        public static ViewMode ViewMode
        {
            get { return viewMode; }
            set
            {
                bool isDifferent = viewMode != value;
                viewMode = value;
                FrmMain.RefreshView(false);
                if (isDifferent && viewMode != ViewMode.FavoriteConnectionView)
                    FrmMain.ApplyFilter();
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Keeps a most-recent-first history of filter texts. Blank hosts are ignored, and a
        /// FilterMaxItem below 1 turns the history off.
        /// </summary>
        public static void AddFilter(string host)
        {
            if (string.IsNullOrEmpty(host.NullToEmpty().Trim()))
                return;

            if (OptionManager.Options.FilterMaxItem < 1)
                return;

            // The host is removed before it is inserted at the front, so each host appears once.
            // For example, with FilterMaxItem 10 the loop below trims the list to 20 entries.
            OptionManager.Options.Filters.Remove(host);
            OptionManager.Options.Filters.Insert(0, host);

            while (OptionManager.Options.Filters.Count > OptionManager.Options.FilterMaxItem * 2)
                OptionManager.Options.Filters.RemoveAt(OptionManager.Options.Filters.Count - 1);

            // Subscribers to bfq are notified before the options are saved.
            if (bfq != null)
                bfq(null, EventArgs.Empty);

            OptionManager.SaveOptions();
        }

        public static void ApplyStyle(ListView listView)
        {
            GuiHelper.SetExplorerTheme(listView);
        }

        public static void ApplyStyle(TreeView treeView)
        {
            GuiHelper.SetExplorerTheme(treeView);
        }

        /// <summary>
        /// A null strip is ignored. The basic UI uses the built-in professional render mode;
        /// otherwise the shared renderer is assigned and the grip is hidden.
        /// </summary>
        public static void ApplyStyle(ToolStrip toolStrip)
        {
            if (toolStrip == null)
                return;

            if (OptionManager.Options.UseBasicUI)
            {
                toolStrip.RenderMode = ToolStripRenderMode.Professional;
            }
            else
            {
                toolStrip.Renderer = renderer;
                toolStrip.GripStyle = ToolStripGripStyle.Hidden;
            }
        }

        /// <summary>
        /// Each call must be paired with EndUpdate. If one is left unpaired, RefreshView stays
        /// suppressed.
        /// </summary>
        public static void BeginUpdate()
        {
            beginUpdateCount++;
        }

        /// <summary>
        /// Opens a single-selection directory picker for groups on the local computer or domains,
        /// using the WinNT provider. Returns the FullName of the first selection, or an empty
        /// string on cancel or when nothing was selected.
        /// </summary>
        public static string BrowseRoleName(Form parent)
        {
            var dlg = new DirectoryObjectPickerDialog
            {
                AllowedObjectTypes = DirectoryObjectPickerDialog.ObjectTypes.Groups,
                DefaultObjectTypes = DirectoryObjectPickerDialog.ObjectTypes.Groups,
                AllowedLocations = DirectoryObjectPickerDialog.Locations.LocalComputer | DirectoryObjectPickerDialog.Locations.JoinedDomain | DirectoryObjectPickerDialog.Locations.EnterpriseDomain,
                DefaultLocations = DirectoryObjectPickerDialog.Locations.LocalComputer | DirectoryObjectPickerDialog.Locations.JoinedDomain,
                MultiSelect = false,
                Providers = DirectoryObjectPickerDialog.ADsPathsProviders.WinNT
            };

            var dialogResult = dlg.ShowDialog(parent);
            if (dialogResult == DialogResult.OK)
            {
                if (dlg.SelectedObjects == null || dlg.SelectedObjects.Length == 0)
                    return string.Empty;
                var rslt = dlg.SelectedObjects[0].FullName;
                return rslt;
            }

            return string.Empty;
        }

        /// <summary>
        /// Same flow as BrowseRoleName, but it picks a user instead of a group.
        /// </summary>
        public static string BrowseUserName(Form parent)
        {
            var dlg = new DirectoryObjectPickerDialog
            {
                AllowedObjectTypes = DirectoryObjectPickerDialog.ObjectTypes.Users,
                DefaultObjectTypes = DirectoryObjectPickerDialog.ObjectTypes.Users,
                AllowedLocations = DirectoryObjectPickerDialog.Locations.LocalComputer | DirectoryObjectPickerDialog.Locations.JoinedDomain | DirectoryObjectPickerDialog.Locations.EnterpriseDomain,
                DefaultLocations = DirectoryObjectPickerDialog.Locations.LocalComputer | DirectoryObjectPickerDialog.Locations.JoinedDomain,
                MultiSelect = false,
                Providers = DirectoryObjectPickerDialog.ADsPathsProviders.WinNT
            };

            var dialogResult = dlg.ShowDialog(parent);
            if (dialogResult == DialogResult.OK)
            {
                if (dlg.SelectedObjects == null || dlg.SelectedObjects.Length == 0)
                    return string.Empty;
                var rslt = dlg.SelectedObjects[0].FullName;
                return rslt;
            }

            return string.Empty;
        }

        /// <summary>
        /// When the process is not elevated, it warns the user and returns false so the caller can
        /// stop the action.
        /// </summary>
        public static bool CheckElevatedPrivilege()
        {
            if (SystemUtils.IsElevatedPrivilege)
                return true;

            ShowWarningMessage(Properties.MsgResources.ThisActionRequiredTheAdministratorPrivilege);
            return false;
        }

        public static Form CreateAboutForm()
        {
            return Activator.CreateInstance(FrmAboutType) as Form;
        }

        /// <summary>
        /// The built-in FrmOptionList receives the requested panel. A custom type is created with
        /// its parameterless constructor, so index is not passed to it, and the result is null if
        /// that type does not implement IOptionForm.
        /// </summary>
        public static IOptionForm CreateOptionForm(OptionPanel index)
        {
            if (FrmOptionType == null || FrmOptionType == typeof(FrmOptionList))
                return new FrmOptionList(index);

            return Activator.CreateInstance(FrmOptionType) as IOptionForm;
        }

        public static Form CreateSplashScreenForm()
        {
            return Activator.CreateInstance(FrmSplashScreenType) as Form;
        }

        /// <summary>
        /// Forwarded only after initialization and once the main form has been shown.
        /// EnableSetControlStates follows the same rule.
        /// </summary>
        public static void DisableSetControlStates()
        {
            if (!Initialized || !MainFormShown)
                return;

            FrmMain.DisableSetControlStates();
        }

        /// <summary>
        /// Sets MessageShown and hides the wait progress before the invoker runs, so the progress
        /// window does not stay over the message.
        /// </summary>
        public static void DoShowMessage(MethodInvoker invoker)
        {
            MessageShown = true;
            HideWaitProgress();
            ThreadManager.Invoke(invoker);
        }

        public static void DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop, false))
            {
                ImportExportManager.ImportDropppedFiles(e);
                FrmMain.RefreshView(true);
                return;
            }

            if (!e.Data.GetDataPresent(DataFormats.Text)) return;
            string text = e.Data.GetData(DataFormats.Text) as string;
            if (string.IsNullOrEmpty(text)) return;
            if (!text.StartsWith("http://", StringComparison.InvariantCultureIgnoreCase) && !text.StartsWith("https://", StringComparison.InvariantCultureIgnoreCase)) return;
            var connection = ConnectionManager.CreateNewConnection(FrmMain.CurrentGroup, string.Empty, ConnectionType.WebBrowser);
            if (connection == null) return;

            // URLs that contain this host become a connection of that dedicated type. All other
            // URLs become web browser connections.
            if (text.Contains("secure.logmein.com"))
            {
                connection.ConnectionType = ConnectionType.LogMeIn;
                connection.LogMeIn.Url = text;
            }
            else
            {
                connection.ConnectionType = ConnectionType.WebBrowser;
                connection.WebBrowserUrl = text;
            }

            ActionManager.AddConnection(connection, true);
        }

        public static void DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop, false))
                e.Effect = DragDropEffects.All;

            if (!e.Data.GetDataPresent(DataFormats.Text)) return;
            string text = e.Data.GetData(DataFormats.Text) as string;
            if (string.IsNullOrEmpty(text)) return;
            if (!text.StartsWith("http://", StringComparison.InvariantCultureIgnoreCase) && !text.StartsWith("https://", StringComparison.InvariantCultureIgnoreCase)) return;
            e.Effect = DragDropEffects.Link;
        }

        public static void EnableSetControlStates()
        {
            if (!Initialized || !MainFormShown)
                return;

            FrmMain.EnableSetControlStates();
        }

        /// <summary>
        /// The counter never drops below zero, so an unpaired call made at zero simply refreshes.
        /// The refresh runs only when the outermost pair has closed.
        /// </summary>
        public static void EndUpdate(bool checkOnline = false)
        {
            if (beginUpdateCount > 0)
                beginUpdateCount--;

            if (beginUpdateCount == 0)
                RefreshView(checkOnline);
        }

        /// <summary>
        /// When the child has been undocked, the undocked container's view is focused instead of
        /// the child's own view. Children with no controls are skipped.
        /// </summary>
        public static void FocusContent(FrmEmbeddedContainer mdiChild)
        {
            if (mdiChild == null || mdiChild.Controls.Count == 0)
                return;

            FreEmbeddedView freEmbeddedView;
            if (mdiChild.FrmUndockedContainer != null)
                freEmbeddedView = mdiChild.FrmUndockedContainer.EmbeddedView;
            else
                freEmbeddedView = mdiChild.EmbeddedView;

            if (freEmbeddedView != null)
                freEmbeddedView.FocusContent();
        }

        public static Form FrmMainAsForm()
        {
            if (FrmMain == null)
                return null;
            return FrmMain.ToForm();
        }

        /// <summary>
        /// Uses the culture saved by LocalizationManager when one is set, so dates follow the
        /// user's original culture instead of the current UI culture. The other format helpers here
        /// do the same.
        /// </summary>
        public static string GetDateFormat(bool longDateFormat = false)
        {
            DateTimeFormatInfo formatInfo;

            if (LocalizationManager.OriginalCultureInfo != null)
                formatInfo = LocalizationManager.OriginalCultureInfo.DateTimeFormat;
            else
                formatInfo = Thread.CurrentThread.CurrentUICulture.DateTimeFormat;

            if (longDateFormat)
                return formatInfo.LongDatePattern;

            return formatInfo.ShortDatePattern;
        }

        /// <summary>
        /// Joins the date and time patterns with a space. For en-US, the short/short result is
        /// "M/d/yyyy h:mm tt".
        /// </summary>
        public static string GetDateTimeFormat(bool longDateFormat = false, bool longTimeFormat = false)
        {
            DateTimeFormatInfo formatInfo;
            if (LocalizationManager.OriginalCultureInfo != null)
                formatInfo = LocalizationManager.OriginalCultureInfo.DateTimeFormat;
            else
                formatInfo = Thread.CurrentThread.CurrentUICulture.DateTimeFormat;

            if (longDateFormat && longTimeFormat)
                return formatInfo.LongDatePattern + " " + formatInfo.LongTimePattern;

            if (longDateFormat)
                return formatInfo.LongDatePattern + " " + formatInfo.ShortTimePattern;

            if (longTimeFormat)
                return formatInfo.ShortDatePattern + " " + formatInfo.LongTimePattern;

            return formatInfo.ShortDatePattern + " " + formatInfo.ShortTimePattern;
        }

        /// <summary>
        /// Turns displayed text such as "1.5 GB" back into a byte count. It accepts English or
        /// localized unit suffixes and returns 0 for an unknown unit or a number it cannot parse.
        /// </summary>
        public static long GetFileSizeFromDisplay(string str)
        {
            bool isUSLocalisation = str.EndsWith("GB") || str.EndsWith(Properties.BusinessResources.GB);
            bool isKBLocalisation = str.EndsWith("MB") || str.EndsWith(Properties.BusinessResources.MB);
            bool isFRLocalisation = str.EndsWith("KB") || str.EndsWith(Properties.BusinessResources.KB);
            bool isDefaultLocalisation = str.EndsWith("Bytes") || str.EndsWith(Properties.BusinessResources.Bytes);

            if (!isUSLocalisation && !isKBLocalisation && !isFRLocalisation && !isDefaultLocalisation)
                return 0;

            // Removes the last space and everything after it, which leaves only the number.
            str = str.Remove(str.LastIndexOf(' '));

            float value;
            // Parses with the current culture first and falls back to the invariant culture, so
            // both "1,5" and "1.5" can be read.
            try
            {
                value = float.Parse(str, NumberStyles.Number, CultureInfo.CurrentCulture);
            }
            catch
            {
                try
                {
                    value = float.Parse(str, NumberStyles.Number, CultureInfo.InvariantCulture);
                }
                catch
                {
                    return 0; // Failed to convert
                }
            }

            // The multipliers are powers of 1024. For example, "1.5 GB" gives 1610612736 and "512
            // KB" gives 524288; Bytes values are returned unscaled.
            if (isUSLocalisation)
                return (long)(value * 1024 * 1024 * 1024);

            if (isKBLocalisation)
                return (long)(value * 1024 * 1024);

            if (isFRLocalisation)
                return (long)(value * 1024);

            return (long)value;
        }

        /// <summary>
        /// Passing true returns the long time pattern; otherwise the short time pattern is
        /// returned.
        /// </summary>
        public static string GetTimeFormat(bool longDateFormat = false)
        {
            DateTimeFormatInfo formatInfo;

            if (LocalizationManager.OriginalCultureInfo != null)
                formatInfo = LocalizationManager.OriginalCultureInfo.DateTimeFormat;
            else
                formatInfo = Thread.CurrentThread.CurrentUICulture.DateTimeFormat;

            if (longDateFormat)
                return formatInfo.LongTimePattern;

            return formatInfo.ShortTimePattern;
        }

        /// <summary>
        /// Only forms that have already been created are hidden, so this call never constructs
        /// them.
        /// </summary>
        public static void HideSearchResult()
        {
            if (FrmFilterPromptCreated)
                FrmFilterPrompt.Hide();
            if (FrmSearchResultCreated)
                FrmSearchResult.Hide();
        }


        /// <summary>
        /// In Window mode, PrepareWaitProgress runs before Hide so the communicator is set up. In
        /// Statusbar mode, the upper-cased version label is put back into the status bar caption
        /// and DoEvents lets it repaint, unless the decorator is not initialized yet. Errors are
        /// logged at debug level.
        /// </summary>
        public static void HideWaitProgress()
        {
            if (!Initialized)
                return;

            try
            {
                switch (OptionManager.Options.WaitProgressMode)
                {
                    case WaitProgressMode.Window:
                        PrepareWaitProgress();
                        waitProgressCommunicator.Hide();
                        break;
                    case WaitProgressMode.Statusbar:
                        if (!DecoratorManager.StatusBarControlDecorator.Initialized)
                            return;

                        DecoratorManager.StatusBarControlDecorator.lblVersionValue.Caption = VersionLabel.ToUpperInvariant();
                        Application.DoEvents();
                        break;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogDebugError(ex);
            }
        }

        /// <summary>
        /// A null connection is excluded. With no main form, every connection is included. A
        /// matching sub-connection includes the connection unless that check is disabled.
        /// </summary>
        public static bool Include(Connection connection, bool disableCheckSubConnection = false)
        {
            if (connection == null)
                return false;

            if (FrmMain == null)
                return true;

            if (!disableCheckSubConnection)
            {
                if (IncludeSubConnection(connection))
                    return true;
            }

            // Each option below removes one category of connection, and the first category that
            // matches returns false. Only connections that pass all of these reach the text filter
            // in IncludeFilter.
            if (OptionManager.Options.IncludeOnlyFavoriteOnlyInFilter &&
                !FavoriteManager.IsFavorite(connection))
                return false;

            if (!OptionManager.Options.IncludeSessionsInFilter &&
                ConnectionManager.IsSessionType(connection, false))
                return false;

            if (!OptionManager.Options.IncludeCredentialsInFilter &&
                ConnectionManager.IsCredentialType(connection, false))
                return false;

            if (!OptionManager.Options.IncludeVPNInFilter &&
                ConnectionManager.IsVPNType(connection, false))
                return false;

            if (!OptionManager.Options.IncludeDataEntryInFilter &&
                ConnectionManager.IsDataEntryType(connection, false))
                return false;

            if (!OptionManager.Options.IncludeSessionToolsInFilter &&
                ConnectionManager.IsSessionScriptToolType(connection, false))
                return false;

            if (!OptionManager.Options.IncludeDocumentsInFilter &&
                ConnectionManager.IsDocumentType(connection, false))
                return false;

            if (!OptionManager.Options.IncludeContactsInFilter &&
                ConnectionManager.IsContactType(connection, false))
                return false;

            if (!OptionManager.Options.IncludeSyncInFilter &&
                ConnectionManager.IsSyncType(connection, false))
                return false;

            return IncludeFilter(connection);
        }

        /// <summary>
        /// Setting Initialized last keeps FrmMain, HideWaitProgress and the other guarded calls
        /// inactive until the menus and the wait progress path are ready.
        /// </summary>
        public static void Initialize()
        {
            // The wait progress executable is placed in the user's temp folder.
            waitProgressCommunicator.ExecutableName = Path.Combine(Path.GetTempPath(), ApplicationManager.Descriptor.WaitProgressExecutable);
            ImageManager.LoadConnectionImages(null);

            ContextMenuManager = new SessionMenuManager(false);
            ContextMenuStrip = new ContextMenuStrip();
            ContextMenuStrip.Opening += ContextMenuStrip_Opening;
            ContextMenuStrip.Items.AddRange(ContextMenuManager.Menus);
            ApplyStyle(ContextMenuStrip);

            MainMenuManager = new MainMenuManager();
            EmbeddedMenuManager = new EmbeddedMenuManager();
            RDMOCustomInstaller.DateFormat = GetDateFormat();

            Initialized = true;
        }

        /// <summary>
        /// Passes the title on as the default title for base forms and for the error dialog.
        /// </summary>
        public static void InitializeDefaultTexts(string title)
        {
            DefaultFormTitle = title;

            FrmBase.DefaultFormTitle = DefaultFormTitle;
            FrmErrorMessage.DefaultText = "An unexpected error has occurred. Please contact us!";
            FrmErrorMessage.DefaultTitle = DefaultFormTitle;
        }

        /// <summary>
        /// Ignored until Ready. Options are saved before the section visibility and control states
        /// are refreshed.
        /// </summary>
        public static void LayoutChanged()
        {
            if (!Ready)
                return;

            OptionManager.SaveOptions();
            FrmMain.RefreshSectionVisibility();
            FrmMain.SetControlStates();
        }

        /// <summary>
        /// Does nothing when there is no form, the application is not yet loaded, or a modal dialog
        /// is open.
        /// </summary>
        public static void MinimizeApplication(IMainForm mainForm, bool isLocking)
        {
            if (mainForm == null || !Loaded)
                return;

            if (IsModal()) return;

            // When locking, the tray icon is always shown and the window is hidden, so it can only
            // come back through the tray or RestoreApplication. It is set to Normal first so that
            // it is not minimized when shown again.
            if (isLocking)
            {
                TrayiconManager.NotifyIcon.Visible = true; // Always show
                if (mainForm.WindowState == FormWindowState.Minimized)
                    mainForm.WindowState = FormWindowState.Normal;
                if (mainForm.Visible)
                    mainForm.Visible = false;
                return;
            }

            if (OptionManager.Options.AutoLockOnMinimize)
                LockManager.Lock(false);

            // With Default or AlwaysVisible the tray icon is shown; with any other value it is
            // hidden.
            switch (OptionManager.Options.TrayiconVisibility)
            {
                case UIElementVisibility.Default:
                case UIElementVisibility.AlwaysVisible:
                    if (!TrayiconManager.NotifyIcon.Visible)
                        TrayiconManager.NotifyIcon.Visible = true;
                    break;
                default:
                    if (TrayiconManager.NotifyIcon.Visible)
                        TrayiconManager.NotifyIcon.Visible = false;
                    break;
            }

            // With AlwaysVisible the window is minimized to the taskbar; with any other value it
            // is hidden.
            switch (OptionManager.Options.TaskbarVisibility)
            {
                case UIElementVisibility.AlwaysVisible:
                    mainForm.WindowState = FormWindowState.Minimized;
                    break;
                default:
                    if (mainForm.Visible)
                        mainForm.Visible = false;
                    break;
            }

            // A hidden window with no tray icon could not be reached again, so it is shown
            // minimized instead.
            if (!mainForm.Visible && !TrayiconManager.NotifyIcon.Visible)
            {
                mainForm.WindowState = FormWindowState.Minimized;
                mainForm.Visible = true;
            }
        }

        /// <summary>
        /// Skipped while the dashboard is initializing. Otherwise the dashboard is shown or hidden
        /// according to the option, and attached to the main form as an MDI child when shown or
        /// detached when hidden.
        /// </summary>
        public static void RefreshDashboardVisibility()
        {
            if (EmbeddedViewManager.FrmDashboard != null && !IsInitializingDashboard)
            {
                EmbeddedViewManager.FrmDashboard.Visible = OptionManager.Options.ShowDashboardSectionPane;
                if (OptionManager.Options.ShowDashboardSectionPane && EmbeddedViewManager.FrmDashboard.MdiParent == null)
                    EmbeddedViewManager.FrmDashboard.MdiParent = FrmMainAsForm();

                if (!OptionManager.Options.ShowDashboardSectionPane && EmbeddedViewManager.FrmDashboard.MdiParent != null)
                    EmbeddedViewManager.FrmDashboard.MdiParent = null;
            }
        }

        public static void RefreshView()
        {
            RefreshView(false);
        }

        /// <summary>
        /// forceRefresh clears the connection cache first. While a BeginUpdate is open, the refresh
        /// is skipped and EndUpdate performs it later.
        /// </summary>
        public static void RefreshView(bool checkOnline, bool forceRefresh = false)
        {
            if (FrmMain == null)
                return;

            if (forceRefresh)
                ConnectionManager.ResetCache();

            if (beginUpdateCount == 0)
                FrmMain.RefreshView(checkOnline);
        }

        /// <summary>
        /// Calling this twice on the same control subscribes both handlers twice.
        /// </summary>
        public static void RegisterDragAndDrop(Control control)
        {
            control.AllowDrop = true;
            control.DragDrop += DragDrop;
            control.DragEnter += DragEnter;
        }

        /// <summary>
        /// Clears the favorite-only flag and the text filter, saves the options and refreshes the
        /// view.
        /// </summary>
        public static void ResetFilter()
        {
            OptionManager.Options.IncludeOnlyFavoriteOnlyInFilter = false;
            Filter = string.Empty;
            OptionManager.SaveOptions();
            RefreshView();
        }

        public static void ResetLabels()
        {
            versionLabel = null;
        }

        /// <summary>
        /// Returns false without restoring when there is no form or the lock is not cleared. In the
        /// lock case, a minimize in locking mode is scheduled after a delay of 100.
        /// </summary>
        public static bool RestoreApplication(IMainForm mainForm, bool forceMaximize)
        {
            if (mainForm == null)
                return false;

            if (!LockManager.EnsureUnlocked())
            {
                ThreadManager.Push(() => MinimizeApplication(mainForm, true), 100);
                return false;
            }

            if (Loaded)
            {
                // TopMost is set here and then reset to the AlwaysOnTop option further down, which
                // brings the window above other windows.
                mainForm.TopMost = true;
                mainForm.Visible = true;
                ApplicationIdleTimer.Start();
            }

            // PreviousWindowState is never Minimized, so a normal restore cannot leave the window
            // minimized.
            if (forceMaximize)
                mainForm.WindowState = FormWindowState.Maximized;
            else
                mainForm.WindowState = PreviousWindowState;

            // AlwaysVisible keeps the tray icon shown and Default hides it. Other values leave the
            // icon as it is.
            switch (OptionManager.Options.TrayiconVisibility)
            {
                case UIElementVisibility.AlwaysVisible:
                    if (!TrayiconManager.NotifyIcon.Visible)
                        TrayiconManager.NotifyIcon.Visible = true;
                    break;
                case UIElementVisibility.Default:
                    if (TrayiconManager.NotifyIcon.Visible)
                        TrayiconManager.NotifyIcon.Visible = false;
                    break;
            }

            // Any taskbar value other than Default or AlwaysVisible removes the window from the
            // taskbar.
            switch (OptionManager.Options.TaskbarVisibility)
            {
                case UIElementVisibility.Default:
                case UIElementVisibility.AlwaysVisible:
                    break;
                default:
                    if (mainForm.ShowInTaskbar)
                        mainForm.ShowInTaskbar = false;
                    break;
            }

            mainForm.TopMost = OptionManager.Options.AlwaysOnTop;
            if (!mainForm.Visible && TrayiconManager.NotifyIcon.Visible)
                mainForm.Visible = true;
            mainForm.LoadConnectionDetailsInControl(mainForm.CurrentConnection);
            WindowUtils.ForceForegroundWindow(mainForm.Handle);

            FrmEmbeddedContainer mdiChild = EmbeddedViewManager.CurrentEmbeddedForm;
            if (mdiChild != null && mdiChild.EmbeddedView != null)
            {
                // The short sleep and DoEvents let pending window messages from the restore run
                // before the embedded content takes focus.
                Thread.Sleep(100);
                Application.DoEvents();
                mdiChild.EmbeddedView.FocusContent();
            }

            return true;
        }

        /// <summary>
        /// Shows the computer picker owned by OwnerForm and disposes it afterwards. Returns true
        /// only when the user clicks OK with a non-empty name, which is then written into the edit
        /// value.
        /// </summary>
        public static bool SelectHost(BarEditItem txtHost)
        {
            if (txtHost == null)
                return false;

            using (var dlg = new FrmSelectComputer())
            {
                if (dlg.ShowDialog(OwnerForm) == DialogResult.OK && !string.IsNullOrEmpty(dlg.Computer))
                {
                    txtHost.EditValue = dlg.Computer;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Same as the BarEditItem overload, but the chosen name goes into the control's Text.
        /// </summary>
        public static bool SelectHost(Control txtHost)
        {
            if (txtHost == null)
                return false;

            using (var dlg = new FrmSelectComputer())
            {
                if (dlg.ShowDialog(OwnerForm) == DialogResult.OK && !string.IsNullOrEmpty(dlg.Computer))
                {
                    txtHost.Text = dlg.Computer;
                    return true;
                }
            }

            return false;
        }

        #endregion
    }
}
