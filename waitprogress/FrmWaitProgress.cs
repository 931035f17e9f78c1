/*
 * A small always-on-top window that a parent program drives with lines on standard input. A
 * background thread reads each line and passes it with BeginInvoke to the UI thread, where Execute
 * splits it on '|' and shows, delays, updates or hides the window. Start must be called after
 * construction so the handle exists before the reader thread uses BeginInvoke. One timer delays
 * showing; the other checks every second whether the parent process still runs and ends the
 * message loop if it does not. End of input ends the loop as well.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace WaitProgress
{
    /// <summary>
    /// The wait window: reads the commands that WaitProgressCommunicator writes on standard input
    /// (SHOW, SHOWDELAY, PROGRESS, LAST, HIDE, fields split by '|') and ends with the program that
    /// started it, or when its input closes.
    /// </summary>
    public class FrmWaitProgress : Form
    {
        #region Fields

        private readonly Label lblText;
        /// <summary>
        /// Zero or less means there is no parent to watch.
        /// </summary>
        private readonly int parentProcessId;
        private readonly ProgressBar progressBar;
        /// <summary>
        /// Holds a pending SHOWDELAY. Every command that shows or hides the window stops it first,
        /// so an old delay cannot reopen the window later.
        /// </summary>
        private readonly System.Windows.Forms.Timer tmrDelay;
        private readonly System.Windows.Forms.Timer tmrParent;
        /// <summary>
        /// Text from the last SHOW, SHOWDELAY or PROGRESS, shown again by LAST.
        /// </summary>
        private string lastText = string.Empty;

        #endregion

        #region Constructors

        public FrmWaitProgress(int parentProcessId)
        {
            this.parentProcessId = parentProcessId;

            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new Size(320, 70);
            this.Text = "Please wait";

            // AutoEllipsis shortens long text to fit the fixed 300-pixel label.
            this.lblText = new Label { Location = new Point(10, 10), Size = new Size(300, 20), AutoEllipsis = true };
            // Starts in Marquee style until a PROGRESS command gives a maximum above zero.
            this.progressBar = new ProgressBar { Location = new Point(10, 38), Size = new Size(300, 20), Style = ProgressBarStyle.Marquee };
            this.Controls.Add(this.lblText);
            this.Controls.Add(this.progressBar);

            this.tmrDelay = new System.Windows.Forms.Timer();
            this.tmrDelay.Tick += (sender, e) =>
            {
                // The timer is stopped first so it fires only once per SHOWDELAY.
                this.tmrDelay.Stop();
                this.Show();
            };
            // Application.ExitThread ends this thread's message loop once the parent has gone.
            this.tmrParent = new System.Windows.Forms.Timer { Interval = 1000 };
            this.tmrParent.Tick += (sender, e) =>
            {
                if (!IsProcessRunning(this.parentProcessId))
                {
                    Application.ExitThread();
                }
            };
        }

        #endregion

        #region Methods

        /// <summary>
        /// Starts reading commands; the window stays hidden until a command shows it.
        /// </summary>
        public void Start()
        {
            // BeginInvoke throws when the form has no handle. Creating the handle here lets the
            // reader thread post commands while the window is still hidden.
            this.CreateHandle();
            this.tmrParent.Start();
            // A background thread, so a ReadLine still waiting does not keep the process alive
            // after the message loop ends.
            var reader = new Thread(this.ReadCommands) { IsBackground = true };
            reader.Start();
        }

        private static bool IsProcessRunning(int processId)
        {
            // A non-positive ID means no parent was given, so the window never closes on that
            // account.
            if (processId <= 0)
            {
                return true;
            }
            try
            {
                // GetProcessById throws ArgumentException when no process has that ID, and that
                // counts as not running.
                return !Process.GetProcessById(processId).HasExited;
            }
            catch (ArgumentException)
            {
                return false;
            }
        }

        private void Execute(string line)
        {
            // Empty lines and unknown commands match no case and are ignored.
            var fields = line.Split('|');
            switch (fields[0])
            {
                case "SHOW":
                    this.ShowText(fields.Length > 1 ? fields[1] : string.Empty, 0, 0);
                    break;
                case "SHOWDELAY":
                    int delay;
                    // A missing or non-numeric delay leaves delay at 0, which shows the window at
                    // once.
                    int.TryParse(fields.Length > 1 ? fields[1] : null, out delay);
                    // SetText is used instead of ShowText so the text changes without showing the
                    // window yet.
                    this.SetText(fields.Length > 2 ? fields[2] : string.Empty, 0, 0);
                    this.tmrDelay.Stop();
                    if (delay > 0)
                    {
                        // The delay is in milliseconds. For example, "SHOWDELAY|500|Saving" shows
                        // "Saving" after half a second unless a HIDE or a show command comes
                        // first.
                        this.tmrDelay.Interval = delay;
                        this.tmrDelay.Start();
                    }
                    else
                    {
                        this.Show();
                    }
                    break;
                case "PROGRESS":
                    int value, maxValue;
                    // Missing numbers become 0, and a maximum of 0 puts the bar back in Marquee
                    // style in SetText.
                    int.TryParse(fields.Length > 1 ? fields[1] : null, out value);
                    int.TryParse(fields.Length > 2 ? fields[2] : null, out maxValue);
                    this.ShowText(fields.Length > 3 ? fields[3] : string.Empty, value, maxValue);
                    break;
                case "LAST":
                    // Shows the last text again, but with the bar in Marquee style, since value
                    // and maximum are passed as 0.
                    this.ShowText(this.lastText, 0, 0);
                    break;
                case "HIDE":
                    this.tmrDelay.Stop();
                    this.Hide();
                    break;
            }
        }

        private void ReadCommands()
        {
            string line;
            while ((line = Console.In.ReadLine()) != null)
            {
                // The loop variable is declared outside the loop, so each line is copied to a new
                // local. Without the copy, a queued delegate could run with a later line.
                var command = line;
                this.BeginInvoke((MethodInvoker)(() => this.Execute(command)));
            }
            // ReadLine returns null at end of input, and the message loop is then ended on the UI
            // thread.
            this.BeginInvoke((MethodInvoker)Application.ExitThread);
        }

        private void SetText(string text, int value, int maxValue)
        {
            this.lastText = text;
            this.lblText.Text = text;
            if (maxValue > 0)
            {
                this.progressBar.Style = ProgressBarStyle.Continuous;
                // Maximum is set before Value, so a value above the old maximum is accepted.
                this.progressBar.Maximum = maxValue;
                // ProgressBar.Value throws outside Minimum..Maximum, so the value is clamped. For
                // example, 150 of 100 shows a full bar, and -5 shows an empty one.
                this.progressBar.Value = Math.Max(0, Math.Min(value, maxValue));
            }
            else
            {
                this.progressBar.Style = ProgressBarStyle.Marquee;
            }
        }

        private void ShowText(string text, int value, int maxValue)
        {
            // Any pending delayed show is dropped, since the window is being shown now.
            this.tmrDelay.Stop();
            this.SetText(text, value, maxValue);
            this.Show();
        }

        #endregion
    }
}
