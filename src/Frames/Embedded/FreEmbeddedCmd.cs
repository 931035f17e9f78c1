/*
 * Hosts a console program in a tab. CreateStartInfo turns the entry's command line into a program
 * and its arguments. Connect starts the program with no window and with redirected streams, and
 * output and error lines are appended to the output box on the UI thread. Pressing Enter in the
 * input box writes that line to the program's standard input. StopProcess kills and disposes the
 * process, and Disconnecting, NotifyClose and Dispose all call it.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Frames.Embedded
{
    /// <summary>
    /// Runs the entry's command line as a console process inside the tab: its output is shown
    /// as it comes and each line typed in the input box is sent to it. Closing the tab ends the
    /// process.
    /// </summary>
    public class FreEmbeddedCmd : FreEmbeddedView
    {
        #region Fields

        private Process process;
        private TextBox txtInput;
        private TextBox txtOutput;

        #endregion

        #region Constructors

        public FreEmbeddedCmd(EmbededConnectionResult connectionResult)
            : base(connectionResult)
        {
        }

        #endregion

        #region Methods

        public override bool Connect()
        {
            // With no usable command line there is no process, and the view reports failure.
            ProcessStartInfo startInfo = this.CreateStartInfo();
            if (startInfo == null)
            {
                return false;
            }

            // Redirecting the streams requires UseShellExecute to be false. CreateNoWindow keeps a
            // console window from appearing, since output goes to the text box.
            // EnableRaisingEvents is needed for Exited to fire.
            startInfo.UseShellExecute = false;
            startInfo.CreateNoWindow = true;
            startInfo.RedirectStandardInput = true;
            startInfo.RedirectStandardOutput = true;
            startInfo.RedirectStandardError = true;
            this.process = new Process { EnableRaisingEvents = true, StartInfo = startInfo };
            // Data events arrive on background threads, so AppendLine posts each line to the UI
            // thread; each stream ends with a null line, which AppendLine skips.
            this.process.OutputDataReceived += (sender, e) => this.AppendLine(e.Data);
            this.process.ErrorDataReceived += (sender, e) => this.AppendLine(e.Data);
            this.process.Exited += (sender, e) => this.AppendLine(string.Format("[Exited with code {0}]", this.process.ExitCode));
            this.process.Start();
            // Asynchronous reading of output and error can only begin once the process has
            // started.
            this.process.BeginOutputReadLine();
            this.process.BeginErrorReadLine();
            return true;
        }

        public override void Disconnecting()
        {
            this.StopProcess();
            base.Disconnecting();
        }

        public override void FocusContent(bool force)
        {
            this.txtInput.Focus();
        }

        public override void NotifyClose()
        {
            this.StopProcess();
            base.NotifyClose();
        }

        /// <summary>
        /// The program to run: the entry's command line, with its variables expanded.
        /// </summary>
        protected virtual ProcessStartInfo CreateStartInfo()
        {
            // Variables are expanded before the emptiness test, so a command line that expands to
            // nothing yields null.
            string commandLine = this.Connection == null ? null : VariableManager.ExpandVariables(this.Connection.CommandLine);
            if (string.IsNullOrEmpty(commandLine))
            {
                return null;
            }

            string program;
            string arguments;
            CommandLineConnector.SplitCommandLine(commandLine.Trim(), out program, out arguments);
            var startInfo = new ProcessStartInfo(program, arguments);
            // The working directory is set only when the entry gives one, and its variables are
            // expanded too.
            if (!string.IsNullOrEmpty(this.Connection.CommandLineWorkingDirectory))
            {
                startInfo.WorkingDirectory = VariableManager.ExpandVariables(this.Connection.CommandLineWorkingDirectory);
            }

            return startInfo;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.StopProcess();
            }

            base.Dispose(disposing);
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            Font font = new Font(FontFamily.GenericMonospace, 9F);
            this.txtOutput = new TextBox { BackColor = Color.Black, Dock = DockStyle.Fill, Font = font, ForeColor = Color.Silver, Multiline = true, Name = "txtOutput", ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false };
            this.txtInput = new TextBox { Dock = DockStyle.Bottom, Font = font, Name = "txtInput" };
            this.txtInput.KeyDown += this.TxtInputKeyDown;
            this.Controls.Add(this.txtOutput);
            this.Controls.Add(this.txtInput);
            this.Name = "FreEmbeddedCmd";
        }

        private void AppendLine(string line)
        {
            // Drops the end-of-stream null and any line that arrives after disposal or before the
            // handle exists, since BeginInvoke needs a live handle.
            if (line == null || this.IsDisposed || !this.IsHandleCreated)
            {
                return;
            }

            this.BeginInvoke(new MethodInvoker(() => this.txtOutput.AppendText(line + Environment.NewLine)));
        }

        private void StopProcess()
        {
            // The field is cleared first, so of the calls from Disconnecting, NotifyClose and
            // Dispose only the first finds a process to stop.
            Process running = this.process;
            this.process = null;
            if (running == null)
            {
                return;
            }

            // HasExited and Kill can throw InvalidOperationException when there is no running
            // process behind the object; that case is ignored and the object is still disposed.
            try
            {
                if (!running.HasExited)
                {
                    running.Kill();
                }
            }
            catch (InvalidOperationException)
            {
            }

            running.Dispose();
        }

        private void TxtInputKeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter sends anything, and only while a process is running; other keys type as
            // usual.
            if (e.KeyCode != Keys.Enter || this.process == null || this.process.HasExited)
            {
                return;
            }

            // Suppressing the key press keeps the Enter out of the text box. The typed text is
            // written with a line end, and the box is cleared.
            e.SuppressKeyPress = true;
            this.process.StandardInput.WriteLine(this.txtInput.Text);
            this.txtInput.Clear();
        }

        #endregion
    }
}
