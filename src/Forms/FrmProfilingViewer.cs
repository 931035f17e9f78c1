/*
 * Shows two live log panes in tabs: the performance log (txtLog) and the debug-only log
 * (txtLogDebug), which is also backed by the file at FileManager.LogDebugFileName. Log and
 * LogDebug may be called from any thread. Each marshals to the UI thread, drops text while the
 * form is hidden, appends a line and scrolls only if its own tab is selected. Three private
 * properties pick the text box, support title and confirmation message from the selected tab, so
 * Copy, Clear, Send and Add Marker act on whichever tab is showing. The debug level spinner
 * mirrors OptionManager.Options.DebugLevel and saves each change back.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Forms
{

    public partial class FrmProfilingViewer : FrmBorder
    {
        protected override string PlacementID
        {
            get { return FrmBorder.DefaultPlacementID; }
        }

        private string confirmationMessage
        {
            get
            {
                if (tabControl1.SelectedTab == tpPerformance)
                {
                    return MsgResources.YourProfilerLogsHasBeenSentForAnalysisThankYou;
                }
                else
                {
                    return MsgResources.YourDebugLogsHasBeenSentForAnalysisThankYou;
                }
            }
        }

        /// <summary>
        /// Any tab other than the performance tab maps to the debug pane.
        /// </summary>
        private TextBox currentTextBox
        {
            get
            {
                if (tabControl1.SelectedTab == tpPerformance)
                {
                    return txtLog;
                }
                else
                {
                    return txtLogDebug;
                }
            }
        }

        private string messageTitle
        {
            get
            {
                if (tabControl1.SelectedTab == tpPerformance)
                {
                    return "Profiler Logs";
                }
                else
                {
                    return "Debug Logs";
                }
            }
        }

        /// <summary>
        /// Only the selected tab's pane is cleared. On the debug tab the backing file is also
        /// deleted, so LoadLogDebugFile has nothing to restore the next time the form loads.
        /// </summary>
        public void Clear()
        {
            currentTextBox.Clear();
            if (currentTextBox == txtLogDebug)
            {
                File.Delete(FileManager.LogDebugFileName);
            }
        }

        public void Log(string text)
        {
            MethodInvoker methodLog = null;
            // Invoke is synchronous, so the calling thread waits while the UI thread re-enters
            // Log, which then takes the direct path below.
            if (this.InvokeRequired)//thread safe
            {
                if (methodLog == null)
                {
                    methodLog = new MethodInvoker(() => Log(text));
                }
                this.Invoke(methodLog);
                return;
            }

            // Lines logged while the form is hidden are discarded, not buffered.
            if (this.Visible == false)
            {//We don't want ObjectDisposed exception Except Unhandled at runtime ...
                return;
            }

            txtLog.AppendText(text + "\r\n");

            // ScrollToEnd works on currentTextBox, so scrolling here when the debug tab is
            // selected would move the wrong pane.
            if (tabControl1.SelectedTab == tpPerformance)
            {
                ScrollToEnd();
            }
        }

        public void LogDebug(string text)
        {
            MethodInvoker methodLogDebug = null;
            if (this.InvokeRequired)//thread safe
            {
                if (methodLogDebug == null)
                {
                    methodLogDebug = new MethodInvoker(() => LogDebug(text));
                }
                this.Invoke(methodLogDebug);
                return;
            }

            if (this.Visible == false)
            {//We don't want ObjectDisposed exception Except Unhandled at runtime ...
                return;
            }

            txtLogDebug.AppendText(text + "\r\n");

            if (tabControl1.SelectedTab == tpDebugOnly)
            {
                ScrollToEnd();
            }
        }

        public void ScrollToEnd()
        {
            WinFormsUtils.ScrollToEnd(currentTextBox);
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.InitializeComponent();
        }

        /// <summary>
        /// Replaces the debug pane's text with the file contents. If there is no file, the pane is
        /// left unchanged.
        /// </summary>
        private void LoadLogDebugFile()
        {
            if (File.Exists(FileManager.LogDebugFileName))
            {
                txtLogDebug.Text = FileUtils.ReadAllText(FileManager.LogDebugFileName);
            }
        }

        private void FrmViewLogFile_Load(object sender, EventArgs e)
        {
            // Gives the read-only panes a normal window background. The debug pane gets it only
            // when debug logging is on, so otherwise it keeps the read-only look.
            txtLog.BackColor = SystemColors.Window;
            if (OptionManager.Options.DebugLevel != (int)DebugLevel.Off)
            {
                txtLogDebug.BackColor = SystemColors.Window;
            }
            LoadLogDebugFile();
            // Setting Value raises ValueChanged, but that handler saves only when the value
            // differs from the stored option, so loading does not resave options.
            numDebugLevel.Value = OptionManager.Options.DebugLevel;
        }

        private void butAddMarker_Click(object sender, EventArgs e)
        {
            // For a marker text of "start" this yields "===================== start" plus a
            // newline. Log and LogDebug add another "\r\n", so a blank line follows the marker.
            string marker = "===================== " + txtMarker.Text + Environment.NewLine;
            if (tabControl1.SelectedTab == tpPerformance)
            {
                Log(marker);
            }
            else
            {
                // Debug markers are also written to the debug log file, so they reappear when the
                // file is reloaded. Performance markers exist only in the pane.
                LogDebug(marker);

                LogManager.WriteToFile(FileManager.LogDebugFileName, marker);
            }
        }

        private void butBrowse_Click(object sender, EventArgs e)
        {
            using (FrmDebugLevel frm = new FrmDebugLevel())
            {
                // The spinner's decimal value is converted to int and then to the enum. On OK the
                // new level is written back to the spinner, and ValueChanged then saves it. Any
                // other result leaves the level unchanged.
                frm.DebugLevel = (DebugLevel)(int)numDebugLevel.Value;

                if (frm.ShowDialog(UIManager.OwnerForm) != DialogResult.OK)
                {
                    return;
                }

                numDebugLevel.Value = (int)frm.DebugLevel;
            }
        }

        private void butCopy_Click(object sender, EventArgs e)
        {
            ClipboardManager.SetText(currentTextBox.Text);
        }

        private void butDelete_Click(object sender, EventArgs e)
        {
            Clear();
        }

        private void butSendLogToSupport_Click(object sender, EventArgs e)
        {
            // Sends the selected tab's text. An empty pane sends nothing, and the thank-you
            // message appears only when the send reports success.
            var text = currentTextBox.Text;
            if (string.IsNullOrEmpty(text))
            {
                return;
            }

            bool isSent = RDMOManager.SendSupportMessage(messageTitle, text, null);

            if (isSent)
            {
                UIManager.ShowMessage(confirmationMessage);
            }
        }

        private void horizontalPanel1_DoubleClick(object sender, EventArgs e)
        {
            //Hack
            if (currentTextBox == txtLogDebug)
                return;
            // On the performance tab, double-clicking the bottom panel logs each term of the
            // add-permission check for the context menu's source connection. The indentation and
            // the &&/|| prefixes show how the terms group, and terms printed with "!" are logged
            // already negated.
            var state = new ConnectionControlStates(UIManager.ContextMenuManager.Source);
            this.Log(">");
            this.Log("> " + state.Connection);

            this.Log(">     ConnectionManager.IsReady: " + ConnectionManager.IsReady);
            this.Log("> &&  !states.IsChildSelected: " + !state.IsChildSelected);
            this.Log("> &&  SecurityManager.CanAdd(states.Connection): " + SecurityManager.CanAdd(state.Connection));
            this.Log(">         SecurityManager.CanAddSessions: " + SecurityManager.CanAddSessions);
            this.Log(">     &&  !SecurityManager.IsReadOnly: " + !SecurityManager.IsReadOnly);
            this.Log(">             ConnectionManager.IsReadOnlyDataSource: " + ConnectionManager.IsReadOnlyDataSource);
            this.Log(">         ||  !OfflineManager.IsOnlineOrWritableOffline: " + !OfflineManager.IsOnlineOrWritableOffline);
            this.Log(">         ||  (PersonalConnectionManager.IsCurrent && PersonalConnectionManager.IsReadOnly): " + PersonalConnectionManager.IsCurrent + " && " + PersonalConnectionManager.IsReadOnly);

            this.Log("<");
        }

        private void numDebugLevel_ValueChanged(object sender, EventArgs e)
        {
            // Options are saved only on a real change, which skips the echo from setting the value
            // during load.
            if (OptionManager.Options.DebugLevel != (int)numDebugLevel.Value)
            {
                OptionManager.Options.DebugLevel = (int)numDebugLevel.Value;
                OptionManager.SaveOptions(false);
            }
        }
    }
}
