/*
 * Opening a file reads it as UTF-8, strips escape sequences with the regex, turns every line end
 * into the platform new line, and restarts playback. A 20 ms timer appends up to CharactersPerTick
 * characters from position and stops once the text is used up. Play resumes from position, or
 * restarts once the end was reached, while Stop only pauses.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Controls;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Plays back an ANSI terminal recording: the file's text is written to the screen a few
    /// characters at each tick, with the escape sequences (colours, cursor moves) left out.
    /// </summary>
    public class FrmAnsiPlayer : FrmBorder
    {
        #region Constants

        /// <summary>
        /// At 64 characters per 20 ms tick, a 6400-character text needs 100 ticks, about two
        /// seconds as far as the timer's precision allows.
        /// </summary>
        private const int CharactersPerTick = 64;

        #endregion

        #region Fields

        /// <summary>
        /// Matches CSI sequences, OSC sequences ended by BEL, and two-character escapes; only the
        /// sequence is removed and the surrounding text stays.
        /// </summary>
        private static readonly Regex EscapeSequence = new Regex(@"\x1B(\[[0-?]*[ -/]*[@-~]|\][^\x07]*\x07|[@-Z\\-_])", RegexOptions.Compiled);

        private Button butClose;
        private Button butOpen;
        private Button butPlay;
        private Button butStop;
        private HorizontalPanel horizontalPanel;
        private TextBox txtScreen;
        private Timer timer;
        /// <summary>
        /// Empty until a file is opened, so Play before that restarts on nothing and the first tick
        /// stops the timer.
        /// </summary>
        private string content = string.Empty;
        private int position;

        #endregion

        #region Methods

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The timer is not held by a components container, so it is disposed here.
                this.timer.Dispose();
            }

            base.Dispose(disposing);
        }

        private void butOpen_Click(object sender, EventArgs e)
        {
            string path = GuiHelper.OpenFile("Ansi file (*.ans;*.ansi)|*.ans;*.ansi|All files (*.*)|*.*", true);
            if (string.IsNullOrEmpty(path))
            {
                return;
            }

            string raw = File.ReadAllText(path, Encoding.UTF8);
            // The \r\n pair is replaced first so that it does not become two breaks; lone \r
            // characters are dropped, and each \n becomes Environment.NewLine so the multiline box
            // breaks lines.
            this.content = EscapeSequence.Replace(raw, string.Empty).Replace("\r\n", "\n").Replace("\r", string.Empty).Replace("\n", Environment.NewLine);
            this.Text = "Ansi Player - " + Path.GetFileName(path);
            this.Restart();
        }

        private void butPlay_Click(object sender, EventArgs e)
        {
            if (this.position >= this.content.Length)
            {
                this.Restart();
            }
            else
            {
                this.timer.Start();
            }
        }

        private void butStop_Click(object sender, EventArgs e)
        {
            this.timer.Stop();
        }

        private void Restart()
        {
            this.timer.Stop();
            this.position = 0;
            this.txtScreen.Clear();
            this.timer.Start();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // With 100 characters from 0, the ticks append 64 and then 36, and the third tick
            // finds 0 and stops the timer.
            int count = Math.Min(CharactersPerTick, this.content.Length - this.position);
            if (count <= 0)
            {
                this.timer.Stop();
                return;
            }

            this.txtScreen.AppendText(this.content.Substring(this.position, count));
            this.position += count;
        }

        private static Button CreateButton(string name, string text, int left, EventHandler click)
        {
            Button button = new Button();
            button.Location = new Point(left, 8);
            button.Name = name;
            button.Size = new Size(75, 23);
            button.Text = text;
            button.Click += click;
            return button;
        }

        private void InitializeComponent()
        {
            this.txtScreen = new TextBox();
            this.horizontalPanel = new HorizontalPanel();
            this.timer = new Timer();
            this.SuspendLayout();

            this.txtScreen.BackColor = Color.Black;
            this.txtScreen.Dock = DockStyle.Fill;
            this.txtScreen.Font = new Font(FontFamily.GenericMonospace, 9F);
            this.txtScreen.ForeColor = Color.Silver;
            this.txtScreen.Multiline = true;
            this.txtScreen.Name = "txtScreen";
            this.txtScreen.ReadOnly = true;
            this.txtScreen.ScrollBars = ScrollBars.Both;
            this.txtScreen.WordWrap = false;

            this.butOpen = CreateButton("butOpen", "Open...", 12, this.butOpen_Click);
            this.butPlay = CreateButton("butPlay", "Play", 93, this.butPlay_Click);
            this.butStop = CreateButton("butStop", "Stop", 174, this.butStop_Click);
            this.butClose = CreateButton("butClose", "Close", 613, (sender, e) => this.Close());
            this.butClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.butClose.DialogResult = DialogResult.Cancel;
            this.horizontalPanel.Controls.AddRange(new Control[] { this.butOpen, this.butPlay, this.butStop, this.butClose });
            this.horizontalPanel.Dock = DockStyle.Bottom;
            this.horizontalPanel.Name = "horizontalPanel";
            this.horizontalPanel.Size = new Size(700, 40);

            this.timer.Interval = 20;
            this.timer.Tick += new EventHandler(this.timer_Tick);

            this.CancelButton = this.butClose;
            this.ClientSize = new Size(700, 460);
            this.Controls.Add(this.txtScreen);
            this.Controls.Add(this.horizontalPanel);
            this.MinimizeBox = false;
            this.Name = "FrmAnsiPlayer";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Ansi Player";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
