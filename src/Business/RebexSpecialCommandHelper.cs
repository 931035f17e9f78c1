/*
 * Supplies the extra commands for a Rebex terminal control: find, copy all, clear scrollback,
 * reset, start and stop recording, and SSH connection details when an SSH session is given.
 * Recording has two modes that share recordingMode and RecordFilename. SpecificFileName attaches a
 * TextWriter as the control's Recorder, while SpecificLogFileName appends the text of each
 * DataReceived event to the file. Starting goes through PrepareRecording and then bindRecorder or
 * bindLogRecorder, and UnbindRecorder undoes either one. Each bind and unbind switches the local
 * start and stop items and the two menu items passed in, then asks the main form to refresh its
 * control states.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    using System;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;
    using Controls;
    using Forms;
    using Frames;
    using Managers;
    using Rebex.Net;
    using Properties;
    using Rebex.TerminalEmulation;
    using System.Drawing;

    public class RebexSpecialCommandHelper
    {
        /// <summary>
        /// Menu items owned by the caller; their Enabled state shows whether recording is running.
        /// </summary>
        readonly ToolStripMenuItem mnuTerminalStartRecording;
        readonly ToolStripMenuItem mnuTerminalStopRecording;
        readonly Connection sessionSetting;
        /// <summary>
        /// Null when the constructor without a session is used, which leaves out the connection
        /// information command.
        /// </summary>
        readonly Rebex.Net.Ssh sshSession;
        readonly TerminalControl terminalControl;
        private FrmTerminalControlFind frmTerminalControlFind;
        private ToolStripAdvancedMenuItem mnuClearScrollback;
        private ToolStripAdvancedMenuItem mnuCopyAllToClipboard;
        private ToolStripAdvancedMenuItem mnuFindText;
        private ToolStripAdvancedMenuItem mnuResetTerminal;
        private ToolStripAdvancedMenuItem mnuSSHConnectionInformation;
        private ToolStripAdvancedMenuItem mnuStartRecording;
        private ToolStripAdvancedMenuItem mnuStopRecording;
        /// <summary>
        /// Selects the recorder used by the next bind. It is set by the public bind methods, by
        /// PrepareRecording, or by the user's choice in GetRecordSetting.
        /// </summary>
        private TelnetRecordingMode recordingMode;

        public RebexSpecialCommandHelper(TerminalControl terminalControl, Rebex.Net.Ssh session, Connection connection, ToolStripMenuItem mnuTerminalStart, ToolStripMenuItem mnuTerminalStop)
        {
            this.terminalControl = terminalControl;
            sshSession = session;
            sessionSetting = connection;
            mnuTerminalStopRecording = mnuTerminalStop;
            mnuTerminalStartRecording = mnuTerminalStart;
            // Builds the items immediately, because the bind and unbind methods change their
            // visibility even before any menu requests them.
            CreateSpecialCommands();
        }

        public RebexSpecialCommandHelper(TerminalControl terminalControl, Connection connection, ToolStripMenuItem mnuTerminalStart, ToolStripMenuItem mnuTerminalStop)
        {
            this.terminalControl = terminalControl;
            sshSession = null;
            sessionSetting = connection;
            mnuTerminalStopRecording = mnuTerminalStop;
            mnuTerminalStartRecording = mnuTerminalStart;
            CreateSpecialCommands();
        }

        public string RecordFilename { get; set; }

        /// <summary>
        /// Items are created once and reused, so repeated calls return the same instances, each
        /// with a single Click handler. The order of the array sets the order of the menu.
        /// </summary>
        public ToolStripItem[] CreateSpecialCommands()
        {
            if (mnuCopyAllToClipboard == null)
            {
                mnuCopyAllToClipboard = new ToolStripAdvancedMenuItem(UIResources.mnuCopyAllToClipboard);
                mnuCopyAllToClipboard.Image = Resources.RibbonClipboardSmall;
                mnuCopyAllToClipboard.LargeImage = Resources.RibbonClipboardLarge;
                mnuCopyAllToClipboard.Click += MnuCopyAllToClipboardClick;
            }
            if (mnuClearScrollback == null)
            {
                mnuClearScrollback = new ToolStripAdvancedMenuItem(UIResources.mnuClearScrollback);
                mnuClearScrollback.Image = Resources.RibbonMRUSmall;
                mnuClearScrollback.LargeImage = Resources.RibbonMRULarge;
                mnuClearScrollback.Click += MnuClearScrollbackClick;
            }
            if (mnuFindText == null)
            {
                mnuFindText = new ToolStripAdvancedMenuItem(UIResources.mnuFind);
                mnuFindText.Image = Resources.RibbonFindSmall;
                mnuFindText.LargeImage = Resources.RibbonFindLarge;
                mnuFindText.Click += MnuFindTextClick;
            }
            if (mnuResetTerminal == null)
            {
                mnuResetTerminal = new ToolStripAdvancedMenuItem(UIResources.mnuResetTerminal);
                mnuResetTerminal.Image = Resources.RibbonResetTerminalSmall;
                mnuResetTerminal.LargeImage = Resources.RibbonResetTerminalLarge;
                mnuResetTerminal.Click += MnuResetTerminalClick;
            }
            if (mnuStartRecording == null)
            {
                mnuStartRecording = new ToolStripAdvancedMenuItem(UIResources.mnuStartRecording);
                mnuStartRecording.Image = Resources.RibbonRecordStartSmall;
                mnuStartRecording.LargeImage = Resources.RibbonRecordStartLarge;
                mnuStartRecording.Click += MnuStartRecordingClick;
                // Start is offered only when the connection shows the ribbon recording button and
                // does not name a fixed recording file. For example, RecordingMode ContextMenu
                // with the button enabled makes it visible.
                mnuStartRecording.Visible = sessionSetting.Putty.ShowRibbonRecordingButton &&
    sessionSetting.Putty.RecordingMode != TelnetRecordingMode.SpecificFileName &&
    sessionSetting.Putty.RecordingMode != TelnetRecordingMode.SpecificLogFileName;
            }
            if (mnuStopRecording == null)
            {
                mnuStopRecording = new ToolStripAdvancedMenuItem(UIResources.mnuStopRecording);
                mnuStopRecording.Image = Resources.RibbonRecordStopSmall;
                mnuStopRecording.LargeImage = Resources.RibbonRecordStopLarge;
                mnuStopRecording.Click += MnuStopRecordingClick;
                // Stop covers the opposite case: it is visible at creation when the button is
                // enabled and the connection names a fixed file.
                mnuStopRecording.Visible = sessionSetting.Putty.ShowRibbonRecordingButton &&
    (sessionSetting.Putty.RecordingMode == TelnetRecordingMode.SpecificFileName ||
    sessionSetting.Putty.RecordingMode == TelnetRecordingMode.SpecificLogFileName);
            }

            // Without an SSH session, the connection information item is neither created nor
            // returned.
            if (sshSession == null)
            {
                return new ToolStripItem[] { mnuFindText, mnuCopyAllToClipboard, mnuClearScrollback, mnuResetTerminal, mnuStartRecording, mnuStopRecording };
            }
            if (mnuSSHConnectionInformation == null)
            {
                mnuSSHConnectionInformation = new ToolStripAdvancedMenuItem(UIResources.mnuConnectionInformation);
                mnuSSHConnectionInformation.Image = Resources.RibbonInformationSmall;
                mnuSSHConnectionInformation.LargeImage = Resources.RibbonInformationLarge;
                mnuSSHConnectionInformation.Click += MnuSSHConnectionInformationClick;
            }

            return new ToolStripItem[] { mnuFindText, mnuCopyAllToClipboard, mnuClearScrollback, mnuResetTerminal, mnuStartRecording, mnuStopRecording, mnuSSHConnectionInformation };
        }

        public void Terminal_DataReceived(object sender, DataReceivedEventArgs e)
        {
            // Does nothing while no file is chosen. Each event opens the file, appends
            // StrippedData rather than the raw data, and closes the file again.
            if (String.IsNullOrEmpty(RecordFilename))
            {
                return;
            }
            string s = e.StrippedData;
            File.AppendAllText(RecordFilename, s);
        }

        public void UnbindRecorder()
        {
            // Both recorders are removed whatever the mode, so this works after either bind
            // method.
            if (terminalControl.Recorder != null)
            {
                // detach the recorder first to avoid the logging to fail when StopRecording is called
                TextWriter oldRecorder = terminalControl.Recorder;
                terminalControl.Recorder = null;
                oldRecorder.Close();
            }
            terminalControl.DataReceived -= Terminal_DataReceived;

            // Shows start and hides stop, and enables only the caller's start item.
            mnuStartRecording.Visible = true;
            mnuStopRecording.Visible = false;

            mnuTerminalStartRecording.Enabled = true;
            mnuTerminalStopRecording.Enabled = false;
            UIManager.FrmMain.SetControlStates();
        }

        public bool bindLogRecorder(string recordFilename)
        {
            // Public entry point for a known file name; it skips the prompt that PrepareRecording
            // may show.
            recordingMode = TelnetRecordingMode.SpecificLogFileName;
            RecordFilename = recordFilename;
            return bindLogRecorder();
        }

        public bool bindRecorder(string recordFilename)
        {
            recordingMode = TelnetRecordingMode.SpecificFileName;
            RecordFilename = recordFilename;
            return bindRecorder();
        }

        private string GetAllText()
        {
            // GetBuffer returns the whole internal buffer, which can be longer than the data, so
            // only Length bytes are decoded. For example, 100 bytes written into a 256-byte buffer
            // decode to just those 100 bytes.
            MemoryStream stream = new MemoryStream();
            terminalControl.Save(stream, TerminalCaptureFormat.PlainText, TerminalCaptureOptions.NoTrailingSpaces);
            return Encoding.UTF8.GetString(stream.GetBuffer(), 0, (int)stream.Length);

        }

        private bool GetRecordSetting()
        {
            // Kept so that a change of mode can be detected below.
            TelnetRecordingMode enteredRecordingMode = this.recordingMode;
            // Yes chooses an ANSI recording, No chooses a plain-text log, and Cancel aborts.
            var result = UIManager.ShowYesNoCancelMessage(Resources.RecordStartLarge, MsgResources.WhatKindOfRecordingDoYouWant, MsgResources.AnsiRecording, MsgResources.LogFilePlainText);
            switch (result)
            {
                case DialogResult.Cancel:
                    return false;
                case DialogResult.Yes:
                    recordingMode = TelnetRecordingMode.SpecificFileName;
                    break;
                case DialogResult.No:
                    recordingMode = TelnetRecordingMode.SpecificLogFileName;
                    break;
            }
            // Changing the mode drops the old file name, so the dialog offers the default for the
            // new kind, such as TerminalCapture.log after an .ansi recording. Keeping the same
            // mode reuses the last file as the default.
            if (enteredRecordingMode != recordingMode)
            {
                RecordFilename = string.Empty;
            }

            string path = null;
            switch (recordingMode)
            {
                case TelnetRecordingMode.SpecificFileName:
                    string defaultfileName = String.IsNullOrEmpty(RecordFilename) ? "RecorderFile.ansi" : RecordFilename;
                    path = GuiHelper.OpenFile("Ansi file (*.ans;*.ansi)|*.ans;*.ansi", defaultfileName, false);
                    if (!String.IsNullOrEmpty(path))
                    {
                        RecordFilename = path;
                    }
                    break;
                case TelnetRecordingMode.SpecificLogFileName:
                    string defaultlogFileName = String.IsNullOrEmpty(RecordFilename) ? "TerminalCapture.log" : RecordFilename;
                    path = GuiHelper.OpenFile("Log file (*.log;*.txt)|*.log;*.txt", defaultlogFileName, false);
                    if (!String.IsNullOrEmpty(path))
                    {
                        RecordFilename = path;
                    }
                    break;
            }


            // True only when the user picked a path; a dismissed dialog leaves RecordFilename
            // unchanged and returns false.
            return !String.IsNullOrEmpty(path);
        }

        private void MnuClearScrollbackClick(object sender, EventArgs e)
        {
            // Setting the history length to zero discards the scrollback, and restoring the saved
            // value keeps the configured limit for new output.
            int max = terminalControl.HistoryMaxLength;
            terminalControl.HistoryMaxLength = 0;
            terminalControl.HistoryMaxLength = max;
            terminalControl.ScrollBarEnabled = false;
            terminalControl.ScrollBarEnabled = true;
        }

        private void MnuCopyAllToClipboardClick(object sender, EventArgs e)
        {
            string allText = this.GetAllText();
            // Nothing is copied when the terminal holds no text, so the clipboard stays unchanged.
            if (String.IsNullOrEmpty(allText))
            {
                return;
            }
            ClipboardManager.SetText(allText);
        }

        private void MnuFindTextClick(object sender, EventArgs e)
        {
            // A single find window is reused; once closed it is disposed, so the next click
            // creates a new one.
            if (frmTerminalControlFind == null || frmTerminalControlFind.IsDisposed)
            {
                frmTerminalControlFind = new FrmTerminalControlFind(terminalControl);
            }

            frmTerminalControlFind.Show();
            frmTerminalControlFind.Focus();
        }

        private void MnuResetTerminalClick(object sender, EventArgs e)
        {
            terminalControl.Screen.Clear(true);
            terminalControl.ScrollBarEnabled = false;
            terminalControl.ScrollBarEnabled = true;
        }

        private void MnuSSHConnectionInformationClick(object sender, EventArgs e)
        {
            // Shown modally and disposed when it closes.
            using (FrmSSHConnectionInformation form = new FrmSSHConnectionInformation(sshSession))
            {
                form.ShowDialog();
            }
        }

        private void MnuStartRecordingClick(object sender, EventArgs e)
        {
            // PrepareRecording sets both recordingMode and RecordFilename, so the mode check below
            // picks the matching recorder.
            if (PrepareRecording())
            {
                if (recordingMode == TelnetRecordingMode.SpecificFileName)
                {
                    this.bindRecorder();
                }
                else
                {
                    this.bindLogRecorder();
                }
            }
        }

        private void MnuStopRecordingClick(object sender, EventArgs e)
        {
            UnbindRecorder();
        }

        private bool PrepareRecording()
        {
            // ContextMenu and NoRecording connections ask the user each time. Connections with a
            // fixed file take the mode and name from their settings, and an empty configured name
            // makes the result false.
            switch (sessionSetting.Putty.RecordingMode)
            {
                case TelnetRecordingMode.ContextMenu:
                case TelnetRecordingMode.NoRecording:
                    return GetRecordSetting();

                case TelnetRecordingMode.SpecificFileName:
                case TelnetRecordingMode.SpecificLogFileName:
                    this.recordingMode = sessionSetting.Putty.RecordingMode;
                    RecordFilename = sessionSetting.Putty.RecordingFileName;
                    break;
            }
            return !String.IsNullOrEmpty(this.RecordFilename);
        }

        private bool bindLogRecorder()
        {
            try
            {
                // GetDirectoryName is empty for a bare name such as capture.log; no directory is
                // created then, and the file is written relative to the current directory.
                String path = Path.GetDirectoryName(RecordFilename);
                if (!String.IsNullOrEmpty(path))
                {
                    Directory.CreateDirectory(path);
                }

                // Removing the handler before adding it keeps one handler attached, so repeated
                // binds do not append each chunk twice.
                terminalControl.DataReceived -= Terminal_DataReceived;
                terminalControl.DataReceived += Terminal_DataReceived;
                mnuStartRecording.Visible = false;
                mnuStopRecording.Visible = true;
                mnuTerminalStartRecording.Enabled = false;
                mnuTerminalStopRecording.Enabled = true;
                UIManager.FrmMain.SetControlStates();
                return true;
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex, true);
                // The user sees a message only for ContextMenu connections; otherwise the failure
                // is only logged. Both cases return false.
                if (sessionSetting.Putty.RecordingMode == TelnetRecordingMode.ContextMenu)
                {
                    UIManager.ShowErrorMessage(MsgResources.UnableToStartLogging, false);
                }
                return false;
            }
        }

        private bool bindRecorder()
        {
            try
            {
                String path = Path.GetDirectoryName(this.RecordFilename);
                if (!String.IsNullOrEmpty(path))
                {
                    Directory.CreateDirectory(path);
                }
                // File.AppendText keeps the existing content and leaves the writer open as the
                // control's Recorder until UnbindRecorder closes it.
                terminalControl.Recorder = File.AppendText(this.RecordFilename);
                mnuStartRecording.Visible = false;
                mnuStopRecording.Visible = true;
                mnuTerminalStartRecording.Enabled = false;
                mnuTerminalStopRecording.Enabled = true;
                UIManager.FrmMain.SetControlStates();
                return true;
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex, true);
                if (sessionSetting.Putty.RecordingMode == TelnetRecordingMode.ContextMenu)
                {
                    UIManager.ShowErrorMessage(MsgResources.UnableToStartRecording, false);
                }
                return false;
            }
        }
    }
}
