/*
 * Gathers the application's user-facing feedback in one static class: message and confirmation
 * dialogs, access-denied and connection-error reports, wait-progress display, the filter prompt
 * and search-result popup, and connection filtering. Most message methods wrap the dialog call in
 * a MethodInvoker and hand it to DoShowMessage; the OK/Cancel and Yes/No/Cancel variants call the
 * dialog directly instead. Warnings raised before the main form is shown are queued in
 * delayedMessages and shown later by ShowDelayedMessages. Wait progress goes either to a progress
 * window or to the status bar, depending on the user's options. IncludeFilter caches the parsed
 * form of the current Filter in static fields and reuses it until the filter text changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Decorators;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using WaitProgress;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static partial class UIManager
    {
        #region Methods

        /// <summary>
        /// Applies the shared grid look: alternating row colour, single cell borders and grid line
        /// colour. A null grid is ignored, so callers need not check it first.
        /// </summary>
        public static void SetDataGridViewColors(DataGridView dataGridView)
        {
            if (dataGridView == null)
                return;

            dataGridView.AlternatingRowsDefaultCellStyle.BackColor = Color.FromArgb(242, 246, 251);
            dataGridView.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            dataGridView.GridColor = Color.FromArgb(217, 218, 224);
        }

        /// <summary>
        /// Builds the access-denied text from a save check. A GroupLocked result takes priority
        /// over the save mode. Otherwise Add and Delete have their own messages, and every other
        /// mode falls back to the edit message. A null result gets the generic message.
        /// </summary>
        public static void ShowAccessDenied(CanSaveResult result)
        {
            if (result == null)
            {
                UIManager.ShowErrorMessage(MsgResources.ShowAccessDenied);
                return;
            }

            string message;

            if (result.Result == CanSaveResult.ResultValue.GroupLocked)
            {
                message = MsgResources.AddingEntryIsNotAllowedInThisGroup;
            }
            else
            {
                switch (result.Mode)
                {
                    case SaveMode.Add: message = MsgResources.ShowAccessDeniedAdd; break;
                    case SaveMode.Delete: message = MsgResources.ShowAccessDeniedDelete; break;
                    default: message = MsgResources.ShowAccessDeniedEdit; break;
                }

                // The emptiness test is on MissingGroups, but the names that are appended come
                // from MissingGroupNames. They follow a blank line, one per line.
                if (!ArrayUtils.IsNullOrEmpty(result.MissingGroups))
                {
                    message += Environment.NewLine + Environment.NewLine + StringUtils.Concat(result.MissingGroupNames, Environment.NewLine);
                }
            }

            UIManager.ShowErrorMessage(message);
        }

        /// <summary>
        /// Same decision order as ShowAccessDenied, but with group-specific wording. Delete has no
        /// case of its own here, so it gets the edit-right message.
        /// </summary>
        public static void ShowAccessDeniedInGroup(CanSaveResult result)
        {
            if (result == null)
            {
                UIManager.ShowErrorMessage(MsgResources.ShowAccessDenied);
                return;
            }

            string message;

            if (result.Result == CanSaveResult.ResultValue.GroupLocked)
            {
                message = MsgResources.AddingEntryIsNotAllowedInThisGroup;
            }
            else
            {
                switch (result.Mode)
                {
                    case SaveMode.Add: message = MsgResources.YouDontHaveTheAddRightToSaveInThisGroup; break;
                    default: message = MsgResources.YouDontHaveTheEditRightToSaveInThisGroup; break;
                }

                if (!ArrayUtils.IsNullOrEmpty(result.MissingGroups))
                {
                    message += Environment.NewLine + Environment.NewLine + StringUtils.Concat(result.MissingGroupNames, Environment.NewLine);
                }
            }

            UIManager.ShowErrorMessage(message);
        }

        /// <summary>
        /// Shown through DoShowMessage like most messages in this class. It shows the same box as
        /// ShowMessage: an OK button and an asterisk icon.
        /// </summary>
        public static void ShowAsteriskMessage(string message)
        {
            MethodInvoker mi = () => FrmMessageBox.Show(message, DefaultFormTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            DoShowMessage(mi);
        }

        /// <summary>
        /// Goes through ShowWarningMessage, so before the main form is shown the text is queued
        /// rather than displayed. The space and arguments are added only when arguments are
        /// non-empty.
        /// </summary>
        public static void ShowCommandLineParams(string filename, string arguments)
        {
            if (!string.IsNullOrEmpty(arguments))
            {
                UIManager.ShowWarningMessage(filename + " " + arguments);
            }
            else
            {
                UIManager.ShowWarningMessage(filename);
            }
        }
        public static bool ShowConfirmationMessage(string message)
        {
            return ShowConfirmationMessage(message, false);
        }

        /// <summary>
        /// The default button is No (Button2) unless defaultYesButton is set. result is written
        /// only inside the delegate, so the method returns false unless that delegate has run and
        /// Yes was clicked.
        /// </summary>
        public static bool ShowConfirmationMessage(string message, bool defaultYesButton)
        {
            MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button2;

            if (defaultYesButton)
            {
                defaultButton = MessageBoxDefaultButton.Button1;
            }

            var result = false;
            MethodInvoker mi = () => result = FrmMessageBox.Show(message, DefaultFormTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, defaultButton) == DialogResult.Yes;
            DoShowMessage(mi);
            return result;
        }

        /// <summary>
        /// Does nothing until the main form has been shown. Queued warnings are then shown
        /// directly, one modal box each, in the order they were added, with an exclamation icon.
        /// The queue is cleared afterwards, so each message appears once.
        /// </summary>
        public static void ShowDelayedMessages()
        {
            if (!MainFormShown)
                return;

            foreach (var message in delayedMessages)
            {
                FrmMessageBox.Show(message, DefaultFormTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            delayedMessages.Clear();
        }

        /// <summary>
        /// Both detail overloads always return false, so a caller can return the call's value
        /// directly as a failure result.
        /// </summary>
        public static bool ShowErrorDetailMessage(Exception exception)
        {
            MethodInvoker mi = () => FrmErrorMessage.ShowErrorMessage(exception, ApplicationManager.ApplicationName);
            DoShowMessage(mi);
            return false;
        }

        public static bool ShowErrorDetailMessage(string message, string details, string xml)
        {
            MethodInvoker mi = () => FrmErrorMessage.ShowErrorMessage(message, details, ApplicationManager.ApplicationName, xml);
            DoShowMessage(mi);
            return false;
        }

        /// <summary>
        /// Only the three failure codes show a message. Ok, a null result and any code not listed
        /// here show nothing. The server and database cases append the result's own message to the
        /// resource text.
        /// </summary>
        public static void ShowErrorMessage(TestDatabaseConnectionResult result)
        {
            if (result == null)
                return;

            switch (result.Code)
            {
                case TestDatabaseConnectionCode.Ok:
                    break;
                case TestDatabaseConnectionCode.EmptyConnectionString:
                    UIManager.ShowErrorMessage(MsgResources.TheConnectionStringIsEmpty);
                    break;
                case TestDatabaseConnectionCode.UnableToConnectServer:
                    UIManager.ShowErrorMessage(MsgResources.UnableToConnectToTheServerCrLfCrLf + result.Message);
                    break;
                case TestDatabaseConnectionCode.UnableToConnectDatabase:
                    UIManager.ShowErrorMessage(MsgResources.UnableToConnectToTheDatabaseCrLfCrLf + result.Message);
                    break;
            }
        }

        /// <summary>
        /// With direct set, the box is shown at once on the calling thread and DoShowMessage is
        /// bypassed. Either way the method returns false, so callers can write "return
        /// UIManager.ShowErrorMessage(...)".
        /// </summary>
        public static bool ShowErrorMessage(string message, bool direct = false)
        {
            if (direct)
            {
                FrmMessageBox.Show(message, DefaultFormTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                MethodInvoker mi = () => FrmMessageBox.Show(message, DefaultFormTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                DoShowMessage(mi);
            }

            return false;
        }

        public static bool ShowExpiredSubscriptionMessage()
        {
            MethodInvoker mi = () => FrmMessageBox.Show(MsgResources.TheCurrentSubscriptionIsExpired, DefaultFormTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            DoShowMessage(mi);
            return false;
        }

        /// <summary>
        /// The external text is placed after a blank line and then shown as an ordinary error.
        /// </summary>
        public static bool ShowExternalErrorMessage(string message, string externalMessage)
        {
            return UIManager.ShowErrorMessage(message + Environment.NewLine + Environment.NewLine + externalMessage);
        }

        /// <summary>
        /// Decides whether to open, refresh or skip the filter prompt. Case one: the call is not
        /// forced, the filter sits in the status bar, the nav bar is hidden, and the prompt is
        /// absent or hidden. The main form's search is then shown with false and nothing else
        /// happens.
        /// </summary>
        public static void ShowFilterPrompt(bool forceShow)
        {
            if (!forceShow && OptionManager.Options.FilterLocation == FilterLocation.Statusbar && !DecoratorManager.NavBarControlDecorator.IsVisible)
            {
                if (!FrmFilterPromptCreated || !FrmFilterPrompt.Visible)
                {
                    FrmMain.ShowSearch(false);
                    return;
                }
            }

            // When not forced, the prompt is only refreshed, and only if it already exists.
            // Checking FrmFilterPromptCreated first keeps this path from touching an uncreated
            // prompt.
            if (!forceShow)
            {
                if (FrmFilterPromptCreated)
                {
                    if (FrmFilterPrompt.Filter != Filter)
                    {
                        FrmFilterPrompt.Filter = Filter;
                    }
                    FrmFilterPrompt.LoadData();
                }

                return;
            }

            // The filter is only assigned when it differs, which avoids a needless reset of the
            // prompt's filter.
            if (FrmFilterPrompt.Filter != Filter)
            {
                FrmFilterPrompt.Filter = Filter;
            }

            // An already visible prompt is reloaded and its filter box focused instead of being
            // shown again.
            if (FrmFilterPrompt.Visible)
            {
                FrmFilterPrompt.LoadData();
                FrmFilterPrompt.FocusFilter();
            }
            else
            {
                if (FrmFilterPrompt.Modal)
                {
                    FrmFilterPrompt.Show();
                }
                else
                {
                    FrmFilterPrompt.ShowDialog(OwnerForm);
                }

                // After the prompt has been shown, any connection chosen in its view is selected
                // in the main form.
                if (FrmFilterPrompt.View.CurrentConnection != null)
                    FrmMain.SelectConnection(FrmFilterPrompt.View.CurrentConnection);
            }
        }

        /// <summary>
        /// The help URL is passed to the message box together with the text and title.
        /// </summary>
        public static void ShowHelpMessage(string message, string helpUrl)
        {
            MethodInvoker mi = () => FrmMessageBox.ShowHelp(message, helpUrl, DefaultFormTitle);
            DoShowMessage(mi);
        }

        public static void ShowMessage(string message)
        {
            MethodInvoker mi = () => FrmMessageBox.Show(message, DefaultFormTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            DoShowMessage(mi);
        }

        /// <summary>
        /// Called directly, not through DoShowMessage, so it runs on the caller's thread. The
        /// default is OK, and only an OK click returns true.
        /// </summary>
        public static bool ShowOKCancelConfirmationMessage(string message)
        {
            return FrmMessageBox.Show(message, DefaultFormTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK;
        }

        public static DialogResult ShowOKCancelWarningMessage(string message)
        {
            return FrmMessageBox.Show(message, DefaultFormTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Each of these subscription and RDMO forms is created and disposed inside the delegate.
        /// Some are shown with OwnerForm as owner and some with no owner.
        /// </summary>
        public static void ShowRDMOBackupExpiredSubscriptionMessage(string message)
        {
            MethodInvoker mi = () =>
            {
                using (var frm = new FrmRDMOBackupExpiredSubscriptionMessage(message))
                {
                    frm.ShowDialog();
                }
            };
            DoShowMessage(mi);
        }

        public static void ShowRDMOExpiredSubscriptionMessage(string message)
        {
            MethodInvoker mi = () =>
            {
                using (FrmRDMOExpiredSubscriptionMessage frm = new FrmRDMOExpiredSubscriptionMessage(message))
                {
                    frm.ShowDialog(OwnerForm);
                }
            };
            DoShowMessage(mi);
        }

        public static void ShowRDMOMessage(string message)
        {
            MethodInvoker mi = () =>
            {
                using (FrmRDMOMessage frm = new FrmRDMOMessage(message))
                {
                    frm.ShowDialog(OwnerForm);
                }
            };
            DoShowMessage(mi);
        }

        public static void ShowRDMSExpiredSubscriptionMessage(string message)
        {
            MethodInvoker mi = () =>
            {
                using (FrmRDMSExpiredSubscriptionMessage frm = new FrmRDMSExpiredSubscriptionMessage(message))
                {
                    frm.ShowDialog();
                }
            };
            DoShowMessage(mi);
        }

        /// <summary>
        /// Hides the wait progress first so the modal install prompt is not left behind a progress
        /// window.
        /// </summary>
        public static void ShowRequiredInstall(string message, string url, Image image)
        {
            MethodInvoker mi = () =>
            {
                HideWaitProgress();
                using (FrmRequiredInstallMessage frm = new FrmRequiredInstallMessage(message, url, DefaultFormTitle, image))
                {
                    frm.ShowDialog(OwnerForm);
                }
            };
            DoShowMessage(mi);
        }

        public static bool ShowRetryMessage(string message)
        {
            return ShowRetryMessage(message, false);
        }

        /// <summary>
        /// Works like ShowConfirmationMessage: Cancel is the default unless defaultRetryButton is
        /// set. It returns true only when the delegate ran and Retry was clicked.
        /// </summary>
        public static bool ShowRetryMessage(string message, bool defaultRetryButton)
        {
            MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button2;

            if (defaultRetryButton)
            {
                defaultButton = MessageBoxDefaultButton.Button1;
            }

            var result = false;
            MethodInvoker mi = () => result = FrmMessageBox.Show(message, DefaultFormTitle, MessageBoxButtons.RetryCancel, MessageBoxIcon.Error, defaultButton) == DialogResult.Retry;
            DoShowMessage(mi);
            return result;
        }

        /// <summary>
        /// Shows the search-result popup just above the filter box. An empty filter hides it unless
        /// forceShow is set.
        /// </summary>
        public static void ShowSearchResult(ComboBoxEdit txtFilter, bool forceShow)
        {
            if (txtFilter == null)
                return;

            if (string.IsNullOrEmpty(txtFilter.Text) && !forceShow)
            {
                FrmSearchResult.Hide();
            }
            else
            {
                if (!FrmSearchResult.Visible)
                {
                    FrmSearchResult.ShowInactive();

                    // The position is set only when the popup first appears, using its current
                    // height. Example: a box at screen (100, 500) with a popup 300 high gives left
                    // 96 and top 196. The popup is 4 pixels wider than the box.
                    var topLeft = txtFilter.PointToScreen(new Point(0, 0));
                    var left = topLeft.X - 4;
                    var top = (topLeft.Y) - FrmSearchResult.Size.Height - 4;

                    FrmSearchResult.Width = txtFilter.Width + 4;

                    FrmSearchResult.Location = new Point(left, top);
                }
                else
                {
                    // An already visible popup keeps its place and only reloads its data.
                    FrmSearchResult.LoadData();
                }
            }
        }

        /// <summary>
        /// Both overloads show the connection-error form modally over the main form, dispose it,
        /// and return the button the user chose. They differ only in whether an exception or a
        /// plain message is loaded.
        /// </summary>
        public static DialogResult ShowUnableToConnectToDataSource(BaseConnectionDataSource connectionDataSource, Exception ex, string subTitle = null, bool offlineModeAvailable = true)
        {
            using (var frm = new FrmConnectionError())
            {
                frm.LoadDataInControls(connectionDataSource, ex, subTitle, offlineModeAvailable);

                return frm.ShowDialog(FrmMainAsForm());
            }
        }

        public static DialogResult ShowUnableToConnectToDataSource(BaseConnectionDataSource connectionDataSource, string message, string subTitle = null, bool offlineModeAvailable = true)
        {
            using (var frm = new FrmConnectionError())
            {
                frm.LoadDataInControls(connectionDataSource, message, subTitle, offlineModeAvailable);

                return frm.ShowDialog(FrmMainAsForm());
            }
        }

        /// <summary>
        /// The control is selected after the message closes, so focus lands on the field that
        /// failed validation. A null control is skipped.
        /// </summary>
        public static void ShowValidationMessage(string message, Control control)
        {
            ShowValidationMessage(message);
            if (control != null)
            {
                control.Select();
            }
        }

        public static void ShowValidationMessage(string message)
        {
            MethodInvoker mi = () => FrmMessageBox.Show(message, DefaultFormTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            DoShowMessage(mi);
        }

        /// <summary>
        /// All wait-progress methods do nothing before the class is initialized and log and swallow
        /// any exception. Window mode prepares the communicator before every use. Status-bar mode
        /// returns early if the status bar decorator is not yet initialized. In status-bar mode
        /// this overload resets the version label and does not show the text.
        /// </summary>
        public static void ShowWaitProgress(string text)
        {
            if (!Initialized)
            {
                return;
            }

            try
            {
                switch (OptionManager.Options.WaitProgressMode)
                {
                    case WaitProgressMode.Window:
                        PrepareWaitProgress();
                        waitProgressCommunicator.Show(text);
                        break;
                    case WaitProgressMode.Statusbar:
                        if (!DecoratorManager.StatusBarControlDecorator.Initialized)
                        {
                            return;
                        }
                        DecoratorManager.StatusBarControlDecorator.ResetVersionLabel();
                        // Pumps pending window messages so the status bar repaints while the
                        // caller keeps the UI thread busy.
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
        /// The delay is passed only to the progress window. In status-bar mode the text is written
        /// to the version label at once.
        /// </summary>
        public static void ShowWaitProgress(string text, int delay)
        {
            if (!Initialized)
            {
                return;
            }

            try
            {
                switch (OptionManager.Options.WaitProgressMode)
                {
                    case WaitProgressMode.Window:
                        PrepareWaitProgress();
                        waitProgressCommunicator.Show(text, delay);
                        break;
                    case WaitProgressMode.Statusbar:
                        if (!DecoratorManager.StatusBarControlDecorator.Initialized)
                        {
                            return;
                        }
                        DecoratorManager.StatusBarControlDecorator.lblVersionValue.Caption = text;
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
        /// In status-bar mode the counter is appended to the text: value 3, maxValue 10 and
        /// "Loading" give "Loading [3/10]". Window mode passes the three values on unchanged.
        /// </summary>
        public static void ShowWaitProgress(int value, int maxValue, string text)
        {
            if (!Initialized)
            {
                return;
            }

            try
            {
                switch (OptionManager.Options.WaitProgressMode)
                {
                    case WaitProgressMode.Window:
                        PrepareWaitProgress();
                        waitProgressCommunicator.Show(value, maxValue, text);
                        break;
                    case WaitProgressMode.Statusbar:
                        if (!DecoratorManager.StatusBarControlDecorator.Initialized)
                        {
                            return;
                        }
                        DecoratorManager.StatusBarControlDecorator.lblVersionValue.Caption = string.Format("{0} [{1}/{2}]", text, value, maxValue);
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
        /// Skips the WaitProgressMode check and always goes through the progress window
        /// communicator.
        /// </summary>
        public static void ShowWaitProgressLastMessage()
        {
            if (!Initialized)
            {
                return;
            }

            try
            {
                PrepareWaitProgress();
                waitProgressCommunicator.ShowLastMessage();
            }
            catch (Exception ex)
            {
                LogManager.LogDebugError(ex);
            }
        }

        /// <summary>
        /// Before the main form is shown the text is only queued for ShowDelayedMessages and the
        /// method returns. Queued messages later appear with an exclamation icon rather than the
        /// warning icon used here.
        /// </summary>
        public static void ShowWarningMessage(string message)
        {
            if (!MainFormShown)
            {
                delayedMessages.Add(message);
                return;
            }

            MethodInvoker mi = () => FrmMessageBox.Show(message, DefaultFormTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            DoShowMessage(mi);
        }

        /// <summary>
        /// The default button is Cancel (Button3). The dialog is shown directly and its raw
        /// DialogResult is returned.
        /// </summary>
        public static DialogResult ShowYesNoCancelErrorMessage(string message)
        {
            return FrmMessageBox.Show(message, DefaultFormTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Error, MessageBoxDefaultButton.Button3);
        }

        public static DialogResult ShowYesNoCancelMessage(string message)
        {
            return ShowYesNoCancelMessage(null, message, null, null, null);
        }

        public static DialogResult ShowYesNoCancelMessage(Image largeImage, string message)
        {
            return ShowYesNoCancelMessage(largeImage, message, null, null, null);
        }

        public static DialogResult ShowYesNoCancelMessage(Image largeImage, string message, string yesText, string noText)
        {
            return ShowYesNoCancelMessage(largeImage, message, yesText, noText, null);
        }

        /// <summary>
        /// The shorter overloads pass null for any image or button text they do not take. The
        /// selection form is shown without an owner and disposed after it closes.
        /// </summary>
        public static DialogResult ShowYesNoCancelMessage(Image largeImage, string message, string yesText, string noText, string cancelText)
        {
            using (var frm = new FrmYesNoCancelSelection(largeImage, message, yesText, noText, cancelText))
            {
                return frm.ShowDialog();
            }
        }

        public static DialogResult ShowYesNoCancelWarningMessage(string message)
        {
            return FrmMessageBox.Show(message, DefaultFormTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button3);
        }

        /// <summary>
        /// The default button is No unless the caller supplies another.
        /// </summary>
        public static DialogResult ShowYesNoQuestionMessage(string message)
        {
            return ShowYesNoQuestionMessage(message, MessageBoxDefaultButton.Button2);
        }

        public static DialogResult ShowYesNoQuestionMessage(string message, MessageBoxDefaultButton defaultButton)
        {
            return FrmMessageBox.Show(message, DefaultFormTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, defaultButton);

        }

        /// <summary>
        /// Sleeps without freezing the UI. Delays under 200 ms are one plain sleep. Longer delays
        /// run in 200 ms steps, pumping messages after each step and stopping early once the
        /// application is closing. The remainder is dropped: 450 gives 2 steps, or 400 ms.
        /// </summary>
        public static void Sleep(int sleepTime)
        {
            if (sleepTime <= 0)
                return;

            if (sleepTime < 200)
            {
                System.Threading.Thread.Sleep(sleepTime);
                return;
            }

            int total = sleepTime / 200;

            for (int i = 0; i < total; i++)
            {
                System.Threading.Thread.Sleep(200);
                Application.DoEvents();

                if (ApplicationManager.IsClosing)
                    return;
            }
        }

        /// <summary>
        /// Normalises a filter for matching. Null or empty gives an empty string. With
        /// CaseSensitiveFilter on, the text is kept as is; otherwise it is upper-cased, so "web01"
        /// becomes "WEB01".
        /// </summary>
        public static string ToCaseInsensitiveFilter(string filter)
        {
            if (string.IsNullOrEmpty(filter))
                return string.Empty;

            if (OptionManager.Options.CaseSensitiveFilter)
                return filter;

            return filter.ToUpper();
        }

        /// <summary>
        /// Refreshes the session tools and the main form's control states each time a context menu
        /// opens, so its items reflect the current state.
        /// </summary>
        private static void ContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            ContextMenuManager.RefreshSessionTools();
            FrmMain.SetControlStates();
        }

        /// <summary>
        /// creatingFrmMain is true only while the instance is being constructed and is cleared in
        /// the finally block even if the constructor throws. MainFormCreated is set only after
        /// construction returns.
        /// </summary>
        private static IMainForm CreateMainForm()
        {
            creatingFrmMain = true;
            try
            {
                var form = Activator.CreateInstance(FrmMainType) as IMainForm;
                MainFormCreated = true;
                return form;
            }
            finally
            {
                creatingFrmMain = false;
            }
        }

        /// <summary>
        /// Reads one device capability of the display device context. The caller supplies the
        /// index, such as LOGPIXELSX.
        /// </summary>
        private static int DPI(int logPixelOrientation)
        {
            nint hDC = WinAPI.CreateDC("DISPLAY", null, null, IntPtr.Zero);
            var result = WinAPI.GetDeviceCaps(hDC, logPixelOrientation);

            return Convert.ToInt32(result);
        }

        /// <summary>
        /// With the LargeFont option set, a fixed 120 is returned and the display is not queried.
        /// </summary>
        private static int DPIX()
        {
            if (OptionManager.Options.LargeFont)
            {
                return 120;
            }
            return DPI(LOGPIXELSX);
        }

        /// <summary>
        /// Tests a connection against the current Filter. An empty filter includes everything. A
        /// filter with no "&amp;&amp;" and no "||" is one term, handed to the two-argument
        /// overload.
        /// </summary>
        private static bool IncludeFilter(Connection connection)
        {
            if (string.IsNullOrEmpty(Filter))
                return true;

            string filter = ToCaseInsensitiveFilter(Filter);

            if (!filter.Contains("&&") && !filter.Contains("||"))
              return IncludeFilter(connection, filter);

            // Parsing is cached in the static lastRegexFilter, filters and operators fields and
            // redone only when the normalised filter text changes. The split gives the trimmed
            // terms, and the regex matches give the separators between them.
            if (lastRegexFilter != filter)
            {
                lastRegexFilter = filter;
                filters = regex.Split(lastRegexFilter).Select(t => t.Trim()).ToArray();
                operators = (from Match t in regex.Matches(lastRegexFilter) select t.Value.Trim()).ToArray();
            }

            // If the split gives no terms, the connection is excluded.
            if (filters.Length == 0)
                return false;

            // Terms are combined strictly left to right, with no precedence between && and ||.
            // Terms [a, b, c] with operators [&&, ||] give (a && b) || c. Short-circuiting skips a
            // term's test once the running result already decides it.
            bool result = IncludeFilter(connection, filters[0]);

            for (int i = 1; i < filters.Length; i++)
            {
                // A term with no operator before it is combined with AND. A term whose operator is
                // neither "&&" nor "||" is ignored.
                if (operators.Length < i)
                {
                    result = result && IncludeFilter(connection, filters[i]);
                }
                else if (operators[i - 1] == "&&")
                {
                    result = result && IncludeFilter(connection, filters[i]);
                }
                else if (operators[i - 1] == "||")
                {
                    result = result || IncludeFilter(connection, filters[i]);
                }
            }

            return result;
        }

        #endregion
    }
}
