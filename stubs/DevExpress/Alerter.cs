// Stand-in for the DevExpress library: the alert control, a small borderless window shown for a few seconds above the taskbar.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;

namespace DevExpress.XtraBars.Alerter
{
    /// <summary>
    /// Shows each alert as a plain tool window at the bottom right of the screen's working area,
    /// closed by its timer or by a click on its text; each alert takes the same corner.
    /// </summary>
    public enum AlertFormShowingEffect { FadeIn, SlideHorizontal, SlideVertical, MoveHorizontal, MoveVertical }

    public delegate void AlertFormEventHandler(object sender, AlertFormEventArgs e);

    public class AlertFormEventArgs : EventArgs
    {
        public AlertFormEventArgs(AlertForm alertForm)
        {
            this.AlertForm = alertForm;
        }

        public AlertForm AlertForm { get; }
    }

    /// <summary>The window an alert shows: a title, a text and an image; it closes by itself or on a click.</summary>
    public class AlertForm : Form
    {
        private readonly Timer timer = new Timer();

        public AlertForm(string caption, string text, Image image, int delay)
        {
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.StartPosition = FormStartPosition.Manual;
            this.Size = new Size(250, 100);
            this.Text = caption;
            var picture = new PictureBox { Image = image, Dock = DockStyle.Left, Width = image == null ? 0 : image.Width + 8, SizeMode = PictureBoxSizeMode.CenterImage };
            var label = new Label { Text = text, Dock = DockStyle.Fill, Padding = new Padding(4) };
            this.Controls.Add(label);
            this.Controls.Add(picture);
            label.Click += (s, e) => this.Close();
            this.timer.Interval = delay;
            this.timer.Tick += (s, e) => this.Close();
        }

        public double OpacityLevel
        {
            get { return this.Opacity; }
            set { this.Opacity = value; }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            var area = Screen.FromControl(this).WorkingArea;
            this.Location = new Point(area.Right - this.Width - 8, area.Bottom - this.Height - 8);
            this.timer.Start();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            this.timer.Dispose();
            base.OnFormClosed(e);
        }
    }

    public class AlertControl : Component
    {
        public AlertControl()
        {
        }

        public AlertControl(IContainer container)
        {
            container?.Add(this);
        }

        public event AlertFormEventHandler BeforeFormShow;

        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public AlertFormShowingEffect FormShowingEffect { get; set; }
        /// <summary>
        /// Stored only: the alert window gets no close or pin button, unlike DevExpress, which
        /// shows them when these are true.
        /// </summary>
        public bool ShowCloseButton { get; set; } = true;
        public bool ShowPinButton { get; set; } = true;
        public int AutoFormDelay { get; set; } = 7000;

        public void Show(Form owner, string caption, string text, Image image)
        {
            var form = new AlertForm(caption, text, image, this.AutoFormDelay);
            this.BeforeFormShow?.Invoke(this, new AlertFormEventArgs(form));
            if (owner != null && !owner.IsDisposed)
                form.Show(owner);
            else
                form.Show();
        }

        public void Show(Form owner, string caption, string text)
        {
            this.Show(owner, caption, text, null);
        }
    }
}
