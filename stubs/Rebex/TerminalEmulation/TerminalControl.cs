// Stand-in for the Rebex libraries (paid, not used): a terminal control on an SSH shell. It shows
// the shell's output as text (control sequences are taken out rather than drawn), sends typed keys,
// keeps a scroll-back history, records to a writer and saves its text.
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Rebex.Net;
using Renci.SshNet;

namespace Rebex.TerminalEmulation
{
    public class TerminalControl : Control
    {
        private static readonly Regex controlSequences = new Regex(@"\x1b(\[[0-9;?]*[ -/]*[@-~]|\][^\x07\x1b]*(\x07|\x1b\\)|[()][0-9A-Za-z]|[=>78DEHMNOcn])", RegexOptions.Compiled);

        private readonly StringBuilder received = new StringBuilder();
        private readonly VScrollBar scrollBar = new VScrollBar { Dock = DockStyle.Right };
        private DataProcessingMode dataProcessingMode = DataProcessingMode.AdvanceShell8;
        private int scrollOffset;
        private ShellStream stream;

        public TerminalControl()
        {
            this.Screen = new TerminalScreen();
            this.Scripting = new Scripting(this);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.Selectable, true);
            this.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 9F);
            this.BackColor = System.Drawing.Color.Black;
            this.ForeColor = System.Drawing.Color.LightGray;
            this.Controls.Add(this.scrollBar);
            this.scrollBar.Scroll += (sender, e) =>
                {
                    this.scrollOffset = this.scrollBar.Maximum - this.scrollBar.Value;
                    this.Invalidate();
                };
        }

        public event EventHandler<DataReceivedEventArgs> DataReceived;

        public int HistoryMaxLength
        {
            get { return this.Screen.HistoryMaxLength; }
            set { this.Screen.HistoryMaxLength = value; }
        }

        /// <summary>
        /// Receives all data from the shell as it comes, control sequences included.
        /// </summary>
        public TextWriter Recorder { get; set; }

        public TerminalScreen Screen { get; private set; }

        public bool ScrollBarEnabled
        {
            get { return this.scrollBar.Visible; }
            set { this.scrollBar.Visible = value; }
        }

        public Scripting Scripting { get; private set; }

        /// <summary>
        /// Opens a shell on the signed-in SSH connection and shows it.
        /// </summary>
        public void Bind(Ssh ssh)
        {
            this.Unbind();
            this.stream = ssh.Session.CreateShellStream();
            this.stream.DataReceived += this.Stream_DataReceived;
        }

        public void Save(Stream output, TerminalCaptureFormat format, TerminalCaptureOptions options)
        {
            var writer = new StreamWriter(output, new UTF8Encoding(false));
            foreach (StringBuilder line in this.Screen.Lines)
            {
                string text = line.ToString();
                writer.WriteLine((options & TerminalCaptureOptions.NoTrailingSpaces) != 0 ? text.TrimEnd(' ') : text);
            }

            writer.Flush();
        }

        /// <summary>
        /// Scrolls the view back (positive) or forward (negative) by rows.
        /// </summary>
        public void Scroll(int rows)
        {
            int maximum = Math.Max(0, this.Screen.Lines.Count - this.Screen.Rows);
            this.scrollOffset = Math.Max(0, Math.Min(maximum, this.scrollOffset + rows));
            this.UpdateScrollBar();
            this.Invalidate();
        }

        public void SetDataProcessingMode(DataProcessingMode mode)
        {
            this.dataProcessingMode = mode;
        }

        public void Unbind()
        {
            if (this.stream != null)
            {
                this.stream.DataReceived -= this.Stream_DataReceived;
                this.stream.Dispose();
                this.stream = null;
            }
        }

        internal void SendToShell(string text)
        {
            if (this.stream == null)
            {
                throw new InvalidOperationException("The terminal is not bound to a shell.");
            }

            this.stream.Write(text);
            this.stream.Flush();
        }

        /// <summary>
        /// Returns and forgets the text received up to and including the prompt, or null when the
        /// prompt has not come yet.
        /// </summary>
        internal string TakeReceived(string prompt)
        {
            lock (this.received)
            {
                string text = this.received.ToString();
                int index = text.IndexOf(prompt, StringComparison.OrdinalIgnoreCase);
                if (index < 0)
                {
                    return null;
                }

                this.received.Remove(0, index + prompt.Length);
                return text.Substring(0, index);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.Unbind();
            }

            base.Dispose(disposing);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            return true;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            FunctionKey? key = ToFunctionKey(e.KeyCode);
            if (key.HasValue && this.stream != null)
            {
                this.SendToShell(Scripting.GetSequence(key.Value));
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (this.stream != null)
            {
                this.SendToShell(e.KeyChar.ToString());
                e.Handled = true;
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            this.Focus();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int lineHeight = Math.Max(1, this.Font.Height);
            this.Screen.Rows = Math.Max(1, this.ClientSize.Height / lineHeight);
            int last = Math.Max(0, this.Screen.Lines.Count - this.scrollOffset);
            int first = Math.Max(0, last - this.Screen.Rows);
            for (int i = first; i < last; i++)
            {
                TextRenderer.DrawText(e.Graphics, this.Screen.Lines[i].ToString(), this.Font, new System.Drawing.Point(0, (i - first) * lineHeight), this.ForeColor, TextFormatFlags.NoPrefix);
            }
        }

        private static FunctionKey? ToFunctionKey(Keys key)
        {
            switch (key)
            {
                case Keys.Up:
                    return FunctionKey.UpArrow;
                case Keys.Down:
                    return FunctionKey.DownArrow;
                case Keys.Left:
                    return FunctionKey.LeftArrow;
                case Keys.Right:
                    return FunctionKey.RightArrow;
                case Keys.Home:
                    return FunctionKey.Home;
                case Keys.End:
                    return FunctionKey.End;
                case Keys.Insert:
                    return FunctionKey.Insert;
                case Keys.Delete:
                    return FunctionKey.Delete;
                case Keys.PageUp:
                    return FunctionKey.PageUp;
                case Keys.PageDown:
                    return FunctionKey.PageDown;
                default:
                    if (key >= Keys.F1 && key <= Keys.F12)
                    {
                        return (FunctionKey)(FunctionKey.F1 + (key - Keys.F1));
                    }

                    return null;
            }
        }

        private void Show(string data)
        {
            TextWriter recorder = this.Recorder;
            if (recorder != null)
            {
                recorder.Write(data);
            }

            // Received text has its control sequences removed rather than carried out, so cursor
            // moves, colours and screen clears have no effect, and the screen is drawn as plain
            // lines in one colour. The Rebex control emulates a terminal and acts on these
            // sequences.
            string stripped = this.dataProcessingMode == DataProcessingMode.Bypass ? data : controlSequences.Replace(data, string.Empty);
            this.Screen.Write(stripped);
            lock (this.received)
            {
                this.received.Append(stripped);
            }

            this.scrollOffset = 0;
            this.UpdateScrollBar();
            this.Invalidate();
            var handler = this.DataReceived;
            if (handler != null)
            {
                handler(this, new DataReceivedEventArgs(data, stripped));
            }
        }

        private void Stream_DataReceived(object sender, Renci.SshNet.Common.ShellDataEventArgs e)
        {
            string data = Encoding.UTF8.GetString(e.Data);
            if (this.IsHandleCreated)
            {
                this.BeginInvoke(new Action<string>(this.Show), data);
            }
            else
            {
                this.Show(data);
            }
        }

        private void UpdateScrollBar()
        {
            int maximum = Math.Max(0, this.Screen.Lines.Count - this.Screen.Rows);
            this.scrollBar.Maximum = maximum;
            this.scrollBar.Value = Math.Max(0, maximum - Math.Min(maximum, this.scrollOffset));
        }
    }
}
