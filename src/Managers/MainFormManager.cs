/*
 * Drives the main window's lifecycle from static helpers. BeforeFirstLoad adds a layout item to
 * the window's system menu, DoFirstLoad applies the startup window state and starts background
 * services, and AfterFirstLoad runs the tray, ping, auto-open, sign-in and registration steps.
 * HandleFormClosing chooses between minimizing, exiting and a forced shutdown close. Shared static
 * state holds the system menu handle used by SetSystemMenus, the registered connection view frames
 * and the clipboard label's original color. HandleClipboardLabel switches a label or bar item
 * between a clipboard-clearing countdown and the version text through small type-switch helpers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using DevExpress.XtraTabbedMdi;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Frames.ConnectionViews;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using MethodInvoker = System.Windows.Forms.MethodInvoker;

// ReSharper disable once CheckNamespace
namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class MainFormManager
    {
        /// <summary>
        /// Fills the frame list before any member runs, so RegisterFrameConnectionView and
        /// FrameConnectionViews can count on it being non-null.
        /// </summary>
        static MainFormManager()
        {
            frameConnectionViews = new List<FreBaseConnectionView>();
        }

        /// <summary>
        /// Command ID of the layout item: AddSystemMenus inserts the item with it and
        /// SetSystemMenus finds the item by it, so both must use this same value.
        /// </summary>
        private const int LayoutTopPaneMenuID = 1000;

        /// <summary>
        /// Original fore color of the clipboard label. It is captured on the first
        /// HandleClipboardLabel call and shared by all later calls, whatever container they pass.
        /// </summary>
        private static Color? labelColor;
        /// <summary>
        /// Set by AddSystemMenus; zero until then, or where the window has no system menu, and
        /// SetSystemMenus leaves it alone while it is zero.
        /// </summary>
        private static IntPtr sysMenuHandle;
        
        /// <summary>
        /// Returns a new array on each read, so callers can enumerate it without being affected by
        /// later registrations.
        /// </summary>
        public static FreBaseConnectionView[] FrameConnectionViews => frameConnectionViews.ToArray();

        /// <summary>
        /// Inserts a separator at position 5 and the layout item at position 6 of the window's
        /// system menu, both by position, with LayoutTopPaneMenuID as the item's command ID. If the
        /// GetSystemMenu entry point is missing, the error is logged and nothing is inserted.
        /// </summary>
        public static void AddSystemMenus(IntPtr handle)
        {
            const int MF_BYPOSITION = 0x00000400;
            const int MF_SEPARATOR = 0x00000800;
            const int MF_STRING = 0x0;

            try
            {
                // Passing false returns the menu the window currently uses, for editing, rather
                // than resetting it to the default.
                sysMenuHandle = WinAPI.GetSystemMenu(handle, false);
            }
            catch (EntryPointNotFoundException e)
            {
                LogManager.LogDebugError(e);
                return;
            }
            WinAPI.InsertMenu(sysMenuHandle, 5, MF_BYPOSITION | MF_SEPARATOR, 0, string.Empty);
            WinAPI.InsertMenu(sysMenuHandle, 6, MF_BYPOSITION | MF_STRING, LayoutTopPaneMenuID, UIResources.mnuLayoutTopPane);
        }

        /// <summary>
        /// Runs after the first load. It builds the tray menu, starts an online check with no
        /// connection list, handles auto-open only when asked, tracks usage and starts the tray
        /// notifier. It then signs in through RDMOManager when a user name is stored and automatic
        /// sign-in is on.
        /// </summary>
        public static void AfterFirstLoad(bool processAutoOpen)
        {
            TrayiconManager.LoadTrayiconContextMenu(false);
            PingManager.CheckIsOnlineAsync((Connection[])null);
            if (processAutoOpen) AutoOpenManager.Process();
            TrackingManager.TrackApplication();
            TrayNotifierManager.Initialize();

            if (!string.IsNullOrEmpty(OptionManager.Options.RDMOUserName) && OptionManager.Options.RDMOAutomaticSignIn)
            {
                try
                {
                    // A WebException thrown while the sign-in starts is logged, and the remaining
                    // startup steps still run.
                    RDMOManager.LoginAsync(false, RDMOLoginDialogSource.Default);
                }
                catch (WebException ex)
                {
                    LogManager.LogDebugError(ex);
                }
            }

            if (RegistrationManager.IsFreeUpgradePeriodOver)
                RegistrationManager.ShowFreeUpgradePeriodOver();

            // Passing -1 for both sizes asks Windows to trim the process working set once startup
            // work is done.
            WinAPI.SetProcessWorkingSetSize(SystemManager.Process.Handle, -1, -1);
        }

        /// <summary>
        /// The minimum is 600 by 500 unless the options hold a positive override for either side.
        /// Example: with both options at 0 and the form at 800 by 400, the new size is 800 by 500,
        /// so only the short side grows. The form is resized only when a side is below its minimum.
        /// </summary>
        public static void ApplyMinimalSize(System.Windows.Forms.Form form)
        {
            int minWidth = 600;
            int minHeight = 500;
            if (OptionManager.Options.MainFormMinimalWidth > 0) minWidth = OptionManager.Options.MainFormMinimalWidth;
            if (OptionManager.Options.MainFormMinimalHeight > 0) minHeight = OptionManager.Options.MainFormMinimalHeight;
            int width = form.Width;
            int height = form.Height;
            bool tooSmall = false;
            if (form.Width < minWidth)
            {
                width = minWidth;
                tooSmall = true;
            }
            if (form.Height < minHeight)
            {
                height = minHeight;
                tooSmall = true;
            }
            if (tooSmall) form.Size = new System.Drawing.Size(width, height);

            // MinimumSize is not set within this call; it is handed to ThreadManager.Push.
            ThreadManager.Push(delegate
            {
                form.MinimumSize = new System.Drawing.Size(minWidth, minHeight);
            } , 100);
        }

        /// <summary>
        /// Must run before SetSystemMenus can have any effect, because it sets the system menu
        /// handle that SetSystemMenus checks.
        /// </summary>
        public static void BeforeFirstLoad(IMainForm mainForm)
        {
            AddSystemMenus(mainForm.Handle);
            UIManager.ShowDelayedMessages();
        }

        /// <summary>
        /// On Vista or later, lets dropped files and copy-data messages through user interface
        /// privilege isolation, so they can reach this process from processes at a lower integrity
        /// level. On earlier systems nothing changes.
        /// </summary>
        public static void ChangeWindowMessageFilters()
        {
            if (SystemUtils.IsWindowsVistaOrBetter)
            {
                const uint MSGFLT_ADD = 1;
                const uint WM_DROPFILES = 0x0233;
                const uint WM_COPYDATA = 0x004A;
                const uint WM_COPYGLOBALDATA = 0x0049;

                WinAPI.ChangeWindowMessageFilter(WM_DROPFILES, MSGFLT_ADD);
                WinAPI.ChangeWindowMessageFilter(WM_COPYDATA, MSGFLT_ADD);
                WinAPI.ChangeWindowMessageFilter(WM_COPYGLOBALDATA, MSGFLT_ADD);
            }
        }

        /// <summary>
        /// In the free edition, registration starts only when not yet registered, and the method
        /// stops there. In other editions, when no edition was chosen and no serial is stored, an
        /// expired trial shows a warning and registration starts. The standard registration check
        /// then runs in every non-free case.
        /// </summary>
        public static void CheckRegistration()
        {
            if (RegistrationManager.IsFreeEdition)
            {
                if (!RegistrationManager.IsRegisteredFree)
                    ActionManager.RegisterVersion();
                return;
            }
            if (!OptionManager.Options.EditionSelected && string.IsNullOrEmpty(OptionManager.Options.RegistrationSerial))
            {
                if (RegistrationManager.IsTrialExpired)
                    UIManager.ShowWarningMessage(MsgResources.TrialIsExpired);
                ActionManager.RegisterVersion();
            }
            RegistrationManager.CheckRegisterStandard();
        }

        /// <summary>
        /// Runs on the UI thread through ThreadManager.Invoke. Only idle time above 30 seconds
        /// acts: 31 seconds locks, exactly 30 does not. The timer is stopped before locking so that
        /// later idle events do not trigger the lock again.
        /// </summary>
        public static void DoApplicationIdle(ApplicationIdleTimer.ApplicationIdleEventArgs e)
        {
            ThreadManager.Invoke((MethodInvoker)(() =>
            {
                if (e.IdleDuration.TotalSeconds > 30)
                {
                    ApplicationIdleTimer.Stop();
                    LockManager.Lock(true);
                }
            }));
        }

        /// <summary>
        /// Starting minimized, whether from UIManager or from the option, takes precedence over the
        /// startup form state. Maximized and FullScreen both restore the window first, and
        /// FullScreen then switches mode. Any other state leaves the window as it is.
        /// </summary>
        public static void DoFirstLoad(IMainForm mainform)
        {
            if (UIManager.StartMinimised || OptionManager.Options.StartMinimized)
            {
                UIManager.MinimizeApplication(mainform, false);
            }
            else if (OptionManager.Options.StartupFormState == StartupFormState.Maximized)
            {
                UIManager.RestoreApplication(mainform, true);
            }
            else if (OptionManager.Options.StartupFormState == StartupFormState.FullScreen)
            {
                UIManager.RestoreApplication(mainform, true);
                mainform.FullScreenMode();
            }
            
            // Ready is set after the window state is applied, and before the data source prompt
            // and the view refresh that follow.
            UIManager.Ready = true;

            if (OptionManager.Options.PromptDataSourceOnStartUp)
            {
                DataSourceManager.SelectDataSource();
            }
            
            mainform.RefreshAllConnectionView(false, false);
            mainform.SetControlStates();            
            EmbeddedViewManager.LoadOptions();
            HttpBrowserLinkerManager.Start();

            if (ApplicationManager.IsVault)
            {
                PasswordVaultManagerPluginExt.Start();
            }
        }

        /// <summary>
        /// A null container is ignored. While a clipboard clear delay is pending, the text shows
        /// the seconds left in green. Once the delay reaches 0, the upper-case version label and
        /// the captured original color come back.
        /// </summary>
        public static void HandleClipboardLabel(object container)
        {
            if (container == null)
                return;

            // Captured before the first recoloring, so the green countdown color is never stored
            // as the original.
            if (labelColor == null)
                labelColor = GetForeColor(container);

            if (ClipboardManager.CurrentClearClipboardDelay > 0)
            {
                SetText(container, string.Format(MsgResources.ClearingClipboardInXSec, ClipboardManager.CurrentClearClipboardDelay));
                SetForeColor(container, Color.Green);
            }
            else
            {
                SetText(container, UIManager.VersionLabel.ToUpperInvariant());
                SetForeColor(container, labelColor.GetValueOrDefault());
            }
        }

        /// <summary>
        /// OfflineManager.Close runs on every close attempt, even one that is then cancelled, and
        /// when ActionManager.CanClose is set the close goes ahead untouched. A user close is
        /// cancelled here and replaced by minimizing or a full exit, depending on the options. A
        /// Windows shutdown forces a close without cancelling, and any other reason lets the close
        /// proceed.
        /// </summary>
        public static void HandleFormClosing(IMainForm form, System.Windows.Forms.FormClosingEventArgs e)
        {
            OfflineManager.Close();

            if (ActionManager.CanClose)
                return;

            if (e.CloseReason == System.Windows.Forms.CloseReason.UserClosing)
            {
                if (OptionManager.Options.MinimizeOnClose)
                    UIManager.MinimizeApplication(form, false);
                else
                    ActionManager.ExitApplication(true);

                e.Cancel = true;
            }
            else if (e.CloseReason == System.Windows.Forms.CloseReason.WindowsShutDown)
            {
                LogManager.LogInfo("Windows shutdown occurring, closing application.");
                ActionManager.ForceClose(true, true, true);
            }
        }

        /// <summary>
        /// The flag is reset in finally, so it is cleared even when opening the dashboard throws.
        /// The form's control states, tab groups and section visibility are refreshed only after a
        /// successful open.
        /// </summary>
        public static void InitializeDashboard(IMainForm form)
        {
            if (form == null) return;

            UIManager.IsInitializingDashboard = true;

            try
            {
                FreEmbeddedDashboard embeddedDashboard = new FreEmbeddedDashboard();
                embeddedDashboard.LoadOptions();
                EmbeddedViewManager.Open(null, embeddedDashboard, false, OpenConnectionMode.Default, false, Resources.DashboardSmall);	
            }
            finally
            {
                UIManager.IsInitializingDashboard = false;
            }

            form.SetControlStates();
            form.RefreshTabGroups();
            form.RefreshSectionVisibility();
        }

        /// <summary>
        /// Copies the embedded container's tooltip onto the selected tab. Pages whose child is not
        /// an FrmEmbeddedContainer are left alone, and any exception is logged and swallowed.
        /// </summary>
        public static void RefreshToolTips(XtraTabbedMdiManager mdiManager)
        {
            try
            {
                if (mdiManager == null || mdiManager.SelectedPage == null)
                    return;

                var container = mdiManager.SelectedPage.MdiChild as FrmEmbeddedContainer;
                if (container == null)
                    return;

                container.RefreshToolTip(false);
                mdiManager.SelectedPage.Tooltip = container.ToolTipText;
            }
            catch (Exception ex)
            {
                LogManager.LogDebugError(ex);
            }
        }

        private static readonly List<FreBaseConnectionView> frameConnectionViews;

        /// <summary>
        /// Calls with a null frame or form are ignored. Otherwise the frame is added to the list
        /// before Initialize, then docked to fill and registered for drag and drop.
        /// </summary>
        public static void RegisterFrameConnectionView(IMainForm mainForm, FreBaseConnectionView frame)
        {   
            if (frame == null || mainForm == null)
                return;
            frameConnectionViews.Add(frame);
            frame.Initialize(mainForm);
            frame.Dock = System.Windows.Forms.DockStyle.Fill;
            UIManager.RegisterDragAndDrop(frame);
        }

        /// <summary>
        /// Saves the embedded dashboard's options only when one exists, then records the previous
        /// window state and the form placement.
        /// </summary>
        public static void SaveOptions(IMainForm mainForm)
        {
            if (EmbeddedViewManager.FreEmbeddedDashboard != null)
                EmbeddedViewManager.FreEmbeddedDashboard.SaveOptions();
            OptionManager.Options.FrmMainWindowState = UIManager.PreviousWindowState;
            mainForm.SavePlacement();
        }

        /// <summary>
        /// Sets or clears the check mark on the layout item, found by its command ID, to match
        /// ShowTopSectionPane. MF_BYCOMMAND is 0, so the flags reduce to the check state alone.
        /// </summary>
        public static void SetSystemMenus()
        {
            if (sysMenuHandle == IntPtr.Zero)
                return;

            if (OptionManager.Options.ShowTopSectionPane)
            {
                const uint MF_CHECKED = 8;
                const uint MF_BYCOMMAND = 0;

                WinAPI.ModifyMenu(sysMenuHandle, LayoutTopPaneMenuID, MF_BYCOMMAND | MF_CHECKED, LayoutTopPaneMenuID, UIResources.mnuLayoutTopPane);
            }
            else
            {
                const uint MF_UNCHECKED = 0;
                const uint MF_BYCOMMAND = 0;

                WinAPI.ModifyMenu(sysMenuHandle, LayoutTopPaneMenuID, MF_BYCOMMAND | MF_UNCHECKED, LayoutTopPaneMenuID, UIResources.mnuLayoutTopPane);
            }
        }

        /// <summary>
        /// Returns the fore color of a Label, BarStaticItem or BarButtonItem, checked in that
        /// order, and SystemColors.ControlText for any other object.
        /// </summary>
        private static Color GetForeColor(object container)
        {            
            var label = container as System.Windows.Forms.Label;
            if (label != null)
                return label.ForeColor;
            
            var barItem = container as DevExpress.XtraBars.BarStaticItem;
            if (barItem != null)
                return barItem.Appearance.ForeColor;
            
            var buttonItem = container as DevExpress.XtraBars.BarButtonItem;
            if (buttonItem != null)
                return buttonItem.Appearance.ForeColor;

            return System.Drawing.SystemColors.ControlText;
        }
         
        /// <summary>
        /// Any container that is not one of the three handled types is left unchanged, here and in
        /// SetText.
        /// </summary>
        private static void SetForeColor(object container, Color foreColor)
        {
            var label = container as System.Windows.Forms.Label;
            if (label != null)
                label.ForeColor = foreColor;

            var barItem = container as DevExpress.XtraBars.BarStaticItem;
            if (barItem != null)
                barItem.Appearance.ForeColor = foreColor;

            var buttonItem = container as DevExpress.XtraBars.BarButtonItem;
            if (buttonItem != null)
                buttonItem.Appearance.ForeColor = foreColor;
        }

        /// <summary>
        /// A Label's text is set through Text, while the two bar item types use Caption.
        /// </summary>
        private static void SetText(object container, string message)
        {
            var label = container as System.Windows.Forms.Label;
            if (label != null)
                label.Text = message;

            var barItem = container as DevExpress.XtraBars.BarStaticItem;
            if (barItem != null)
                barItem.Caption = message;

            var buttonItem = container as DevExpress.XtraBars.BarButtonItem;
            if (buttonItem != null)
                buttonItem.Caption = message;
        }
    }
}
